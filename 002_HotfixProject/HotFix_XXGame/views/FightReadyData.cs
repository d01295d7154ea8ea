/*
 * Groups the inputs of one pre-fight setup: a map grid, a map monster id, a fight type and a role
 * list that starts empty.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls.map;
using Map;

namespace HotFix_XXGame.views
{
    public class FightReadyData
    {
        public GridData gridData;
        public int mapMonsterId;
        public int fightType;
        public List<RoleVO> roles = new List<RoleVO>();
    }
}
