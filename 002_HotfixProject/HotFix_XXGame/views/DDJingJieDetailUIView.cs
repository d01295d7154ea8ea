/*
 * Detail popup that draws a role's progress along a ten-stage track from RoleVO `jj` and `lv`.
 * init reads the role from data and calls initUI once. Dot sprites are switched by replacing the
 * last character of their current sprite name with 1, 2 or 3 for stages below, at or above the
 * current one, and each slider between dots fills fully, stays empty, or shows lv % 10 for the
 * current stage. Closing dispatches DD_ROLEDETAIL_CHANGE_STATUS before destroying the popup.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class DDJingJieDetailUIView : MVCSView
    {
        public static string NAME = "DDJingJieDetailUIView";

        private RoleVO m_roleVO;
        private GameModel m_gameModel;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDJingJieDetailUIView>();
        }

        public override void init()
        {
            m_roleVO = data as RoleVO;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            Debug.Log("-------------:"+m_roleVO.lv);

            initUI(m_roleVO.jj, m_roleVO.lv);
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return UIDepth.INDEX_50;
        }

        private void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            GameObject.Destroy(gameObject);
        }

        private void initUI(int curJJ, int curLv)
        {            
            UISprite spriteDot0 = objDic["obj_dot0"].GetComponent<UISprite>();
            UISlider sliderPb0 = objDic["obj_pb0"].GetComponent<UISlider>();
            // inZMDZ == 1 forces the start state: curJJ becomes 0 after the +1 below, so every dot
            // 1..10 takes suffix 3 and every slider is empty.
            if (m_roleVO.inZMDZ == 1)
            {
                spriteDot0.spriteName = "jj_dot3";
                sliderPb0.value = 0;
                curJJ = -1;
                curLv = 1;
            }
            else
            {
                spriteDot0.spriteName = "fanren_1";
                sliderPb0.value = 1;
            }

            // Shifts jj so dot i compares against jj + 1; e.g. jj 3 gives dots 1-3 suffix 1, and
            // dot 4 suffix 2 plus its highlight.
            curJJ += 1;
            for (int i = 1; i <= 10; i++)
            {
                // Relies on each sprite name ending in one replaceable character.
                UISprite sprite = objDic["obj_dot" + i].GetComponent<UISprite>();
                GameObject obj_xuanzhong = objDic["obj_xuanzhong" + i];
                string str = sprite.spriteName;
                if (i < curJJ)
                {
                    sprite.spriteName = str.Substring(0, str.Length - 1) + "1";
                    obj_xuanzhong.SetActive(false);
                }
                else if (i > curJJ)
                {
                    sprite.spriteName = str.Substring(0, str.Length - 1) + "3";
                    obj_xuanzhong.SetActive(false);
                }
                else
                {
                    sprite.spriteName = str.Substring(0, str.Length - 1) + "2";
                    obj_xuanzhong.SetActive(true);
                }

                sprite.MakePixelPerfect();
            }

            for (int i = 1; i <= 9; i++)
            {
                UISlider sliderPb = objDic["obj_pb" + i].GetComponent<UISlider>();

                if (i < curJJ)
                {
                    sliderPb.value = 1;
                }
                else if (i > curJJ)
                {
                    sliderPb.value = 0;
                }
                else
                {
                    // Slider i == curJJ shows lv within its ten: lv 23 gives 0.3, and a multiple
                    // of 10 such as 30 gives full; with curJJ 10 no slider matches, so all nine
                    // are full.
                    if (curLv % 10 == 0)
                    {
                        sliderPb.value = 1;
                    }
                    else
                    {
                        sliderPb.value = ((float)(curLv % 10)) / 10;
                    }
                }
            }

        }
    }
}
