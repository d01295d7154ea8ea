/*
 * Shows one of the player's roles on the pre-fight screen, with its head icon, name, HP bar and
 * select state. Pressing select passes the role's DBId to FightReadyService.SetFightPos and
 * broadcasts MAP_FR_SELECT_ROLE. Every item listens for that event, so all items refresh their
 * select state after any one is picked. Pressing the head opens the role detail popup.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class FRRoleItem : MVCSView
    {
        public static string NAME = "FRRoleItem";
        public RoleVO m_roleVo;
        private FightReadyService m_FRServices;
        private FRRoleItemData m_data;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FRRoleItem>();
        }

        public override void init()
        {
            this.m_FRServices = this.getService(FightReadyService.NAME) as FightReadyService;

            // The view data must be an FRRoleItemData; the fight type stored in it decides whether
            // selection is shown at all.
            this.m_data = this.data as FRRoleItemData;
            this.m_roleVo = this.m_data.role;

            this.updateUI();

        }
        public override void OnRegister()
        {
            UIEventListener.Get(this.objDic["obj_headBg"]).onClick = this.onRoleDetail;
            UIEventListener.Get(this.objDic["obj_selectBtn"]).onClick = this.onSelect;

            // Removed again in OnRemove, so destroyed items stop reacting to the broadcast.
            this.addEventListener(GlobalEvent.MAP_FR_SELECT_ROLE, this.selectHandler);
        }

        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.MAP_FR_SELECT_ROLE, this.selectHandler);
        }

        public override int depth()
        {
            return 7;
        }

        private void selectHandler(GEvent gEvent)
        {
            this.selectedOrNot();
        }

        private void onRoleDetail(UnityEngine.GameObject btn)
        {
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleDetail/DDRoleDetailUI", uiCanvas.transform, DDRoleDetailUIView.NAME, new MapToRoleDetailUtil(m_roleVo, 1)));
        }

        private void onSelect(UnityEngine.GameObject btn)
        {
            // The service updates the positions first, so the broadcast that follows lets every
            // item read the new fightPos values.
            this.m_FRServices.SetFightPos(this.m_roleVo.DBId);
            this.dispatchEvent(GlobalEvent.MAP_FR_SELECT_ROLE);
        }

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(this.objDic["obj_roleIcon"], m_roleVo);
            this.objDic["obj_label_name"].GetComponent<UILabel>().text = this.m_roleVo.name;
            this.setHP();
            this.selectedOrNot();
        }

        private void selectedOrNot()
        {
            // Only fight types 1 and 3 allow picking roles. A fightPos other than −1 counts as
            // selected and shows the selected background instead of the button. Other fight types
            // hide both.
            if (this.m_data.fightType == 1 || this.m_data.fightType == 3)
            {
                if (this.m_roleVo.fightPos != -1)
                {
                    this.objDic["obj_selectBg"].SetActive(true);
                    this.objDic["obj_selectBtn"].SetActive(false);
                }
                else
                {
                    this.objDic["obj_selectBtn"].SetActive(true);
                    this.objDic["obj_selectBg"].SetActive(false);
                }
            }
            else
            {
                this.objDic["obj_selectBtn"].SetActive(false);
                this.objDic["obj_selectBg"].SetActive(false);
            }
        }

        private void setHP()
        {
            float nowHP = m_roleVo.nowHp.ToFloat();
            float HP = m_roleVo.hp.ToFloat();

            Debug.Log(m_roleVo.name + " --- 显示的 nowHP:" + nowHP + " ,HP:" + HP + ", 百分比：" + (nowHP / HP));

            // The slider shows current over maximum HP, e.g. nowHp 300 of hp 1200 gives 0.25.
            objDic["obj_pb_bg"].GetComponent<UISlider>().value = nowHP / HP;
        }
    }
}
