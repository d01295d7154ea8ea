/*
 * Keeps the item records in GameModel in step with the server, and checks item stats against
 * per-item ceilings at regular intervals. While isRun is true, a throttled gameUpdate calls
 * changeAllItemHandler, which gathers items flagged isChange and sends them as one CmdSaveProp
 * packet; the batch of model keys is queued in sendChangeItemList. netDataHandler, registered with
 * WebSocketService in init, pairs each CmdSaveProp acknowledgement with the oldest queued batch
 * and stores the returned database ids. The same update passes one item to checkFightData, which
 * sends a CmdCheatReport and sets gameModel.isJubao when a stat exceeds its limit, halting further
 * checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.models.vo;
using LitJson;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using Google.Protobuf;

namespace HotFix_XXGame.services
{
    public class ItemService : MVCSService, INetDataHandler
    {
        public static string NAME = "ItemService";

        private GameModel gameModel;

        private WebSocketService webSocketService;

        /// <summary>
        /// Multiplier applied to maxBaseFightData in checkFightData; a stat is flagged only when
        /// strictly greater than the scaled ceiling, e.g. a ceiling of 100 flags 201 but not 200.
        /// </summary>
        private float fightDataAdd = 2f;

        /// <summary>
        /// FIFO of key batches, one per CmdSaveProp sent and not yet acknowledged; netDataHandler
        /// always consumes index 0, so acknowledgements are matched in send order.
        /// </summary>
        private List<List<int>> sendChangeItemList = new List<List<int>>();

        /// <summary>
        /// Countdown of gameUpdate calls; starting at 5 makes the first pass happen after 5
        /// updates, then it reloads to 10 for every later pass.
        /// </summary>
        private int runIndex = 5;

        /// <summary>
        /// Cursor over itemVODic keys for checkFightData, advancing one key per pass and wrapping
        /// to 0 once past gameModel.itemIndex.
        /// </summary>
        private int checkItemIndex;

        /// <summary>
        /// gameUpdate does nothing while this is false.
        /// </summary>
        public bool isRun;

        protected override void init()
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
            webSocketService = (WebSocketService)getService(WebSocketService.NAME);
            // Registration routes incoming packets to netDataHandler; without it dbIds would never
            // be filled in from acknowledgements and sendChangeItemList would only grow.
            webSocketService.register(this);
        }

        public void changeItemHandler(int key)
        {
        }

        public void changeAnyItemHandler(int[] keyArr)
        {
        }

        public void changeAllItemHandler()
        {
            List<int> list = new List<int>();
            // Keys run 0 to itemIndex-1; missing or null entries are skipped, and clearing
            // isChange below means each change is sent once.
            for (int i = 0; i < gameModel.itemIndex; i++)
            {
                if (gameModel.itemVODic.ContainsKey(i) && gameModel.itemVODic[i] != null && gameModel.itemVODic[i].isChange)
                {
                    // An in-bag item whose count reached 0 is marked -1, so it is sent as quantity
                    // -1 with only owner in its JSON and then removed from the model in the loop
                    // below.
                    if (gameModel.itemVODic[i].num == 0 && gameModel.itemVODic[i].isInbag == 1)
                    {
                        gameModel.itemVODic[i].num = -1;
                    }
                    gameModel.itemVODic[i].isChange = false;
                    list.Add(i);
                }
            }
            if (list.Count > 0)
            {
                // Queued before sending so the acknowledgement always finds its batch at the head
                // of the list.
                sendChangeItemList.Add(list);
                Packet packet = new Packet();
                packet.Command = Command.CmdSaveProp;
                ReqSaveProp reqSaveProp = new ReqSaveProp();
                for (int j = 0; j < list.Count; j++)
                {
                    PropInfo propInfo = new PropInfo();
                    ItemVO itemVO = gameModel.itemVODic[list[j]];
                    propInfo.PropId = itemVO.dbId;
                    propInfo.ItemId = itemVO.itemId;
                    propInfo.Quantity = itemVO.num;
                    // The JSON and PropInfo fields are read from itemVO before deleteItem runs, so
                    // a deleted item's data still reaches the packet.
                    JsonData jsonData = itemVOToJson(itemVO);
                    if (itemVO.num < 0)
                    {
                        gameModel.deleteItem(list[j]);
                    }
                    propInfo.Attrib = jsonData.ToJson();
                    reqSaveProp.Props.Add(propInfo);
                }
                // The request is serialized into the body of an outer Packet whose Command tells
                // the receiver how to parse it; netDataHandler unwraps the same envelope.
                byte[] value = reqSaveProp.ToByteArray();
                packet.Body = Google.Protobuf.ByteString.CopyFrom(value);
                byte[] msg = packet.ToByteArray();
                webSocketService.sendMsg(msg);
            }
        }

        /// <summary>
        /// Builds the attribute object stored in PropInfo.Attrib. owner is always written; stat
        /// fields are added only for types whose integer division by 100 gives 2 (e.g. 205/100 = 2)
        /// or that equal 300, 400 or 500, and only while num &gt; 0, so type 301 or a zero or
        /// negative quantity yields just owner.
        /// </summary>
        public JsonData itemVOToJson(ItemVO itemVO)
        {
            JsonData jsonData = new JsonData();
            jsonData["owner"] = itemVO.owner;
            if ((itemVO.type / 100 == 2 || itemVO.type == 300 || itemVO.type == 400 || itemVO.type == 500) && itemVO.num > 0)
            {
                jsonData["attrAdd"] = itemVO.attrAdd.ToString();
                jsonData["tp"] = itemVO.tp;
                jsonData["gj"] = itemVO.gj;
                jsonData["hfsm"] = itemVO.hfsm;
                jsonData["hp"] = itemVO.fightData.hp;
                jsonData["mp"] = itemVO.fightData.mp;
                jsonData["at"] = itemVO.fightData.at;
                jsonData["acc"] = itemVO.fightData.acc;
                jsonData["wf"] = itemVO.fightData.wf;
                jsonData["mf"] = itemVO.fightData.mf;
                jsonData["bj"] = itemVO.fightData.bj;
                jsonData["bjHurt"] = itemVO.fightData.bjHurt;
                jsonData["sb"] = itemVO.fightData.sb;
                jsonData["rx"] = itemVO.fightData.rx;
                jsonData["xx"] = itemVO.fightData.xx;
                jsonData["hf"] = itemVO.fightData.hf;
                jsonData["js"] = itemVO.fightData.js;
                jsonData["lj"] = itemVO.fightData.lj;
                jsonData["fj"] = itemVO.fightData.fj;
                jsonData["coo"] = itemVO.fightData.coo;
                // Per-slot entries carry the slot index as suffix and afdl records the slot count,
                // e.g. three slots with slot 1 empty give afd_0=1, afd_1=0 with afpid_1=-1, and
                // afd_2=1 with its stats.
                if (itemVO.addFightDataArr != null && itemVO.addFightDataArr.Length > 0)
                {
                    jsonData["afdl"] = itemVO.addFightDataArr.Length;
                    int j = 0;
                    for (int num = itemVO.addFightDataArr.Length; j < num; j++)
                    {
                        if (itemVO.addFightDataArr[j] != null)
                        {
                            jsonData["afd_" + j] = 1;
                            // addFumoPropIdArr is read at the same index as addFightDataArr, so
                            // the two arrays are treated as parallel.
                            jsonData["afpid_" + j] = itemVO.addFumoPropIdArr[j];
                            jsonData["hp_" + j] = itemVO.addFightDataArr[j].hp;
                            jsonData["mp_" + j] = itemVO.addFightDataArr[j].mp;
                            jsonData["at_" + j] = itemVO.addFightDataArr[j].at;
                            jsonData["acc_" + j] = itemVO.addFightDataArr[j].acc;
                            jsonData["wf_" + j] = itemVO.addFightDataArr[j].wf;
                            jsonData["mf_" + j] = itemVO.addFightDataArr[j].mf;
                            jsonData["bj_" + j] = itemVO.addFightDataArr[j].bj;
                            jsonData["bjHurt_" + j] = itemVO.addFightDataArr[j].bjHurt;
                            jsonData["sb_" + j] = itemVO.addFightDataArr[j].sb;
                            jsonData["rx_" + j] = itemVO.addFightDataArr[j].rx;
                            jsonData["xx_" + j] = itemVO.addFightDataArr[j].xx;
                            jsonData["hf_" + j] = itemVO.addFightDataArr[j].hf;
                            jsonData["js_" + j] = itemVO.addFightDataArr[j].js;
                            jsonData["lj_" + j] = itemVO.addFightDataArr[j].lj;
                            jsonData["fj_" + j] = itemVO.addFightDataArr[j].fj;
                            jsonData["coo_" + j] = itemVO.addFightDataArr[j].coo;
                        }
                        else
                        {
                            jsonData["afd_" + j] = 0;
                            jsonData["afpid_" + j] = -1;
                        }
                    }
                }
                else
                {
                    jsonData["afdl"] = 0;
                }
            }
            return jsonData;
        }

        /// <summary>
        /// Each AckSaveProp answers the oldest pending batch: the j-th returned id becomes dbId of
        /// the item at the j-th key of sendChangeItemList[0], so the server must return ids in the
        /// order props were added. Keys whose item was deleted meanwhile are skipped, and the batch
        /// is dropped after the loop.
        /// </summary>
        public void netDataHandler(Packet pkt)
        {
            if (pkt.Command == Command.CmdSaveProp)
            {
                AckSaveProp ackSaveProp = AckSaveProp.Parser.ParseFrom(pkt.Body);
                int j = 0;
                for (int num = ackSaveProp.PropIds.Count; j < num; j++)
                {
                    int key = sendChangeItemList[0][j];
                    if (gameModel.itemVODic.ContainsKey(key) && gameModel.itemVODic[key] != null)
                    {
                        gameModel.itemVODic[key].dbId = ackSaveProp.PropIds[j];
                    }
                }
                sendChangeItemList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Runs every 10th update (the 5th for the first pass) while isRun: flushes changed items,
        /// then, unless a report has already been sent, checks one item.
        /// </summary>
        protected override void gameUpdate()
        {
            if (isRun)
            {
                runIndex--;
                if (runIndex <= 0)
                {
                    runIndex = 10;
                    changeAllItemHandler();
                    if (!gameModel.isJubao)
                    {
                        // The test is > rather than >=, so key itemIndex itself is visited before
                        // wrapping; with itemIndex 3 the cursor visits 0, 1, 2, 3, then 0.
                        checkItemIndex = ((checkItemIndex > gameModel.itemIndex) ? 0 : checkItemIndex);
                        if (gameModel.itemVODic.ContainsKey(checkItemIndex) && gameModel.itemVODic[checkItemIndex] != null)
                        {
                            checkFightData(gameModel.itemVODic[checkItemIndex]);
                        }
                        checkItemIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Compares each stat in fightData with the matching maxBaseFightData value times
        /// fightDataAdd, collecting every stat that exceeds it. Both sides are cast to float so the
        /// product can hold a fractional multiplier. One report covers all exceeding stats
        /// together.
        /// </summary>
        private void checkFightData(ItemVO itemVO)
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            FightDataVO fightData = itemVO.fightData;
            if ((float)fightData.hp > (float)itemVO.maxBaseFightData.hp * fightDataAdd)
            {
                dictionary["hp"] = fightData.hp;
            }
            if ((float)fightData.mp > (float)itemVO.maxBaseFightData.mp * fightDataAdd)
            {
                dictionary["mp"] = fightData.mp;
            }
            if ((float)fightData.at > (float)itemVO.maxBaseFightData.at * fightDataAdd)
            {
                dictionary["at"] = fightData.at;
            }
            if ((float)fightData.atType > (float)itemVO.maxBaseFightData.atType * fightDataAdd)
            {
                dictionary["atType"] = fightData.atType;
            }
            if ((float)fightData.acc > (float)itemVO.maxBaseFightData.acc * fightDataAdd)
            {
                dictionary["acc"] = fightData.acc;
            }
            if ((float)fightData.wf > (float)itemVO.maxBaseFightData.wf * fightDataAdd)
            {
                dictionary["wf"] = fightData.wf;
            }
            if ((float)fightData.mf > (float)itemVO.maxBaseFightData.mf * fightDataAdd)
            {
                dictionary["mf"] = fightData.mf;
            }
            if ((float)fightData.bj > (float)itemVO.maxBaseFightData.bj * fightDataAdd)
            {
                dictionary["bj"] = fightData.bj;
            }
            if ((float)fightData.bjHurt > (float)itemVO.maxBaseFightData.bjHurt * fightDataAdd)
            {
                dictionary["bjHurt"] = fightData.bjHurt;
            }
            if ((float)fightData.sb > (float)itemVO.maxBaseFightData.sb * fightDataAdd)
            {
                dictionary["sb"] = fightData.sb;
            }
            if ((float)fightData.rx > (float)itemVO.maxBaseFightData.rx * fightDataAdd)
            {
                dictionary["rx"] = fightData.rx;
            }
            if ((float)fightData.xx > (float)itemVO.maxBaseFightData.xx * fightDataAdd)
            {
                dictionary["xx"] = fightData.xx;
            }
            if ((float)fightData.hf > (float)itemVO.maxBaseFightData.hf * fightDataAdd)
            {
                dictionary["hf"] = fightData.hf;
            }
            if ((float)fightData.js > (float)itemVO.maxBaseFightData.js * fightDataAdd)
            {
                dictionary["js"] = fightData.js;
            }
            if ((float)fightData.lj > (float)itemVO.maxBaseFightData.lj * fightDataAdd)
            {
                dictionary["lj"] = fightData.lj;
            }
            if ((float)fightData.fj > (float)itemVO.maxBaseFightData.fj * fightDataAdd)
            {
                dictionary["fj"] = fightData.fj;
            }
            if ((float)fightData.coo > (float)itemVO.maxBaseFightData.coo * fightDataAdd)
            {
                dictionary["coo"] = fightData.coo;
            }
            if (dictionary.Count != 0)
            {
                // Setting isJubao stops gameUpdate from calling this method again, so at most one
                // report is sent while the flag stays true.
                gameModel.isJubao = true;
                string text = "";
                UnityEngine.Debug.Log("道具异常！！");
                foreach (KeyValuePair<string, int> item in dictionary)
                {
                    string text2 = "名称：{0}, 属性：{1}, 值：{2}";
                    text2 = string.Format(text2, itemVO.name, item.Key, item.Value);
                    // Lines are joined without any separator to form the report memo.
                    text += text2;
                    UnityEngine.Debug.Log("------" + text2);
                }
                Packet packet = new Packet();
                packet.Command = Command.CmdCheatReport;
                CheatReport cheatReport = new CheatReport();
                cheatReport.Type = 3;
                cheatReport.Memo = text;
                byte[] value = cheatReport.ToByteArray();
                packet.Body = Google.Protobuf.ByteString.CopyFrom(value);
                byte[] msg = packet.ToByteArray();
                webSocketService.sendMsg(msg);
            }
        }
    }
}
