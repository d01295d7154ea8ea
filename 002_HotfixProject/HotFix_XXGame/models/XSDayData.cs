namespace HotFix_XXGame.models
{
    public class XSDayData
    {
        public int id;  //等级
        public int itemID1;//物品
        public int itemID2;//物品
        public int num1;//数量
        public int num2;//数量
    }
}
