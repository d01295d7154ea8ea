/*
 * Holds one row keyed by Key, with several integer numbers, two text fields and two award arrays.
 */
using System;

namespace HotFix_XXGame.models.vo
{
    public class ExperienceVO
    {
        public Int32 Key;
        public Int32 lv;
        public Int32 extraTime;
        public Int32 jj;
        public Int32 minJj;
        public string msg;
        public string condition;
        public Int32[] award;
        public Int32[] awardCount;
    }
}
