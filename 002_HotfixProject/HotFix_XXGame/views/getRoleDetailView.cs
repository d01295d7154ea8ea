/*
 * Shows the detail panel of one recruit candidate, passed in as GetRoleData, and lets the player
 * recruit it either plainly or by spending the daily talent chance. init reads the models and
 * services, prepares the role's fight data and fills the panel through updateUI: name, cost,
 * aptitude animation, role model, attribute labels, radar chart and special root icons. It then
 * queues beginner-guide steps on the recruit button. Both recruit buttons end in onZhaomu, which
 * tells the two paths apart by comparing the clicked button with objDic entries. A successful
 * plain recruit advances the guide and closes the panel; a talent recruit assigns a random
 * collected talent and leaves the panel open with the confirm button shown.
 */
using System;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Spine.Unity;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    class getRoleDetailView : MVCSView
    {
        public static string NAME = "getRoleDetailView";
        public RoleVO roleVO;
        private GetRoleModel getRoleModel;
        private GameModel gameModel;
        private DaDianModel daDianModel;
        private ConfigModel configModel;
        private NewRoleModel _newRoleModel;
        private UserAttributeModel _userAttributeModel;
        private UserAttributeService _userAttributeService;

        private GetRoleService getRoleService;
        private AchievementService achievementService;
        private AffairTaskService _affairTaskService;

        /// <summary>
        /// Set from data in init; its weizhi is the slot passed to getRole and sent with the
        /// success event.
        /// </summary>
        private GetRoleData roleData;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<getRoleDetailView>();
        }

        public override void init()
        {
            // data must be a GetRoleData: the as cast gives null otherwise, and the next line then
            // fails.
            roleData = data as GetRoleData;
            roleVO = roleData.roleVO;
            daDianModel = (DaDianModel) getModel(DaDianModel.NAME);
            gameModel = (GameModel) getModel(GameModel.NAME);
            getRoleModel = (GetRoleModel) getModel(GetRoleModel.NAME);
            _newRoleModel = (NewRoleModel) getModel(NewRoleModel.NAME);
            configModel = (ConfigModel) getModel(ConfigModel.NAME);
            _userAttributeModel = (UserAttributeModel) getModel(UserAttributeModel.NAME);

            getRoleService = (GetRoleService) getService(GetRoleService.NAME);
            _affairTaskService = (AffairTaskService) getService(AffairTaskService.NAME);
            _userAttributeService = (UserAttributeService) getService(UserAttributeService.NAME);
            achievementService = (AchievementService) getService(AchievementService.NAME);

            // Fight data is built before updateUI, because showRoleAttribute reads
            // roleVO.roleFightVO.
            roleVO.initFightData();
            updateUI();
            // tfid 0 means no talent. updateUI has just set the talent sprite from the id, so it
            // is replaced here with the lock sprite and the talent widgets are grayed.
            if (roleVO.tfid == 0)
            {
                objDic["obj_tianfu_name"].GetComponent<UISprite>().spriteName = "tiangfu_suo";
                changetfUI(false);
            }

            //新手引导
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(7001, uiCanvas.transform.Find("getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(6001, uiCanvas.transform.Find("getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(5001, uiCanvas.transform.Find("getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(3001, uiCanvas.transform.Find("getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(2001, uiCanvas.transform.Find("getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(1001, uiCanvas.transform.Find("getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0")));
        }

        public override void OnRegister()
        {
            // The backdrop and the confirm button both close the panel; the plain and talent
            // recruit buttons both reach onZhaomu.
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = closeUI;
            UIEventListener.Get(objDic["obj_queding"]).onClick = closeUI;
            UIEventListener.Get(objDic["obj_tianfu"]).onClick = onTianfFu;
            UIEventListener.Get(objDic["obj_zm0"]).onClick = onZhaomu;
            UIEventListener.Get(objDic["obj_btn_tianfu"]).onClick = onShowTianFu;
        }

        public override int depth()
        {
            return 20;
        }

        private void closeUI(GameObject go)
        {
            Destroy(gameObject);
        }

        private void changetfUI(bool change)
        {
            // Resizes the talent name sprite first. Then false puts all three talent sprites on
            // one shared gray material built from the Custom/MaskGray2 shader, and true clears
            // their material back to null.
            objDic["obj_tianfu_name"].GetComponent<UISprite>().MakePixelPerfect();
            if (!change)
            {
                var mat = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_tianfubg"].GetComponent<UISprite>().material = mat;
                objDic["obj_tianfusprite"].GetComponent<UISprite>().material = mat;
                objDic["obj_tianfu_name"].GetComponent<UISprite>().material = mat;
            }
            else
            {
                objDic["obj_tianfubg"].GetComponent<UISprite>().material = null;
                objDic["obj_tianfusprite"].GetComponent<UISprite>().material = null;
                objDic["obj_tianfu_name"].GetComponent<UISprite>().material = null;
            }
        }

        /// <summary>
        ///     招募使用天赋
        /// </summary>
        /// <param name="btn"></param>
        private void onTianfFu(GameObject btn)
        {
            // The talent path allows one use while zmdzUseTianfuCount is 0. It also needs at least
            // one collected talent, which onZhaomu relies on when it picks a random entry from
            // collectTianfuList.
            if (getRoleModel.zmdzUseTianfuCount != 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "每日机会已使用，请等待刷新");
                return;
            }
            if (daDianModel.collectTianfuList.Count < 1)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "未收集人道印记");
                return;
            }
            // Passes the clicked button on, so onZhaomu can recognise the talent path.
            onZhaomu(btn);
        }

        /// <summary>
        ///     招募
        /// </summary>
        /// <param name="btn"></param>
        private void onZhaomu(GameObject btn)
        {
            // The roster cap is checked before the service call: with MaxRoleNum 10 and 10 roles
            // in DDRoles, nothing is requested.
            if (_newRoleModel.DDRoles.Count >= daDianModel.MaxRoleNum)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子数量已达上限");
                return;
            }
            // Only a result of 1 from getRole counts as success; any other value skips all the
            // follow-up below.
            if (getRoleService.getRole(roleData.weizhi) == 1)
            {
                achievementService.GetRoleAchievement(roleVO);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40008);
                dispatchEvent(GlobalEvent.GETROLE_SUCC_UPDATE_MSG, roleData.weizhi);

                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOADDSTUBTN);
                //vo根据JJ判断什么时候是第一次生成弟子
                if (_userAttributeModel.BaseUserAttrib.TopJingJie == -1)
                {
                    _userAttributeService.ChangeUserAttribute(UserAttribId.AttribTopJj, 0, 0);
                }

                if (objDic["obj_tianfu"] == btn)
                {
                    // The daily talent chance is spent and stamped with server time, then sent
                    // with sendBuildMsg.
                    getRoleModel.zmdzUseTianfuCount++;
                    getRoleModel.zmdzUseTianfuTime = gameModel.CurrentServerTime;
                    getRoleService.sendBuildMsg();
                    // Random.Range with int bounds excludes the upper bound, so with 3 collected
                    // talents the index is 0, 1 or 2. onTianfFu ensures the list is not empty.
                    roleVO.tfid = daDianModel.collectTianfuList[UnityEngine.Random.Range(0, daDianModel.collectTianfuList.Count)];
                    // After a talent recruit the panel stays open: both recruit buttons hide, the
                    // confirm button appears and the talent sprite is shown in color.
                    objDic["obj_zm0"].SetActive(false);
                    objDic["obj_queding"].SetActive(true);
                    objDic["obj_tianfu"].SetActive(false);
                    objDic["obj_tianfu_name"].GetComponent<UISprite>().spriteName = "tianfu-" + roleVO.tfid + "-zi";
                    changetfUI(true);
                    _affairTaskService.UpdateCount(TargetType.Other, "5600", 1, true);
                }
                if (objDic["obj_zm0"] == btn)
                {
                    //新手引导
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 7001);
                    // Each finished guide id is removed and the next step is queued, in order, on
                    // the recruit scene's widgets found by fixed hierarchy paths. If an object on
                    // a path is renamed, Transform.Find returns null for it.
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(8, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_zsy_bottom_typeGroup/obj_btn_close")));
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 6001);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(7, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos2/RoleItem(Clone)/Panel/obj_man_0")));
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 5001);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(6, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos1/RoleItem(Clone)/Panel/obj_man_0")));
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 3001);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(4, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/obj_zsy_bottom_xxxbtnPanel/obj_btn_change")));
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 2001);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(3, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos2/RoleItem(Clone)/Panel/obj_man_0")));
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 1001);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(2, uiCanvas.transform.Find("GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos1/RoleItem(Clone)/Panel/obj_man_0")));
                    // Destroy is deferred to the end of the frame, so initFightData below still
                    // runs in this branch.
                    Destroy(gameObject);
                }
                // Runs after both branches; in the talent branch roleVO.tfid has just been set.
                roleVO.initFightData();
            }
        }

        /// <summary>
        ///     显示天赋
        /// </summary>
        private void onShowTianFu(GameObject go)
        {
            // Without a talent there is no TianfuDic entry to show, so the detail panel is left
            // untouched.
            if (roleVO.tfid == 0)
            {
                Debug.LogError("33333333333333333");
                return;
            }
            // The label is set to the talent's name and msg joined by a colon; then each click
            // toggles the detail panel between shown and hidden.
            objDic["obj_tf_detailLab"].GetComponent<UILabel>().text = configModel.TianfuDic[roleVO.tfid].name + ":" + configModel.TianfuDic[roleVO.tfid].msg;
            if (!objDic["obj_tianfu_detail"].activeSelf) objDic["obj_tianfu_detail"].SetActive(true);
            else objDic["obj_tianfu_detail"].SetActive(false);
        }

        public void updateUI()
        {
            // Talent sprite names follow tianfu-{tfid}-zi; for tfid 0, init replaces this
            // afterward.
            objDic["obj_tianfu_name"].GetComponent<UISprite>().spriteName = "tianfu-" + roleVO.tfid + "-zi";
            objDic["obj_label_roleName"].GetComponent<UILabel>().text = roleVO.name;

            // moneyType 0 uses the lingshi icon and any other value the xianyu icon. The plain and
            // talent cost labels show the same money.
            objDic["obj_money_type"].GetComponent<UISprite>().spriteName = roleVO.moneyType == 0 ? "lingshi_icon" : "xianyu_icon";
            objDic["obj_money_type_tf"].GetComponent<UISprite>().spriteName = roleVO.moneyType == 0 ? "lingshi_icon" : "xianyu_icon";
            objDic["obj_lab_money"].GetComponent<UILabel>().text = roleVO.money.ToString();
            objDic["obj_lab_money_tf"].GetComponent<UILabel>().text = roleVO.money.ToString();

            var spriteName1 = "";
            // zizhi 1 to 5 picks the prefix of the looping spine animation on track 0; for
            // example, 3 gives tian-di-1. Other values leave the prefix empty, giving -di-1. The
            // aptitude sprite always uses zizhi_{zizhi}.
            switch (roleVO.zizhi)
            {
                case 1:
                    spriteName1 = "fan";
                    break;
                case 2:
                    spriteName1 = "zhuo";
                    break;
                case 3:
                    spriteName1 = "tian";
                    break;
                case 4:
                    spriteName1 = "shen";
                    break;
                case 5:
                    spriteName1 = "jue";
                    break;
            }
            objDic["obj_zihzi"].GetComponent<UISprite>().spriteName = "zizhi_" + roleVO.zizhi;
            objDic["obj_rolediSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, spriteName1 + "-di-1", true);

            // The role model is loaded from roleClip/obj/{roleId} under obj_roledi, and
            // creatRoleHandler places it once it is created.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO($"roleClip/obj/{roleVO.roleId}", objDic["obj_roledi"].transform, CommonView.NAME, new CommonBackFun(creatRoleHandler), false, 1f));

            showRoleAttribute();
            showRadar();
            teshuShuxingShow();
        }

        private void showRoleAttribute()
        {
            objDic["obj_label_shengming"].GetComponent<UILabel>().text = roleVO.roleFightVO.hp.ToString();
            objDic["obj_label_atk"].GetComponent<UILabel>().text = roleVO.roleFightVO.at.ToString();
            objDic["obj_label_speed"].GetComponent<UILabel>().text = roleVO.roleFightVO.speed.ToString();
            objDic["obj_label_jy"].GetComponent<UILabel>().text = roleVO.roleFightVO.jiyuan.ToString();
            objDic["obj_label_mz"].GetComponent<UILabel>().text = roleVO.roleFightVO.acc.ToString();
            objDic["obj_label_ml"].GetComponent<UILabel>().text = roleVO.baseRoleDataVO.meili.ToString();
            objDic["obj_label_ld"].GetComponent<UILabel>().text = roleVO.alchemy.ToString();
            objDic["obj_label_lq"].GetComponent<UILabel>().text = roleVO.casting.ToString();
            objDic["obj_label_ck"].GetComponent<UILabel>().text = roleVO.gjg.ToString();
            objDic["obj_label_cy"].GetComponent<UILabel>().text = roleVO.yaoyuan.ToString();
        }

        private void creatRoleHandler(GameObject obj)
        {
            obj.transform.localPosition = new Vector3(-49, -54, 0);
            obj.transform.localScale = new Vector3(120, 120, 1);
            obj.GetComponent<MeshRenderer>().sortingOrder = 22;
        }

        private void showRadar()
        {
            var data = getRoleRadarData(roleVO);
            // The radar view is created under obj_sp_5attriBg with the ratios from
            // getRoleRadarData.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO($"ui/other/RadarUI", objDic["obj_sp_5attriBg"].transform, RadarUIView.NAME, data, false, 1f));
        }

        /// <summary>
        ///     弟子评分五围
        /// </summary>
        /// <param name="curRoleVo"></param>
        /// <returns></returns>
        private RadarData getRoleRadarData(RoleVO curRoleVo)
        {
            // minBaseData gathers the denominators and curBaseData the numerators of five ratios;
            // every field starts at zero.
            var minBaseData = new BaseRoleDataVO();
            var curBaseData = new BaseRoleDataVO();
            minBaseData.tipo = 0;
            minBaseData.gengu = 0;
            minBaseData.speed = 0;
            minBaseData.shenshi = 0;
            minBaseData.jiyuan = 0;

            curBaseData.tipo = 0;
            curBaseData.gengu = 0;
            curBaseData.speed = 0;
            curBaseData.shenshi = 0;
            curBaseData.jiyuan = 0;

            var minGrowRoleDataVOArr = curRoleVo.minGrowRoleDataVOArr; //最低资质时,出身前后 生成的属性
            var maxGrowRoleDataVOArr = curRoleVo.maxGrowRoleDataVOArr; //最高资质时，出身前后 生成的属性
            var minDJGrowRoleDataVOArr = curRoleVo.minDJGrowRoleDataVOArr; //最低资质时，出身出身后 生成的属性
            var maxDJGrowRoleDataVOArr = curRoleVo.maxDJGrowRoleDataVOArr; //最高资质时，出身出身后 生成的属性

            // The 100 steps run in groups of ten. Steps 10, 20 … 90 read the DJ arrays at index
            // i/10-1 (0 to 8), and all other steps read the plain arrays at i/10 (0 to 9), so the
            // plain arrays need 10 entries and the DJ arrays 9. For example, i=35 reads plain
            // index 3 and i=40 reads DJ index 3.
            for (int i = 0; i < 100; i++)
            {
                if (i % 10 == 0 && i != 0)
                {
                    var maxGrowRoleDataVO = maxDJGrowRoleDataVOArr[i / 10 - 1];
                    var minGrowRoleDataVO = minDJGrowRoleDataVOArr[i / 10 - 1];
                    // The denominator adds the max-aptitude value and the numerator adds the
                    // halved sum of max and min. For example, max tipo 8 and min 4 add 8 and 6.
                    minBaseData.tipo += maxGrowRoleDataVO.tipo;
                    minBaseData.gengu += maxGrowRoleDataVO.gengu;
                    minBaseData.speed += maxGrowRoleDataVO.speed;
                    minBaseData.shenshi += maxGrowRoleDataVO.shenshi;
                    curBaseData.tipo += (maxGrowRoleDataVO.tipo + minGrowRoleDataVO.tipo) / 2;
                    curBaseData.gengu += (maxGrowRoleDataVO.gengu + minGrowRoleDataVO.gengu) / 2;
                    curBaseData.speed += (maxGrowRoleDataVO.speed + minGrowRoleDataVO.speed) / 2;
                    curBaseData.shenshi += (maxGrowRoleDataVO.shenshi + minGrowRoleDataVO.shenshi) / 2;
                }
                else
                {
                    var maxGrowRoleDataVO = maxGrowRoleDataVOArr[i / 10]; //出身前后生成的最高资质 属性
                    var minGrowRoleDataVO = minGrowRoleDataVOArr[i / 10]; //出身前后生成最低资质 属性
                    minBaseData.tipo += maxGrowRoleDataVO.tipo;
                    minBaseData.gengu += maxGrowRoleDataVO.gengu;
                    minBaseData.speed += maxGrowRoleDataVO.speed;
                    minBaseData.shenshi += maxGrowRoleDataVO.shenshi;
                    curBaseData.tipo += (maxGrowRoleDataVO.tipo + minGrowRoleDataVO.tipo) / 2;
                    curBaseData.gengu += (maxGrowRoleDataVO.gengu + minGrowRoleDataVO.gengu) / 2;
                    curBaseData.speed += (maxGrowRoleDataVO.speed + minGrowRoleDataVO.speed) / 2;
                    curBaseData.shenshi += (maxGrowRoleDataVO.shenshi + minGrowRoleDataVO.shenshi) / 2;
                }
            }
            // jiyuan is not accumulated: it is the role's own jiyuan over a fixed 100.
            minBaseData.jiyuan = 100;
            curBaseData.jiyuan = curRoleVo.jiyuan;

            var radarData = new RadarData();
            // Each position is numerator over denominator, or 0 when the denominator is 0, so no
            // division by zero occurs. For example, summed midpoints of 600 over summed maxima of
            // 800 give 0.75. pos1 is tipo, pos2 jiyuan, pos3 shenshi, pos4 speed and pos5 gengu.
            radarData.pos1 = minBaseData.tipo == 0 ? 0 : ((float) curBaseData.tipo) / minBaseData.tipo;
            radarData.pos2 = minBaseData.jiyuan == 0 ? 0 : ((float)curBaseData.jiyuan) / minBaseData.jiyuan;
            radarData.pos3 = minBaseData.shenshi == 0 ? 0 : ((float)curBaseData.shenshi) / minBaseData.shenshi;
            radarData.pos4 = minBaseData.speed == 0 ? 0 : ((float)curBaseData.speed) / minBaseData.speed;
            radarData.pos5 = minBaseData.gengu == 0 ? 0 : ((float)curBaseData.gengu) / minBaseData.gengu;

            return radarData;
        }

        private void teshuShuxingShow()
        {
            var temp = roleVO.jmshtList;
            // An empty list leaves every obj_tx_ widget as it was.
            if (temp.Count == 0)
            {
                Debug.Log("*******該弟子无特殊灵根********");
                return;
            }
            // Each id v shows obj_tx_v and renames obj_sx_v's sprite by keeping the text before
            // its first '-' and appending getSpriteName(v); for example, a sprite named a-b with v
            // 3 becomes a-shui. The current name must contain '-', because IndexOf returns -1
            // otherwise and Substring throws.
            for (int i = 0; i < temp.Count; i++)
            {
                objDic["obj_tx_" + temp[i]].SetActive(true);
                var spriteNameStr = objDic["obj_sx_" + temp[i]].GetComponent<UISprite>().spriteName;
                var preStr = spriteNameStr.Substring(0, spriteNameStr.IndexOf("-"));
                objDic["obj_sx_" + temp[i]].GetComponent<UISprite>().spriteName = preStr + "-" + getSpriteName(temp[i]);
                objDic["obj_sx_" + temp[i]].GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        public string getSpriteName(int index)
        {
            // Maps 1 to 5 to element names; any other index returns an empty string, which leaves
            // the sprite name ending in '-'.
            var t = "";
            switch (index)
            {
                case 1:
                    t = "jin";
                    break;
                case 2:
                    t = "mu";
                    break;
                case 3:
                    t = "shui";
                    break;
                case 4:
                    t = "huo";
                    break;
                case 5:
                    t = "tu";
                    break;
                default:
                    break;
            }
            return t;
        }
    }
}
