/*
 * Describes a change to a map element, which is found either by a string key or by a numeric id
 * plus a type. The constructor used decides which form applies. Fields that a constructor leaves
 * unset keep their initial values: -1 for the numbers and an empty key.
 */
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 地图元素变化vo
    /// </summary>
    public class MapEleVo
    {
        public string EleKey = "";
        public int EleType = -1;
        public int ChangeType = -1;
        public int EleId;
        public int ShowFlag = -1;
        public bool IsRemoveForever;//是否遮挡后永久移除
        
        /// <summary>
        /// Key-based form: EleType stays -1 and EleId stays 0.
        /// </summary>
        public MapEleVo(string eleKey, int changeType = -1, int showFlag = -1,bool isRemoveForever = false)
        {
            EleKey = eleKey;
            ChangeType = changeType;
            ShowFlag = showFlag;
            IsRemoveForever = isRemoveForever;
        }

        /// <summary>
        /// Id-based form: EleKey keeps the empty string from its initializer.
        /// </summary>
        public MapEleVo(int eleId, int eleType, int changeType = -1, int showFlag = -1,bool isRemoveForever = false)
        {
            EleId = eleId;
            EleType = eleType;
            ChangeType = changeType;
            ShowFlag = showFlag;
            IsRemoveForever = isRemoveForever;
        }
    }
}
