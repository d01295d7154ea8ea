/*
 * Shows one row of the mail list, bound to the mail at the index passed as data in
 * EmailModel.emailVOList. It displays subject, send date, time until expiry and an unread mark.
 * Clicking marks an unread mail as read, saves it through EmailService and dispatches
 * SHOW_EMAIL_MSG with the index. DELETE_ALL_EMAIL destroys the row.
 */
using System;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using global::unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class EmailItemUIView : MVCSView
    {
        //UI的名称
        public new static string NAME = "EmailItemUIView";

        private EmailService emailService;
		EmailModel emailModel;
		private int chooseID;
        private EmailVO emailVO;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<EmailItemUIView>();
        }

        /// <summary>
        /// 初始化view
        /// </summary>
        public override void init()
        {//默认未读
            emailModel =  getModel(EmailModel.NAME) as EmailModel;
            emailService = getService(EmailService.NAME) as EmailService;
            chooseID = (int) data;
            emailVO = emailModel.emailVOList[chooseID];
            // Status 0 is unread; the mark is shown or hidden through its alpha.
            if(emailVO.status == 0){//未读
                objDic["obj_redPoint"].GetComponent<UISprite>().alpha = 1f;
            }else{
                objDic["obj_redPoint"].GetComponent<UISprite>().alpha = 0f;
            }
            //主题
            objDic["obj_tit_text"].GetComponent<UILabel>().text = emailVO.subject;

            //日期
            DateTime time = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
            // send_time is added as seconds to the epoch already converted to local time, so the
            // printed date is local.
            DateTime date = time.AddSeconds(emailVO.send_time);
            objDic["obj_date_text"].GetComponent<UILabel>().text = date.ToShortDateString();

            int overTime = emailVO.expire_time;
            Int32 hours ,days;
            DateTime dateTime = DateTime.Now;
            dateTime = dateTime.ToUniversalTime();//转换为世界标准时间
            // UTC ticks minus that constant, divided by 10,000,000 ticks per second, give current
            // Unix seconds. Example: 90,000 s left gives 25 hours and 1 day, shown in days. 18,000
            // s gives 5 hours and 0 days, shown in hours. Expired mail shows zero or negative
            // hours.
            hours = (Int32)((overTime-(((dateTime.Ticks-621355968000000000)/10000000))))/60/60;
            days = hours/24;
            if(days <= 0){
                objDic["obj_time_text"].GetComponent<UILabel>().text = hours+"小时后删除";
            }else{
                objDic["obj_time_text"].GetComponent<UILabel>().text = days+"天后删除";
            }

        }

        //======================================================逻辑======================================================
        /// <summary>
        /// 按键注册
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_bg"]).onClick = chooseHandler;
            addEventListener(GlobalEvent.DELETE_ALL_EMAIL,deleteHandler);
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DELETE_ALL_EMAIL,deleteHandler);
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void deleteHandler(GEvent gEvent){
            Destroy(this.gameObject);
        }

        /// <summary>
        /// 选择物品包触发事件
        /// </summary>
        private void chooseHandler(GameObject btn)
        {
			//读取并修改保存
			if(emailVO.status == 0){//未读
				// isChange and status are updated before the save is sent. The index is dispatched
				// whether or not the mail was unread.
				emailVO.isChange = true;
				emailVO.status = 1;
                emailService.sendSaveMailMsg();
				objDic["obj_redPoint"].GetComponent<UISprite>().alpha = 0f;
			}
            dispatchEvent(GlobalEvent.SHOW_EMAIL_MSG,chooseID);
        }

        /// <summary>
        /// Raises the update event.
        /// </summary>
        protected override void gameUpdate()
        {
        }

        public override int depth()
        {
            return 42;
        }

        private void eventfindobj(GEvent evt)
        {
            GameObject obj = objDic["obj_read"];
            Fundchld fundchld = new Fundchld();
            fundchld.id = emailVO.mail_id;
            fundchld.go = obj;
        }
    }
}
