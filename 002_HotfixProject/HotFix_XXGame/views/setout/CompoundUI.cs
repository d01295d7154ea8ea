/*
 * Shows a dialog that turns a fragment item into whole items. init reads the models, services and
 * the fragment passed as view data, looks up how many fragments one item costs by fragment type,
 * starts the count at the maximum affordable and draws the dialog. The minus and plus buttons and
 * the slider change compoundNum, and each calls updateNum to bring the slider, the count label and
 * the owned/cost label into line. The compound button spends the fragments, adds the crafted
 * items, reports them, and then closes the dialog or resets the count.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.setout
{
    /// <summary>
    /// 合成界面
    /// </summary>
    public class CompoundUI : MVCSView
    {
        public static string NAME = "CompoundUI";

        /// <summary>
        /// Its num is changed in place when compounding, so the cost and maximum are always worked
        /// out from the current stock.
        /// </summary>
        private ItemVO itemVO;//这个是当前的碎片
        private ConfigModel configModel;
        private GameModel gameModel;
        private NewItemService _newItemService;

        private UILabel compoundNnumLab;
        private MDService mdService;

        /// <summary>
        /// Stays 0 if the fragment type matches no case in init.
        /// </summary>
        private int oneNeedNum;//一个卷轴需要的个数
        private int compoundNum = 0;

        /// <summary>
        /// AddComponent
        /// </summary>
        /// <param name="view"></param>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<CompoundUI>();
        }


        /// <summary>
        /// OnStartMVCS
        /// </summary>
        public override void init()
        {
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            mdService = getService(MDService.NAME) as MDService;
            _newItemService = getService(NewItemService.NAME) as NewItemService;

            itemVO = data as ItemVO;

            switch (itemVO.type)
            {
                case 1200://功法残页
                    // The cost table is indexed by the level of the skill that the fragment refers
                    // to; 1300 does the same through gtDic, while 1101 uses the fragment's own lv.
                    oneNeedNum = configModel.gfCompoundNeedNum[configModel.skillDic[itemVO.gfId].lv];
                    break;
                case 1300://神器残页
                    oneNeedNum = configModel.gtCompoundNeedNum[configModel.gtDic[itemVO.gtId].lv];
                    break;
                case 1101://圣物残页
                    oneNeedNum = configModel.gtCompoundNeedNum[itemVO.lv];
                    break;
            }



            // Opens with the largest count the stock allows, not with 1.
            compoundNum = getMaxNum();
            compoundNnumLab = objDic["obj_label_btnNum"].GetComponent<UILabel>();
            compoundNnumLab.text = compoundNum.ToString();


            updateUI();
            updateNum();
        }

        /// <summary>
        /// 注册
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;//点击关闭
            UIEventListener.Get(objDic["obj_btn_hecheng"]).onClick = onCompoundHandler;
            UIEventListener.Get(objDic["obj_btn_jian"]).onClick = NumJianHandler;
            UIEventListener.Get(objDic["obj_btn_jia"]).onClick = NumJiaHandler;

            EventDelegate.Add(objDic["obj_slider"].GetComponent<UISlider>().onChange, SliderChang);
        }
        /// <summary>
        /// 移除
        /// </summary>
        public override void OnRemove()
        {

        }
        private void closeHandler(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        public override int depth()
        {
            return 85;
        }

        /// <summary>
        /// 点击合成按钮
        /// </summary>
        /// <param name="btn"></param>
        private void onCompoundHandler(GameObject btn)
        {
            if (compoundNum <= 0)
            {
                return;
            }

            // The fragments are taken off before the items are added, for example num 25, cost 10,
            // count 2 leaves num 5.
            itemVO.num -= oneNeedNum * compoundNum;
            int childType = itemVO.childType;//当前残页的原始类型
            // The crafted type comes from the fragment's childType, and only the first item that
            // AddItem returns is used for the tracking call, the toast and the achievement.
            ItemVO v1 = _newItemService.AddItem(childType, compoundNum, false, "-10000")[0];
            mdService.sendMDGF(v1.itemId);
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("{0}  +{1}", v1.name, compoundNum));

            (getService(AchievementService.NAME) as AchievementService).CollectAchievement(v1);

            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);

            // With no fragments left the dialog closes; otherwise the count goes back to 0, not to
            // the new maximum.
            if (itemVO.num == 0)
            {
                GameObject.Destroy(gameObject);
            }
            else
            {
                compoundNum = 0;
                updateNum();
            }
        }

        private void NumJianHandler(GameObject go)
        {

            if (compoundNum > 0)
            {
                compoundNum--;
                updateNum();
            }
        }
        private void NumJiaHandler(GameObject go)
        {

            // The upper bound is worked out again on each press, so it follows the current stock.
            if (compoundNum < getMaxNum())
            {
                compoundNum++;
                updateNum();
            }
            else
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "残页数量不足");
            }
        }
        private void updateUI()
        {
            gameModel.SetIcon(objDic["obj_sprite_icon"], itemVO.itemId);
            objDic["obj_label_name"].GetComponent<UILabel>().text = itemVO.name;
        }

        private void updateNum()
        {
            float unLockNum = oneNeedNum * compoundNum;
            // The slider shows the share of owned fragments that the chosen count would use, for
            // example cost 10, count 2, num 25 gives 20/25 = 0.8.
            objDic["obj_slider"].GetComponent<UISlider>().value = unLockNum / itemVO.num;

            compoundNnumLab.text = compoundNum.ToString();
            objDic["obj_label_num"].GetComponent<UILabel>().text = itemVO.num + "/" + (oneNeedNum * compoundNum);

        }

        /// <summary>
        /// 获取可合成数量
        /// </summary>
        /// <returns></returns>
        public int getMaxNum()
        {
            // Integer division drops leftovers, so 25 fragments at 10 each gives 2.
            return itemVO.num / oneNeedNum;
        }



        /// <summary>
        /// SliderOnChang
        /// </summary>
        public void SliderChang()
        {

            float v = UIProgressBar.current.value;

            // Turns the slider fraction back into a count by rounding, for example num 25, v 0.5,
            // cost 10 gives 1.25, rounded to 1, and then capped at getMaxNum.
            if ((int)Mathf.Round((itemVO.num * v / oneNeedNum)) > 0)
            {
                compoundNum = Mathf.Min(getMaxNum(), (int)Mathf.Round((itemVO.num * v / oneNeedNum)));
            }
            else
            {
                compoundNum = 0;
            }


            updateNum();
        }

    }
}
