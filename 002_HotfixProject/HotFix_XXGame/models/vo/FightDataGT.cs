/*
 * Defines a FightDataVO subtype whose attributes can be read as a dictionary, plus a task drop row
 * whose glDrop array is tagged with a comma split attribute.
 */
using HotFix_XXGame.unitls;
using System.Collections.Generic;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 功体
    /// </summary>
    public class FightDataGTVO : FightDataVO
    {
        public Dictionary<object,object> getAttrDic()
        {
            return ForeachClass.ForeachClassProperties(this);
        }
        public List<string> hasShuxingNameList = new List<string>();
    }

    public class FightTaskDrop
    {
        public int Key;
        public string taskC;
        [ArrSplitAttribute(',')]
        public string[] glDrop;
    }
}
