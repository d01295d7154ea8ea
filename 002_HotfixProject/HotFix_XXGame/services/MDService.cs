/*
 * Builds outgoing protobuf requests for a range of game actions and sends them over the shared
 * WebSocketService. init looks the socket service up and registers this object as its packet
 * handler, so init must run before any send. Some methods pass a Command and message to SendMsg.
 * The others serialize the message themselves, wrap it as the Body of a Packet carrying the
 * Command, and send the packet's bytes through sendMsg. sendMDWealth differs by deferring its send
 * through DoInvoke to sendMDWealthHandler.
 */
using Google.Protobuf;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
namespace HotFix_XXGame.services
{

    public class MDService : MVCSService, INetDataHandler
    {
        public static string NAME = "MDService";
        protected override void init()
        {
            // getService returns a base type, and the explicit cast throws if the object found is
            // not a WebSocketService.
            this.webSocketService = (WebSocketService)this.getService(WebSocketService.NAME);
            this.webSocketService.register(this);
        }

        private WebSocketService webSocketService;

        public void sendMDYunYou(string diziId)
        {
            Md_YunYou _data = new Md_YunYou();
            _data.DiziId = diziId;

            // SendMsg takes the command and the message object directly, unlike the methods below
            // that build a Packet by hand; what the third argument true selects is decided inside
            // WebSocketService.
            this.webSocketService.SendMsg(Command.CmdMdYunyou, _data, true);
        }
        public void sendMDWoDi(string diziId, int menpaiId)
        {
            Md_WoDi _data = new Md_WoDi();
            _data.DiziId = diziId;
            _data.MenpaiId = menpaiId;

            this.webSocketService.SendMsg(Command.CmdMdWodi, _data, true);
        }
        public void sendMDFight(int StageId, List<int> GongtiIds, List<int> GongfaIds)
        {
            // This is the hand-built path: the Md_Fight body is serialized first and copied into
            // Packet.Body as a ByteString, then the whole Packet is serialized and sent as raw
            // bytes.
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdFight;

            Md_Fight _data = new Md_Fight();
            _data.StageId = StageId;
            // AddRange copies each id of both lists into the message's repeated fields in list
            // order.
            _data.GongtiIds.AddRange(GongtiIds);
            _data.GongfaIds.AddRange(GongfaIds);

            byte[] data = _data.ToByteArray();

            _packet.Body = ByteString.CopyFrom(data);

            byte[] _data2 = _packet.ToByteArray();

            this.webSocketService.sendMsg(_data2);
        }

        public void sendMDGT(int GongtiId)
        {
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdGongti;

            Md_GongTi _data = new Md_GongTi();
            _data.GongtiId = GongtiId;

            byte[] data = _data.ToByteArray();

            _packet.Body = ByteString.CopyFrom(data);

            byte[] _data2 = _packet.ToByteArray();

            this.webSocketService.sendMsg(_data2);
        }
        public void sendMDGF(int GongfaId)
        {
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdGongfa;

            Md_GongFa _data = new Md_GongFa();
            _data.GongfaId = GongfaId;

            byte[] data = _data.ToByteArray();

            _packet.Body = ByteString.CopyFrom(data);

            byte[] _data2 = _packet.ToByteArray();

            this.webSocketService.sendMsg(_data2);
        }
        /// <summary>
        /// Lianqi, Fumo and Chongzhu share the Md_EquipInfo body with ItemId and Lv, so only the
        /// Command tells the server which action is meant.
        /// </summary>
        public void sendMDLianqi(int ItemId, int Lv)
        {
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdLianqi;

            Md_EquipInfo _md_EquipInfo = new Md_EquipInfo();
            _md_EquipInfo.ItemId = ItemId;
            _md_EquipInfo.Lv = Lv;

            byte[] data = _md_EquipInfo.ToByteArray();

            _packet.Body = ByteString.CopyFrom(data);

            byte[] _data2 = _packet.ToByteArray();
            this.webSocketService.sendMsg(_data2);
        }

        public void sendMDFumo(int ItemId, int Lv)
        {
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdFumo;

            Md_EquipInfo _md_EquipInfo = new Md_EquipInfo();
            _md_EquipInfo.ItemId = ItemId;
            _md_EquipInfo.Lv = Lv;

            byte[] data = _md_EquipInfo.ToByteArray();

            _packet.Body = ByteString.CopyFrom(data);

            byte[] _data2 = _packet.ToByteArray();
            this.webSocketService.sendMsg(_data2);
        }
        public void sendMDChongzhu(int ItemId, int Lv)
        {
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdChongzhu;

            Md_EquipInfo _md_EquipInfo = new Md_EquipInfo();
            _md_EquipInfo.ItemId = ItemId;
            _md_EquipInfo.Lv = Lv;

            byte[] data = _md_EquipInfo.ToByteArray();

            _packet.Body = ByteString.CopyFrom(data);

            byte[] _data2 = _packet.ToByteArray();
            this.webSocketService.sendMsg(_data2);
        }
        public void sendMDWealth(WealthType wealthType, int Quantity, ReasonId reasonId, int ReasonSubId)
        {
            // The request is not sent here. DoInvoke receives the handler, 0.5f and a WealthVO
            // bundling the four arguments, and sendMDWealthHandler later unpacks that object.
            DoInvoke(sendMDWealthHandler, 0.5f, new WealthVO(wealthType, Quantity, reasonId, ReasonSubId));
        }

        public void sendMDWealthHandler(object obj)
        {
            // The cast expects the WealthVO built in sendMDWealth, and any other object passed
            // here throws.
            WealthVO wealthVO = (WealthVO)obj;
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdWealth;

            Md_Wealth _md_Wealth = new Md_Wealth();

            _md_Wealth.WealthType = wealthVO.wealthType;
            _md_Wealth.Quantity = wealthVO.Quantity;
            _md_Wealth.ReasonId = wealthVO.reasonId;
            _md_Wealth.ReasonSubId = wealthVO.ReasonSubId;

            byte[] data = _md_Wealth.ToByteArray();
            _packet.Body = ByteString.CopyFrom(data);
            byte[] _data2 = _packet.ToByteArray();

            webSocketService.sendMsg(_data2);
        }

        public void sendMDDrawCard(int type, int count, int needItemId, int needNum)
        {
            Md_DrawCard _md_DrawCard = new Md_DrawCard();
            _md_DrawCard.Type = type;
            _md_DrawCard.Count = count;
            // needItemId and needNum fill the message's ItemId and ItemQuantity fields.
            _md_DrawCard.ItemId = needItemId;
            _md_DrawCard.ItemQuantity = needNum;

            byte[] data = _md_DrawCard.ToByteArray();
            Packet _packet = new Packet();
            _packet.Command = Command.CmdMdDrawCard;
            _packet.Body = ByteString.CopyFrom(data);
            byte[] _data2 = _packet.ToByteArray();
            webSocketService.sendMsg(_data2);
        }

        public void sendTowerClimbing(int type,int floor,int result,int duration)
        {
            Md_Tower sendToServer = new Md_Tower();
            sendToServer.Type = type;
            sendToServer.Floor = floor;
            sendToServer.Result = result;
            sendToServer.Duration = duration;
            // Tower results use the same direct SendMsg path as the YunYou and WoDi requests.
            this.webSocketService.SendMsg(Command.CmdMdTower , sendToServer, true);
        }
        public void sendTowerLike(int type,int uid)
        {
            Md_Like sendToServer = new Md_Like();
            sendToServer.Type = type;
            sendToServer.LikeUid = uid;
            this.webSocketService.SendMsg(Command.CmdMdLike , sendToServer, true);
        }
        public void netDataHandler(Packet pkt)
        {
        }

    }
}
