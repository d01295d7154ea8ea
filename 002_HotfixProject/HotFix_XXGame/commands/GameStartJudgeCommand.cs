/*
 * Runs start-of-session checks over the disciple roles and reports the results in confirm popups.
 * First it marks dead roles whose death is older than the configured threshold and warns that they
 * must be revived. Then it ends expired yunyou trips through DDYunYouService and splits the
 * returned roles into dead and alive. From these it builds one offline summary that also covers
 * the HushanModel defence record and the alchemy output. The popup for roles that died on a trip
 * can open DDMainUI through createGOCloseOthers, which first clears the other canvas children.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace HotFix_XXGame.commands
{
    public class GameStartJudgeCommand : MVCSCommand
    {
        public override void execute(GEvent evt)
        {
            // Each check dispatches its own popup, so up to three can appear: the death warning,
            // the offline summary and the died-on-trip prompt.
            roleDieForeverJudge();  // 弟子永胜死亡判断
            yunyouEndJudge();       // 云游是否结束
        }
        // 弟子永胜死亡判断
        private void roleDieForeverJudge()
        {
            string roleName = "";
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            NewRoleModel dDRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            foreach (RoleVO role in dDRoleModel.DDRoles.Values)
            {
                // A role qualifies when it is dead, has a recorded death time, judgeDieForeverTime
                // has passed since that time, and its countdown has not started. For example,
                // deathTime 1000 with judgeDieForeverTime 600 qualifies from serverTime 1600.
                if (role.isDeath == 1 && role.deathTime != 0 && role.deathTime + configModel.judgeDieForeverTime <= gameModel.serverTime && role.startDieForeverCdTime == 0)
                {
                    // Setting startDieForeverCdTime makes the condition above fail next time, so
                    // each role is reported once.
                    role.startDieForeverCdTime = (int)gameModel.serverTime;
                    // Names are joined with a trailing space, so the list ends in a space before
                    // the message text.
                    roleName = roleName + role.name + " ";

                }
            }
            if (roleName != "")
            {
                ConfirmPopupData confirmPopupData = new ConfirmPopupData();
                confirmPopupData.popupDes = roleName + "已死亡，请在24小时内复活，否则弟子永久死亡";
                confirmPopupData.sureBtnDes = "确认";
                confirmPopupData.isSingle = true;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
            }
        }
        // 云游是否结束
        private void yunyouEndJudge()
        {
            string roleNames1 = "";
            string roleNames2 = "";
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            NewRoleModel dDRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);

            // Roles are collected first and ended afterwards, so yunYouEnd runs outside the
            // enumeration of DDRoles.
            List<RoleVO> roleList = new List<RoleVO>();

            foreach (RoleVO role in dDRoleModel.DDRoles.Values)
            {
                // Only roles with workType 300 and nonzero start and needed times qualify, once
                // start plus needed time reaches serverTime. For example, start 5000 and need 3600
                // qualifies from 8600.
                if (role.workType == 300 && role.yunYouStartTime != 0 && role.yunYouNeedTime != 0 && role.yunYouStartTime + role.yunYouNeedTime <= gameModel.serverTime)
                {
                    roleList.Add(role);
                }
            }
            roleNames1 = "";
            roleNames2 = "";
            if (roleList.Count != 0)
            {
                DDYunYouService yunYouService = getService(DDYunYouService.NAME) as DDYunYouService;
                for (int i = 0; i < roleList.Count; i++)
                {
                    yunYouService.yunYouEnd(roleList[i], false);
                    // isDeath is read after yunYouEnd, so the split reflects each role's state
                    // once its trip has ended.
                    if (roleList[i].isDeath == 1)
                    {
                        roleNames1 = roleNames1 + roleList[i].name + " ";
                    }
                    else
                    {
                        roleNames2 = roleNames2 + roleList[i].name + " ";
                    }
                }
            }
            // Runs even when no roles returned, because the summary also reports defence and
            // alchemy results.
            offLineJudge(roleNames2);                       // 离线判断
            if (roleNames1 != "")
            {
                showRoleDieTipInfo(roleNames1);             // 云游中死亡判断
            }
        }
        /// <summary>
        /// 离线判断  门派防御
        /// </summary>
        /// <param name="roleNames"></param>
        private void offLineJudge(string roleNames)
        {
            HushanModel hushanModel = (HushanModel)getModel(HushanModel.NAME);
            string resStr = "";
            string yunYouStr;
            string alchemyStr;

            // A finallyCishu of 0 drops the defence line. Otherwise the counts are shown, and any
            // strlist entries are appended after the loss label with no separator between them.
            if (hushanModel.finallyCishu == 0)
            {
                resStr = "";
            }
            else
            {
                string sringBao = "";
                if (hushanModel.strlist != null && hushanModel.strlist.Count > 0)
                {
                    sringBao += ",损失";
                    for (int i = 0; i < hushanModel.strlist.Count; i++)
                    {
                        sringBao += hushanModel.strlist[i];
                    }
                    resStr = "门派共计遭受" + hushanModel.finallyCishu + "次入侵,护山大阵成功抵御" + hushanModel.succNum + "次，失败" + hushanModel.loseNum + "次" + sringBao;
                }
                else
                {
                    Debug.Log("hushanModel.strlist是空的");
                    resStr = "门派共计遭受" + hushanModel.finallyCishu + "次入侵,护山大阵成功抵御" + hushanModel.succNum + "次，失败" + hushanModel.loseNum + "次";
                }

            }
            if (roleNames == "")
            {
                yunYouStr = "";
            }
            else
            {
                yunYouStr = roleNames + "云游归来，奖励可在仓库查看。";
            }
            AlchemyService alchemyService = (AlchemyService)getService(AlchemyService.NAME);
            // lixianNum and lixianName are read only after CalcPeiFang, so they hold whatever that
            // call leaves in AlchemyModel.
            alchemyService.CalcPeiFang();
            AlchemyModel alchemyModel = (AlchemyModel)getModel(AlchemyModel.NAME);
            int num = alchemyModel.lixianNum;
            string name = alchemyModel.lixianName;
            string str = "炼制" + name + num + "颗、物品可在仓库查看";
            alchemyStr = "";
            // A count of zero or less drops the alchemy line.
            alchemyStr += (num <= 0 ? "" : str + '\n');
            string info = "";
            // Each non-empty part ends with a newline, and the popup appears only if at least one
            // part exists. For example, only a yunyou return gives the header line plus one line.
            info += (resStr == "" ? "" : resStr + '\n');
            info += (yunYouStr == "" ? "" : yunYouStr + '\n');
            info += alchemyStr;
            if (info != "")
            {
                info = "本次离线期间\n" + info;
                showTipInfo(info);
            }
        }

        private void showTipInfo(string info)
        {
            ConfirmPopupData confirmPopupData = new ConfirmPopupData();
            confirmPopupData.popupDes = info;
            confirmPopupData.sureBtnDes = "确认";
            confirmPopupData.isSingle = true;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
        }
        // 云游中死亡判断
        private void showRoleDieTipInfo(string roleNames)
        {

            ConfirmPopupData confirmPopupData = new ConfirmPopupData();
            confirmPopupData.popupDes = roleNames + "在云游中意外身亡，是否前往复活？";
            confirmPopupData.sureBtnDes = "确认";
            confirmPopupData.cancleBtnDes = "取消";
            // Confirming opens DDMainUI after closing the other canvas windows; the cancel button
            // has only a label.
            confirmPopupData.sureCB = o => { createGOCloseOthers("ui_4/dadian/DDMainUI", uiCanvas.transform, DDMainUIView.NAME); };
            confirmPopupData.isSingle = false;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
        }

        /// <summary>
        /// 关闭其他窗口创建
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parent"></param>
        /// <param name="viewClassName"></param>
        public void createGOCloseOthers(string url, Transform parent, string viewClassName = "", object exceptUiData = null)
        {
            // assName is the last path segment, for example ui_4/dadian/DDMainUI gives DDMainUI.
            // It is compared with instance names that carry the (Clone) suffix.
            string assName = url.Remove(0, url.LastIndexOf('/') + 1);
            Debug.Log("--------:" + assName);
            bool hasTarget = false;
            bool hasMainUI = false;
            // Object.Destroy defers removal until the end of the frame, so childCount and the
            // child indexes stay stable while this loop destroys children.
            for (int i = 0; i < uiCanvas.transform.childCount; i++)
            {
                string name = uiCanvas.transform.GetChild(i).gameObject.name;
                if (name == "mainUI(Clone)")
                {
                    hasMainUI = true;
                }
                // An existing target is kept and noted, so it is not created a second time.
                if (name == assName + "(Clone)")
                {
                    hasTarget = true;
                    continue;
                }

                // Children listed in TipStrConfig.NO_CLOSE_GO survive. mainUI also survives when
                // the target is listed in NO_CLOSE_MAINUI.
                if (Enumerable.Contains(TipStrConfig.NO_CLOSE_GO, name))
                {
                    continue;
                }

                if (Enumerable.Contains(TipStrConfig.NO_CLOSE_MAINUI, assName) &&
                    name == "mainUI(Clone)")
                {
                    continue;
                }
                UnityEngine.Object.Destroy(uiCanvas.transform.GetChild(i).gameObject);
            }
            // For targets in NO_CLOSE_MAINUI, a missing mainUI is requested through CREAT_OPEN_UI.
            if (!hasMainUI && Enumerable.Contains(TipStrConfig.NO_CLOSE_MAINUI, assName))
            {
                dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, true, true));
            }
            if (!hasTarget)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url, parent, viewClassName, exceptUiData));
            }
        }
    }
}
