/*
 * Holds one task row read from configuration. Call AnalyzeData before reading Target: it parses
 * TargetStr into that array and returns the same object.
 */
using System;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// Values are fixed at construction; the properties have no setters.
    /// </summary>
    public class AffairTaskTarget
    {
        public AffairTaskTarget (TargetType targetType,string targetId,int targetCount)
        {
            TargetType = targetType;
            TargetId = targetId;
            TargetCount = targetCount;
        }
        public TargetType TargetType { get; }
        public string TargetId { get; }
        public int TargetCount { get; }
    }

    public class AffairTaskVo : IAnalyzeData
    {
        public string Key;
        public int Chapter1;
        public int Chapter2;
        public string Description;
        public string TargetDescription;
        public string TargetStr;
        public int ToBuilding;
        public string Award;
        public string NextId;

        public AffairTaskVo(string key, int chapter1, int chapter2, string description, string targetDescription, string targetStr, int toBuilding, string award, string nextId)
        {
            Key = key;
            Chapter1 = chapter1;
            Chapter2 = chapter2;
            Description = description;
            TargetDescription = targetDescription;
            TargetStr = targetStr;
            ToBuilding = toBuilding;
            Award = award;
            NextId = nextId;
        }
        public AffairTaskVo()
        {
        }
        public AffairTaskTarget[] Target { get; set; }
        #region 分离数据
        /// <summary>
        /// Entries are separated by commas, and each entry's parts by underscores: "2_105_3"
        /// becomes type 2, id "105" and count 3. An entry with fewer than three parts throws
        /// IndexOutOfRangeException, and a non-numeric type or count throws FormatException.
        /// </summary>
        public IAnalyzeData AnalyzeData()
        {
            var targets = TargetStr.Split(',');
            Target = new AffairTaskTarget[targets.Length];
            for (int i = 0; i < targets.Length; i++)
            {
                var party = targets[i].Split('_');
                var targetType =party[0];
                var targetId = party[1];
                var targetCount = party[2];
                Target[i] = new AffairTaskTarget((TargetType)int.Parse(targetType),targetId,int.Parse(targetCount));
            }
            return this;
        }
        #endregion
    }
}
