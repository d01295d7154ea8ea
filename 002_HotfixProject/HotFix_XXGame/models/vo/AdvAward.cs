/*
 * Plain data holders for adventure configuration: enemy generation settings, reward parameters
 * with base values, ranges and per-category arrays, and adventure event definitions.
 * TriggerTypeCondition and Addresses carry ArrSplitAttribute(','), marking them for splitting on
 * commas. None of the classes has any logic.
 */
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models.vo
{
	 public class AdvEnemyCfg
    {
		public int Key;
		public int enemyNum;
		public int totalJJDiff;
		public int jjUpper;
		public int jjLower;
		public int[] kuArr;
    }

    public class AdventureAward
    {
		public int Key;
		public int lsXs;
		public int lsBase;
		public float[] lsRange;

		public int xyXs;
		public int xyBase;
		public float[] xyRange;

		public int[] clGlArr;
		public int[] dyGlArr;
		public int[] zbGlArr;
		public int[] gtGlArr;
		public int[] gfGlArr;
		public int[] itemGlArr;
		public int gfExpBase;

		public float[] gfExpRange;
    }

    public class AdventureVo
    {
		public int Key;
		public string Title;
		public string[] Contents;
		public int DurationTime;
		public int RefreshCycle;
		public string Condition;
		[ArrSplitAttribute(',')]
		public string[] TriggerTypeCondition;
		public int[] TriggerType;
        public int[] TriggerTypeId;
		public bool IsShow;
		public bool IsCounter; 
		public int[] Children; 
		[ArrSplitAttribute(',')]
		public string[] Addresses;
		public string MapEventId;
		public int EventRank; 

	}
}
