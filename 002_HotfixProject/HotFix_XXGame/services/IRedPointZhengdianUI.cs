/*
 * Exposes int-keyed role-head RedObj entries and single RedObj buttons for Wodi, Yunyou and XQ.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointZhengdianUI
    {
        Dictionary<int, RedObj> getRoleHeadDic();
        RedObj getWodiBtn();
        RedObj getYunyouBtn();
        RedObj getXQbtn();
    }
}
