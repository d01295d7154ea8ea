/*
 * Shows one upgrade material as an icon, its name and a have/need count. Everything is drawn once,
 * when init receives a BuildLvUpNeedMaterialsData as the view's data.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class DDResIcon : MVCSView
    {
        #region 变量

        public static string NAME = "DDResIcon";

        public BuildLvUpNeedMaterialsData materialsData;


        #endregion

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDResIcon>();
        }

        public override void init()
        {
            // The cast gives null for any other data type, and updateUI dereferences it, so
            // whoever creates this view must pass exactly this type.
            materialsData = data as BuildLvUpNeedMaterialsData;
            updateUI();
        }

        public override int depth()
        {
            return 30;
        }

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], materialsData.itemVO);
            objDic["obj_cailiao1"].GetComponent<UILabel>().text = materialsData.itemVO.name;
            // Only a strict shortfall takes the first color tag; equal counts, such as 5 held and
            // 5 needed, use the second.
            if (materialsData.needNum > materialsData.haveNum)
            {
                // The label reads have/need, wrapped in an NGUI color tag and its closing [-],
                // with each count formatted by GetStringNum.
                objDic["obj_num"].GetComponent<UILabel>().text = "[b33127]" + IntNumToStringNum.GetStringNum(materialsData.haveNum) + "/" + IntNumToStringNum.GetStringNum(materialsData.needNum) + "[-]";
            }
            else
            {
                objDic["obj_num"].GetComponent<UILabel>().text = "[393207]" + IntNumToStringNum.GetStringNum(materialsData.haveNum) + "/" + IntNumToStringNum.GetStringNum(materialsData.needNum) + "[-]";
            }
        }

    }
}
