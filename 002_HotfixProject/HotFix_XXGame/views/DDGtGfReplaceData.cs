using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.views {
    /// <summary>
    /// 功体功法 置换 数据
    /// </summary>
    public class DDGtGfReplaceData {
        public gt Gt;
        public skill Skill;
        public RoleVO RoleVo;
        public Vector3 Scale;
        public int UiType = 1;
    }

    /// <summary>
    /// 功体功法 选中状态 数据
    /// </summary>
    public class DDGtGfSelectOrNotData {
        public int _gtId = -1;
        public List<int> _gfList = new List<int>();
    }
}
