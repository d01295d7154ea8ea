/*
 * Data carrier with public fields and no behavior. extraCd starts at 0, while the role reference,
 * dictionaries and list stay null until a caller assigns them.
 */
using HotFix_XXGame.models.vo;
using System.Collections.Generic;

namespace HotFix_XXGame.services
{
    public class WoDiEndData
    {
        public int opType;

        public int failType;

        public bool isSuccess;

        public RoleVO roleVo;

        public Dictionary<int, int> resDic;

        public Dictionary<int, int> gtDic;

        public Dictionary<int, int> gfDic;

        public List<RoleVO> roleList;

        public int extraCd = 0;
    }
}
