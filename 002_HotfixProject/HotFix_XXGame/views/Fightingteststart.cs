/*
 * Test-fight setup panel with eight slot buttons: obj_jf_1..4 map to fightModel slot indices 0–3
 * and obj_df_1..4 map to indices 4–7. A slot click opens RoleFightView for that index through
 * CREAT_GAME_OBJ and destroys this panel. The confirm button turns the stored RoleFightDataVo
 * entries into RoleVOs and opens FinghtingScene with them. init sets MainUIView.doNotMove to true,
 * and closeUI sets it back to false.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models.vo;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    class Fightingteststart : MVCSView
    {
        public static new string NAME = "Fightingteststart";

        FightModel fightModel;
        ConfigModel configModel;
        NewItemModel _newItemModel;
        NewRoleService _newRoleService;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<Fightingteststart>();
        }
        public override void init()
        {
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            fightModel = getModel(FightModel.NAME) as FightModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            initUI();
            btnlistening();
            MainUIView.doNotMove = true;
        }

        /// <summary>
        /// Each handler passes its fixed slot index to RoleFightTest, so the button order here
        /// fixes which slot a button edits.
        /// </summary>
        void btnlistening()//钩子 "obj_jf_1
        {
            UIEventListener.Get(objDic["obj_jf_1"]).onClick = gotoRoleFightView;
            UIEventListener.Get(objDic["obj_jf_2"]).onClick = gotoRoleFightView2;
            UIEventListener.Get(objDic["obj_jf_3"]).onClick = gotoRoleFightView3;
            UIEventListener.Get(objDic["obj_jf_4"]).onClick = gotoRoleFightView4;

            UIEventListener.Get(objDic["obj_df_1"]).onClick = gotoRoleFightView5;
            UIEventListener.Get(objDic["obj_df_2"]).onClick = gotoRoleFightView6;
            UIEventListener.Get(objDic["obj_df_3"]).onClick = gotoRoleFightView7;
            UIEventListener.Get(objDic["obj_df_4"]).onClick = gotoRoleFightView8;

            UIEventListener.Get(objDic["obj_Close"]).onClick = closeUI;
            UIEventListener.Get(objDic["obj_quer"]).onClick = starTestFig;

        }
        /// <summary>
        /// Of the exit paths shown, this is the one that resets doNotMove before it destroys the
        /// panel.
        /// </summary>
        void closeUI(GameObject go)
        {
            MainUIView.doNotMove = false;
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// Builds exactly eight entries, one per slot index. Empty slots are added as null instead
        /// of being skipped, so a list position always matches its slot.
        /// </summary>
        void starTestFig(GameObject go)
        {
            List<RoleVO> roleVOList = new List<RoleVO>();
            GameModel modelBase = getModel(GameModel.NAME) as GameModel;
            for (int i = 0; i < 8; i++)
            {
                if (fightModel.getgetroleFightDataVoDicKey(i))
                {
                    RoleFightDataVo conti = fightModel.getroleFightDataVoDicvalue(i);
                    int _roleid = conti.roleID;
                    // Role IDs below 1000 are built from template 1, while roleId still gets the
                    // real value. For example, roleID 37 creates from 1 and then stores 37,
                    // whereas 1005 uses 1005 for both.
                    if (conti.roleID < 1000)
                    { 
                         _roleid = 1;
                    }
                    RoleVO _roleVO = _newRoleService.CreatNewRoleVo(_roleid, conti.roleID,-1);
                    // Values from the slot data overwrite what CreatNewRoleVo set on the new role.
                    _roleVO.nowHp = conti.hp;
                    _roleVO.lv = conti.lv;
                    _roleVO.roleId = conti.roleID;
                    _roleVO.zizhi = conti.zzhi;
                    _roleVO.pic = conti.pcname;
                    _roleVO.tfid = conti.tf;
                    // One gt is built from conti.gt with level gtlv and written to gtArr indices
                    // 0, 1 and 2, so gtArr needs at least three elements.
                    if (conti.gt > 0)
                    {
                        gt gtvo = configModel.creatNewGT(conti.gt);
                        gtvo.nowChong = conti.gtlv;
                        _roleVO.gtArr[0] = gtvo;
                        _roleVO.gtArr[1] = gtvo;
                        _roleVO.gtArr[2] = gtvo;

                    }

                    // equipList is replaced, not appended to. Each of the five equipment IDs adds
                    // one item only when it is positive, so the order is wuqi, yf, xzi, ps, fb,
                    // with zeros skipped.
                    _roleVO.equipList = new List<ItemVO>();
                    if(conti.wuqi > 0)
                    {
                     ItemVO _wuqi = _newItemModel.InitItemVo(conti.wuqi, 1, false);
                     _roleVO.equipList.Add(_wuqi);
                    }
                    if (conti.yf > 0)
                    {
                     ItemVO _yf = _newItemModel.InitItemVo(conti.yf, 1, false);
                     _roleVO.equipList.Add(_yf);
                    }
                    if (conti.xzi > 0)
                    {
                     ItemVO _xz = _newItemModel.InitItemVo(conti.xzi, 1, false);
                     _roleVO.equipList.Add(_xz);
                    }
                    if (conti.ps > 0)
                    {
                     ItemVO _ps = _newItemModel.InitItemVo(conti.ps, 1, false);
                     _roleVO.equipList.Add(_ps);
                    }
                    if (conti.fb > 0)
                    {
                     ItemVO _fb = _newItemModel.InitItemVo(conti.fb, 1, false);
                     _roleVO.equipList.Add(_fb);
                    }
                    // The loop length comes from skillArr, so conti.gfs and conti.gflvs need at
                    // least that many entries. An ID of 0, or one for which creatNewSkill returns
                    // null, leaves that skill slot null.
                    for (int j=0; j<_roleVO.skillArr.Length;j++)
                    {
                        if (conti.gfs[j] != 0)
                        {
                            skill s = configModel.creatNewSkill(conti.gfs[j]);
                            if (s != null)
                            {

                                _roleVO.skillArr[j] = s;
                                _roleVO.skillArr[j].skillLv = conti.gflvs[j];
                            }
                            else
                            {
                                _roleVO.skillArr[j] = null;
                            }
                        }
                        else
                        {
                            _roleVO.skillArr[j] = null;
                        }
                     }
                    roleVOList.Add(_roleVO);

                }
                else
                {
                    roleVOList.Add(null);
                }
            }
            // NewFightingUIView receives the eight-entry list as its data, and this panel is
            // destroyed immediately afterwards.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/FinghtingScene", uiCanvas.transform, NewFightingUIView.NAME, roleVOList, false, 1f));
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// The Count check skips the loop when no slot is stored. Only slots that exist and have a
        /// non-zero roleID get obj_xx_sprite&lt;i&gt; set to their pcname; the rest keep their
        /// default sprite.
        /// </summary>
        void initUI()//询根据当前数值判断格显示
        {

            if (fightModel.getgetroleFightDataVoDicCopunt() > 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (fightModel.getgetroleFightDataVoDicKey(i))
                    {
                        if (fightModel.getroleFightDataVoDicvalue(i).roleID != 0)
                        {
                            objDic["obj_xx_sprite" + i].GetComponent<UISprite>().spriteName = fightModel.getroleFightDataVoDicvalue(i).pcname;
                        }


                    }
                }
            }
        }

        void gotoRoleFightView(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME,0));
            GameObject.Destroy(gameObject);
        }
        /// <summary>
        /// The slot handlers from this one on return early when called with a null GameObject.
        /// </summary>
        void gotoRoleFightView2(GameObject go)
        {
            if (go == null) { return; }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, 1));
            GameObject.Destroy(gameObject);
        }
        void gotoRoleFightView3(GameObject go)
        {
            if (go == null) { return; }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, 2));
            GameObject.Destroy(gameObject);
        }
        void gotoRoleFightView4(GameObject go)
        {
            if (go == null) { return; }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, 3));
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// Opens testpanel_GTMB with RolewqTest through CREAT_OPEN_UI and leaves this panel in
        /// place, unlike the slot handlers.
        /// </summary>
        void gotofulvFightView()
        {
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI,new CreatObjVO("ui/fighting/fighttest/testpanel_GTMB", uiCanvas.transform, RolewqTest.NAME));

        }

        void gotoRoleFightView5(GameObject go)
        {
            if (go == null) { return; }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, 4));
            GameObject.Destroy(gameObject);
        }
        void gotoRoleFightView6(GameObject go)
        {
            if (go == null) { return; }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, 5));
            GameObject.Destroy(gameObject);
        }
        void gotoRoleFightView7(GameObject go)
        {
            if (go == null) { return; }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, 6));
            GameObject.Destroy(gameObject);
        }
        void gotoRoleFightView8(GameObject go)
        {
            if (go == null) { return; }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView", uiCanvas.transform, RoleFightTest.NAME, 7));
            GameObject.Destroy(gameObject);
        }

        public override int depth()
        {
            return 200;
        }
    }


}
