/*
 * Evaluates a condition string as a boolean expression by recursive descent. ParseOr splits on
 * '|', ParseAnd splits on '*', and ParseItem reads either a parenthesized group or a plain item,
 * which it trims and passes to the caller's isValidItem. All parsers share one position passed by
 * ref, so '*' binds tighter than '|': "a*b|c" means (a and b) or c.
 */
using System;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 条件串的逻辑判定: "A * B" 为且, "A|B" 为或, 可用括号; 每个条件项交给调用方判定
    /// </summary>
    public class LogicStringAnalysis
    {
        /// <summary>
        /// Shared instance; the class keeps no state between calls because the position lives in a
        /// local variable.
        /// </summary>
        public static readonly LogicStringAnalysis Instance = new LogicStringAnalysis();

        public bool IsValid(string condition, Func<string, bool> isValidItem)
        {
            if (string.IsNullOrWhiteSpace(condition))
            {
                // A blank or null condition is not parsed but handed to isValidItem unchanged, so
                // the caller decides what an empty condition means.
                return isValidItem(condition);
            }
            int pos = 0;
            return ParseOr(condition, ref pos, isValidItem);
        }

        private bool ParseOr(string s, ref int pos, Func<string, bool> isValidItem)
        {
            bool result = ParseAnd(s, ref pos, isValidItem);
            while (pos < s.Length && s[pos] == '|')
            {
                pos++;
                bool right = ParseAnd(s, ref pos, isValidItem);
                // The right side is parsed before being combined, so its items are still checked
                // and pos still advances past them even when the result is already settled.
                result = result || right;
            }
            return result;
        }

        private bool ParseAnd(string s, ref int pos, Func<string, bool> isValidItem)
        {
            bool result = ParseItem(s, ref pos, isValidItem);
            while (pos < s.Length && s[pos] == '*')
            {
                pos++;
                bool right = ParseItem(s, ref pos, isValidItem);
                result = result && right;
            }
            return result;
        }

        private bool ParseItem(string s, ref int pos, Func<string, bool> isValidItem)
        {
            SkipSpace(s, ref pos);
            bool result;
            if (pos < s.Length && s[pos] == '(')
            {
                pos++;
                result = ParseOr(s, ref pos, isValidItem);
                SkipSpace(s, ref pos);
                // A missing ')' is tolerated, and the group simply ends at the end of the string.
                if (pos < s.Length && s[pos] == ')')
                {
                    pos++;
                }
            }
            else
            {
                int start = pos;
                // An item runs until the next '|', '*' or ')'. Inner spaces are kept and only the
                // ends are trimmed, so " a b " becomes "a b".
                while (pos < s.Length && s[pos] != '|' && s[pos] != '*' && s[pos] != ')')
                {
                    pos++;
                }
                result = isValidItem(s.Substring(start, pos - start).Trim());
            }
            SkipSpace(s, ref pos);
            return result;
        }

        private static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
            {
                pos++;
            }
        }
    }
}
