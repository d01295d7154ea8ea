using protoMsg;
using LitJson;
using ProtoBuf;
using HotFix_XXGame.datas;
using HotFix_XXGame.gameEvent;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.managers;
using HotFix_XXGame.models.vo.dialog;
using HotFix_XXGame.unitls;


namespace HotFix_XXGame
{
    public interface IAnalyzeData
    {
        IAnalyzeData AnalyzeData();
    }
}
