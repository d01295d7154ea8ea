namespace HotFix_XXGame.models.vo
{
    public class AdvFightDrop
    {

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
