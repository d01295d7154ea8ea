/*
 * Runs the mail window: a mail list, one mail's detail with its attachments, and a panel of
 * just-claimed attachments. All three panels share this view and are switched by setting their
 * UIPanel alpha to exactly 1 or 0, and closeHandler reads those alphas to choose between closing
 * and stepping back. init resets the panels, looks up models and services and requests the mail
 * list; getEmailListHandler then builds one row per entry of emailModel.emailVOList. Claiming
 * checks backpack space, adds items through the item service, adds gold and rmb straight to
 * gameModel, sets the mail's status to 2 and saves through emailService. Only status values 1, 2
 * and -1 are tested here.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 邮件界面
    /// </summary>
    public class EmailUIView : MVCSView , IRedPointEmailUI
    {
        public static string NAME = "EmailUIView";

        //服务层(用于数据交互)
        EmailService emailService;
        MDService mdService;
        //数据层
        ConfigModel configModel;
        EmailModel emailModel;
        GameModel gameModel;

        NewItemModel _newItemModel;
        NewItemService _newItemService;
        /// <summary>
        /// Index into emailModel.emailVOList, not a mail id. showEmailMsg sets it and getHandler
        /// reads it, so it must stay valid while the detail panel is open.
        /// </summary>
        int chosseID;//当前选择投
        /// <summary>
        /// Items from the most recent claim. getAllHandler and getHandler replace it, and showGetFJ
        /// draws one FJItem per entry.
        /// </summary>
        List<ItemVO> showItemVOList;//展示附件奖励的集合
        //服务和数据
        RedPointModel mredPointModel;
        RedPointService mredPointService;
        private Dictionary<int, RedObj> EmailDic;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<EmailUIView>();
        }

        public override void init()
        {
            // Set true while the window is open and reset to false only when closeHandler destroys
            // the window.
            MainUIView.doNotMove = true;
            // The no-mail hint stays hidden until getEmailListHandler finds an empty list.
            objDic["obj_no_email"].SetActive(false);
            // The list panel starts at alpha 1 and the others at 0. closeHandler compares these
            // alphas with 1, so panels must only ever be set to exactly 0 or 1.
            objDic["obj_emailListPanel"].GetComponent<UIPanel>().alpha = 1f;
            objDic["obj_emailMsgPanel"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_getFJPanel"].GetComponent<UIPanel>().alpha = 0;

            showItemVOList = new List<ItemVO>();
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            gameModel = getModel(GameModel.NAME) as GameModel;
            emailModel = getModel(EmailModel.NAME) as EmailModel;
            emailService = getService(EmailService.NAME) as EmailService;
            mdService = getService(MDService.NAME) as MDService;
            _newItemService = (NewItemService)getService(NewItemService.NAME);

            mredPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            mredPointService = getService(RedPointService.NAME) as RedPointService;

            // Only the request is sent here. The rows are built later, when GET_EMAIL_LIST reaches
            // getEmailListHandler.
            emailService.sendGetEmailListNumMsg();
        }

        public override void OnRegister()
        {
            // The two events are paired with removals in OnRemove.
            addEventListener(GlobalEvent.GET_EMAIL_LIST, getEmailListHandler);
            addEventListener(GlobalEvent.SHOW_EMAIL_MSG, showEmailMsg);

            //邮件主页面
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = closeHandler;
            UIEventListener.Get(objDic["obj_deleteAll"]).onClick = deleteAllHandler;
            UIEventListener.Get(objDic["obj_getAll"]).onClick = getAllHandler;
            //邮件详细按钮
            UIEventListener.Get(objDic["obj_get"]).onClick = getHandler;
            //获得附件后的返回按钮
            UIEventListener.Get(objDic["obj_sx"]).onClick = sxHandler;

        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.GET_EMAIL_LIST, getEmailListHandler);
            removeEventListener(GlobalEvent.SHOW_EMAIL_MSG, showEmailMsg);
        }

        /// <summary>
        /// The parameter defaults to null so that sxEmailList can call this directly. On an empty
        /// list it shows the hint and returns before touching the grid or the scroll view.
        /// </summary>
        private void getEmailListHandler(GEvent gEvent = null)
        {
            int emailcount = emailModel.emailVOList.Count;
            Debug.Log("获取邮件数量:" + emailcount);
            if (emailcount == 0)
            {
                objDic["obj_no_email"].SetActive(true);
                return;
            }
            // Scrolling is on only above four mails: five mails enable it, four disable it.
            if (emailcount > 4)
            {
                objDic["obj_list"].GetComponent<UIScrollView>().enabled = true;
            }
            else
            {
                objDic["obj_list"].GetComponent<UIScrollView>().enabled = false;
            }
            for (int i = 0; i < emailcount; i++)
            {
                // Each row gets its list index i as data. showEmailMsg casts its event data to int
                // and indexes the same list, so the order of the rows must match emailVOList.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/email/EmailItem", objDic["obj_grid"].transform, EmailItemUIView.NAME, i));
            }
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// 删除全部邮件
        /// </summary>
        /// <param name="btn"></param>
        private void deleteAllHandler(GameObject btn)
        {
            // With no mails, a toast is shown and no confirm popup opens.
            if (emailModel.emailVOList.Count == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "没有可删除的信件");
                return;
            }
            ConfirmPopupData popData = new ConfirmPopupData();
            popData.popupDes = "是否删除所有已读信件";
            popData.sureBtnDes = "确认";
            popData.cancleBtnDes = "取消";
            // Nothing is changed until the popup's confirm callback runs
            // backToDeleteAllEmailHandler.
            popData.sureCB = backToDeleteAllEmailHandler;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, popData));
        }

        /// <summary>
        /// Mails are marked, not removed. A mail gets status -1 if it has status 1 with an empty or
        /// "{}" attachment, or if it has status 2. A status-1 mail with an unclaimed attachment is
        /// left as is. Every marked mail is saved in one call, and then the list is rebuilt.
        /// </summary>
        private void backToDeleteAllEmailHandler(object obj)
        {
            int count = emailModel.emailVOList.Count;
            for (int i = 0; i < count; i++)
            {
                EmailVO vo = emailModel.emailVOList[i];
                if (((vo.attach == "" || vo.attach == "{}") && vo.status == 1) || vo.status == 2)
                {
                    vo.status = -1;
                    vo.isChange = true;
                }
            }
            emailService.sendSaveMailMsg();
            sxEmailList();
        }

        /// <summary>
        /// 领取全部附件
        /// </summary>
        /// <param name="btn"></param>
        private void getAllHandler(GameObject btn)
        {
            int emailcount = emailModel.emailVOList.Count;

            if (emailcount == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "没有未领取的奖励");
                return;
            }
            // Starts a fresh list so that only this claim's items are shown.
            showItemVOList = new List<ItemVO>();
            for (int i = 0; i < emailcount; i++)
            {
                EmailVO vo = emailModel.emailVOList[i];
                // Skips mails without an attachment, then skips mails already claimed (2) or
                // marked deleted (-1).
                if (vo.attach == "" || vo.attach == "{}")
                {
                    continue;
                }
                if (vo.status == 2 || vo.status == -1)
                {
                    continue;
                }
                // The attachment JSON holds "num" as the entry count, and "idN", "numN" and an
                // optional "dataN" for each entry N from 0 to num-1.
                JsonData attachData = JsonMapper.ToObject(vo.attach);
                int attachCount = (int)attachData["num"];
                SetOutModel setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
                // Free capacity is recomputed for every mail, so items added from earlier mails in
                // this loop reduce it.
                int useRongliang = setOutModel.getAllItemInBackpackVolume();
                int allRongliang = setOutModel.getBackpackConfig(setOutModel.backpackLv).rongliang;
                int freeRongliang = allRongliang - useRongliang;
                // Only non-currency entries count, one unit each whatever their quantity. Gold,
                // rmb and two items give useGridNum 2.
                int useGridNum = 0;
                for (int j = 0; j < attachCount; j++)
                {
                    int attachItemID = (int)attachData["id" + j];
                    if (attachItemID != configModel.moneyItemID && attachItemID != configModel.rmbItemID)
                    {
                        useGridNum++;

                    }
                }
                // break stops at the first mail that doesn't fit. Mails claimed before it keep
                // status 2 and are still saved below; if the very first claimable mail doesn't
                // fit, the list stays empty and the method returns without saving.
                if (useGridNum > freeRongliang)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仓库剩余容量不足,无法领取");
                    break;
                }
                int allIcon = 0;
                int allRMB = 0;
                for (int j = 0; j < attachCount; j++)
                {
                    int attachItemID = (int)attachData["id" + j];
                    int attachItemNum = (int)attachData["num" + j];
                    // For gold and rmb this display VO is kept with num set. For other items it is
                    // replaced by the first VO that AddItem returns.
                    ItemVO showVo = _newItemModel.InitItemVo(attachItemID, false);
                    showVo.num = attachItemNum;
                    if (attachItemID == configModel.moneyItemID)
                    {
                        allIcon += attachItemNum;
                    }
                    else if (attachItemID == configModel.rmbItemID)
                    {
                        allRMB += attachItemNum;
                    }
                    else
                    {
                        showVo = _newItemService.AddItem(attachItemID, attachItemNum, false, "-10000")[0];
                        // When "dataN" is present, it is applied to the VO of the added item.
                        if (attachData.Keys.Contains("data" + j))
                        {
                            _newItemModel.JsonToItemData(showVo, attachData["data" + j].ToJson());
                        }
                    }
                    showItemVOList.Add(showVo);
                }
                // Currency is summed per mail, added once and reported once with that mail's id.
                // Two gold entries of 100 and 50 give a single +150.
                if (allIcon != 0)
                {
                    gameModel.money += allIcon;
                    mdService.sendMDWealth(WealthType.WealthGold, allIcon, ReasonId.ReasonMailAttach, vo.mail_id);
                }
                if (allRMB != 0)
                {
                    gameModel.rmb += allRMB;
                    mdService.sendMDWealth(WealthType.WealthDiamond, allRMB, ReasonId.ReasonMailAttach, vo.mail_id);
                }
                // Status 2 blocks any second claim, both here and in showEmailMsg's label choice,
                // and isChange marks the mail as modified.
                vo.status = 2;
                vo.isChange = true;
            }
            // When nothing was claimed, nothing is saved and the list panel stays in view.
            if (showItemVOList.Count == 0)
            {
                return;
            }
            // Saves, rebuilds the list, then switches to the claimed panel and fills it from
            // showItemVOList.
            emailService.sendSaveMailMsg();
            sxEmailList();
            objDic["obj_emailListPanel"].GetComponent<UIPanel>().alpha = 0f;
            objDic["obj_emailMsgPanel"].GetComponent<UIPanel>().alpha = 0f;
            objDic["obj_getFJPanel"].GetComponent<UIPanel>().alpha = 1f;
            showGetFJ();
        }

        /// <summary>
        /// 刷新邮件列表
        /// </summary>
        private void sxEmailList()
        {
            // DELETE_ALL_EMAIL is dispatched first, and then one row per current mail is created
            // again from emailModel.
            dispatchEvent(GlobalEvent.DELETE_ALL_EMAIL);
            getEmailListHandler();
        }
        /// <summary>
        /// 显示邮件详细内容
        /// </summary>
        /// <param name="gEvent"></param>
        private void showEmailMsg(GEvent gEvent)
        {
            // The event data is a list index, the same i given to each EmailItem row.
            chosseID = (int)gEvent.data;
            objDic["obj_emailListPanel"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_emailMsgPanel"].GetComponent<UIPanel>().alpha = 1f;
            objDic["obj_getFJPanel"].GetComponent<UIPanel>().alpha = 0f;
            EmailVO vo = emailModel.emailVOList[chosseID];
            objDic["obj_tit_text"].GetComponent<UILabel>().text = vo.subject;
            objDic["obj_msg_text"].GetComponent<UILabel>().text = vo.content;
            // The label sprite carries the claim state: "queding" for no attachment or already
            // claimed (status 2), "lingqu" for claimable. getHandler claims only when it reads
            // "lingqu".
            if (vo.attach == "" || vo.attach == "{}")
            {
                objDic["obj_fj"].GetComponent<UISprite>().alpha = 0f;
                objDic["obj_labelPic"].GetComponent<UISprite>().spriteName = "queding";
            }
            else
            {
                objDic["obj_fj"].GetComponent<UISprite>().alpha = 1f;
                if (vo.status == 2)
                {
                    objDic["obj_labelPic"].GetComponent<UISprite>().spriteName = "queding";
                }
                else
                {
                    objDic["obj_labelPic"].GetComponent<UISprite>().spriteName = "lingqu";
                }
                JsonData attachData = JsonMapper.ToObject(vo.attach);
                int attachCount = (int)attachData["num"];
                // Above four attachments the attachment area is placed at y -40, otherwise at y
                // -113, and x is kept.
                if (attachCount > 4)
                {
                    objDic["obj_fj"].transform.localPosition = new Vector3(objDic["obj_fj"].transform.localPosition.x, -40, 0);
                }
                else
                {
                    objDic["obj_fj"].transform.localPosition = new Vector3(objDic["obj_fj"].transform.localPosition.x, -113, 0);
                }
                for (int i = 0; i < attachCount; i++)
                {
                    FJItemBaseDataVO itemData = new FJItemBaseDataVO();
                    itemData.itemId = (int)attachData["id" + i];
                    itemData.num = (int)attachData["num" + i];
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/email/FJItem", objDic["obj_fj_grid"].transform, FJItemUIView.NAME, itemData));
                }
                objDic["obj_fj_grid"].GetComponent<UIGrid>().Reposition();
            }
            // Resizes the label sprite to suit whichever sprite was just chosen.
            objDic["obj_labelPic"].GetComponent<UISprite>().MakePixelPerfect();
        }

        /// <summary>
        /// 领取附件
        /// </summary>
        /// <param name="btn"></param>
        private void getHandler(GameObject btn)
        {
            //检测是否有附件   1)检测是否已经领取过了.(领取不能重复)
            if (objDic["obj_labelPic"].GetComponent<UISprite>().spriteName == "lingqu")
            {
                //检查仓库容量是否足够(必须要足够)
                SetOutModel setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
                // Reads the detail panel's mail by chosseID, so showEmailMsg must have run first.
                int useRongliang = setOutModel.getAllItemInBackpackVolume();
                EmailVO vo = emailModel.emailVOList[chosseID];
                int allRongliang = setOutModel.getBackpackConfig(setOutModel.backpackLv).rongliang;
                int freeRongliang = allRongliang - useRongliang;
                JsonData attachData = JsonMapper.ToObject(vo.attach);
                int attachCount = (int)attachData["num"];
                int useGridNum = 0;
                for (int i = 0; i < attachCount; i++)
                {
                    int attachItemID = (int)attachData["id" + i];
                    if (attachItemID != configModel.moneyItemID && attachItemID != configModel.rmbItemID)
                    {
                        useGridNum++;

                    }
                }
                // The whole mail is refused when its non-currency entries exceed free capacity,
                // and nothing has been granted or changed at that point.
                if (useGridNum > freeRongliang)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仓库剩余容量不足,无法领取");
                    return;
                }
                //显示附件
                showItemVOList = new List<ItemVO>();
                for (int i = 0; i < attachCount; i++)
                {
                    int attachItemID = (int)attachData["id" + i];
                    int attachItemNum = (int)attachData["num" + i];
                    // Unlike getAllHandler, gold and rmb are added and reported per entry, not
                    // summed per mail.
                    ItemVO showVo = _newItemModel.InitItemVo(attachItemID, attachItemNum, false);
                    if (attachItemID == configModel.moneyItemID)
                    {
                        gameModel.money += attachItemNum;
                        mdService.sendMDWealth(WealthType.WealthGold, attachItemNum, ReasonId.ReasonMailAttach, vo.mail_id);
                    }
                    else if (attachItemID == configModel.rmbItemID)
                    {
                        gameModel.rmb += attachItemNum;
                        mdService.sendMDWealth(WealthType.WealthDiamond, attachItemNum, ReasonId.ReasonMailAttach, vo.mail_id);
                    }
                    else
                    {
                        showVo = _newItemService.AddItem(attachItemID, attachItemNum, false, "-10000")[0];
                        if (attachData.Keys.Contains("data" + i))
                        {
                            _newItemModel.JsonToItemData(showVo, attachData["data" + i].ToJson());
                        }
                    }
                    showItemVOList.Add(showVo);
                }
                // The mail is marked claimed and saved, but the list rows are not rebuilt here.
                vo.status = 2;
                vo.isChange = true;
                emailService.sendSaveMailMsg();
                objDic["obj_emailListPanel"].GetComponent<UIPanel>().alpha = 0f;
                objDic["obj_emailMsgPanel"].GetComponent<UIPanel>().alpha = 0f;
                objDic["obj_getFJPanel"].GetComponent<UIPanel>().alpha = 1f;
                showGetFJ();
            }
            else
            {
                // Not claimable, so the button behaves like the background click and returns to
                // the list.
                closeHandler();
            }
        }

        /// <summary>
        /// FJItems are placed without clearing old ones; sxHandler and closeHandler clear them with
        /// DELETE_ALL_FJITEM.
        /// </summary>
        private void showGetFJ()
        {
            int count = showItemVOList.Count;
            // Above four items the grid sits at y 50, and above eight scrolling is on. Nine items
            // give y 50 with scrolling, five give y 50 without it, three give y 0.
            if (count > 4)
            {
                objDic["obj_getfj_grid"].transform.localPosition = new Vector3(objDic["obj_getfj_grid"].transform.localPosition.x, 50f, 0f);
            }
            else
            {
                objDic["obj_getfj_grid"].transform.localPosition = new Vector3(objDic["obj_getfj_grid"].transform.localPosition.x, 0f, 0f);
            }
            if (count > 8)
                objDic["obj_getList"].GetComponent<UIScrollView>().enabled = true;
            else
                objDic["obj_getList"].GetComponent<UIScrollView>().enabled = false;
            for (int i = 0; i < count; i++)
            {
                FJItemBaseDataVO itemData = new FJItemBaseDataVO();
                itemData.itemId = showItemVOList[i].itemId;
                itemData.num = showItemVOList[i].num;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/email/FJItem", objDic["obj_getfj_grid"].transform, FJItemUIView.NAME, itemData));
            }
            objDic["obj_getfj_grid"].GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// 邮件领取附件后返回按钮
        /// </summary>
        private void sxHandler(GameObject btn = null)
        {
            // Clears every FJItem, then shows only the list panel.
            dispatchEvent(GlobalEvent.DELETE_ALL_FJITEM);
            objDic["obj_emailListPanel"].GetComponent<UIPanel>().alpha = 1f;
            objDic["obj_emailMsgPanel"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_getFJPanel"].GetComponent<UIPanel>().alpha = 0;
        }

        private void closeHandler(GameObject btn = null)
        {
            // From the list panel it requests the unread count, releases doNotMove and destroys
            // the window. From the detail panel it goes back to the list. With the claimed panel
            // showing it does nothing, and obj_sx is the way back.
            if (objDic["obj_emailListPanel"].GetComponent<UIPanel>().alpha == 1)
            {
                emailService.sendNotReadEmailNumMsg();
                MainUIView.doNotMove = false;
                UnityEngine.Object.Destroy(this.gameObject);
            }
            else if (objDic["obj_emailMsgPanel"].GetComponent<UIPanel>().alpha == 1)
            {
                dispatchEvent(GlobalEvent.DELETE_ALL_FJITEM);
                objDic["obj_emailListPanel"].GetComponent<UIPanel>().alpha = 1f;
                objDic["obj_emailMsgPanel"].GetComponent<UIPanel>().alpha = 0;
                objDic["obj_getFJPanel"].GetComponent<UIPanel>().alpha = 0;
            }
        }


        /// <summary>
        /// Repositions the list grid on every call, not only after the list is rebuilt.
        /// </summary>
        protected override void gameUpdate()
        {
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// Fixed depth value of 40 for this view.
        /// </summary>
        public override int depth()
        {
            return 40;
        }

        private void creatRedpoint(GEvent obj)
        {
        }

        public Dictionary<int, RedObj> getEmailDic()
        {
            return EmailDic;
        }
    }
}
