/*
 * Extension methods that split separator-delimited config text into int, float, string or jagged
 * int arrays. The lower-case versions only forward to the upper-case ones, and the jagged form
 * reuses the one-level int parser for each group.
 */
using System;
using System.Globalization;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 配置表字段转换: "1_2_3" 这类字段转为数组 (ConfigModel 的 InitData_ 与各配置表解析共用)
    /// </summary>
    public static class XmlHelp
    {
        public static int[] XmlToIntArr1(this string str, char c = '_')
        {
            // Null or empty input gives an empty array. Any other piece that is not a whole
            // number, including the empty piece from "1__2", makes int.Parse throw.
            if (string.IsNullOrEmpty(str))
            {
                return new int[0];
            }
            return Array.ConvertAll(str.Split(c), int.Parse);
        }

        public static float[] XmlToFloatArr1(this string str, char c = '_')
        {
            if (string.IsNullOrEmpty(str))
            {
                return new float[0];
            }
            // Parsing with the invariant culture keeps '.' as the decimal point whatever the
            // device's locale.
            return Array.ConvertAll(str.Split(c), s => float.Parse(s, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// There is no empty check here, so an empty string yields a one-element array holding an
        /// empty string.
        /// </summary>
        public static string[] XmlToStringArr1(this string str, char c = '_')
        {
            return str.Split(c);
        }

        /// <summary>
        /// "1_2,3_4" -> [[1,2],[3,4]]
        /// </summary>
        public static int[][] XmlToIntArr2(this string str, char c1 = ',', char c2 = '_')
        {
            if (string.IsNullOrEmpty(str))
            {
                return new int[0][];
            }
            // Example: "1_2,3_4" splits on ',' into "1_2" and "3_4", and each group becomes its
            // own int array.
            return Array.ConvertAll(str.Split(c1), s => s.XmlToIntArr1(c2));
        }

        public static int[] xmlToIntArr1(this string str, char c = '_')
        {
            return str.XmlToIntArr1(c);
        }

        public static float[] xmlToFloatArr1(this string str, char c = '_')
        {
            return str.XmlToFloatArr1(c);
        }

        /// <summary>
        /// Uses only the default separators: ',' between groups and '_' inside them.
        /// </summary>
        public static int[][] xmlToIntArr2(this string str)
        {
            return str.XmlToIntArr2();
        }
    }
}
