/*
 * Lets any attribute name string call getNameZh as an extension; the call is forwarded unchanged
 * to GetAttributesNameZh.getNameZh.
 */
namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 属性名转中文：attrName.getNameZh()
    /// </summary>
    public static class AttributeNameExtensions
    {
        public static string getNameZh(this string attrName)
        {
            return GetAttributesNameZh.getNameZh(attrName);
        }
    }
}
