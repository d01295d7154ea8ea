/*
 * Holds the saved battle formations, sends them to the server and loads them back. LoadData first
 * installs three empty default teams, then replaces them with any teams parsed from the server's
 * ExInfo. Reading TeamDatas prunes roles that NewRoleModel no longer holds and renumbers stand
 * positions. SaveData serialises that pruned list and sends it as a save command over the
 * WebSocket service.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 阵型布阵 编队布阵 战斗阵型
    /// </summary>
    public class TeamModel : MVCSModel
    {
        public static string NAME = "TeamModel";
        private GameModel gameModel;
        private NewRoleModel _newRoleModel;
        private List<TeamData> _teamDatas;

        /// <summary>
        /// LoadData must run before this is read, because the getter walks _teamDatas.
        /// </summary>
        public List<TeamData> TeamDatas
        {
            get
            {
                _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
                foreach (var team in _teamDatas)
                {
                    // Walks backwards so RemoveAt does not skip the element after a removed one.
                    for (var i = team.TeamRoleDatas.Count - 1; i >= 0; i--)
                    {
                        var role = team.TeamRoleDatas[i];
                        // If NewRoleModel cannot be resolved, the whole expression is null and
                        // every role is dropped.
                        if (_newRoleModel?.DDRoles.Values.FirstOrDefault(q => q.DBId == role.RoleId) == null)
                        {
                            team.TeamRoleDatas.RemoveAt(i);
                        }
                    }

                    // Closes the gaps left by removals: standing at 0, 1 and 2 with the middle
                    // role removed leaves 0 and 1.
                    for (var i = 0; i < team.TeamRoleDatas.Count; i++)
                    {
                        team.TeamRoleDatas[i].StandPosition = i;
                    }
                }

                return _teamDatas;
            }
            private set => _teamDatas = value;
        }

        /// <summary>
        /// Three empty teams as (id, type, index): (1,1,1), (2,1,2) and (3,2,1), each allowing 4
        /// roles.
        /// </summary>
        void InitDataTemp()
        {
            TeamDatas = new List<TeamData>();
            var list1 = new List<TeamRoleData>();
            var list2 = new List<TeamRoleData>();
            var list3 = new List<TeamRoleData>();
            TeamDatas.Add(new TeamData(1, 1, 1, list1, 4));
            TeamDatas.Add(new TeamData(2, 1, 2, list2, 4));
            TeamDatas.Add(new TeamData(3, 2, 1, list3, 4));
        }


        public void SaveData()
        {
            // Reading TeamDatas prunes the list first, so only roles that still exist are saved.
            var json = JsonMapper.ToJson(TeamDatas);
            sendBuildMsg(json);
        }

        public void sendBuildMsg(string str)
        {
            var webSocketService = (MVCSBaseData.serviceDic[WebSocketService.NAME] as WebSocketService);
            var packet = new Packet
            {
                Command = Command.CmdSaveBattleArray
            };
            var spInfo = new BattleArray
            {
                ExInfo = str
            };
            // The BattleArray is serialised and copied into the packet body, then the whole packet
            // is serialised and sent.
            var bytes = spInfo.ToByteArray();
            packet.Body = ByteString.CopyFrom(bytes);
            var msg = packet.ToByteArray();
            webSocketService.sendMsg(msg);
        }

        public void LoadData(BattleArray jsonStr)
        {
            InitDataTemp();
            // Empty payloads keep the three default teams.
            if (jsonStr.ExInfo == "{}" || jsonStr.ExInfo == "" || jsonStr.ExInfo == "[]")
                return;
            TeamDatas = new List<TeamData>();
            // Expects an array whose field names match the property names that SaveData writes, so
            // a saved list loads back unchanged.
            foreach (JsonData i in JsonMapper.ToObject(jsonStr.ExInfo))
            {
                var trdList = i["TeamRoleDatas"];

                var teamRoleList = new List<TeamRoleData>();
                foreach (JsonData j in trdList)
                {
                    var data = new TeamRoleData();
                    data.RoleId = j["RoleId"].ToString();
                    data.StandPosition = (int) j["StandPosition"];
                    data.BattlePosition = (int) j["BattlePosition"];
                    teamRoleList.Add(data);
                }

                var td = new TeamData();
                td.Id = (int) i["Id"];
                td.Type = (int) i["Type"];
                td.Index = (int) i["Index"];
                td.MaxRoleCount = (int) i["MaxRoleCount"];
                td.TeamRoleDatas = teamRoleList;
                TeamDatas.Add(td);
            }
        }
    }

    public class TeamData
    {
        public List<TeamRoleData> TeamRoleDatas { get; set; } = new List<TeamRoleData>();

        public TeamData(int id, int type, int index, List<TeamRoleData> teamRoleDatas, int maxRoleCount)
        {
            Id = id;
            Type = type;
            TeamRoleDatas = teamRoleDatas;
            MaxRoleCount = maxRoleCount;
            Index = index;
        }

        public TeamData()
        {
        }

        public int Id { get; set; }
        public int Index { get; set; }

        public int Type { get; set; }
        public int MaxRoleCount { get; set; }
    }

    public class TeamRoleData
    {
        public TeamRoleData()
        {
        }

        public TeamRoleData(string roleId, int standPosition, int battlePosition)
        {
            RoleId = roleId;
            StandPosition = standPosition;
            BattlePosition = battlePosition;
        }

        public string RoleId { get; set; }
        public int StandPosition { get; set; }
        public int BattlePosition { get; set; }
    }

    public static class TeamUtil
    {
        /// <summary>
        /// Keyed by Index; Add throws if two teams share an Index.
        /// </summary>
        public static Dictionary<int, TeamData> ToDic(this List<TeamData> teamDatas)
        {
            var ret = new Dictionary<int, TeamData>();
            teamDatas.ForEach(q => { ret.Add(q.Index, q); });
            return ret;
        }
    }
}
