/*
 * Shows a popup of one role's attribute values and a radar chart of its growth. `init` takes the
 * `RoleVO` from `data`, and `updateUI` refreshes its fight data and fills every value label. It
 * then dispatches a `CREAT_GAME_OBJ` request for a `RadarUI` child, whose five values come from
 * `getRoleRadarData`. `OnRegister` wires the mask to close the popup and each attribute button to
 * `onShuXingBtn`. That method builds a text for the clicked button, and `setSpeite` shows it in
 * one shared message panel placed beside that button. `onCloseMsgPanel` hides that panel again.
 */
using UnityEngine;

using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;


namespace HotFix_XXGame.views
{
    class DDRoleShuXingTanchaungUI : MVCSView 
    {
        public static string NAME = "DDRoleShuXingTanchaungUI";
        /// <summary>
        /// Assigned in `init` from the view's `data`, and read by `updateUI`, `onShuXingBtn` and
        /// the radar calculation.
        /// </summary>
        private RoleVO roleVO;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDRoleShuXingTanchaungUI>();
        }

        public override void init()
        {
            // `updateUI` and `getRoleRadarData` both dereference this, so `data` must be a
            // `RoleVO` before `init` runs.
            roleVO = data as RoleVO;
            // Runs before the radar request, so the labels show values from the fight data that
            // `updateUI` has just recomputed.
            updateUI();
            RadarData tebableData = getRoleRadarData(roleVO);
            // The radar view is created as a child of the attribute background object and receives
            // the computed `RadarData` as its data.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/RadarUI", objDic["obj_sp_5attriBg"].transform, RadarUIView.NAME, tebableData, false, 1f));
        }
        public override void OnRegister()
        {
            // The mask closes the whole popup, while the message close button only hides the small
            // tooltip panel.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_zsy_bl_msg_close"]).onClick = onCloseMsgPanel;
            // All attribute buttons share one handler, which branches on the clicked object's
            // name. So each button's GameObject name must match one of the names tested in
            // `onShuXingBtn`.
            UIEventListener.Get(objDic["obj_z_tp"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_gg"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_sd"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_zy"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_jy"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_gjg"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_yaoyuan"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_alchemy"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_cast"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_ml"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_sm"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_atk"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_speed"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_mz"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_wf"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_mf"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_sb"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_bj"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_jianshang"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_addHurt"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_fanHurt"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_fj"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_rx"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_xt"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_lj"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_bjHurt"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_dz"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_xx"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_hf"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_js"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_kb"]).onClick = onShuXingBtn;
            UIEventListener.Get(objDic["obj_z_zx"]).onClick = onShuXingBtn;
        }
        
        public override void OnRemove()
        {
        }

        /// <summary>
        /// Returns 60; the other views in these files return 15 or 1.
        /// </summary>
        public override int depth()
        {
            return 60;
        }

        private void onClose(GameObject btn)
        {
            // Dispatched before the destroy so that listeners learn the detail popup is closing
            // while this view still exists.
            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            GameObject.Destroy(gameObject);
        }

        private void onCloseMsgPanel(GameObject go)
        {
            // Undoes `setSpeite`: it makes the message panel transparent and deactivates its
            // background, so the next click must set both back.
            objDic["obj_msgPanel"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_msgBg"].SetActive(false);
        }
        private void onShuXingBtn(GameObject go)
        {
            // Starts empty, so a name that matches no branch still opens the tooltip, but with no
            // text.
            string msg="";
            // Picks the value by the clicked button's name. Most texts are an attribute caption
            // plus the role's current value, and a few come from `roleVO` itself rather than
            // `roleFightVO`.
            if (go.name == "obj_z_tp")
            {
                msg = "体魄  " + roleVO.roleFightVO.tipo;
            }
            else if (go.name == "obj_z_gg")
            {
                msg = "根骨  " + roleVO.roleFightVO.gengu;
            }
            else if (go.name=="obj_z_sd")
            {
                msg = "速度  " + roleVO.roleFightVO.speed;
            }
            else if (go.name=="obj_z_zy")
            {
                msg = "真元  " + roleVO.roleFightVO.shenshi;
            }
            else if (go.name == "obj_z_jy")
            {
                msg = "机缘  " + roleVO.roleFightVO.jiyuan;
            }
            else if (go.name == "obj_z_gjg")
            {
                msg = "采矿值  " + roleVO.gjg;
            }
            else if (go.name == "obj_z_yaoyuan")
            {
                msg = "采药值  " + roleVO.yaoyuan;
            }
            else if (go.name == "obj_z_alchemy")
            {
                msg = "炼丹值  " + roleVO.alchemy;
            }
            else if (go.name == "obj_z_cast")
            {
                msg = "炼器值  " + roleVO.casting;
            }
            else if (go.name == "obj_z_ml")
            {
                msg = "魅力值  " + roleVO.baseRoleDataVO.meili;
            }
            else if (go.name == "obj_z_sm")
            {
                msg = "生命值  " + roleVO.roleFightVO.hp;
            }
            else if (go.name == "obj_z_atk")
            {
                msg = "攻击力  " + roleVO.roleFightVO.at;
            }
            else if (go.name == "obj_z_speed")
            {
                msg = "速度  " + roleVO.roleFightVO.speed;
            }
            else if (go.name == "obj_z_mz")
            {
                msg = "命中  " + roleVO.roleFightVO.acc;
            }
            else if (go.name == "obj_z_wf")
            {
                msg = "物理防御  " + roleVO.roleFightVO.wf;
            }
            else if (go.name == "obj_z_mf")
            {
                msg = "法术防御  " + roleVO.roleFightVO.mf;
            }
            else if (go.name == "obj_z_sb")
            {
                msg = "闪避  " +roleVO.roleFightVO.sb;
            }
            else if (go.name == "obj_z_bj")
            {
                msg = "暴击  " + roleVO.roleFightVO.bj;
            }
            else if (go.name == "obj_z_jianshang")
            {
                msg = "减伤  " + roleVO.roleFightVO.hurtJm;
            }
            else if (go.name == "obj_z_addHurt")
            {
                msg = "增伤  " + roleVO.roleFightVO.addSH;
            }
            else if (go.name == "obj_z_fanHurt")
            {
                msg = "反伤  " + roleVO.roleFightVO.fs;
            }
            else if (go.name == "obj_z_fj")
            {
                msg = "反击  " + roleVO.roleFightVO.fj;
            }
            else if (go.name == "obj_z_rx")
            {
                msg = "韧性  " + roleVO.roleFightVO.rx;
            }
            else if (go.name == "obj_z_xt")
            {
                msg = "协同攻击" + roleVO.roleFightVO.coo;
            }
            else if (go.name == "obj_z_lj")
            {
                msg = "连击" + roleVO.roleFightVO.lj;
            }
            else if (go.name == "obj_z_bjHurt")
            {
                msg = "暴击伤害" + roleVO.roleFightVO.bjHurt;
            }
            else if (go.name == "obj_z_dz")
            {
                msg = "斗转" + roleVO.roleFightVO.xtgflj;
            }
            else if (go.name == "obj_z_xx")
            {
                msg = "吸血" + roleVO.roleFightVO.xx;
            }
            else if (go.name == "obj_z_hf")
            {
                msg = "回复" + roleVO.roleFightVO.hf;
            }
            else if (go.name == "obj_z_js")
            {
                // The last three branches use `string.Format` to append a percent sign after the
                // value.
                msg = string.Format("溅射  {0}%", roleVO.roleFightVO.js);
            }
            else if (go.name == "obj_z_kb")
            {
                msg = string.Format("抗暴  {0}%", roleVO.roleFightVO.kb);
            }
            else if (go.name == "obj_z_zx")
            {
                msg = string.Format("咒心  {0}%", roleVO.roleFightVO.zx);
            }
            // Positions the tooltip from the clicked button's transform.
            setSpeite(go.transform,msg);        
        }
        /// <summary>
        /// Reuses one tooltip for every button. It makes the panel visible, moves the background
        /// under the clicked button's parent so local coordinates match, sets the text, and sizes
        /// the background from the label. For example, a 200×40 label gives a background 130 wide
        /// and 90 high, placed 40 right of and 60 above the button.
        /// </summary>
        private void setSpeite(Transform labPos,string msg)
        {
            objDic["obj_msgPanel"].GetComponent<UIPanel>().alpha = 1;
            // Reparenting must happen before `localPosition` is set below, otherwise the offset
            // would be taken in the old parent's space.
            objDic["obj_msgBg"].transform.SetParent(labPos.parent);
            objDic["obj_msg"].GetComponent<UILabel>().text = msg;
            // The label size is read after the text is assigned, so the background follows the new
            // text's size.
            int lableHeigh = objDic["obj_msg"].GetComponent<UILabel>().height;
            int lableWidth = objDic["obj_msg"].GetComponent<UILabel>().width;
            objDic["obj_msgBg"].GetComponent<UISprite>().height = lableHeigh / 4 + 80;
            objDic["obj_msgBg"].GetComponent<UISprite>().width = lableWidth / 4 + 80;
            objDic["obj_msgBg"].transform.localPosition = new Vector3(labPos.localPosition.x + 40, labPos.localPosition.y + 60);

            objDic["obj_msgBg"].SetActive(true);
        }
        /// <summary>
        /// Fills each value label once. Changes to the role after `init` are not shown unless this
        /// is called again.
        /// </summary>
        private void updateUI() 
        {
            // Recomputes `roleFightVO` first, since every fight value read below comes from it.
            roleVO.initFightData();
            objDic["obj_tp"].GetComponent<UILabel>().text = roleVO.roleFightVO.tipo + "";
            objDic["obj_gg"].GetComponent<UILabel>().text = roleVO.roleFightVO.gengu + "";
            objDic["obj_sd"].GetComponent<UILabel>().text = roleVO.roleFightVO.speed + "";
            objDic["obj_zy"].GetComponent<UILabel>().text = roleVO.roleFightVO.shenshi + "";
            objDic["obj_jy"].GetComponent<UILabel>().text = roleVO.roleFightVO.jiyuan + "";
            objDic["obj_gjg"].GetComponent<UILabel>().text = roleVO.gjg + "";
            objDic["obj_yaoyuan"].GetComponent<UILabel>().text = roleVO.yaoyuan + "";
            objDic["obj_alchemy"].GetComponent<UILabel>().text = roleVO.alchemy + "";
            objDic["obj_cast"].GetComponent<UILabel>().text = roleVO.casting + "";
            objDic["obj_ml"].GetComponent<UILabel>().text = roleVO.baseRoleDataVO.meili + "";
            objDic["obj_sm"].GetComponent<UILabel>().text = roleVO.roleFightVO.hp + "";
            objDic["obj_atk"].GetComponent<UILabel>().text = roleVO.roleFightVO.at + "";
            objDic["obj_speed"].GetComponent<UILabel>().text = roleVO.roleFightVO.speed + "";
            objDic["obj_mz"].GetComponent<UILabel>().text = roleVO.roleFightVO.acc + "";
            objDic["obj_wf"].GetComponent<UILabel>().text = roleVO.roleFightVO.wf + "";
            objDic["obj_mf"].GetComponent<UILabel>().text = roleVO.roleFightVO.mf + "";
            objDic["obj_sb"].GetComponent<UILabel>().text = roleVO.roleFightVO.sb + "";
            objDic["obj_bj"].GetComponent<UILabel>().text = roleVO.roleFightVO.bj + "";
            objDic["obj_hurtJm"].GetComponent<UILabel>().text = roleVO.roleFightVO.hurtJm + "";
            objDic["obj_addhurt"].GetComponent<UILabel>().text = roleVO.roleFightVO.addSH + "";
            // Some labels get a percent suffix and others are shown as plain numbers; the
            // formatting per label is fixed here.
            objDic["obj_fanHurt"].GetComponent<UILabel>().text = roleVO.roleFightVO.fs+ "%";
            objDic["obj_fj"].GetComponent<UILabel>().text = roleVO.roleFightVO.fj + "%";
            objDic["obj_rx"].GetComponent<UILabel>().text = roleVO.roleFightVO.rx + "";
            objDic["obj_xt"].GetComponent<UILabel>().text = roleVO.roleFightVO.coo + "%";
            objDic["obj_lj"].GetComponent<UILabel>().text = roleVO.roleFightVO.lj + "%";
            objDic["obj_bjHurt"].GetComponent<UILabel>().text = roleVO.roleFightVO.bjHurt + "";
            objDic["obj_dz"].GetComponent<UILabel>().text = roleVO.roleFightVO.xtgflj + "%";
            objDic["obj_xx"].GetComponent<UILabel>().text = roleVO.roleFightVO.xx + "%";
            objDic["obj_hf"].GetComponent<UILabel>().text = roleVO.roleFightVO.hf + "%";
            objDic["obj_js"].GetComponent<UILabel>().text = roleVO.roleFightVO.js + "%";
            objDic["obj_kb"].GetComponent<UILabel>().text = roleVO.roleFightVO.kb + "";
            objDic["obj_zx"].GetComponent<UILabel>().text = roleVO.roleFightVO.zx + "";
        }

        /// <summary>
        /// Builds radar values as ratios of an average growth total to a maximum growth total over
        /// 100 levels. Each axis is the sum of min/max midpoints divided by the sum of maxima. For
        /// example, if every max `tipo` is 4 and every min `tipo` is 2, the sums are 300 and 400,
        /// so `pos2` is 0.75.
        /// </summary>
        private RadarData getRoleRadarData(RoleVO curRoleVo)
        {
            BaseRoleDataVO _curRoleDataVo = new BaseRoleDataVO();
            BaseRoleDataVO _totalRoleDataVo = new BaseRoleDataVO();
            // Both accumulators are zeroed explicitly before the loop adds to them.
            _curRoleDataVo.tipo = 0;
            _curRoleDataVo.gengu = 0;
            _curRoleDataVo.speed = 0;
            _curRoleDataVo.shenshi = 0;
            _curRoleDataVo.jiyuan = 0;
            _totalRoleDataVo.tipo = 0;
            _totalRoleDataVo.gengu = 0;
            _totalRoleDataVo.speed = 0;
            _totalRoleDataVo.shenshi = 0;
            _totalRoleDataVo.jiyuan = 0;

            BaseRoleDataVO[] minRoleDataVoArr = curRoleVo.minGrowRoleDataVOArr;
            BaseRoleDataVO[] maxRoleDataVoArr = curRoleVo.maxGrowRoleDataVOArr;
            BaseRoleDataVO[] minDJRoleDataVoArr = curRoleVo.minDJGrowRoleDataVOArr;
            BaseRoleDataVO[] maDJxRoleDataVoArr = curRoleVo.maxDJGrowRoleDataVOArr;
            // Step 0 and each step not divisible by 10 read the growth arrays at index `i/10`, so
            // 0 to 9 and at least 10 entries are needed. Steps 10, 20 … 90 read the DJ arrays at
            // `i/10-1`, so 0 to 8 and at least 9 entries are needed.
            for (int i = 0; i < 100; i++)
            {
                if (i % 10 == 0 && i != 0)
                {
                    BaseRoleDataVO maxDJLvVo = maDJxRoleDataVoArr[i / 10 - 1];
                    BaseRoleDataVO minDJLvVo = minDJRoleDataVoArr[i / 10 - 1];

                    _curRoleDataVo.tipo += maxDJLvVo.tipo;
                    _curRoleDataVo.gengu += maxDJLvVo.gengu;
                    _curRoleDataVo.speed += maxDJLvVo.speed;
                    _curRoleDataVo.shenshi += maxDJLvVo.shenshi;
                    // Adds half of max plus min; if the fields are integer types, the halving
                    // truncates.
                    _totalRoleDataVo.tipo += (maxDJLvVo.tipo + minDJLvVo.tipo) / 2 ;
                    _totalRoleDataVo.gengu += (maxDJLvVo.gengu + minDJLvVo.gengu) / 2 ;
                    _totalRoleDataVo.speed += (maxDJLvVo.speed + minDJLvVo.speed) / 2 ;
                    _totalRoleDataVo.shenshi += (maxDJLvVo.shenshi + minDJLvVo.shenshi) / 2;

                }
                else
                {
                    BaseRoleDataVO maxLvVo = maxRoleDataVoArr[i / 10];
                    BaseRoleDataVO minLvVo = minRoleDataVoArr[i / 10];
                    _curRoleDataVo.tipo += maxLvVo.tipo;
                    _curRoleDataVo.gengu += maxLvVo.gengu;
                    _curRoleDataVo.speed += maxLvVo.speed;
                    _curRoleDataVo.shenshi += maxLvVo.shenshi;
                    _totalRoleDataVo.tipo += (maxLvVo.tipo + minLvVo.tipo) / 2;
                    _totalRoleDataVo.gengu += (maxLvVo.gengu + minLvVo.gengu) / 2;
                    _totalRoleDataVo.speed += (maxLvVo.speed + minLvVo.speed) / 2;
                    _totalRoleDataVo.shenshi += (maxLvVo.shenshi + minLvVo.shenshi) / 2;
                }
            }

            // `jiyuan` is not accumulated. Its divisor is fixed at 100 and its numerator is the
            // role's own `jiyuan`, so `pos5` equals `jiyuan / 100`, for example 0.35 for 35.
            _curRoleDataVo.jiyuan = 100;
            _totalRoleDataVo.jiyuan = curRoleVo.jiyuan;
            RadarData radarData = new RadarData();
            // Each axis yields 0 when the maximum sum is 0, which avoids dividing by zero. The
            // axes map as follows: `pos1` is `shenshi`, `pos2` is `tipo`, `pos3` is `speed`,
            // `pos4` is `gengu` and `pos5` is `jiyuan`.
            radarData.pos2 = _curRoleDataVo.tipo == 0 ? 0 : _totalRoleDataVo.tipo/_curRoleDataVo.tipo.ToFloat();
            radarData.pos5 = _curRoleDataVo.jiyuan == 0 ? 0 : _totalRoleDataVo.jiyuan / _curRoleDataVo.jiyuan.ToFloat();
            radarData.pos1 = _curRoleDataVo.shenshi == 0 ? 0 : _totalRoleDataVo.shenshi / _curRoleDataVo.shenshi.ToFloat();
            radarData.pos3 = _curRoleDataVo.speed == 0 ? 0 : _totalRoleDataVo.speed / _curRoleDataVo.speed.ToFloat();
            radarData.pos4 = _curRoleDataVo.gengu == 0 ? 0 : _totalRoleDataVo.gengu / _curRoleDataVo.gengu.ToFloat();
            return radarData;
        }
    }
}
