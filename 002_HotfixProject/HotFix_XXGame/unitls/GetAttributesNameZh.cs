/*
 * Maps attribute keys to Chinese display labels. getNameZh covers combat stats and, when its
 * switch finds no match, defers to getRoleDataZh, which covers role stats and life skills. A key
 * found in neither table gives an empty string. So does null, because a C# string switch matches
 * no case for null.
 */
namespace HotFix_XXGame.unitls
{
    public class GetAttributesNameZh
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "HP" is not found here; it is passed on and
        /// also comes back empty.
        /// </summary>
        public static string getNameZh(string attrName)
        {
            string str = "";

            switch (attrName)
            {
                case "hp":
                    str = "生命";
                    break;
                case "mp":
                    str = "魔法";
                    break;
                case "at":
                    str = "攻击";
                    break;
                case "atType":
                    str = "攻击类型";
                    break;
                case "acc":
                    str = "命中";
                    break;
                case "wf":
                    str = "物防";
                    break;
                case "mf":
                    str = "法防";
                    break;
                case "bj":
                    str = "暴击";
                    break;
                case "bjHurt":
                    str = "暴击伤害加成";
                    break;
                case "sb":
                    str = "闪避";
                    break;
                case "rx":
                    str = "韧性";
                    break;
                case "xx":
                    str = "吸血";
                    break;
                case "hf":
                    str = "回复加成";
                    break;
                case "js":
                    str = "溅射";
                    break;
                case "lj":
                    str = "连击";
                    break;
                case "fj":
                    str = "反击";
                    break;
                case "coo":
                    str = "协同攻击";
                    break;
                case "subHurt":
                    str = "伤害减免";
                    break;
                case "fs":
                    str = "反伤";
                    break;
                case "dz":
                    str = "斗转";
                    break;
                case "addHurt":
                    str = "增加伤害";
                    break;
                case "kb":
                    str = "抗暴";
                    break;
                case "zx":
                    str = "咒心";
                    break;
            }

            // An empty result means no match, so an unknown key is looked up a second time. For
            // example, "speed" is absent here and returns "速度" from getRoleDataZh.
            if (str.Equals(""))
            {
                return getRoleDataZh(attrName);
            }

            return str;
        }

        /// <summary>
        /// 获取角色数据Zh
        /// </summary>
        /// <param name="attrName"></param>
        /// <returns></returns>
        public static string getRoleDataZh(string attrName)
        {
            string str = "";

            // Role stats and life skills share one switch. The life skills are looked up by the
            // keys "gjg", "yaoyuan", "alchemy", "casting" and "wodi", e.g. "gjg" gives "采矿".
            switch (attrName)
            {
                case "tipo":
                    str = "体魄";
                    break;
                case "gengu":
                    str = "根骨";
                    break;
                case "speed":
                    str = "速度";
                    break;
                case "shenshi":
                    str = "神识";
                    break;
                case "jiyuan":
                    str = "机缘";
                    break;
                case "meili":
                    str = "魅力";
                    break;

                     // 生活技能
                case "gjg":
                    str = "采矿";
                    break;//采矿;
                case "yaoyuan":
                    str = "采药";
                    break;//打猎（采药）
                case "alchemy":
                    str = "炼丹";
                    break;//炼丹
                case "casting":
                    str = "炼器";
                    break;//炼器
                case "wodi":
                    str = "卧底";
                    break;//卧底
            }

            // Unknown keys leave the switch with str still empty, and that empty string is what
            // getNameZh returns for keys absent from both tables.
            return str;
        }
    }
}
