/*
 * Fills gtLvUpDic with rows for keys 2 to 9 plus one row keyed by djNum, each holding a four-value
 * mijiNum string passed to XmlHelp.XmlToIntArr1 with '_' as the separator. Dictionary.Add throws
 * if djNum equals any key from 2 to 9, or if the method runs twice on the same dictionary.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        public void InitData_gtLvUp()
        {
            gtLvUpDic.Add(2, new gtLvUp
            {
                Key = 2,
                mijiNum = XmlHelp.XmlToIntArr1("1_1_1_1", '_')
            });
            gtLvUpDic.Add(3, new gtLvUp
            {
                Key = 3,
                mijiNum = XmlHelp.XmlToIntArr1("1_1_1_1", '_')
            });
            gtLvUpDic.Add(4, new gtLvUp
            {
                Key = 4,
                mijiNum = XmlHelp.XmlToIntArr1("0_1_1_1", '_')
            });
            // Zeros fill the list from the left as the key rises: one from key 4, two from key 6,
            // three from key 9. The non-zero values grow from 1 up to 4 in the djNum row.
            gtLvUpDic.Add(5, new gtLvUp
            {
                Key = 5,
                mijiNum = XmlHelp.XmlToIntArr1("0_2_2_2", '_')
            });
            gtLvUpDic.Add(6, new gtLvUp
            {
                Key = 6,
                mijiNum = XmlHelp.XmlToIntArr1("0_0_2_2", '_')
            });
            gtLvUpDic.Add(7, new gtLvUp
            {
                Key = 7,
                mijiNum = XmlHelp.XmlToIntArr1("0_0_2_2", '_')
            });
            gtLvUpDic.Add(8, new gtLvUp
            {
                Key = 8,
                mijiNum = XmlHelp.XmlToIntArr1("0_0_3_3", '_')
            });
            gtLvUpDic.Add(9, new gtLvUp
            {
                Key = 9,
                mijiNum = XmlHelp.XmlToIntArr1("0_0_0_3", '_')
            });
            gtLvUpDic.Add(djNum, new gtLvUp
            {
                Key = djNum,
                mijiNum = XmlHelp.XmlToIntArr1("0_0_0_4", '_')
            });
            DebugTest.Print("加载配置gtLvUp");
        }
    }
}
