/*
 * Displays one task reward as an icon and a count from a RenWuJLItemData payload. Item id 2 is
 * handled apart: its count is a base award, looked up in ConfigModel.ExperienceBaseAward by the
 * reward's Jj value, plus JLNum.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine.Video;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// JlItemId keys ConfigModel.ItemVODic, JLNum is the reward amount, and jldat is read only when
    /// JlItemId is 2.
    /// </summary>
    public class RenWuJLItemData
    {
        public int JlItemId;
        public int JLNum;
        public  ExperienceData jldat;
    }
}

namespace HotFix_XXGame.views
{
    public class RenWuJLItem : MVCSView
    {
        public static string NAME = "RenWuJLItem";
        public RoleVO m_Role;
        public RenWuJLItemData dat;

        private ConfigModel m_configModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RenWuJLItem>();
        }
        public override void init()
        {
            dat = data as RenWuJLItemData;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_Role = data as RoleVO;
            updateUI();




        }
        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {

        }


        public override int depth()
        {
            return 20;
        }

        private void closeHandler(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);

        }
        private void OnClickyj(GameObject btn)
        {
        }

        private void updateUI()
        {
            // For every id other than 2 the label shows JLNum unchanged.
            if (dat.JlItemId!=2)
            {
                objDic["obj_jl_num"].GetComponent<UILabel>().text =$"{dat.JLNum}";
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], m_configModel.ItemVODic[dat.JlItemId]);
              
            }
            else
            {
                // A base award of 50 for the Jj key and a JLNum of 10 show "60". This branch needs
                // jldat set and both ExperienceBaseAward[jldat.Jj] and ItemVODic[2] present.
                objDic["obj_jl_num"].GetComponent<UILabel>().text = (m_configModel.ExperienceBaseAward[dat.jldat.Jj] + dat.JLNum)+"";
               ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], m_configModel.ItemVODic[2]);
            }
        }

        protected override void gameUpdate()
        {

        }
       
    }
}
