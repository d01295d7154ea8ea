/*
 * Handles mail between the local email model and the websocket connection: it asks the server for
 * the unread count and the mail list, builds new mails locally, saves changed mails, and parses
 * the replies. init must run first, because it resolves the model, the item service and the socket
 * service, and registers the service for incoming packets. New mails are added to the model's list
 * with isChange set. sendSaveMailMsg then sends every flagged mail in one CmdSaveMail packet and
 * clears the flags. Replies reach netDataHandler, which updates the model and dispatches a global
 * event.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using LitJson;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class EmailService : ILRuntimeMVCS.MVCSService , INetDataHandler
    {
        public static string NAME = "EmailService";
        
        private models.EmailModel emailModel;

        private WebSocketService webSocketService;
        
        private NewItemService itemService;
        
        protected override void init()
        {
            emailModel = getModel(models.EmailModel.NAME) as models.EmailModel;
            
            itemService = getService(NewItemService.NAME)as NewItemService;
            webSocketService = getService(WebSocketService.NAME) as WebSocketService;
            // Registers this service, which implements INetDataHandler, with the socket service;
            // without this, netDataHandler would not be wired to incoming packets.
            webSocketService.register(this);
        }

        public void sendNotReadEmailNumMsg()
        {
            // The request packet carries only a command and no body; the count comes back through
            // netDataHandler under CmdUnreadMail.
            Packet packet = new Packet();
            packet.Command = Command.CmdUnreadMail;
            byte[] data = packet.ToByteArray();
            webSocketService.sendMsg(data);
        }

        public void sendGetEmailListNumMsg()
        {
            Packet packet = new Packet();
            packet.Command = Command.CmdGetMail;
            byte[] data = packet.ToByteArray();
            webSocketService.sendMsg(data);
        }

        public void sendNewEmail(string subject, string content, List<models.vo.ItemVO> itemVOList = null)
        {
            int emailNum = 0;
            if (itemVOList != null)
            {
                // Each mail holds at most 8 items. For example, 17 items gives 17/8 = 2.125, which
                // rounds up to 3 mails. An empty list gives 0, the same as null, so it falls into
                // the single mail with no attachment below.
                emailNum = (int) Mathf.Ceil((float) itemVOList.Count / 8);
            }

            if (emailNum == 0)
            {
                // With no items, one mail is queued with an empty attach string.
                models.vo.EmailVO emailVo = new models.vo.EmailVO();
                emailVo.mail_id = 0;
                emailVo.status = 0;
                emailVo.subject = subject;
                emailVo.content = content;
                emailVo.attach = "";
                emailVo.isChange = true;
                emailModel.emailVOList.Add(emailVo);
            }
            else
            {
                for (int i = 0; i < emailNum; i++)
                {
                    models.vo.EmailVO emailVo = new models.vo.EmailVO();
                    emailVo.mail_id = 0;
                    emailVo.status = 0;
                    emailVo.subject = subject;
                    emailVo.content = content;
                    // Mail i takes the slice from i*8 up to, but not including, i*8+8, clamped to
                    // the list length. For example, with 17 items, mail 2 covers start 16 and end
                    // 24, clamped to 17, which is one item.
                    int startItemIndex = i * 8;
                    int endItemIndex = i * 8 + 8;
                    if (endItemIndex > itemVOList.Count)
                    {
                        endItemIndex = itemVOList.Count;
                    }

                    JsonData attach = new JsonData();
                    // "num" counts the whole slice, null entries included. Per-item keys use j %
                    // 8, so each mail's slots restart at id0/num0/data0, and a null item leaves
                    // its slot number unused.
                    attach["num"] = endItemIndex - startItemIndex;
                    for (int j = startItemIndex; j < endItemIndex; j++)
                    {
                        if (itemVOList[j] != null)
                        {
                            int itemIndex = j % 8;
                            attach["id" + itemIndex] = itemVOList[j].itemId;
                            attach["num" + itemIndex] = itemVOList[j].num;
                            JsonData itemData = itemService.ItemVoToJson(itemVOList[j]);
                            attach["data" + itemIndex] = itemData;
                        }
                    }

                    // mail_id 0 together with isChange true marks the mail as unsaved, so the next
                    // save call picks it up.
                    emailVo.attach = attach.ToJson();
                    emailVo.isChange = true;
                    emailModel.emailVOList.Add(emailVo);
                }
            }

            // The save happens at once, so every mail built above goes out in a single packet.
            sendSaveMailMsg();
        }

        public void sendSaveMailMsg()
        {
            // Only non-null entries flagged isChange are collected. Each flag is cleared as the
            // entry is collected, so a later call does not send the same mail again.
            bool isHaveChange = false;
            List<models.vo.EmailVO> CSEmailVOList = new List<models.vo.EmailVO>();
            int emailCount = emailModel.emailVOList.Count;
            for (int i = 0; i < emailCount; i++)
            {
                if (emailModel.emailVOList[i] != null && emailModel.emailVOList[i].isChange)
                {
                    emailModel.emailVOList[i].isChange = false;
                    CSEmailVOList.Add(emailModel.emailVOList[i]);
                    isHaveChange = true;
                }
            }

            if (isHaveChange)
            {
                Packet packet = new Packet();
                packet.Command = Command.CmdSaveMail;
                ReqSaveMail reqSaveMail = new ReqSaveMail();
                int mailNum = CSEmailVOList.Count;
                for (int i = 0; i < mailNum; i++)
                {
                    MailInfo mailInfo = new MailInfo();
                    mailInfo.MailId = CSEmailVOList[i].mail_id;
                    mailInfo.Status = CSEmailVOList[i].status;
                    mailInfo.SendTime = CSEmailVOList[i].send_time;
                    mailInfo.ExpireTime = CSEmailVOList[i].expire_time;
                    mailInfo.Subject = CSEmailVOList[i].subject;
                    mailInfo.Content = CSEmailVOList[i].content;
                    mailInfo.Attach = CSEmailVOList[i].attach;
                    reqSaveMail.Mails.Add(mailInfo);
                }

                byte[] bytes = reqSaveMail.ToByteArray();
                // The serialized ReqSaveMail is wrapped as the Packet body, and the outer Packet
                // is what travels over the socket.
                packet.Body = ByteString.CopyFrom(bytes);
                byte[] data = packet.ToByteArray();
                webSocketService.sendMsg(data);
            }

            // After the save, the list is pruned of null entries and of entries with status -1.
            // The index and the count are decremented on each removal, so the element that shifts
            // into position i is still checked.
            for (int i = 0; i < emailCount; i++)
            {
                if (emailModel.emailVOList[i] == null || emailModel.emailVOList[i].status == -1) /*如果为空或者已硬删除*/
                {
                    emailModel.emailVOList.RemoveAt(i);
                    i--;
                    emailCount--;
                }
            }
        }

        public void netDataHandler(Packet pkt)
        {
            //注册收到数据统一处理
            switch (pkt.Command)
            {
                case Command.CmdUnreadMail:
                    // The body is parsed as AckUnreadMail, and only its Count is kept, in the
                    // model.
                    AckUnreadMail unreadMail = AckUnreadMail.Parser.ParseFrom(pkt.Body);
                    emailModel.notReadEmailNum = unreadMail.Count;
                    dispatchEvent(globals.GlobalEvent.NOT_READ_EMAIL_NUM);
                    break;
                case Command.CmdGetMail:
                    AckGetMail getMail = AckGetMail.Parser.ParseFrom(pkt.Body);
                    int emailNum = getMail.Mails.Count;
                    // The list is cleared first, so the server's mails fully replace local
                    // entries, including any still flagged isChange. Entries built here have
                    // isChange false, so they are not resent by a save.
                    emailModel.emailVOList.Clear();
                    for (int i = 0; i < emailNum; i++)
                    {
                        models.vo.EmailVO emailVo = new models.vo.EmailVO();
                        emailVo.mail_id = getMail.Mails[i].MailId;
                        emailVo.status = getMail.Mails[i].Status;
                        emailVo.send_time = getMail.Mails[i].SendTime;
                        emailVo.expire_time = getMail.Mails[i].ExpireTime;
                        emailVo.subject = getMail.Mails[i].Subject;
                        emailVo.content = getMail.Mails[i].Content;
                        emailVo.attach = getMail.Mails[i].Attach;
                        emailModel.emailVOList.Add(emailVo);
                    }

                    // Listeners are notified after the list is rebuilt. Commands other than these
                    // two fall through the switch and are ignored.
                    dispatchEvent(globals.GlobalEvent.GET_EMAIL_LIST);
                    break;
            }
        }
    }
}
