/*
 * Shows the latest world chat lines in a label on the main UI, up to three at a time. When the
 * chat-item event arrives with a batch of chat entries, the panel is hidden, the retained queue is
 * topped up, and the label text is rebuilt from the queue before the panel is shown again.
 */
namespace HotFix_XXGame.views
{
    using System.Collections.Generic;
    using System.Linq;
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.services;
    using ILRuntimeMVCS;
    using UnityEngine;

    public class MainUIWorldChat : MVCSView
    {
        #region 属性
        /// <summary>
        /// Color tags are prefixed to the name and content parts of each line, so the two parts
        /// render in different colors.
        /// </summary>
        public static readonly string NAME_COLOR = "[0BC8DF]";
        public static readonly string CONTENT_COLOR = "[FFFFFF]";

        public static string NAME = "MainUIWorldChat";
        private ChatService chatService;

        private ChatModel chatModel;
        /// <summary>
        /// Holds at most three entries, oldest first; it persists across events so small batches
        /// append to earlier lines.
        /// </summary>
        private Queue<ChatVo> showedMessages;
        private Queue<GameObject> showedMsgObjs;

        private Vector3 localPos;
        #endregion
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MainUIWorldChat>();
        }

        public override void init()
        {
            chatService = getService(ChatService.NAME) as ChatService;
            chatModel = getModel(ChatModel.NAME) as ChatModel;
            this.name = "obj_main_ui_world_chat";

            showedMessages = new Queue<ChatVo>();

            this.localPos = new Vector3(0, -70, 0);
        }


        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MAIN_UI_CREATE_CHAT_ITEM, CreateChatItemOnline);

        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAIN_UI_CREATE_CHAT_ITEM, CreateChatItemOnline);
        }

        public override int depth()
        {
            return 35;
        }

        /// <summary>
        /// 响应主界面创建聊天自动刷新
        /// </summary>
        /// <param name="gEvent"></param>
        private void CreateChatItemOnline(GEvent gEvent)
        {
            // Any payload that is not a sequence of ChatVo is ignored and the label is left
            // unchanged.
            if (!(gEvent.data is IEnumerable<ChatVo>)) return;

            GetComponent<UIPanel>().alpha = 0;

            objDic["obj_chat_table"].GetComponent<UILabel>().text = "";

            UpdateMsgQueue(gEvent.data as IEnumerable<ChatVo>);

            var msg =showedMessages;
            foreach (var item in msg)
            {
                objDic["obj_chat_table"].GetComponent<UILabel>().text += $"{NAME_COLOR + item.Menpai}: {CONTENT_COLOR + item.Content}\n";
            }

            // Drops the trailing newline added after the last line.
            objDic["obj_chat_table"].GetComponent<UILabel>().text = objDic["obj_chat_table"].GetComponent<UILabel>().text.TrimEnd();

            GetComponent<UIPanel>().alpha = 1;
        }

        private void UpdateMsgQueue(IEnumerable<ChatVo> msg)
        {
            // A batch of three or more replaces everything shown, so the old queue is discarded.
            if (msg.Count() >= 3)
            {
                showedMessages.Clear();
                showedMessages = new Queue<ChatVo>();
            }

            // Only the last three items are read. For example, with the queue holding A,B,C and a
            // batch of D,E, the start index is max(2-3,0)=0; D pushes out A and E pushes out B,
            // leaving C,D,E.
            for (int i = Mathf.Max(msg.Count() - 3, 0); i < msg.Count(); i++)
            {
                if (showedMessages.Count >= 3)
                {
                    showedMessages.Dequeue();
                }
                showedMessages.Enqueue(msg.ElementAt(i));
            }
        }
    }
}
