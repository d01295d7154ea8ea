/*
 * UI callbacks for card draws: DrawHandler gets a success flag, the drawn ItemGt list and a
 * message, while CloudDrawHandler gets the ItemVO list for the draw activity.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public interface IDrawBackHandlerToUI
    {
        void DrawHandler(Boolean isSuccess, List<ItemGt> items, string msg);
        /// <summary>
        /// 抽卡活动表现逻辑
        /// </summary>
        /// <param name="items"></param>
        void CloudDrawHandler(List<ItemVO> items);
    }
}
