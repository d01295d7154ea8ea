/*
 * Runs the pre-fight screen for a map encounter. init fetches the services and models, plays the
 * fight sound and builds the screen. Building resets the fight positions, fills the enemy grid and
 * the player-role grid from FightReadyModel, and shows the monster badge, a cost label and the
 * monster name. Each role item gets the fight type, which decides whether it can be selected.
 * Start fight requires at least one selected role; it then calls StartFight and destroys the
 * screen. Leaving is allowed only for fight types 1 and 3 and reports Run. A MAP_CLOSE event
 * destroys the screen.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System.Collections.Generic;

namespace HotFix_XXGame.views
{
    public class FightReadyUI : MVCSView
    {
        public static string NAME = "FightReadyUI";
        private FightReadyService m_FRServices;

        MapEventService _mapEventService;
        MapService m_mapService;

        private FightReadyModel m_FRModel;
        private MapModel m_mapModel;
        private UserAttributeService _userAttributeService;

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<FightReadyUI>();
        }

        public override void init()
        {
            this.m_FRServices = this.getService(FightReadyService.NAME) as FightReadyService;
            this.m_mapService = this.getService(MapService.NAME) as MapService;
            _mapEventService = this.getService(MapEventService.NAME) as MapEventService;
            _userAttributeService = this.getService(UserAttributeService.NAME) as UserAttributeService;

            this.m_FRModel = this.getModel(FightReadyModel.NAME) as FightReadyModel;
            this.m_mapModel = this.getModel(MapModel.NAME) as MapModel;

            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOMAPFIGHT);
            this.initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(this.objDic["obj_btn_exit"]).onClick = this.onLeave;
            UIEventListener.Get(this.objDic["obj_btn_startFight"]).onClick = this.onStartFight;
            UIEventListener.Get(this.objDic["obj_btn_tip"]).onClick = this.onTip;

            // Lets an outside map close take this screen down; the listener is removed in
            // OnRemove.
            this.addEventListener(GlobalEvent.MAP_CLOSE, this.closeHandler);
        }

        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.MAP_CLOSE, this.closeHandler);
        }

        public override int depth()
        {
            return 5;
        }

        private void closeHandler(GEvent gEvent)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }

        private void onLeave(UnityEngine.GameObject btn)
        {
            // For any other fight type the exit button does nothing, so the fight cannot be
            // skipped.
            if (this.m_FRModel.FightType == 1 || this.m_FRModel.FightType == 3)
            {
                UnityEngine.Object.Destroy(this.gameObject);
                // The screen is destroyed before Run is reported as the battle result.
                _mapEventService.SetCurrentBattleResult(BattleResult.Run);
            }

        }

        private void onStartFight(UnityEngine.GameObject btn)
        {
            // With no role selected the player gets a single-button popup, and the fight does not
            // start.
            if (!m_FRModel.JudgeHasSelectRoleToFight())
            {
                this.showTip("请先选择上阵弟子！");
                return;
            }
            judgeStartFight();
        }

        private void onTip(UnityEngine.GameObject btn)
        {
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/PromptMessage/PromptPopup", uiCanvas.transform, PromptPopup.NAME, TipStrConfig.FightReadyTip));
        }

        private void initUI()
        {
            // Sends MAP_TOUCH with false when the screen opens.
            this.dispatchEvent(GlobalEvent.MAP_TOUCH, false);

            // Positions are reset before createFightRole, so each role item reads fightPos after
            // the reset when it decides its select state.
            this.qieCuoJudge();
            this.createEnemy();
            this.createFightRole();
            showMonType();
            // Shows the value from GetNeedShenShi with the arguments 0 and −1.
            this.objDic["obj_label_ev"].GetComponent<UILabel>().text = _userAttributeService.GetNeedShenShi(0, -1).ToString();

            this.objDic["obj_monName"].GetComponent<UILabel>().text = m_FRServices.GetCurMonName(m_FRModel.MapMonsterId);
        }

        private void qieCuoJudge()
        {
            this.m_FRServices.ResetFightPos();
        }

        private void showMonType()
        {
            MapMonster mapMonsterById = this.m_mapService.GetMapMonsterById(this.m_FRModel.MapMonsterId);
            if (mapMonsterById != null)
            {
                // Monster types 1 and 3 get one badge text and return early. Types 2 and 4 get
                // another. Any other type, or an id with no monster found, hides the badge.
                if (mapMonsterById.type == 1 || mapMonsterById.type == 3)
                {
                    this.objDic["obj_powerful"].SetActive(true);
                    this.objDic["obj_powerfulLab"].GetComponent<UILabel>().text = "首领";
                    return;
                }
            }
            if (mapMonsterById != null && (mapMonsterById.type == 2 || mapMonsterById.type == 4))
            {
                this.objDic["obj_powerful"].SetActive(true);
                this.objDic["obj_powerfulLab"].GetComponent<UILabel>().text = "世界boss";
            }
            else
            {
                this.objDic["obj_powerful"].SetActive(false);
            }

        }

        private void createEnemy()
        {
            List<RoleVO> enemysList = this.m_FRModel.GetEnemyList();
            UnityEngine.Transform trans = this.objDic["obj_enemyGrid"].transform;
            // Old children are cleared first so rebuilding does not duplicate entries; the grid is
            // laid out again once all creation events have been sent.
            NGUITools.DestroyChildren(trans);

            for (int i = 0; i < enemysList.Count; i++)
            {
                // Enemies are wrapped with the same fight type as player roles, but they use the
                // FREnemyItem prefab and view.
                FRRoleItemData data = new FRRoleItemData(enemysList[i], m_FRModel.FightType);
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightRelated/FREnemyItem", trans, FREnemyItem.NAME, data));
            }
            trans.GetComponent<UIGrid>().Reposition();
        }

        private void createFightRole()
        {
            List<RoleVO> fightRoleList = this.m_FRModel.GetFightRoleList();
            UnityEngine.Transform trans = this.objDic["obj_roleGrid"].transform;
            NGUITools.DestroyChildren(trans);

            for (int i = 0; i < fightRoleList.Count; i++)
            {
                FRRoleItemData data = new FRRoleItemData(fightRoleList[i], m_FRModel.FightType);
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightRelated/FRRoleItem", trans, FRRoleItem.NAME, data));
            }
            trans.GetComponent<UIGrid>().Reposition();
        }


        private void judgeStartFight()
        {
            // StartFight is called first, and the screen is destroyed afterwards.
            this.m_FRServices.StartFight();
            UnityEngine.Object.Destroy(this.gameObject);
        }

        private void showTip(string tip)
        {
            // A single-button confirm popup carrying the given message, created under the UI
            // canvas.
            ConfirmPopupData popupData = new ConfirmPopupData();

            popupData.popupDes = tip;
            popupData.sureBtnDes = "确认";
            popupData.isSingle = true;

            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, popupData));
        }
    }
}
