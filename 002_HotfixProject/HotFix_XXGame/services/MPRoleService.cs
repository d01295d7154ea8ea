/*
 * Keeps one role per zhiwei in each mpId group, reading roles from _newRoleModel.MPRoles and
 * taking the keys of _configModel.MPRolesDic as the full set of positions. InitMPRoles fills a
 * group only when it is empty, while CheckMPRole always fills gaps; both go through
 * judgeMPRoleNum. GetCanCFRolesList picks candidates from a group by jj.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 门派弟子：每个门派按职位各有一名弟子，卧底策反、弟子叛变后补足
    /// </summary>
    public class MPRoleService : MVCSService
    {
        public static string NAME = "MPRoleService";

        private NewRoleModel _newRoleModel;
        private ConfigModel _configModel;
        private NewRoleService _newRoleService;

        protected override void init()
        {
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);
        }

        /// <summary>
        /// 门派中的弟子
        /// </summary>
        public List<RoleVO> GetMPRoles(int mpId)
        {
            // Scans every MPRoles value on each call and returns a new list, so changing the list
            // does not change the model's dictionary.
            return _newRoleModel.MPRoles.Values.Where(r => r.menPaiId == mpId).ToList();
        }

        /// <summary>
        /// 解锁门派时生成门派弟子
        /// </summary>
        public void InitMPRoles(int mpId)
        {
            if (GetMPRoles(mpId).Count > 0) return;
            judgeMPRoleNum(mpId);
        }

        /// <summary>
        /// 叛变弟子进入门派后检查门派弟子
        /// </summary>
        public void CheckMPRole(int mpId)
        {
            judgeMPRoleNum(mpId);
        }

        /// <summary>
        /// 补足门派弟子：空缺的职位各补一名
        /// </summary>
        public void judgeMPRoleNum(int mpId)
        {
            List<RoleVO> roles = GetMPRoles(mpId);
            List<RoleVO> newRoles = new List<RoleVO>();
            foreach (int zw in _configModel.MPRolesDic.Keys)
            {
                if (roles.Exists(r => r.zhiwei == zw)) continue;
                // jj is capped at 9, and lv is derived from it: zw 3 gives jj 3 and lv 31, while
                // zw 12 gives jj 9 and lv 91. New roles are collected and passed to AddDiZi in a
                // single call, and only when at least one position was empty.
                int jj = Mathf.Min(zw, 9);
                RoleVO roleVo = _newRoleService.CreatAdvRole(jj, 0);
                roleVo.lv = jj * 10 + 1;
                roleVo.inZMDZ = 2;
                roleVo.workType = 500;
                roleVo.menPaiId = mpId;
                roleVo.zhiwei = zw;
                newRoles.Add(roleVo);
            }
            if (newRoles.Count > 0)
            {
                _newRoleService.AddDiZi(newRoles);
            }
        }

        /// <summary>
        /// 卧底可策反的门派弟子：境界不高于卧底的弟子，不足四名时由境界最低的弟子补足
        /// </summary>
        public List<RoleVO> GetCanCFRolesList(int mpId, int jj)
        {
            // OrderBy is stable, so after sorting by jj the qualifying roles form a prefix, and
            // the padding continues from the lowest remaining. The result is therefore the first
            // max(k, 4) roles, where k roles qualify. Example: jj values 2, 5, 7, 9, 10 with jj 3
            // give 2, 5, 7, 9. More than four qualifying roles are all returned, and a group of
            // fewer than four is returned whole.
            List<RoleVO> roles = GetMPRoles(mpId).OrderBy(r => r.jj).ToList();
            List<RoleVO> list = roles.FindAll(r => r.jj <= jj);
            for (int i = 0; i < roles.Count && list.Count < 4; i++)
            {
                if (!list.Contains(roles[i])) list.Add(roles[i]);
            }
            return list;
        }
    }
}
