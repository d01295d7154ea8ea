/*
 * Shares one stored title label position for the game UI.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
using PT = global::Xiuxian.Zhangmen.Road;
namespace HotFix_XXGame.models
{
    public class GameUIModel : MVCSModel
    {
        public static string NAME = "GameUIModel";
        /// <summary>
        /// Stays 0 until outside code sets it.
        /// </summary>
        public float m_TitleLabPos;
    }
}
