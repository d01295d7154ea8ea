/*
 * Implementers provide AnalyzeData, which returns an IAnalyzeData.
 */
using LitJson;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;


namespace HotFix_XXGame
{
    public interface IAnalyzeData
    {
        IAnalyzeData AnalyzeData();
    }
}
