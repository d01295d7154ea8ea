/*
 * Displays a buf entry's icon and destroys its GameObject when that entry ends. It ends either
 * when a FIGHT_ROME_BUFF event carries the same instance, or, for an entry that began with a
 * positive addhd, when gameUpdate sees addhd at zero or below.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class BuffView : MVCSView
    {
        public static string NAME = "BuffView";

        private ConfigModel configModel;
        private buf _buf;
        private bool isHD = false;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<BuffView>();
        }

        public override void init()
        {
            _buf = (buf)data;
            if(_buf.addhd > 0)
            {
                Debug.Log("当前护盾:"+_buf.addhd);
                isHD = true;
            }

            objDic["obj_icon"].GetComponent<UISprite>().spriteName = _buf.res;
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIGHT_ROME_BUFF, Removebuff);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_ROME_BUFF, Removebuff);
        }

        private void Removebuff(GEvent evt)
        {
            // Reference comparison, so only the exact instance passed in as data matches.
            if ((buf)evt.data == _buf)
            {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }

        protected override void gameUpdate()
        {
            if (_buf != null && isHD && _buf.addhd <= 0)
            {
                // Clearing the flag first keeps the destroy from being requested again on later
                // frames before Unity removes the object.
                isHD = false;
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
}
