/*
 * Config row for an adventure fight's drops: the enemy type (0 means no enemy, constants name the
 * others), enemy pools, and three reward slots, each with a type, Gl and Num.
 */
namespace HotFix_XXGame.models.vo
{
    public class AdvFightDrop
    {
		// 敌人类型 eType (0 为没有敌人)
		public const int eT_Normal = 1;
		public const int eT_BaoWei = 2;
		public const int eT_BaoJ1 = 3;
		// 奖励类型 aType: 1 灵石
		public const int eT_SpiritStonesLing = 1;

		public int Key;
		public int eventId;
		public string des;
		public int eType;
		public int[] eJJKu;
		public int[] eNumKu;
		public int a1Type;
		public int a1Gl;
		public int a1Num;

		public int a2Type;
		public int a2Gl;
		public int a2Num;

		public int a3Type;
		public int a3Gl;
		public int a3Num;
	}
}
