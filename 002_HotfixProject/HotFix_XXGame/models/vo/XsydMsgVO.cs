/*
 * Carries the settings for one guide message step: positions, a centre Transform, flags for
 * movement and talk-only mode, and the text to show.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
    public class XsydMsgVO
    {
        public Vector3 dx;
        public Transform centerPosTransform;
        public Vector3 wordsPanelPos;
        public bool isMainMove;
        public Vector3 mainPos;
        /// <summary>
        /// No list is created here, so this field is null until a caller assigns one.
        /// </summary>
        public List<Vector3> szPosList;
        public bool isYuan = true;
        public string msg = "";
        public bool isOnlyTalk;
        public bool isShowMoreMask = true;//是否显示聊天截面上的禁用功能
        //isShouMove 判断receivemode，如果为语音模式，那么手指会动，避免点到识字引导文字描述范围闪人
        public bool isShouMove;
    }
}
