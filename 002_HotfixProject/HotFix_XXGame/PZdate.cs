namespace HotFix_XXGame
{
    /// <summary>
    /// 漂字数据：PiaoziUIView 填写，PiaoZiSPUIview / SkillnsmeSPUIview 读取
    /// </summary>
    public class PZdate
    {
        public int id;
        public string showname;
        public string textcent;
        public int lvtype;
    }
}
