/*
 * Runs the battle screen. It builds role views and head icons from the role list passed in as
 * data. It then replays each turn report the fighting service sends, one attacker at a time,
 * through a chain of events: attack run, hurt runs per defender, follow-up rounds, cooperative
 * attacks and a final return run. Counters and flags on the instance decide when each stage is
 * finished, and FIGHT_GOON is raised only once the attack, follow-up and cooperative parts are all
 * done. It also keeps a colour-tagged battle log, a per-role stat sheet, speed, pause and escape
 * controls, and a screen shake.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Overrides the MVCSView hooks init, OnRegister, OnRemove and gameUpdate. objDic, data,
    /// getModel, getService, dispatchEvent, addEventListener and DoInvoke are not declared here and
    /// are reached through the base type, so the behaviour of those calls is set there.
    /// </summary>
    class NewFightingUIView : MVCSView
    {
        
        /// <summary>
        /// Adds a fresh NewFightingUIView component to the given GameObject. Nothing from this
        /// instance's state is copied across.
        /// </summary>
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<NewFightingUIView>();
        }

        /// <summary>
        /// View identifier string, used the same way this file passes NewSkillNameView.NAME,
        /// MainUIView.NAME and the other view names into CreatObjVO.
        /// </summary>
        public static string NAME = "NewFightingUIView";

        #region 
        //data part
        private NewItemModel _newItemModel;
        /// <summary>
        /// Holds the accumulated log text detailsMsgStr, which setMsg appends to and clearPool
        /// empties, and the remaining time that showTime formats every frame.
        /// </summary>
        private FightModel fightModel;
        /// <summary>
        /// Only FightType is read from it. A value of 100 hides the escape button in init.
        /// </summary>
        private FightReadyModel _fightReadyModel;
        
        //service
        private FightingRunService fightingRunService;
        private NewRoleService _newRoleService;


        //control
        private FightTurnDataVO fightTurnDataVO; //攻击数据类
        /// <summary>
        /// Reset from attRoleDataVOs.Count for each turn report. Entry 0 is the main attack and
        /// every later entry is dispatched as a combo run by showAtt.
        /// </summary>
        private int attNum; //攻击数量
        /// <summary>
        /// Advances only in fjRun or fjOver, after the current attacker's hurts, action,
        /// cooperation and follow-up rounds have all finished. After the last attacker it equals
        /// attNum, which is why the return run uses attIndex - 1.
        /// </summary>
        private int attIndex;//当前攻击运行编号
        /// <summary>
        /// Defender count of the current attacker. fjRun compares it with defNowNum to know that
        /// every FIGHT_HURT_OVER for that attacker has arrived.
        /// </summary>
        private int defNum;//防御人数量
        private int defNowNum;//当前攻击完成单位数量
        /// <summary>
        /// Largest number of nested follow-up rounds found among the current attacker's defenders.
        /// For example, defenders with 2, 0 and 1 rounds give 2, so fjAtt runs for round indexes 0
        /// and 1.
        /// </summary>
        private int fjTurnNum;//追击最大轮数
        /// <summary>
        /// Static and public, so one value is shared by every instance and can be read from other
        /// classes. It is reset to 0 at the end of init and at the start of each fjRun pass that
        /// gets past its gate.
        /// </summary>
        public static int fjNowTurnNum = 0;//当前追击轮数
        /// <summary>
        /// Total follow-up hits expected in the current round, summed over the defenders that act
        /// in it. fjOver waits until getFJNum reaches it.
        /// </summary>
        private int fjNum;//追击人数量
        private int getFJNum;//受到追击攻击人数量
        private int cooNum; //协同数量
        private int cooNowNum;//已完成协同计算人数

        /// <summary>
        /// Starts true and is set false when a turn report arrives. It becomes true again only on
        /// FIGHT_BACK_OVER, so goon cannot start the next turn while the return run is still
        /// playing.
        /// </summary>
        private bool isAttOver = true;//指令是否完成
        /// <summary>
        /// Cleared by showAtt for each attacker and set by FIGHT_ATT_ACT_OVER. Without it fjRun
        /// would move on while the attacker's own animation is still running.
        /// </summary>
        private bool isAttActOver;//当前人攻击动作是否完成
        /// <summary>
        /// True once the current attacker chain has no more follow-up rounds to play.
        /// cooHurtBackHandler only calls goon when this is already set.
        /// </summary>
        private bool isFJOver;//追击是否完成
        /// <summary>
        /// Counts FIGHT_FJ_ACT_OVER events in the current round. fjOver compares it with
        /// allFJActOverNum, which counts one action per defender taking part in that round.
        /// </summary>
        private int fjActOverNum;//追击人基础动作完成数量
        private int allFJActOverNum;//全部追击动作次数
        /// <summary>
        /// Set true at once when a report has no cooperative entries. Otherwise it stays false
        /// until every cooperative hit has reported back, and both fjRun and goon wait on it.
        /// </summary>
        private bool isCooOver;//协同是否结束
        private int cooActOverNum;
        #endregion

        #region 
        //data
        private bool canEscape = true;//是否可以逃跑
        /// <summary>
        /// Set only by initBattle. Until then gameUpdate skips the screen-shake step, so a FIGHT_ZP
        /// raised earlier stays pending and plays after the UI has opened.
        /// </summary>
        private bool isOpenUIDone;//是否打开UI完成
        /// <summary>
        /// True while paused, which is while Time.timeScale is 0. Only stopHandler toggles it.
        /// </summary>
        private bool isStop;//是否暂停
        #endregion
        

        
        
        
        
        //初始化
        public override void init()
        {
            // Reset on every init, which gives each battle exactly one escape roll in CloseUIView.
            canEscape = true;
            // These three panels start hidden through alpha 0 rather than deactivation. The
            // details, name-list and stat-sheet buttons later switch the alpha back to 1.
            objDic["obj_detailsPanel"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_FightDataNamePanel"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_FightDataMsgPanel"].GetComponent<UIPanel>().alpha = 0;
            _newItemModel = (NewItemModel) getModel(NewItemModel.NAME);
            _newRoleService = (NewRoleService) getService(NewRoleService.NAME);
            fightModel = (FightModel) getModel(FightModel.NAME);
            _fightReadyModel = (FightReadyModel) getModel(FightReadyModel.NAME);
            // Shows whatever log text the model already holds. It is emptied only by clearPool, so
            // text left from an earlier fight reappears here if that fight did not clear it.
            objDic["obj_msg"].GetComponent<UILabel>().text = fightModel.detailsMsgStr;
            dispatchEvent(GlobalEvent.PLAY_BGM,"bgm_fight");
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);
            GT75.isKill = false;
            // Starts true so that a stale false from an interrupted turn cannot block goon.
            isAttOver = true;
            //获取数据
            List<RoleVO> list = (List<RoleVO>) data;
            
            // initData receives the role list cast from data. creatHead and creatPlayer below then
            // read myList and roleList from this same service, so they must run after it.
            fightingRunService = (FightingRunService) getService(FightingRunService.NAME);
            fightingRunService.initData(list);
            //开始时认为上一个战报动画已经运行完
            fightingRunService.isTurnRun = false;
            // In non-test battles the pause button and the obj_sx label are hidden by alpha only.
            // Their click handlers from OnRegister stay attached.
            if (fightingRunService.isTest == false)
            {
                objDic["obj_stop_btn"].GetComponent<UISprite>().alpha = 0;
                objDic["obj_sx"].GetComponent<UILabel>().alpha = 0;
            }

            if (_fightReadyModel.FightType == 100)//试炼塔
            {
                //无法逃跑
                objDic["obj_escape_btn"].SetActive(false);
            }
            
            
            
            // The escape button is deactivated before this second status update and before any
            // role views are requested.
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);


            
            // Head icons and role views are requested before fightStart is called. fjAtt later
            // reads each role's roleFightVO.obj transform while replaying turns.
            creatPool();
            //创建玩家头像
            creatHead();
            //创建英雄
            creatPlayer();
            //开始战斗
            fightingRunService.fightStart();
            // The static follow-up counter is reset after fightStart returns, so it starts every
            // battle at round 0.
            fjNowTurnNum = 0;
        }


        /// <summary>
        /// 初始化战斗界面
        /// </summary>
        /// <param name="g"></param>
        private void initBattle(GEvent g = null)
        {
            //速度初始为 1
            if(PlayerPrefs.HasKey("timeScale"))
                Time.timeScale = PlayerPrefs.GetFloat("timeScale");
            else
                Time.timeScale = 1;

            // showSpeed only recognises 1, 1.5, 2 and 2.5. Any other stored scale leaves the speed
            // label as it was.
            showSpeed();//显示速度
            isOpenUIDone = true;//可以开始在updata中播放振屏动画
        }
        
        
        //创建工具
        private void creatPool(){
            
        }
        /// <summary>
        /// Resets every non-null role first: isFight is cleared, both buff lists are replaced with
        /// empty ones and changeBufAndDebufData is called afterwards. The log text in the model is
        /// also emptied, so the next battle's log starts blank.
        /// </summary>
        private void clearPool()
        {
            fightModel.detailsMsgStr = "";
            var roleNum = fightingRunService.roleList.Count;
            for (int j = 0; j < roleNum; j++)
            {
                if(fightingRunService.roleList[j] != null)
                {
                    fightingRunService.roleList[j].isFight = false;
                    fightingRunService.roleList[j].roleFightVO.debufList = new List<debuf>();
                    fightingRunService.roleList[j].roleFightVO.bufList = new List<buf>();
                    fightingRunService.roleList[j].roleFightVO.changeBufAndDebufData();
                }
               
            }
            //清空战斗界面上的物体对象
            if (fightingRunService.isTest == false)
            {
                // Pools are released only in test battles. A normal battle leaves this method
                // after the role reset above.
                return;
            }

            
            // Fixed floating-text and hit-type marker pools are released by resource path. The
            // same path strings identify the pools elsewhere.
            MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/subHp");
            MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/juling");
            MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/bjSubHp");
            MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/addHp");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/bj");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/sb");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/xtgj");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/lj");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/fj");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/jiangling");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/juling");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/qs");
            MVCSPool.clearPool("ui_4/fighting/SkillName");
            MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/gtName");
            // Second pass builds per-role pool paths from ids. For example, roleId 1203 clears
            // "pg/obj/pg_1203" before that role's skills are walked.
            roleNum = fightingRunService.roleList.Count;
            for (int j = 0; j < roleNum; j++)
            {
                if(fightingRunService.roleList[j] != null)
                {
                    fightingRunService.roleList[j].isFight = false;
                    MVCSPool.clearPool("pg/obj/pg_" + fightingRunService.roleList[j].roleId);

                    // skillArr can hold null slots, which are skipped. Each remaining skill
                    // releases its attack pool, so Key 301 clears "skill/obj/gj_301".
                    var skillNum = fightingRunService.roleList[j].skillArr.Length;
                    for (int i = 0; i < skillNum; i++)
                    {
                        if (fightingRunService.roleList[j].skillArr[i] != null)
                        {
                            MVCSPool.clearPool("skill/obj/gj_" + fightingRunService.roleList[j].skillArr[i].Key);
                            // The extra pool sf_ plus Key exists only for skills whose issftx is
                            // above 0.
                            if (fightingRunService.roleList[j].skillArr[i].issftx > 0)
                            {
                                MVCSPool.clearPool("skill/obj/sf_" + fightingRunService.roleList[j].skillArr[i].Key);
                            }

                            // The projectile pool fly_ plus Key is released only when useType is
                            // 1, isYD is 1 and hurtType is 1, 2 or 6. Other combinations leave it
                            // alone.
                            if (fightingRunService.roleList[j].skillArr[i].useType == 1)
                            {
                                if(fightingRunService.roleList[j].skillArr[i].isYD == 1)
                                {
                                    if((fightingRunService.roleList[j].skillArr[i].hurtType == 1 || fightingRunService.roleList[j].skillArr[i].hurtType == 2 || fightingRunService.roleList[j].skillArr[i].hurtType == 6)
                                        && fightingRunService.roleList[j].skillArr[i].isYD == 1)
                                    {
                                        MVCSPool.clearPool("skill/obj/fly_" + fightingRunService.roleList[j].skillArr[i].Key);
                                    }
                                }
                                
                            }
                        }
                    }

                    //清空被动集合里的对象
                    List<bdjn> bdjnsList = fightingRunService.roleList[j].roleFightVO.iGTFight.getbdjnList();
                    // getbdjnList may return null, in which case the role's passive skills are
                    // skipped. A passive is counted only when isRun is set and showNum is 6,
                    // giving a path such as "bd/obj/bd_55_6" for Key 55.
                    if (bdjnsList != null)
                    {
                        skillNum = bdjnsList.Count;
                        for (int i = 0; i < skillNum; i++)
                        {
                            if (bdjnsList[i] != null && bdjnsList[i].isRun)
                            {
                                if (bdjnsList[i].showNum == 6)
                                {
                                    MVCSPool.clearPool("bd/obj/bd_" + bdjnsList[i].Key + "_" + bdjnsList[i].showNum);
                                }
                            }
                        }
                    }
                }
                
            }
            
            // Shared pools not tied to a role are released last, after the per-role loop.
            MVCSPool.clearPool("pg/obj/tysj");
            MVCSPool.clearPool("sounds/so_pg/so_move");
            
            
            
            
        }



        

        
        //UIEvent
        /*
         * obj_escape_btn 逃跑按钮
         * obj_detailsPanel 详情面板
         * obj_zdxq_btn 战斗详情按钮
         * obj_zsy_bl_bg 详情背景关闭按钮
         * obj_speedUp_btn加速按钮 
         * obj_stop_btn暂停按钮 
         * obj_default_text默认提示文本 
         * obj_detailsPanel_zsy面板（暂时不用） 
         * obj_detailsPanel_hyx面板（暂时不用）
         * obj_close_zsy关闭此面板 （暂时不用）
         * obj_speed_txt播放速度文本 
         * obj_name 8个英雄点击名字触发
         * obj_player 英雄层
         * obj_zsy_bottom_bottomGrid 底部物品层
         * obj_back 返回按钮
         * obj_time_text 战斗剩余时间文本
         */

        public override void OnRegister()
        {
            // In test battles the escape button returns straight to the main UI. Otherwise it
            // makes one random escape attempt; see CloseUIView.
            UIEventListener.Get(objDic["obj_escape_btn"]).onClick = CloseUIView;
            UIEventListener.Get(objDic["obj_speedUp_btn"]).onClick = speedUpHandler;
            UIEventListener.Get(objDic["obj_zdxq_btn"]).onClick = OnZdxq;
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_stop_btn"]).onClick = stopHandler;
            UIEventListener.Get(objDic["obj_sx"]).onClick = sxHandler;
            UIEventListener.Get(objDic["obj_close"]).onClick = sxCloseHandler;
            
            
            
            // obj_name0 to obj_name7 map one-to-one to roleList slots 0 to 7. All eight share
            // gotoFightDataUIView, which finds the clicked slot by comparing objects.
            for(int i = 0; i < 8;i++)
            {
                UIEventListener.Get(objDic["obj_name" + i]).onClick = gotoFightDataUIView;
            }
            UIEventListener.Get(objDic["obj_back"]).onClick = backUIView;


            // These subscriptions form the turn pipeline. Each stage's finishing event advances a
            // counter or flag, and the next stage is dispatched from there.
            addEventListener(GlobalEvent.FIGHT_TURN_DATA_MSG, fightingTurnDataHandler);
            addEventListener(GlobalEvent.FIGHT_ATT_OVER, attOverHandler);
            addEventListener(GlobalEvent.FIGHT_HURT_OVER, hurtOverHandler);
            addEventListener(GlobalEvent.FIGHT_COO_OVER, cooOverHandler);
            addEventListener(GlobalEvent.FIGHT_COO_BACK_OVER, cooHurtBackHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_OVER, fjOverHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_HURT_OVER, fjHurtOverHandler);
            addEventListener(GlobalEvent.FIGHT_BACK_OVER, backOverHandler);
            addEventListener(GlobalEvent.FIGHT_OVER, fightOverHandler);
            addEventListener(GlobalEvent.FIGHT_ZP, fightZPHandler);
            addEventListener(GlobalEvent.FIGHT_ATT_ACT_OVER, attActOverHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_ACT_OVER, fjActOverHandler);
            addEventListener(GlobalEvent.FIGHT_SKILL_NAME, showSkillNameHandler);
            addEventListener(GlobalEvent.FIGHT_OVER_TEST_AGAIN, testOverAgainHandler);
            addEventListener(GlobalEvent.OPEN_UI_IS_DONE, initBattle);
            addEventListener(GlobalEvent.FIGHT_ADD_PLATER_CREAT, addPlayerCreat);
            addEventListener(GlobalEvent.FIGHTING_DZFIGHTINGDETAIL, OpenFight);
            addEventListener(GlobalEvent.FIGHTING_SET_MSG, setMsgHandler);
        }

        /// <summary>
        /// Creates the fight-detail view under the child "obj_zdxq" for the RoleVO carried by the
        /// event. The cast fails at run time if the event carries anything else.
        /// </summary>
        private void OpenFight(GEvent obj)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/fighting/DzFightingDetails", transform.Find("obj_zdxq"), NewDZFightingDetailsView.NAME,
                    (RoleVO)obj.data, false));
        }
        
        /// <summary>
        /// Removes each of the 18 listeners added in OnRegister, so a destroyed view stops reacting
        /// to battle events.
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHTING_DZFIGHTINGDETAIL, OpenFight);
            removeEventListener(GlobalEvent.FIGHT_TURN_DATA_MSG, fightingTurnDataHandler);
            removeEventListener(GlobalEvent.FIGHT_ATT_OVER, attOverHandler);
            removeEventListener(GlobalEvent.FIGHT_HURT_OVER, hurtOverHandler);
            removeEventListener(GlobalEvent.FIGHT_COO_OVER, cooOverHandler);
            removeEventListener(GlobalEvent.FIGHT_COO_BACK_OVER, cooHurtBackHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_OVER, fjOverHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_HURT_OVER, fjHurtOverHandler);
            removeEventListener(GlobalEvent.FIGHT_BACK_OVER, backOverHandler);
            removeEventListener(GlobalEvent.FIGHT_OVER, fightOverHandler);
            removeEventListener(GlobalEvent.FIGHT_ZP, fightZPHandler);
            removeEventListener(GlobalEvent.FIGHT_ATT_ACT_OVER, attActOverHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_ACT_OVER, fjActOverHandler);
            removeEventListener(GlobalEvent.FIGHT_SKILL_NAME, showSkillNameHandler);
            removeEventListener(GlobalEvent.OPEN_UI_IS_DONE, initBattle);
            removeEventListener(GlobalEvent.FIGHT_OVER_TEST_AGAIN, testOverAgainHandler);
            removeEventListener(GlobalEvent.FIGHT_ADD_PLATER_CREAT, addPlayerCreat);
            removeEventListener(GlobalEvent.FIGHTING_SET_MSG, setMsgHandler);

            


        }

        /// <summary>
        /// Fills each name label from the matching roleList slot, so label i always describes slot
        /// i.
        /// </summary>
        private void sxHandler(GameObject go)
        {
            objDic["obj_FightDataNamePanel"].GetComponent<UIPanel>().alpha = 1;
            var roleNum = fightingRunService.roleList.Count;
            for (int j = 0; j < roleNum; j++)
            {
                if(fightingRunService.roleList[j] != null)
                {
                    // Ids below 1000 use name and the others use mon_name. The same rule appears
                    // in showDataMsg and debugFightData.
                    if(fightingRunService.roleList[j].roleId < 1000)
                    {
                        objDic["obj_name" + j].GetComponent<UILabel>().text = fightingRunService.roleList[j].name;
                    }
                    else
                    {
                        objDic["obj_name" + j].GetComponent<UILabel>().text = fightingRunService.roleList[j].mon_name;
                    }
                }
                else
                {
                    // Empty slots are labelled with the text for "none", so no stale name stays on
                    // them.
                    objDic["obj_name" + j].GetComponent<UILabel>().text = "无";
                }
                
            }
        }

        private void sxCloseHandler(GameObject go)
        {
            objDic["obj_FightDataNamePanel"].GetComponent<UIPanel>().alpha = 0;
        }

        /// <summary>
        /// Only an occupied slot switches from the name list to the stat sheet. Clicking an empty
        /// slot changes nothing.
        /// </summary>
        private void gotoFightDataUIView(GameObject obj)
        {
            for(var i = 0; i < 8; i++)
            {
                if (obj == objDic["obj_name" + i])
                {
                    if (fightingRunService.roleList[i] != null)
                    {
                        objDic["obj_FightDataNamePanel"].GetComponent<UIPanel>().alpha = 0;
                        objDic["obj_FightDataMsgPanel"].GetComponent<UIPanel>().alpha = 1;
                        showDataMsg(fightingRunService.roleList[i]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Switches from the stat sheet back to the name list by alpha only. The sheet keeps its
        /// last values until another role is opened.
        /// </summary>
        private void backUIView(GameObject go)
        {
            objDic["obj_FightDataNamePanel"].GetComponent<UIPanel>().alpha = 1;
            objDic["obj_FightDataMsgPanel"].GetComponent<UIPanel>().alpha = 0;
        }

        /// <summary>
        /// Fills a grid in which each stat row shows base, buff, debuff, gt, tf, fb, addOrSub and
        /// total columns. The base column reads the underscore fields and the total reads the plain
        /// field of roleFightVO.
        /// </summary>
        private void showDataMsg(RoleVO roleVO)
        {
            if(roleVO.roleId < 1000)
            {
                objDic["obj_name"].GetComponent<UILabel>().text = roleVO.name;
            }
            else
            {
                objDic["obj_name"].GetComponent<UILabel>().text = roleVO.mon_name;
            }
           
            
            //生命
            objDic["obj_hp_num"].GetComponent<UILabel>().text = roleVO.roleFightVO.nowHp + "/" + roleVO.roleFightVO.hp;
            // Shows xtgflj with a percent sign.
            objDic["obj_dz_num"].GetComponent<UILabel>().text = roleVO.roleFightVO.xtgflj + "%";
            // CHZ must hold at least four entries. Each label adds CFZ, so CHZ[0] of 20 with CFZ
            // of 5 shows "25".
            objDic["obj_chz0"].GetComponent<UILabel>().text = (roleVO.roleFightVO.CHZ[0] + roleVO.roleFightVO.CFZ).ToString();
            objDic["obj_chz1"].GetComponent<UILabel>().text = (roleVO.roleFightVO.CHZ[1] + roleVO.roleFightVO.CFZ).ToString();
            objDic["obj_chz2"].GetComponent<UILabel>().text = (roleVO.roleFightVO.CHZ[2] + roleVO.roleFightVO.CFZ).ToString();
            objDic["obj_chz3"].GetComponent<UILabel>().text = (roleVO.roleFightVO.CHZ[3] + roleVO.roleFightVO.CFZ).ToString();
            // Rows 10 to 19 print every column with a percent sign. The debuff column is negated,
            // so a debufData.rx of 10 appears as "-10%".
            objDic["obj_base_10"].GetComponent<UILabel>().text = roleVO.roleFightVO._rx + "%";
            objDic["obj_buf_10"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.rx + "%";
            objDic["obj_debuf_10"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.rx) + "%";
            objDic["obj_gt_10"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.rx + "%";
            objDic["obj_tf_10"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.rx + "%";
            objDic["obj_fb_10"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.rx + "%";
            objDic["obj_fj_10"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.rx + "%";
            objDic["obj_all_10"].GetComponent<UILabel>().text = roleVO.roleFightVO.rx + "%";
            //其他的一次同理

            //基础吸血
            objDic["obj_base_11"].GetComponent<UILabel>().text = roleVO.roleFightVO._xx + "%";
            //增益吸血
            objDic["obj_buf_11"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.xx + "%";
            //减益吸血
            objDic["obj_debuf_11"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.xx) + "%";
            //宫厅吸血
            objDic["obj_gt_11"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.xx + "%";
            //天赋吸血
            objDic["obj_tf_11"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.xx + "%";
            //符篆吸血
            objDic["obj_fb_11"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.xx + "%";
            //法决吸血
            objDic["obj_fj_11"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.xx + "%";
            //总吸血
            objDic["obj_all_11"].GetComponent<UILabel>().text = roleVO.roleFightVO.xx + "%";

            //基础化符
            objDic["obj_base_12"].GetComponent<UILabel>().text = roleVO.roleFightVO._hf + "%";
            //增益化符
            objDic["obj_buf_12"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.hf + "%";
            //减益化符
            objDic["obj_debuf_12"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.hf) + "%";
            //宫厅化符
            objDic["obj_gt_12"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.hf + "%";
            //天赋化符
            objDic["obj_tf_12"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.hf + "%";
            //符篆化符
            objDic["obj_fb_12"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.hf + "%";
            //法决化符
            objDic["obj_fj_12"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.hf + "%";
            //总化符
            objDic["obj_all_12"].GetComponent<UILabel>().text = roleVO.roleFightVO.hf + "%";

            //基础溅射
            objDic["obj_base_13"].GetComponent<UILabel>().text = roleVO.roleFightVO._js + "%";
            //增益溅射
            objDic["obj_buf_13"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.js + "%";
            //减益溅射
            objDic["obj_debuf_13"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.js) + "%";
            //宫厅溅射
            objDic["obj_gt_13"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.js + "%";
            //天赋溅射
            objDic["obj_tf_13"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.js + "%";
            //符篆溅射
            objDic["obj_fb_13"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.js + "%";
            //法决溅射
            objDic["obj_fj_13"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.js + "%";
            //总溅射
            objDic["obj_all_13"].GetComponent<UILabel>().text = roleVO.roleFightVO.js + "%";
            
            //基础连击
            objDic["obj_base_14"].GetComponent<UILabel>().text = roleVO.roleFightVO._lj + "%";
            //增益连击
            objDic["obj_buf_14"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.lj + "%";
            //减益连击
            objDic["obj_debuf_14"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.lj) + "%";
            //宫厅连击
            objDic["obj_gt_14"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.lj + "%";
            //天赋连击
            objDic["obj_tf_14"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.lj + "%";
            //符篆连击
            objDic["obj_fb_14"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.lj + "%";
            //法决连击
            objDic["obj_fj_14"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.lj + "%";
            //总连击
            objDic["obj_all_14"].GetComponent<UILabel>().text = roleVO.roleFightVO.lj + "%";
            
            //基础追击
            objDic["obj_base_15"].GetComponent<UILabel>().text = roleVO.roleFightVO._fj + "%";
            //增益追击
            objDic["obj_buf_15"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.fj + "%";
            //减益追击
            objDic["obj_debuf_15"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.fj) + "%";
            //宫厅追击
            objDic["obj_gt_15"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.fj + "%";
            //天赋追击
            objDic["obj_tf_15"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.fj + "%";
            //符篆追击
            objDic["obj_fb_15"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.fj + "%";
            //法决追击
            objDic["obj_fj_15"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.fj + "%";
            //总追击
            objDic["obj_all_15"].GetComponent<UILabel>().text = roleVO.roleFightVO.fj + "%";
            
            //基础协同
            objDic["obj_base_16"].GetComponent<UILabel>().text = roleVO.roleFightVO._coo + "%";
            //增益协同
            objDic["obj_buf_16"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.coo + "%";
            //减益协同
            objDic["obj_debuf_16"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.coo) + "%";
            //宫厅协同
            objDic["obj_gt_16"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.coo + "%";
            //天赋协同
            objDic["obj_tf_16"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.coo + "%";
            //符篆协同
            objDic["obj_fb_16"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.coo + "%";
            //法决协同
            objDic["obj_fj_16"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.coo + "%";
            //总协同
            objDic["obj_all_16"].GetComponent<UILabel>().text = roleVO.roleFightVO.coo + "%";
            
            //基础反弹
            objDic["obj_base_17"].GetComponent<UILabel>().text = roleVO.roleFightVO._ft + "%";
            //增益反弹
            objDic["obj_buf_17"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.ft + "%";
            //减益反弹
            objDic["obj_debuf_17"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.ft) + "%";
            //宫厅反弹
            objDic["obj_gt_17"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.ft + "%";
            //天赋反弹
            objDic["obj_tf_17"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.ft + "%";
            //符篆反弹
            objDic["obj_fb_17"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.ft + "%";
            //法决反弹
            objDic["obj_fj_17"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.ft + "%";
            //总反弹
            objDic["obj_all_17"].GetComponent<UILabel>().text = roleVO.roleFightVO.ft + "%";
            
            //基础伤害减免
            objDic["obj_base_18"].GetComponent<UILabel>().text = roleVO.roleFightVO._hurtJm + "%";
            //增益伤害减免
            objDic["obj_buf_18"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.hurtJm + "%";
            //减益伤害减免
            objDic["obj_debuf_18"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.hurtJm) + "%";
            //宫厅伤害减免
            objDic["obj_gt_18"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.hurtJm + "%";
            //天赋伤害减免
            objDic["obj_tf_18"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.hurtJm + "%";
            //符篆伤害减免
            objDic["obj_fb_18"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.hurtJm + "%";
            //法决伤害减免
            objDic["obj_fj_18"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.hurtJm + "%";
            //总伤害减免
            objDic["obj_all_18"].GetComponent<UILabel>().text = roleVO.roleFightVO.hurtJm + "%";
            
            // Row 19 for addSH follows the same eight-column pattern as rows 10 to 18.
            objDic["obj_base_19"].GetComponent<UILabel>().text = roleVO.roleFightVO._addSH + "%";
            objDic["obj_buf_19"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.addSH + "%";
            objDic["obj_debuf_19"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.addSH) + "%";
            objDic["obj_gt_19"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.addSH + "%";
            objDic["obj_tf_19"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.addSH + "%";
            objDic["obj_fb_19"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.addSH + "%";
            objDic["obj_fj_19"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.addSH + "%";
            // After this row the sheet fills rows 0 to 9. Rows 0 to 5 and 9 print base and total
            // as plain numbers. The speed total multiplies speed by changeSpeed and rounds half
            // up, so 103 by 1.1 gives 113.3 + 0.5 and shows 113.
            objDic["obj_all_19"].GetComponent<UILabel>().text = roleVO.roleFightVO.addSH + "%";
            
            //基础速度
            objDic["obj_base_0"].GetComponent<UILabel>().text = roleVO.roleFightVO._speed+"";
            //增益速度
            objDic["obj_buf_0"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.speed + "%";
            //减益速度
            objDic["obj_debuf_0"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.speed) + "%";
            //宫厅速度
            objDic["obj_gt_0"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.speed + "%";
            //天赋速度
            objDic["obj_tf_0"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.speed + "%";
            //符篆速度
            objDic["obj_fb_0"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.speed + "%";
            //法决速度
            objDic["obj_fj_0"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.speed + "%";
            //总速度
            objDic["obj_all_0"].GetComponent<UILabel>().text = ((int)(roleVO.roleFightVO.speed * roleVO.roleFightVO.changeSpeed + 0.5f)).ToString();
            
            //基础聚灵
            objDic["obj_base_1"].GetComponent<UILabel>().text = roleVO.roleFightVO._jiyuan+"";
            //增益聚灵
            objDic["obj_buf_1"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.jiyuan + "%";
            //减益聚灵
            objDic["obj_debuf_1"].GetComponent<UILabel>().text =( -roleVO.roleFightVO.debufData.jiyuan )+ "%";
            //宫厅聚灵
            objDic["obj_gt_1"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.jiyuan + "%";
            //天赋聚灵
            objDic["obj_tf_1"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.jiyuan + "%";
            //符篆聚灵
            objDic["obj_fb_1"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.jiyuan + "%";
            //法决聚灵
            objDic["obj_fj_1"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.jiyuan + "%";
            //总聚灵
            objDic["obj_all_1"].GetComponent<UILabel>().text = roleVO.roleFightVO.jiyuan + "";
            
            //基础攻击
            objDic["obj_base_2"].GetComponent<UILabel>().text = roleVO.roleFightVO._at+"";
            //增益攻击
            objDic["obj_buf_2"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.at + "%";
            //减益攻击
            objDic["obj_debuf_2"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.at) + "%";
            //宫厅攻击
            objDic["obj_gt_2"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.at + "%";
            //天赋攻击
            objDic["obj_tf_2"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.at + "%";
            //符篆攻击
            objDic["obj_fb_2"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.at + "%";
            //法决攻击
            objDic["obj_fj_2"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.at + "%";
            //总攻击
            objDic["obj_all_2"].GetComponent<UILabel>().text = roleVO.roleFightVO.at + "";
            
            //基础命中
            objDic["obj_base_3"].GetComponent<UILabel>().text = roleVO.roleFightVO._acc+"";
            //增益命中
            objDic["obj_buf_3"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.acc + "%";
            //减益命中
            objDic["obj_debuf_3"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.acc) + "%";
            //宫厅命中
            objDic["obj_gt_3"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.acc + "%";
            //天赋命中
            objDic["obj_tf_3"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.acc + "%";
            //符篆命中
            objDic["obj_fb_3"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.acc + "%";
            //法决命中
            objDic["obj_fj_3"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.acc + "%";
            //总命中
            objDic["obj_all_3"].GetComponent<UILabel>().text = roleVO.roleFightVO.acc+"";
            
            //基础五防
            objDic["obj_base_4"].GetComponent<UILabel>().text = roleVO.roleFightVO._wf+"";
            //增益五防
            objDic["obj_buf_4"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.wf + "%";
            //减益五防
            objDic["obj_debuf_4"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.wf) + "%";
            //宫厅五防
            objDic["obj_gt_4"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.wf + "%";
            //天赋五防
            objDic["obj_tf_4"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.wf + "%";
            //符篆五防
            objDic["obj_fb_4"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.wf + "%";
            //法决五防
            objDic["obj_fj_4"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.wf + "%";
            //总五防
            objDic["obj_all_4"].GetComponent<UILabel>().text = roleVO.roleFightVO.wf+"";
            
            //基础法防
            objDic["obj_base_5"].GetComponent<UILabel>().text = roleVO.roleFightVO._mf+"";
            //增益法防
            objDic["obj_buf_5"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.mf + "%";
            //减益法防
            objDic["obj_debuf_5"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.mf) + "%";
            //宫厅法防
            objDic["obj_gt_5"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.mf + "%";
            //天赋法防
            objDic["obj_tf_5"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.mf + "%";
            //符篆法防
            objDic["obj_fb_5"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.mf + "%";
            //法决法防
            objDic["obj_fj_5"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.mf + "%";
            //总法防
            objDic["obj_all_5"].GetComponent<UILabel>().text = roleVO.roleFightVO.mf+"";
            
            //基础暴击
            objDic["obj_base_6"].GetComponent<UILabel>().text = roleVO.roleFightVO._bj + "%";
            //增益暴击
            objDic["obj_buf_6"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.bj + "%";
            //减益暴击
            objDic["obj_debuf_6"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.bj) + "%";
            //宫厅暴击
            objDic["obj_gt_6"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.bj + "%";
            //天赋暴击
            objDic["obj_tf_6"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.bj + "%";
            //符篆暴击
            objDic["obj_fb_6"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.bj + "%";
            //法决暴击
            objDic["obj_fj_6"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.bj + "%";
            //总暴击
            objDic["obj_all_6"].GetComponent<UILabel>().text = roleVO.roleFightVO.bj + "%";
            
            //基础暴伤
            objDic["obj_base_7"].GetComponent<UILabel>().text = roleVO.roleFightVO._bjHurt + "%";
            //增益暴伤
            objDic["obj_buf_7"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.bjHurt + "%";
            //减益暴伤
            objDic["obj_debuf_7"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.bjHurt) + "%";
            //宫厅暴伤
            objDic["obj_gt_7"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.bjHurt + "%";
            //天赋暴伤
            objDic["obj_tf_7"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.bjHurt + "%";
            //符篆暴伤
            objDic["obj_fb_7"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.bjHurt + "%";
            //法决暴伤
            objDic["obj_fj_7"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.bjHurt + "%";
            //总暴伤
            objDic["obj_all_7"].GetComponent<UILabel>().text = roleVO.roleFightVO.bjHurt + "%";
            
            //基础抗暴
            objDic["obj_base_8"].GetComponent<UILabel>().text = roleVO.roleFightVO._kb + "%";
            //增益抗暴
            objDic["obj_buf_8"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.kb + "%";
            //减益抗暴
            objDic["obj_debuf_8"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.kb) + "%";
            //宫厅抗暴
            objDic["obj_gt_8"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.kb + "%";
            //天赋抗暴
            objDic["obj_tf_8"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.kb + "%";
            //符篆抗暴
            objDic["obj_fb_8"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.kb + "%";
            //法决抗暴
            objDic["obj_fj_8"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.kb + "%";
            //总抗暴
            objDic["obj_all_8"].GetComponent<UILabel>().text = roleVO.roleFightVO.kb + "%";
            
            //基础闪避
            objDic["obj_base_9"].GetComponent<UILabel>().text = roleVO.roleFightVO._sb+"";
            //增益闪避
            objDic["obj_buf_9"].GetComponent<UILabel>().text = roleVO.roleFightVO.bufData.sb + "%";
            //减益闪避
            objDic["obj_debuf_9"].GetComponent<UILabel>().text = (-roleVO.roleFightVO.debufData.sb) + "%";
            //宫厅闪避
            objDic["obj_gt_9"].GetComponent<UILabel>().text = roleVO.roleFightVO.gtData.sb + "%";
            //天赋闪避
            objDic["obj_tf_9"].GetComponent<UILabel>().text = roleVO.roleFightVO.tfData.sb + "%";
            //符篆闪避
            objDic["obj_fb_9"].GetComponent<UILabel>().text = roleVO.roleFightVO.fbData.sb + "%";
            //法决闪避
            objDic["obj_fj_9"].GetComponent<UILabel>().text = roleVO.roleFightVO.addOrSubData.sb + "%";
            //总闪避
            objDic["obj_all_9"].GetComponent<UILabel>().text = roleVO.roleFightVO.sb+"";
           
        }


        /// <summary>
        /// Pausing sets the time scale to 0. Resuming reads the stored "timeScale" preference,
        /// defaulting to 1, rather than a value kept from before the pause; these match as long as
        /// speedUpHandler has saved the current speed.
        /// </summary>
        private void stopHandler(GameObject go)
        {
            if (isStop)
            {
                //暂停时
                isStop = false;
                //恢复战斗
                Time.timeScale = PlayerPrefs.GetFloat("timeScale", 1);
                objDic["obj_stop_btn"].GetComponent<UISprite>().spriteName = "zanting";
            }
            else
            {
                //未暂停时
                isStop = true;
                objDic["obj_stop_btn"].GetComponent<UISprite>().spriteName = "zanting_1";
                //暂停游戏
                Time.timeScale = 0;
            }
        }

        /// <summary>
        /// Each skill-name event creates a banner under obj_zsy_top_title, with the event's
        /// ShowSkillNameVO passed through as the view's data.
        /// </summary>
        private void showSkillNameHandler(GEvent evt)
        {
            ShowSkillNameVO vo = (ShowSkillNameVO) evt.data;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/SkillName", objDic["obj_zsy_top_title"].transform,
                NewSkillNameView.NAME, vo, true));
        }

        /// <summary>
        /// Test battles return to the main UI without a roll. Normal battles allow a single
        /// attempt.
        /// </summary>
        private void CloseUIView(GameObject gameObject)
        {
            if (fightingRunService.isTest)
            {
                dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
                escapeLogic();
            }
            else
            {
                //这里逃跑成功几率50%
                if (canEscape)
                {
                    // canEscape is cleared before the roll, so a failed attempt also uses up the
                    // only chance.
                    canEscape = false;
                    // Random.Range with integer arguments excludes the upper bound, giving 1 to
                    // 100. The 50 values up to 50 succeed, which is an even chance.
                    if(Random.Range(1,101) <= 50)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"逃跑成功");
                        // FIGHT_OVER is raised with result 4 before the view is torn down in
                        // escapeLogic.
                        dispatchEvent(GlobalEvent.FIGHT_OVER,4);
                        escapeLogic();
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"逃跑失败");
                    }
                }
                else
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"已无法再次逃跑");
                }

            }
        }

        /// <summary>
        /// Marks the service's fight as over, resets the speed, releases pools and destroys this
        /// view's GameObject.
        /// </summary>
        private void escapeLogic()
        {
            fightingRunService.isOver = true;
            // The time scale goes back to 1 so a pause or speed-up does not carry over outside the
            // battle. The stored preference is left untouched.
            Time.timeScale = 1;
            clearPool();
            DestroyService ds = (DestroyService) getService(DestroyService.NAME);
            ds.DestroyObj(gameObject);
        }

        /// <summary>
        /// Cycles the time scale 1, 1.5, 2, 2.5, then back to 1. Any other value, such as 0 while
        /// paused, falls through to 1.
        /// </summary>
        private void speedUpHandler(GameObject gameObject)
        {
            if (Time.timeScale == 1)
            {
                Time.timeScale = 1.5f;
            }
            else if (Time.timeScale == 1.5f)
            {
                Time.timeScale = 2;
                
            }else if (Time.timeScale == 2)
            {
                Time.timeScale = 2.5f;//本来没有2.5 倍速，这里为了显示 x4 所以用这个值算了
            }
            else 
            {
                Time.timeScale = 1;
            }
            // Saved so that initBattle and stopHandler restore the same speed later.
            PlayerPrefs.SetFloat("timeScale",Time.timeScale);
            showSpeed();
        }

        /// <summary>
        /// 显示战斗详情
        /// </summary>
        /// <param name="go"></param>
        private void OnZdxq(GameObject go)
        {
            objDic["obj_detailsPanel"].GetComponent<UIPanel>().alpha = 1;
        }

        /// <summary>
        /// 关闭战斗详情
        /// </summary>
        /// <param name="go"></param>
        private void OnClose(GameObject go)
        {
            
            objDic["obj_detailsPanel"].GetComponent<UIPanel>().alpha = 0;
        }
        
        //显示速度
        private void showSpeed()
        {
            // Maps 1, 1.5, 2 and 2.5 to the labels ×1, ×2, ×3 and ×4. Exact float comparison works
            // because these values are only assigned as those literals or read back from the
            // stored preference.
            if (Time.timeScale == 1)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + Time.timeScale;
            }else if (Time.timeScale == 1.5f)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + 2;
            }else if (Time.timeScale == 2)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + 3;
            }
            else if (Time.timeScale == 2.5f)
            {
                objDic["obj_speed_txt"].GetComponent<UILabel>().text = "×" + 4;
            }
            
        }
        
        
       
        /// <summary>
        /// Handles the end of the whole fight by resetting the time scale and hiding the root
        /// panel. Teardown is scheduled half a second later through removeFight.
        /// </summary>
        private void fightOverHandler(GEvent evt)
        {
            //这里是所有战斗运行完成后走这里
            int result = (int) evt.data;
            // Resetting the scale before scheduling also clears any pause, so the removal is not
            // left hanging at time scale 0.
            Time.timeScale = 1;
            //恢复战斗
            switch (result)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }

            //飘字移动UI禁用
            GetComponent<UIPanel>().alpha = 0;
            DoInvoke(removeFight, 0.5f);
            
        }

        /// <summary>
        /// Tears down like removeFight, then asks for another test fight through TEST_FIGHT_MSG
        /// instead of opening the main UI.
        /// </summary>
        private void testOverAgainHandler(GEvent evt)
        {
            clearPool();
            DestroyService ds = (DestroyService) getService(DestroyService.NAME);
            ds.DestroyObj(gameObject);
            dispatchEvent(GlobalEvent.TEST_FIGHT_MSG);
        }

        /// <summary>
        /// Releases pools and destroys this view. In test mode the main UI is opened again
        /// afterwards.
        /// </summary>
        private void removeFight(object obj =null)
        {
           
            clearPool();
            DestroyService ds = (DestroyService) getService(DestroyService.NAME);
            ds.DestroyObj(gameObject);
            if (fightingRunService.isTest)
            {
                dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            }
           
        }
        /// <summary>
        /// Only myList slots 0 to 3 get head icons in the bottom grid, each receiving its own list
        /// entry as data.
        /// </summary>
        private void creatHead()
        {
            for(var i = 0; i < 4; i++)
            {
                if(fightingRunService.myList[i] != null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/RoleHeadUI",
                        objDic["obj_zsy_bottom_bottomGrid"].transform, NewFightingHeadUIItemView.NAME, fightingRunService.myList[i], false));
                }
            }
                      
        }


        //创建战斗玩家
        private void creatPlayer()
        {
              
            // Slots 0 to 7 of roleList get a role view. The prefab path is built from the role id,
            // so roleId 1203 loads "fightRoleClip/obj/f1203".
            for (int i = 0; i < 8; i++)
            {
                if (fightingRunService.roleList[i] != null)
                {
                    // The prefab path is written through DebugTest.Error before each role view is
                    // requested.
                    DebugTest.Error($"fightRoleClip/obj/f{fightingRunService.roleList[i].roleId}");
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO($"fightRoleClip/obj/f{fightingRunService.roleList[i].roleId}",objDic["obj_player"].transform,NewFightingPlayerView.NAME,fightingRunService.roleList[i], true));
                     
                }
            }
            
            
        }


        private void addPlayerCreat(GEvent gEvent)
        {
            // The event data is the roleList index of the role joining mid-fight, and its role
            // view is created the same way creatPlayer does.
            int index = (int) gEvent.data;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO($"fightRoleClip/obj/f{fightingRunService.roleList[index].roleId}",objDic["obj_player"].transform,NewFightingPlayerView.NAME,
                fightingRunService.roleList[index], true));
            // Indexes 0 to 3 also get a head icon taken from myList at the same index.
            if (index < 4)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/fighting/RoleHeadUI",objDic["obj_zsy_bottom_bottomGrid"].transform,NewFightingHeadUIItemView.NAME,
                    fightingRunService.myList[index], false));
            }
           

        }
        
        //----战报处理----//
        private void fightingTurnDataHandler(GEvent gEvent)
        {
            // Only one turn report is replayed at a time. A report arriving before goon clears
            // isTurnRun is logged and dropped.
            if (fightingRunService.isTurnRun)
            {
               Debug.LogError("一轮攻击为结束但接受到战斗数据");
               return;
            }
            // Set before anything else, so a report dispatched from inside the handlers below is
            // also rejected.
            fightingRunService.isTurnRun = true;
            fightTurnDataVO = (FightTurnDataVO) gEvent.data;
            // The log for the whole turn is written up front, before any animation has played.
            debugFightData(fightTurnDataVO);
            isAttOver = false;
            isFJOver = false;
            isCooOver = false;
            // attNum is taken from this report, and replay always starts at attacker 0.
            attNum = fightTurnDataVO.attRoleDataVOs.Count;
            attIndex = 0;
            showAtt();
            // Cooperative attacks start 0.25 seconds later and run alongside the main attack.
            // Keeping isCooOver false meanwhile holds fjRun and goon until they report back.
            if (fightTurnDataVO.cooRoleDataVOs.Count > 0)
            {
                isCooOver = false;
                DoInvoke(showCoo,0.25f);
            }
            else
            {
                isCooOver = true;
            }

        }
        /// <summary>
        /// 输出战斗的调试信息
        /// </summary>
        /// <param name="fightTurnDataVO"></param>
        private void debugFightData(FightTurnDataVO fightTurnDataVO)
        {
            // Builds one narration string for the whole report and appends it with a single setMsg
            // call. Names are wrapped in colour markup tags chosen by side.
            var attRoleDataVONum = fightTurnDataVO.attRoleDataVOs.Count;
            var msg = "";
            for (int i = 0; i < attRoleDataVONum; i++)
            {
                string name = "";
                if(fightTurnDataVO.attRoleDataVOs[i].roleVO.roleId < 1000)
                {
                    name = fightTurnDataVO.attRoleDataVOs[i].roleVO.name;
                }
                else
                {
                    name = fightTurnDataVO.attRoleDataVOs[i].roleVO.mon_name;
                }
                // POS below 4 selects one side's colour tag and everything else the other. The
                // same check is repeated for defenders, splash targets and cooperative attackers.
                if(fightTurnDataVO.attRoleDataVOs[i].roleVO.roleFightVO.POS < 4)//绿的
                {
                    name = "[00ECDB]" + name + "[-]";
                }
                else
                {
                    name = "[FD0D39]" + name + "[-]";
                }
                
                
                
                // Every entry after the first is a combo, so it gets an extra combo line before
                // its attack line.
                if (i > 0)
                {
                    msg += name + "发动连击" + "\n";
                }

                // A null skill is narrated as a normal attack. A skill with useType 8 also
                // mentions summoning a clone.
                if (fightTurnDataVO.attRoleDataVOs[i].skillVO == null)
                {
                    msg += name + "使用" + "[F3E03A]" + "普通攻击" + "[-]" + "\n";
                }
                else
                {
                    if(fightTurnDataVO.attRoleDataVOs[i].skillVO.useType == 8)
                    {
                        msg +=  name +"使用" + "[F3E03A]" + "法决" + "[-]" + "[00ECDB]" + fightTurnDataVO.attRoleDataVOs[i].skillVO.name + "[-]," +"召唤出一个" + "[F3E03A]" + "分身" + "[-]" + "\n";
                    }
                    else
                    {
                        msg +=  name +"使用" + "[F3E03A]" + "法决" + "[-]" + "[00ECDB]" + fightTurnDataVO.attRoleDataVOs[i].skillVO.name + "[-]"+ "\n";
                    }
                }
               

                var defRoleDataVONum = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList.Count;
                for (int j = 0; j < defRoleDataVONum; j++)
                {
                    string name1 = "";
                    if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.roleId < 1000)
                    {
                        name1 = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.name;
                    }
                    else
                    {
                        name1 = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.mon_name;
                    }
                    // Reference equality marks a role that targets itself, and its name is
                    // replaced with the word for "self".
                    if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO == fightTurnDataVO.attRoleDataVOs[i].roleVO)
                    {
                        //自身
                        name1 = "自身";
                    }
                    if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.roleFightVO.POS < 4)
                    {
                        name1 = "[00ECDB]" + name1 + "[-]";
                    }
                    else
                    {
                        name1 = "[FD0D39]" + name1 + "[-]";
                    }
                    int hurtNum = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].sjHurtNum;
                    // A negative sjHurtNum is healing and is printed as a positive amount, so -120
                    // reads as 120 life restored.
                    if(hurtNum < 0)
                    {
                       
                        msg += $"对{name1}" + "造成[0DFD3C]" + $"{-hurtNum}" + "[-]生命回复";
                    }
                    else
                    {
                        if (fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].isBJ)
                        {
                            msg += $"对{name1}" + "造成[FD0D39]" + $"{hurtNum}" + "[-]" + "[F3E03A]" + "暴击" + "[-]" + "伤害";
                        }
                        else
                        {
                            msg += $"对{name1}" + "造成[FD0D39]" + $"{hurtNum}" + "[-]" + "伤害";
                        }
                    }
                    var bufNum = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].bufList.Count;
                    if(bufNum>0)
                    {
                        msg += ",造成";
                        for (int m = 0; m < bufNum; m++)
                        {
                            // Buff names are joined with a separator and the last one is written
                            // without it; debuffs below follow the same pattern.
                            if(m != bufNum - 1)
                            {
                                msg += "[0DFD3C]" + $"{fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].bufList[m].name}" + "[-]" + "、";
                            }
                            else
                            {
                                msg += "[FD0D39]" + $"{fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].bufList[m].name}" + "[-]";
                            }
                                    
                        }
                   
                        msg += "[F3E03A]" + "增益效果" + "[-]";
                    }
                    var debufNum = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].debufList.Count;
                    if(debufNum > 0)
                    {
                        msg += ",造成";
                        for (int m = 0; m < debufNum; m++)
                        {
                            if(m != debufNum - 1)
                            {
                                msg += "[FD0D39]" + $"{fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].debufList[m].name}" + "[-]" + "、";
                            }
                            else
                            {
                                msg += "[FD0D39]" + $"{fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].debufList[m].name}" + "[-]";
                            }
                                    
                        }
                        
                        msg += "[F3E03A]" + "负面效果" + "[-]";
                    }
                    msg += "\n";
                    
                    //生命增加和聚灵增加
                    if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].xxNum>0)
                    {
                        msg += name  + "[F3E03A]" + "吸血" + "[-]" + "增加" + "[0DFD3C]" + fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].xxNum + "[-]"+"生命"+"\n";
                    }
                    if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].xlNum > 0)
                    {
                        // Life-steal on energy is shown as a share of the attacker's allCDTime,
                        // rounded half up. For example, xlNum 30 with allCDTime 200 gives 15.5,
                        // which prints as 15%.
                        float allNum = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].xlNum ;
                        float cdMax = fightTurnDataVO.attRoleDataVOs[i].roleVO.roleFightVO.allCDTime;
                        var thisNum = (int)(allNum / cdMax*100 + 0.5f);
                        msg += name  + "[F3E03A]" + "吸灵" + "[-]" + "增加" + "[00ECDB]" +thisNum+"%"+ "[-]"+"聚灵值"+"\n";
                    }
                    if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].fsNum > 0)
                    {
                        msg += name  + "被" + "[F3E03A]" + "反噬" + "[-]" + "，造成"+ "[FD0D39]" + fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].fsNum + "[-]"+"伤害"+"\n";
                    }
                    if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].ftNum > 0)//反弹
                    {
                        msg += name  + "被" + name1 + "[F3E03A]" + "反伤" + "[-]" + "，造成"+ "[FD0D39]" + fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].ftNum + "[-]"+"伤害"+"\n";
                    }
                    //伤害计算完成，计算溅射伤害
                    var jsNum = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].jsDataVOList.Count;
                    for (int k = 0; k < jsNum; k++)
                    {
                        string name2 = "";
                        if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].jsDataVOList[k].roleVO.roleId < 1000)
                        {
                            name2 = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].jsDataVOList[k].roleVO.name;
                        }
                        else
                        {
                            name2 = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].jsDataVOList[k].roleVO.mon_name;
                        }
                        if(fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].jsDataVOList[k].roleVO.roleFightVO.POS < 4)
                        {
                            name2 = "[00ECDB]" + name2 + "[-]";
                        }
                        else
                        {
                            name2 = "[FD0D39]" + name2 + "[-]";
                        }
                        msg += "对" + name2 + "造成" + "[FD0D39]" + fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].jsDataVOList[k].hurtNum + "[-]"+ "[F3E03A]" + "溅射" + "[-]"+"伤害"+"\n";
                    }
                    //这里进行反击伤害判断
                    var xList = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].defRoleDataVOList;
                    var xNum = xList.Count;
                    for (int l = 0; l < xNum; l++)
                    {
                        for (int k = 0; k < xList[l].Count; k++)
                        {
                            string name2 = "";
                            if (fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.roleId < 1000)
                            {
                                name2 = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.name;
                            }
                            else
                            {
                                name2 = fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.mon_name;
                            }
                            if (fightTurnDataVO.attRoleDataVOs[i].defRoleDataVOList[j].roleVO.roleFightVO.POS < 4)
                            {
                                name2 = "[00ECDB]" + name2 + "[-]";
                            }
                            else
                            {
                                name2 = "[FD0D39]" + name2 + "[-]";
                            }
                            msg += name2 + "进行" + "[F3E03A]" + "反击" + "[-]"+"，对" +name+ "造成" + "[FD0D39]" + xList[l][k].hurtNum + "[-]" + "伤害"+"\n";
                        }
                    }
                }
            }
            //协同处理
            var cooRoleDataVOsNum = fightTurnDataVO.cooRoleDataVOs.Count;
            for (int i = 0; i < cooRoleDataVOsNum; i++)
            { 
                string name = "";
                if(fightTurnDataVO.cooRoleDataVOs[i].roleVO.roleId < 1000)
                {
                    name = fightTurnDataVO.cooRoleDataVOs[i].roleVO.name;
                }
                else
                {
                    name = fightTurnDataVO.cooRoleDataVOs[i].roleVO.mon_name;
                }
                if(fightTurnDataVO.cooRoleDataVOs[i].roleVO.roleFightVO.POS < 4)
                {
                    name = "[00ECDB]" + name + "[-]";
                }
                else
                {
                    name = "[FD0D39]" + name + "[-]";
                }
                msg += name  +"发动" + "[F3E03A]" + "协同攻击" + "[-]"+ "\n";
                var defRoleDataVOListNum = fightTurnDataVO.cooRoleDataVOs[i].defRoleDataVOList.Count;
                for (int j = 0; j < defRoleDataVOListNum; j++)
                {
                    string name1 = "";
                    if(fightTurnDataVO.cooRoleDataVOs[i].defRoleDataVOList[j].roleVO.roleId < 1000)
                    {
                        name1 = fightTurnDataVO.cooRoleDataVOs[i].defRoleDataVOList[j].roleVO.name;
                    }
                    else
                    {
                        name1 = fightTurnDataVO.cooRoleDataVOs[i].defRoleDataVOList[j].roleVO.mon_name;
                    }
                    if(fightTurnDataVO.cooRoleDataVOs[i].defRoleDataVOList[j].roleVO.roleFightVO.POS < 4)
                    {
                        name1 = "[00ECDB]" + name1 + "[-]";
                    }
                    else
                    {
                        name1 = "[FD0D39]" + name1 + "[-]";
                    }
                    // Cooperative hits print hurtNum, whereas main attacks print sjHurtNum.
                    int hurtNum = fightTurnDataVO.cooRoleDataVOs[i].defRoleDataVOList[j].hurtNum;
                    msg += $"对{name1}" + "造成[FD0D39]" + $"{hurtNum}" + "[-]" + "伤害" + "\n";
                }
            }
            setMsg(msg);

        }

        /// <summary>
        /// Lets other code append log text through FIGHTING_SET_MSG, sharing the same scrolling
        /// handling.
        /// </summary>
        private void setMsgHandler(GEvent gEvent)
        {
            string str = (string) gEvent.data;
            setMsg(str);
        }
        
        /// <summary>
        /// 信息循环展示
        /// </summary>
        /// <param name="str"></param>
        private void setMsg(string str)
        {
            // Text is only appended here and never trimmed. clearPool is the only place in this
            // view that empties it.
            fightModel.detailsMsgStr +=  str;
            objDic["obj_msg"].GetComponent<UILabel>().text =fightModel.detailsMsgStr;
            // Once the label reaches 720 in height the scroll bar is moved to value 1, otherwise
            // to 0. UpdatePosition then reapplies the scroll view's position.
            if (objDic["obj_msg"].GetComponent<UILabel>().height>=720)
            {
                objDic["obj_msg_bar"].GetComponent<UIScrollBar>().value = 1;
                objDic["obj_msg_panel"].GetComponent<UIScrollView>().UpdatePosition();
            }
            else
            {
                objDic["obj_msg_bar"].GetComponent<UIScrollBar>().value = 0;
                objDic["obj_msg_panel"].GetComponent<UIScrollView>().UpdatePosition();
            }
        }

        /// <summary>
        /// Clears the action flag for the new attacker before starting its run.
        /// </summary>
        private void showAtt()
        {
            isAttActOver = false;
            // Any index after 0 is sent as a combo run and index 0 as a normal attack run.
            if (attIndex < attNum && attIndex > 0)
            {
                dispatchEvent(GlobalEvent.FIGHT_ATT_LJ_RUN,fightTurnDataVO.attRoleDataVOs[attIndex]);
            }
            else
            {
                dispatchEvent(GlobalEvent.FIGHT_ATT_RUN,fightTurnDataVO.attRoleDataVOs[attIndex]);              
            }
        }

        /// <summary>
        /// Dispatches one hurt run per defender of the current attacker. Each FIGHT_HURT_OVER then
        /// counts toward defNum.
        /// </summary>
        private void attOverHandler(GEvent gEvent)
        {
            //攻击事件调用伤病方法
            if (fightTurnDataVO == null || fightTurnDataVO.attRoleDataVOs[attIndex] == null)
            {
                Debug.LogError("攻击数据异常");
                return;
            }
            //伤害显示处理
            defNum = fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList.Count;
            defNowNum = 0;
            //伤害数量计算

            for (int i = 0; i < defNum; i++)
            {
                //如果是跳击id跳击数大于0 或者是时空传送技能 说明是跳击实际1段伤害动作第二段是2伤害动作
                if ((fightTurnDataVO.attRoleDataVOs[attIndex].skillVO != null && fightTurnDataVO.attRoleDataVOs[attIndex].skillVO.jumpNum > 0) || (fightTurnDataVO.attRoleDataVOs[attIndex].roleVO.roleFightVO.isQTToDT && fightTurnDataVO.attRoleDataVOs[attIndex].skillVO != null && fightTurnDataVO.attRoleDataVOs[attIndex].skillVO.useType == 2))
                {
                    // Jump skills, and space-transfer skills with useType 2, hit their defenders
                    // one after another half a second apart, so three defenders are hit at 0, 0.5
                    // and 1.0 seconds.
                    DoInvoke(jumpHurtHandler, 0.5f * i, fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i]);
                }
                else
                {
                    // All other attacks start every defender's hurt run in the same call.
                    dispatchEvent(GlobalEvent.FIGHT_HURT_RUN, fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i]);
                }
            }
        }

        /// <summary>
        /// Called back from DoInvoke with the defender entry as its argument, and forwards it
        /// unchanged as a hurt run.
        /// </summary>
        private void jumpHurtHandler(object obj)
        {
            dispatchEvent(GlobalEvent.FIGHT_HURT_RUN, obj);
        }

        /// <summary>
        /// Each finished hurt is counted. fjRun moves on only after the last one.
        /// </summary>
        private void hurtOverHandler(GEvent gEvent)
        {
            defNowNum++;

            fjRun();
        }
        /// <summary>
        /// The attacker's own animation has finished, which is the last of the three conditions
        /// fjRun checks.
        /// </summary>
        private void attActOverHandler(GEvent gEvent)
        {
            isAttActOver = true;
            fjRun();
        }
        

        /// <summary>
        /// Advances only when all hurts are done, cooperation is finished and the attack action is
        /// over. Each of the three finishing handlers calls it, so whichever finishes last does the
        /// advancing.
        /// </summary>
        private void fjRun()
        {
            if(defNowNum == defNum && isCooOver && isAttActOver)
            {
                //判断需要伤害动作的总数
                fjTurnNum = 0;//轮数
                fjNowTurnNum = 0;//当前轮数
                // Finds the largest number of strike-back rounds among this attacker's defenders;
                // zero means no follow-up phase.
                var num = fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList.Count;
                for (int i = 0; i < num; i++)
                {
                    var dNum = fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i].defRoleDataVOList.Count;
                    if(dNum > 0 && dNum>fjTurnNum)
                    {
                        fjTurnNum = dNum;
                    }
                }
                if(fjTurnNum > 0)
                {
                    isFJOver = false;
                    fjAtt();
                }
                else
                {
                    isFJOver = true;
                    // With no follow-up, the next attacker starts immediately, or the return run
                    // begins after the last one.
                    attIndex++;
                    if(attIndex < attNum)
                    {
                        showAtt();
                    }
                    else
                    {
                        // attIndex already equals attNum here, so attIndex - 1 is the last
                        // attacker's entry.
                        dispatchEvent(GlobalEvent.FIGHT_BACK_RUN,fightTurnDataVO.attRoleDataVOs[attIndex-1]);
                    }
                }
            }
        }


        /// <summary>
        /// 追击轮
        /// </summary>
        private void fjAtt()
        {
            // Counters are reset for each round, so fjOver only compares events from the current
            // round.
            fjNum = 0;
            getFJNum = 0;
            fjActOverNum = 0;
            allFJActOverNum = 0;
            int len = fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList.Count;
            //这里需要判断跟谁距离更近还是更远
            for (var i = 0; i < len; i++)
            {
                // Only defenders that still have a round at this index act. With round counts 2, 0
                // and 1, round 1 involves only the first defender.
                if (fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i].defRoleDataVOList.Count > fjNowTurnNum)
                {
                    fjNum += fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i].defRoleDataVOList[fjNowTurnNum]
                        .Count;
                    allFJActOverNum++;
                    var tmpV1 = fightTurnDataVO.attRoleDataVOs[attIndex].roleVO.roleFightVO.obj.transform.localPosition;
                    var tmpV2 = fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i].roleVO.roleFightVO.obj.transform.localPosition;
                    // The distance between the attacker's and the defender's local positions
                    // chooses the event: 200 or less sends the near run, anything farther sends
                    // the far run.
                    var dis = (tmpV1 - tmpV2).magnitude;
                    if(dis <= 200f)
                    {
                        dispatchEvent(GlobalEvent.FIGHT_FJ_NEAR_RUN, fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i]);
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.FIGHT_FJ_FAR_RUN, fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i]);
                    }
                    
                }
            }
        }

        /// <summary>
        /// When a defender finishes its follow-up move, its strikes for the current round are
        /// dispatched as hurt runs.
        /// </summary>
        private void fjOverHandler(GEvent gEvent)
        {
            // 事件的数据
            RoleVO roleVO = (RoleVO) gEvent.data;
            int fNum = fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList.Count;
            for (int i = 0; i < fNum; i++)
            {
                var defRoleDataVO = fightTurnDataVO.attRoleDataVOs[attIndex].defRoleDataVOList[i];
                // The defender is matched by reference, and only the first match is used.
                if (roleVO == defRoleDataVO.roleVO && fjNowTurnNum < defRoleDataVO.defRoleDataVOList.Count)
                {
                    var roleNum = defRoleDataVO.defRoleDataVOList[fjNowTurnNum].Count;
                    for (int j = 0; j < roleNum; j++)
                    {
                        dispatchEvent(GlobalEvent.FIGHT_FJ_HURT_RUN,defRoleDataVO.defRoleDataVOList[fjNowTurnNum][j]);
                    }
                    return;
                }
            }

        }

        /// <summary>
        /// Counts finished defender actions in this round.
        /// </summary>
        private void fjActOverHandler(GEvent gEvent)
        {
            fjActOverNum++;
            fjOver();
        }


        /// <summary>
        /// Counts finished follow-up hits in this round.
        /// </summary>
        private void fjHurtOverHandler(GEvent gEvent)
        {
            getFJNum++;
            fjOver();
        }

        private void fjOver()
        {
            // A round ends when both counts are reached. It then starts the next round or, after
            // the last round, moves to the next attacker as fjRun does.
            if (getFJNum == fjNum && fjActOverNum == allFJActOverNum)
            {
                fjNowTurnNum++;
                if (fjNowTurnNum < fjTurnNum)
                {
                    fjAtt();
                }
                else
                {
                    isFJOver = true;
                    attIndex++;
                    if (attIndex < attNum)
                    {
                        showAtt();
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.FIGHT_BACK_RUN,fightTurnDataVO.attRoleDataVOs[attIndex-1]);
                    }
                }
            }
        }

        /// <summary>
        /// The return run ends the attack chain. goon still waits for follow-up and cooperation.
        /// </summary>
        private void backOverHandler(GEvent gEvent)
        {
            isAttOver = true;
            goon();
        }

        /// <summary>
        /// Runs every cooperative attacker in the same call, after resetting the count of finished
        /// cooperative hits.
        /// </summary>
        private void showCoo(object obj)
        {
            cooNum = fightTurnDataVO.cooRoleDataVOs.Count;
            cooNowNum = 0;
            //这里要循环每个协同动作
            for (int i = 0; i < cooNum; i++)
            {
                dispatchEvent(GlobalEvent.FIGHT_COO_RUN,fightTurnDataVO.cooRoleDataVOs[i]);
            }
        }
        
        /// <summary>
        /// For each cooperative attacker whose move is done, dispatches a cooperative hurt run per
        /// target. The local defNum shadows the field, which stays unchanged.
        /// </summary>
        private void cooOverHandler(GEvent gEvent)
        {
            //执行协同方法
            AttRoleDataVO attRoleDataVO = (AttRoleDataVO) gEvent.data;
            int defNum = attRoleDataVO.defRoleDataVOList.Count;
            for (int i = 0; i < defNum; i++)
            {
                //循环受到协同的目标
                dispatchEvent(GlobalEvent.FIGHT_COO_HURT_RUN,attRoleDataVO.defRoleDataVOList[i]);
            }
        }

        /// <summary>
        /// Counts cooperative results against the number of cooperative attackers. The last one
        /// closes the cooperative phase.
        /// </summary>
        private void cooHurtBackHandler(GEvent gEvent)
        {
            cooNowNum++;
            if (cooNowNum == cooNum)
            {
                //判断如果反击结束协同就结束
                isCooOver = true;
                // The main chain may have been waiting only on cooperation, so fjRun is retried
                // before checking whether the turn can end.
                fjRun();
                if (isFJOver)
                {
                    goon();
                }
            }
        }
        
        


        /// <summary>
        /// Ends the turn only when attack, follow-up and cooperation are all finished. Whichever
        /// handler completes last triggers it.
        /// </summary>
        private void goon()
        {
            if(isAttOver && isFJOver && isCooOver)
            {
                //下一轮
                int num = fightingRunService.roleList.Count;
                for (int i = 0; i < num; i++)
                {
                    if (fightingRunService.roleList[i] != null)
                    {
                        // A role with isZH set and zhTurnNum at 0 has both nowHp and showHp set to
                        // 0 before the next turn is requested.
                        if(fightingRunService.roleList[i].roleFightVO.isZH &&
                            fightingRunService.roleList[i].roleFightVO.zhTurnNum == 0)
                        {
                            fightingRunService.roleList[i].roleFightVO.nowHp = 0;
                            fightingRunService.roleList[i].roleFightVO.showHp = 0;
                        }
                    }
                }
                // Clearing isTurnRun lets fightingTurnDataHandler accept the next report that
                // FIGHT_GOON leads to.
                fightingRunService.isTurnRun = false;
                dispatchEvent(GlobalEvent.FIGHT_GOON);
            }
        }
        
        
        //振屏参数
        private int zpNum;
        /// <summary>
        /// Counts zp calls so shake steps happen on every second frame. Six steps therefore take
        /// twelve frames.
        /// </summary>
        private int zpFrame;
        
        /// <summary>
        /// 屏幕振动
        /// </summary>
        /// <param name="evt"></param>
        private void fightZPHandler(GEvent evt)
        {
            // A shake already running is not restarted or extended.
            if(zpNum > 0)
            {
                return;
            }
            zpNum = 6;
            zpFrame = 0;
        }

        /// <summary>
        /// Each step adds an offset scaled by 3, giving (15,15), (0,-30), (-30,30), (0,-21),
        /// (21,21). The net drift of (6,15) is then discarded by the last step.
        /// </summary>
        private void zp()
        {
            zpFrame++;
            if(zpFrame % 2 == 0 && zpNum > 0)
            {
                switch(zpNum)
                {
                    case 6:
                        objDic["obj_player"].transform.localPosition += new Vector3(1 * 5, 1 * 5, 0) * 3;
                        break;
                    case 5:
                        objDic["obj_player"].transform.localPosition += new Vector3(0, -1 * 10, 0) * 3;
                        break;
                    case 4:
                        objDic["obj_player"].transform.localPosition += new Vector3(-1 * 10, 1 * 10, 0) * 3;
                        break;
                    case 3:
                        objDic["obj_player"].transform.localPosition += new Vector3(0, -1 * 7, 0) * 3;
                        break;
                    case 2:
                        objDic["obj_player"].transform.localPosition += new Vector3(1 * 7, 1 * 7, 0) * 3;
                        break;
                    case 1:
                        // The last step places obj_player at the local origin rather than undoing
                        // the offsets, because any vector times 3 that starts at zero stays zero.
                        objDic["obj_player"].transform.localPosition = new Vector3(0, 0, 0) * 3;
                        break;
                }
                zpNum -= 1;
            }
        }

        private void jumpFight()
        {
        }

        private void djs()
        {
        }

        private void showFL()
        {
        }

        private void fightDataMsg()
        {
        }


        /// <summary>
        /// The clock updates every frame, while the shake waits until the UI has finished opening.
        /// </summary>
        protected override void gameUpdate()
        {
            showTime();
            if(isOpenUIDone)
            {
                zp();
            }
        }

        /// <summary>
        /// 战斗剩余时间显示
        /// </summary>
        private void showTime()
        {
            // Formats the model's time in seconds as minutes and seconds with two-digit padding.
            // For example, 125.7 gives 2 minutes and 5 seconds, shown as "02:05".
            string msg = "";
            int fen = (int)(fightModel.time / 60);
            int miao = (int)(fightModel.time % 60);
            string str1 = "";
            string str2 = "";
            if(fen < 10)
            {
                str1 = "0" + fen;
            }
            else
            {
                str1 = fen + "";
            }
            if(miao < 10)
            {
                str2 = "0" + miao;
            }
            else
            {
                str2 = miao + "";
            }
            msg = str1 + ":" + str2;
            objDic["obj_time_text"].GetComponent<UILabel>().text = msg;
        }
    }
}
