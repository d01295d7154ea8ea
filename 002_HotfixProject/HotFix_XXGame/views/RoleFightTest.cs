/*
 * Shows and edits one fighter slot of a fight test setup. The slot is picked by the integer passed
 * in as view data, and its record is read from and written to FightModel. init loads both models,
 * fills the extra stats inputs and the slot summary, then wires every button. Most buttons pack
 * the slot id, plus a selector value, into a Fightingtestmsg. They open another test panel through
 * CREAT_GAME_OBJ and destroy this view. That panel is expected to reopen this one later, which is
 * why the display is rebuilt from the model on every init. Any model change made by init or the
 * handlers is shared with those other panels.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.views
{
    class RoleFightTest : MVCSView
    {
        /// <summary>
        /// Registration key passed to CreatObjVO when Qxall recreates this same view for the same
        /// slot.
        /// </summary>
        public static string NAME = "RoleFightTest";
        private FightModel fightModel;
        private ConfigModel configModel;
        /// <summary>
        /// Set true in init and cleared by the first group press.
        /// </summary>
        private bool isfirst;
        /// <summary>
        /// Slot key for every FightModel lookup. init takes it from data, so data must be a boxed
        /// int or the cast throws. initUI treats values below 4 as one side and the rest as the
        /// other.
        /// </summary>
        private int id;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<RoleFightTest>();
        }

        /// <summary>
        /// Order matters here. Both models must be fetched before showAddData and initUI read
        /// through them, and the extra stats inputs are filled while the panel is still hidden.
        /// Buttons are bound last, so no handler can run before the state is in place. The tab
        /// selection is deferred through DoInvoke with 0.05f rather than called directly.
        /// </summary>
        public override void init()
        {
            isfirst = true;
            id = (int)data;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            fightModel = getModel(FightModel.NAME) as FightModel;
            showAddData();
            // The extra stats panel starts invisible. Only addDataPanelHandler sets its alpha back
            // to 1.
            objDic["obj_addDatapanel"].GetComponent<UIPanel>().alpha = 0.0f;
            initUI();
            bingdingBtnevent();
            DoInvoke(dosetGroupIndex, 0.05f);


        }

        /// <summary>
        /// Selects the "tit" tab from the slot's roletype minus one, so roletype 1 gives index 0
        /// and roletype 2 gives index 1. With no record for the slot, nothing is selected and both
        /// panels keep their prefab alpha.
        /// </summary>
        private void dosetGroupIndex(object obj)
        {

            if (fightModel.getroleFightDataVoDicvalue(id) != null)
            {
                setGroupIndex("tit", fightModel.getroleFightDataVoDicvalue(id).roletype - 1);
            }
        }

        /// <summary>
        /// Reacts to the "tit" group only. Index 0 shows obj_diziPanel and hides obj_guaiwuPanel,
        /// index 1 does the reverse, and any other index changes neither. isfirst is cleared
        /// whatever the key.
        /// </summary>
        protected override void pressGroupHandler(string key, int index)
        {
            if (key == "tit")
            {
                switch (index)
                {
                    case 0:
                        objDic["obj_diziPanel"].GetComponent<UIPanel>().alpha = 1.0f;
                        objDic["obj_guaiwuPanel"].GetComponent<UIPanel>().alpha = 0.0f;
                        break;

                    case 1:
                        objDic["obj_diziPanel"].GetComponent<UIPanel>().alpha = 0.0f;
                        objDic["obj_guaiwuPanel"].GetComponent<UIPanel>().alpha = 1.0f;
                        break;
                }
            }
            isfirst = false;
        }



        /// <summary>
        /// Returns the record's cunrrentroletype. It returns -1 both when the slot key is absent
        /// and when the key maps to a null record.
        /// </summary>
        private int currentxxroletype()
        {
            if (fightModel.getgetroleFightDataVoDicKey(id))
            {
                if (fightModel.getroleFightDataVoDicvalue(id) != null)
                {
                    return fightModel.getroleFightDataVoDicvalue(id).cunrrentroletype;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// Fills the name label, portrait, level, five equipment icons, skills, gt entry, zzhi,
        /// talent and HP. All of the record-dependent part runs only when the slot key exists.
        /// Inside that branch the record is dereferenced without a null check, so a key mapped to
        /// null would throw here. Each value of 0 means "unset" and leaves the prefab's label or
        /// sprite untouched.
        /// </summary>
        private void initUI()
        {

            // The label uses id - 1, so id 2 shows the first prefix with "1", and id 5 shows the
            // second prefix with "4".
            if (id < 4) objDic["obj_name"].GetComponent<UILabel>().text = "己方" + (id - 1);
            else objDic["obj_name"].GetComponent<UILabel>().text = "敌方" + (id - 1);
            if (fightModel.getgetroleFightDataVoDicKey(id))
            {
                // The portrait goes to obj_equip0 when roletype is 2 and to obj_xx_sprite0
                // otherwise, matching the two sprites that bingdingBtnevent wires to different
                // editors.
                if (fightModel.getroleFightDataVoDicvalue(id).roleID != 0)
                {
                    if (fightModel.getroleFightDataVoDicvalue(id).roletype == 2)
                        objDic["obj_equip0"].GetComponent<UISprite>().spriteName = fightModel.getroleFightDataVoDicvalue(id).pcname;
                    else objDic["obj_xx_sprite0"].GetComponent<UISprite>().spriteName = fightModel.getroleFightDataVoDicvalue(id).pcname;
                }
                // Level is written only when non-zero. For roletype 1, confirm later parses this
                // same label back into lv, so the label must then hold digits or int.Parse throws.
                int lv = fightModel.getroleFightDataVoDicvalue(id).lv;
                if (lv != 0) objDic["obj_lvl"].GetComponent<UILabel>().text = lv.ToString();
                // Each equipment slot loads its atlas from resLoader and takes the sprite name
                // from ItemVODic by item id. The first four slots use atlas icon_2 and the fifth
                // uses icon_5.
                int wqid = fightModel.getroleFightDataVoDicvalue(id).wuqi;
                if (wqid != 0)
                {
                    objDic["obj_equip0_btn"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/icon/icon_2").GetComponent<UIAtlas>();
                    objDic["obj_equip0_btn"].GetComponent<UISprite>().spriteName = configModel.ItemVODic[wqid].pic;
                }
                int yfid = fightModel.getroleFightDataVoDicvalue(id).yf;
                if (yfid != 0)
                {
                    objDic["obj_equip1"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/icon/icon_2").GetComponent<UIAtlas>();
                    objDic["obj_equip1"].GetComponent<UISprite>().spriteName = configModel.ItemVODic[yfid].pic;
                }
                int xzid = fightModel.getroleFightDataVoDicvalue(id).xzi;
                if (xzid != 0)
                {
                    objDic["obj_equip2"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/icon/icon_2").GetComponent<UIAtlas>();
                    objDic["obj_equip2"].GetComponent<UISprite>().spriteName = configModel.ItemVODic[xzid].pic;
                }
                int psidid = fightModel.getroleFightDataVoDicvalue(id).ps;
                if (psidid != 0)
                {
                    objDic["obj_equip3"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/icon/icon_2").GetComponent<UIAtlas>();
                    objDic["obj_equip3"].GetComponent<UISprite>().spriteName = configModel.ItemVODic[psidid].pic;
                }
                int fabid = fightModel.getroleFightDataVoDicvalue(id).fb;
                if (fabid != 0)
                {
                    objDic["obj_equip4"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/icon/icon_5").GetComponent<UIAtlas>();
                    objDic["obj_equip4"].GetComponent<UISprite>().spriteName = configModel.ItemVODic[fabid].pic;
                }
                // These five helpers all read the same record by id. Each falls back to RoleVoDic
                // values for roles whose roletype is not 1 when the record's own field is 0.
                showgwgt();
                shoegwgf();
                showzzhi();
                showtf();
                showHP();
            }

        }

        /// <summary>
        /// Writes the six skill labels straight from gfs and gflvs, skipping slots with id 0, with
        /// no config fallback and no level override.
        /// </summary>
        private void shoegf()
        {
            for (int i = 0; i < 6; i++)
            {
                int gfid = fightModel.getroleFightDataVoDicvalue(id).gfs[i];
                if (gfid != 0)
                    objDic["obj_gf" + i].GetComponent<UILabel>().text = configModel.skillDic[gfid].name + "lv:" + fightModel.getroleFightDataVoDicvalue(id).gflvs[i];
            }
        }

        /// <summary>
        /// Walks six skill slots. A non-zero gfs[i] is shown from skillDic with its level. When it
        /// is 0 and roletype is not 1, a non-zero roleID supplies mon_gfids[i] from RoleVoDic
        /// instead. Slots that stay 0 leave their label unchanged.
        /// </summary>
        private void shoegwgf()
        {
            for (int i = 0; i < 6; i++)
            {
                int gfid = fightModel.getroleFightDataVoDicvalue(id).gfs[i];
                if (gfid != 0)
                {
                    int roleid = fightModel.getroleFightDataVoDicvalue(id).roleID;
                    // When the stored level is still 1 and roleID is above 1000, the level is
                    // replaced in the shared record itself by mon_gflv[i]. For example, roleID
                    // 1005 with gflvs[2] = 1 and mon_gflv[2] = 4 stores 4 and shows the skill name
                    // followed by "lv:4".
                    if (fightModel.getroleFightDataVoDicvalue(id).gflvs[i] == 1 && roleid > 1000) fightModel.getroleFightDataVoDicvalue(id).gflvs[i] = configModel.RoleVoDic[roleid].mon_gflv[i];
                    objDic["obj_gf" + i].GetComponent<UILabel>().text = configModel.skillDic[gfid].name + "lv:" + fightModel.getroleFightDataVoDicvalue(id).gflvs[i];
                }
                else if (fightModel.getroleFightDataVoDicvalue(id).roletype != 1)
                {
                    int roleid = fightModel.getroleFightDataVoDicvalue(id).roleID;
                    if (roleid != 0)
                    {
                        gfid = configModel.RoleVoDic[roleid].mon_gfids[i];
                        if (gfid != 0)
                        {
                            // Same level override for skills taken from the config fallback. The
                            // written level stays in the record even though gfs[i] remains 0.
                            if (fightModel.getroleFightDataVoDicvalue(id).gflvs[i] == 1 && roleid > 1000) fightModel.getroleFightDataVoDicvalue(id).gflvs[i] = configModel.RoleVoDic[roleid].mon_gflv[i];
                            objDic["obj_gf" + i].GetComponent<UILabel>().text = configModel.skillDic[gfid].name + "lv:" + fightModel.getroleFightDataVoDicvalue(id).gflvs[i];
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Shows the gt entry as its gtDic name followed by the level. When the record has no gt
        /// and roletype is not 1, it uses mon_gt from RoleVoDic for a non-zero roleID.
        /// </summary>
        private void showgwgt()
        {
            int gtid = fightModel.getroleFightDataVoDicvalue(id).gt;
            if (gtid != 0)
            {
                int roleid = fightModel.getroleFightDataVoDicvalue(id).roleID;
                // A stored gtlv of 1 with roleID above 1000 is overwritten in the record with
                // mon_gtlv before display, as with the skill levels.
                if (fightModel.getroleFightDataVoDicvalue(id).gtlv == 1 && roleid > 1000) fightModel.getroleFightDataVoDicvalue(id).gtlv = configModel.RoleVoDic[roleid].mon_gtlv;
                objDic["obj_gt"].GetComponent<UILabel>().text = configModel.gtDic[gtid].name + " " + fightModel.getroleFightDataVoDicvalue(id).gtlv;
            }
            else if (fightModel.getroleFightDataVoDicvalue(id).roletype != 1)
            {
                int roleid = fightModel.getroleFightDataVoDicvalue(id).roleID;
                if (roleid != 0)
                {
                    gtid = configModel.RoleVoDic[roleid].mon_gt;
                    if (gtid != 0)
                    {
                        if (fightModel.getroleFightDataVoDicvalue(id).gtlv == 1 && roleid > 1000) fightModel.getroleFightDataVoDicvalue(id).gtlv = configModel.RoleVoDic[roleid].mon_gtlv;
                        objDic["obj_gt"].GetComponent<UILabel>().text = configModel.gtDic[gtid].name + " " + fightModel.getroleFightDataVoDicvalue(id).gtlv;
                    }

                }
            }
        }

        /// <summary>
        /// zzhi only decides whether to show. The label text is the record's zzhiname.
        /// </summary>
        private void showzzhi()
        {
            if (fightModel.getroleFightDataVoDicvalue(id).zzhi != 0)
            {
                objDic["obj_zizhi"].GetComponent<UILabel>().text = fightModel.getroleFightDataVoDicvalue(id).zzhiname;

            }

        }

        /// <summary>
        /// Talent ids from the record below 20002 are looked up in TianfuDic, so 20001 shows its
        /// configured name. 20002 and above show a fixed library text instead.
        /// </summary>
        private void showtf()
        {
            int tfid = fightModel.getroleFightDataVoDicvalue(id).tf;
            if (tfid != 0)
            {
                if (tfid < 20002)
                {
                    objDic["obj_tf"].GetComponent<UILabel>().text = configModel.TianfuDic[tfid].name;

                }
                else
                {
                    objDic["obj_tf"].GetComponent<UILabel>().text = "天赋库";
                }

            }
            else if (fightModel.getroleFightDataVoDicvalue(id).roletype != 1)
            {
                int roleid = fightModel.getroleFightDataVoDicvalue(id).roleID;
                if (roleid != 0)
                {
                    // The config fallback splits on a different bound: mon_tf up to 27 is looked
                    // up in TianfuDic, and 28 or above shows the fixed library text.
                    tfid = configModel.RoleVoDic[roleid].mon_tf;
                    if (tfid != 0)
                    {
                        if (tfid > 27)
                        {
                            objDic["obj_tf"].GetComponent<UILabel>().text = "天赋库";
                        }
                        else
                        {
                            objDic["obj_tf"].GetComponent<UILabel>().text = configModel.TianfuDic[tfid].name;

                        }
                    }

                }
            }
        }

        /// <summary>
        /// The HP label shows the record's hp when non-zero. Otherwise, for roletype other than 1
        /// with a roleID, it shows mon_hp. confirm parses this label back into hp for such roles,
        /// so the fallback value shown here becomes the saved value.
        /// </summary>
        private void showHP()
        {
            int hp = fightModel.getroleFightDataVoDicvalue(id).hp;
            if (hp != 0)
            {
                objDic["obj_monHP"].GetComponent<UILabel>().text = fightModel.getroleFightDataVoDicvalue(id).hp.ToString();
            }
            else if (fightModel.getroleFightDataVoDicvalue(id).roletype != 1)
            {
                int roleid = fightModel.getroleFightDataVoDicvalue(id).roleID;
                if (roleid != 0)
                {
                    hp = configModel.RoleVoDic[roleid].mon_hp;
                    objDic["obj_monHP"].GetComponent<UILabel>().text = hp.ToString();
                }
            }
        }
        /// <summary>
        /// Assigning onClick replaces any earlier delegate on each listener rather than adding to
        /// it.
        /// </summary>
        private void bingdingBtnevent()
        {
            UIEventListener.Get(objDic["obj_qr_btn"]).onClick = confirm;
            UIEventListener.Get(objDic["obj_qrall_btn"]).onClick = Qxall;
            UIEventListener.Get(objDic["obj_xx_sprite0"]).onClick = gotoRoleFightxxView;
            UIEventListener.Get(objDic["obj_equip0"]).onClick = gotoRoleFightgwxxView;
            UIEventListener.Get(objDic["obj_lvOKBtn"]).onClick = gotoRoleFightzizhiView;
            UIEventListener.Get(objDic["obj_equip0_btn"]).onClick = gotoRoleFightwqView;
            UIEventListener.Get(objDic["obj_equip1"]).onClick = gotoRoleFightyfView;
            UIEventListener.Get(objDic["obj_equip2"]).onClick = gotoRoleFightxzView;
            UIEventListener.Get(objDic["obj_equip3"]).onClick = gotoRoleFightpsView;
            UIEventListener.Get(objDic["obj_equip4"]).onClick = gotoRoleFightfbView;
            UIEventListener.Get(objDic["obj_tfBtn"]).onClick = gotoRoleFightgonTfView;
            UIEventListener.Get(objDic["obj_gfBtn0"]).onClick = gotoRoleFightgt1View;
            UIEventListener.Get(objDic["obj_gfBtn1"]).onClick = gotoRoleFightgt2View;
            UIEventListener.Get(objDic["obj_gfBtn2"]).onClick = gotoRoleFightgt3View;
            UIEventListener.Get(objDic["obj_gfBtn3"]).onClick = gotoRoleFightgt4View;
            UIEventListener.Get(objDic["obj_gfBtn4"]).onClick = gotoRoleFightgt5View;
            UIEventListener.Get(objDic["obj_gfBtn5"]).onClick = gotoRoleFightgt6View;
            UIEventListener.Get(objDic["obj_gtBtn"]).onClick = gotoRoleFightgongti1View;
            // These three handlers act on the extra stats panel only and leave this view open.
            UIEventListener.Get(objDic["obj_addDataBtn"]).onClick = addDataPanelHandler;
            UIEventListener.Get(objDic["obj_okAddData_btn"]).onClick = addDataOKHandler;
            UIEventListener.Get(objDic["obj_clearBtn"]).onClick = clearHandler;
        }

        /// <summary>
        /// Replaces the record's addOrSubData with a freshly constructed one and refreshes the
        /// inputs. The inputs then show whatever defaults AddOrSubData's constructor gives. With no
        /// record for the slot, nothing happens.
        /// </summary>
        private void clearHandler(GameObject go)
        {
            RoleFightDataVo roleFightDataVo = fightModel.getroleFightDataVoDicvalue(id);
            if (roleFightDataVo != null)
            {
                roleFightDataVo.addOrSubData = new AddOrSubData();
                showAddData();
            }

        }

        /// <summary>
        /// Refreshes the inputs from the model before showing the panel, so it opens with the
        /// stored values rather than earlier typed text.
        /// </summary>
        private void addDataPanelHandler(GameObject go)
        {
            showAddData();
            objDic["obj_addDatapanel"].GetComponent<UIPanel>().alpha = 1.0f;
        }

        /// <summary>
        /// setAddData runs before the hide. If a parse throws, the rest of the handler is skipped
        /// and the panel stays visible.
        /// </summary>
        private void addDataOKHandler(GameObject go)
        {
            setAddData();
            objDic["obj_addDatapanel"].GetComponent<UIPanel>().alpha = 0.0f;
        }

        /// <summary>
        /// Writes each addOrSubData field into the UIInput on the parent of the matching obj_numN
        /// object, numbered 1 to 19 in fixed order. The + "" concatenation turns each number into
        /// text.
        /// </summary>
        private void showAddData()
        {
            RoleFightDataVo roleFightDataVo = fightModel.getroleFightDataVoDicvalue(id);
            if (roleFightDataVo != null)
            {
                objDic["obj_num1"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.speed + "";
                objDic["obj_num2"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.jiyuan + "";
                objDic["obj_num3"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.at + "";
                objDic["obj_num4"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.acc + "";
                objDic["obj_num5"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.wf + "";
                objDic["obj_num6"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.mf + "";
                objDic["obj_num7"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.bj + "";
                objDic["obj_num8"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.bjHurt + "";
                objDic["obj_num9"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.kb + "";
                objDic["obj_num10"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.sb + "";
                objDic["obj_num11"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.rx + "";
                objDic["obj_num12"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.xx + "";
                objDic["obj_num13"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.hf + "";
                objDic["obj_num14"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.js + "";
                objDic["obj_num15"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.lj + "";
                objDic["obj_num16"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.fj + "";
                objDic["obj_num17"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.coo + "";
                objDic["obj_num18"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.ft + "";
                objDic["obj_num19"].transform.parent.GetComponent<UIInput>().value = roleFightDataVo.addOrSubData.hurtJm + "";
            }
        }

        /// <summary>
        /// Reads the text of the UILabel on each obj_numN object itself, in the same 1 to 19 order.
        /// speed through mf and sb are parsed as int, and the others as float. A non-numeric entry
        /// throws midway, leaving the fields already assigned changed and the later ones untouched.
        /// float.Parse uses the current culture's decimal separator.
        /// </summary>
        private void setAddData()
        {
            RoleFightDataVo roleFightDataVo = fightModel.getroleFightDataVoDicvalue(id);
            if (roleFightDataVo != null)
            {
                roleFightDataVo.addOrSubData.speed = int.Parse(objDic["obj_num1"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.jiyuan = int.Parse(objDic["obj_num2"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.at = int.Parse(objDic["obj_num3"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.acc = int.Parse(objDic["obj_num4"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.wf = int.Parse(objDic["obj_num5"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.mf = int.Parse(objDic["obj_num6"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.bj = float.Parse(objDic["obj_num7"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.bjHurt = float.Parse(objDic["obj_num8"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.kb = float.Parse(objDic["obj_num9"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.sb = int.Parse(objDic["obj_num10"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.rx = float.Parse(objDic["obj_num11"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.xx = float.Parse(objDic["obj_num12"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.hf = float.Parse(objDic["obj_num13"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.js = float.Parse(objDic["obj_num14"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.lj = float.Parse(objDic["obj_num15"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.fj = float.Parse(objDic["obj_num16"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.coo = float.Parse(objDic["obj_num17"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.ft = float.Parse(objDic["obj_num18"].GetComponent<UILabel>().text);
                roleFightDataVo.addOrSubData.hurtJm = float.Parse(objDic["obj_num19"].GetComponent<UILabel>().text);
            }
        }

        /// <summary>
        /// For roletype 1, it saves a new record carrying only the parsed level, with arguments 2
        /// and 0. For any other existing record, it saves a new record carrying only the parsed HP,
        /// with -3 and 0. With no record for the slot, nothing is saved. In every case it then
        /// opens testpanel_start and destroys this view.
        /// </summary>
        private void confirm(GameObject go)
        {
            RoleFightDataVo roleFightDataVo = fightModel.getroleFightDataVoDicvalue(id);
            roleFightDataVo = new RoleFightDataVo();
            if (fightModel.getroleFightDataVoDicvalue(id) != null && fightModel.getroleFightDataVoDicvalue(id).roletype == 1)
            {
                roleFightDataVo.lv = int.Parse(objDic["obj_lvl"].GetComponent<UILabel>().text);
                fightModel.roleFightDataVoDicAdd(id, roleFightDataVo, 2, 0);
            }
            else if (fightModel.getroleFightDataVoDicvalue(id) != null)
            {
                roleFightDataVo.hp = int.Parse(objDic["obj_monHP"].GetComponent<UILabel>().text);
                fightModel.roleFightDataVoDicAdd(id, roleFightDataVo, -3, 0);
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_start", uiCanvas.transform, Fightingteststart.NAME));
            Destroy(this.gameObject);

        }

        /// <summary>
        /// Removes the slot from FightModel, then recreates this same view for the same id. The
        /// fresh init therefore shows the slot with no record.
        /// </summary>
        private void Qxall(GameObject go)
        {
            fightModel.removeid(id);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, NAME, id));
            Destroy(this.gameObject);


        }

        private void closeUI()
        {
            Destroy(this.gameObject);
        }
        /// <summary>
        /// Opens the image selector with isgy 1. The obj_equip0 handler below differs only in
        /// passing isgy 2.
        /// </summary>
        private void gotoRoleFightxxView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.isgy = 1;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RoleimageTest.NAME, msg));
            Destroy(this.gameObject);

        }

        private void gotoRoleFightgwxxView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.isgy = 2;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RoleimageTest.NAME, msg));
            Destroy(this.gameObject);

        }



        /// <summary>
        /// Opens RolezizhiTest on testpanel_comd with only the slot id set.
        /// </summary>
        private void gotoRoleFightzizhiView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolezizhiTest.NAME, msg));
            Destroy(this.gameObject);
        }

        /// <summary>
        /// The five equipment handlers differ only in zbtype, 1 to 5. Each matches the
        /// obj_equip0_btn, obj_equip1 to obj_equip3, or obj_equip4 sprite bound to it.
        /// </summary>
        private void gotoRoleFightwqView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.zbtype = 1;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RolewqTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightyfView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.zbtype = 2;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RolewqTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightxzView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.zbtype = 3;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RolewqTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightpsView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.zbtype = 4;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RolewqTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightfbView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.zbtype = 5;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RolewqTest.NAME, msg));
            Destroy(this.gameObject);
        }
        /// <summary>
        /// Talent and gt editors both use testpanel_comd, passing only the slot id.
        /// </summary>
        private void gotoRoleFightgonTfView(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RoletfTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightgongti1View(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolegtTest.NAME, msg));
            Destroy(this.gameObject);
        }
        /// <summary>
        /// The six skill handlers pass gfinder 0 to 5, matching obj_gfBtn0 to obj_gfBtn5 and the
        /// gfs and gflvs index that shoegwgf displays.
        /// </summary>
        private void gotoRoleFightgt1View(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.gfinder = 0;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolegfTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightgt2View(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.gfinder = 1;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolegfTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightgt3View(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.gfinder = 2;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolegfTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightgt4View(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.gfinder = 3;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolegfTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightgt5View(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.gfinder = 4;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolegfTest.NAME, msg));
            Destroy(this.gameObject);
        }
        private void gotoRoleFightgt6View(GameObject go)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = id;
            msg.gfinder = 5;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_comd", uiCanvas.transform, RolegfTest.NAME, msg));
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Reports a fixed depth of 200 to the MVCSView base.
        /// </summary>
        public override int depth()
        {
            return 200;
        }
    }
}
