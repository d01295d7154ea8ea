/*
 * Draws one role's head card in the battle HUD, with its name, realm label, HP bar and a second
 * bar driven by CD time. init places the card from the role's POS, seeds the last-seen HP and
 * builds the static parts. While the role is alive, every gameUpdate refreshes both bars and
 * checks for death. The hurt overlay fades on every update, alive or not. nowHp is shared by init
 * and showHP so that a drop in HP flashes the overlay. OnRegister and OnRemove add and remove the
 * attack-event listener as a pair. A click on the head hands the role on by event.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    internal class NewFightingHeadUIItemView : MVCSView
    {
        private ConfigModel configModel;
        public static string NAME = "NewFightingHeadUIItemView";

        private RoleVO roleVO;
        private bool isDeath;
        /// <summary>
        /// The HP value shown on the last refresh. showHP compares it with the current showHp to
        /// detect damage.
        /// </summary>
        private float nowHp;

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<NewFightingHeadUIItemView>();
        }

        public override void init()
        {
            roleVO = data as RoleVO;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // Seeded with the current value, so the first showHP call does not flash the hurt
            // overlay.
            nowHp = roleVO.roleFightVO.showHp;
            base.GetComponent<UIPanel>().sortingOrder = 50;
            // Each position adds its POS to the panel depth, so heads at different slots layer in
            // a fixed order. For example, POS 2 adds 2.
            base.GetComponent<UIPanel>().depth += roleVO.roleFightVO.POS;
            initShow();
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIGHT_ATT_RUN, RefreshBg);
            UIEventListener.Get(objDic["obj_headBg"]).onClick = DzFinghtingDetails;
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_ATT_RUN, RefreshBg);        
        }
        private void initShow()
        {
            unitls.ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_BigRoleHead"], roleVO);
            objDic["obj_RoleName"].GetComponent<UILabel>().text = roleVO.name;
            // 256/2 is integer 128, so POS 0 gives x = -192, POS 1 gives -64 and POS 2 gives 64.
            // Every card sits at y = -150.
            float spaceX = -192 + roleVO.roleFightVO.POS * (256/2);
            float spaceY = -300f+150;
            base.transform.localPosition = new Vector3(spaceX,spaceY,0);          
            objDic["obj_hurt_pic"].GetComponent<UISprite>().alpha = 0;
            objDic["obj_attack_pic"].SetActive(false);
            setSliderMoveFW("hp", -116, 0);
            setSliderMoveFW("jlt", -116, 0);
            
            // The HP bar starts full and the jlt bar starts empty. showHP and showJLT then set the
            // real fractions straight away.
            setSliderPos("hp",1.0f);
            setSliderPos("jlt", 0f);

            showHP();
            showJLT();
            if (objDic["obj_role_jj_level"] != null && objDic["obj_role_jj_level"].GetComponent<UILabel>() != null)
            {
                string chongStr = "";
                if (roleVO.jjChong == 10 && roleVO.lvupType == 2)
                { chongStr = "圆满"; }
                else
                {
                    chongStr = unitls.NumToChinese.GetChineseNum(roleVO.jjChong) + "阶";
                }
                objDic["obj_role_jj_level"].GetComponent<UILabel>().text = HotFix_XXGame.unitls.Utils.GetJingJieName(roleVO.jj) + chongStr;
            }

            UISprite zidi2 =objDic["obj_role_jj_bg"].GetComponent<UISprite>();
            zidi2.atlas = resLoader.Load<UnityEngine.GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
            zidi2.spriteName = string.Format("p_biaoqian_{0}", roleVO.zizhi - 1);
        }
        private void showHP()
        {
            // Any drop since the last refresh sets the overlay alpha to 1. shoushang then takes
            // 0.05 off per update, so it fades out after about 20 updates.
            if(nowHp > roleVO.roleFightVO.showHp)
            {
                objDic["obj_hurt_pic"].GetComponent<UISprite>().alpha = 1;
            }
            nowHp = roleVO.roleFightVO.showHp;
            float hp = roleVO.roleFightVO.hp;

            // This is the fraction of maximum HP, e.g. 300 of 1200 puts the bar at 0.25.
            float j = nowHp / hp;

            setSliderPos("hp",j);
        }

        private void showJLT()
        {
            float jltNow = roleVO.roleFightVO.showCDTime;
            float jltAll = roleVO.roleFightVO.allCDTime;
            // A zero or negative total would make the fraction meaningless, so the bar keeps its
            // previous position.
            if (jltAll <= 0) { return; }
            float j = jltNow / jltAll;
            setSliderPos("jlt", j);
        }
        private void shoushang()
        {         
            if (objDic["obj_hurt_pic"].GetComponent<UISprite>().alpha > 0)
            {
                UISprite sp = objDic["obj_hurt_pic"].GetComponent<UISprite>();
                sp.alpha -= 0.05f;
            }
        }
        private void death()
        {
            // Once showHp reaches 0, isDeath stops gameUpdate from calling this again. So the grey
            // material is created once, the bar panels are hidden and the die mask is shown.
            if(roleVO.roleFightVO.showHp<=0)
            {
                isDeath = true;
                Material gray = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_BigRoleHead"].GetComponent<UISprite>().material = gray;
                objDic["obj_skill_sliderClip_Panel"].GetComponent<UIPanel>().alpha = 0;
                objDic["obj_hp_sliderClip_Panel"].GetComponent<UIPanel>().alpha = 0;
                objDic["obj_dieMask"].SetActive(true);
            }
        }

        protected override void gameUpdate()
        {
            if (!isDeath)
            {
                showHP();
                showJLT();
                death();
            }
            // Kept outside the isDeath check, so the overlay flashed by the killing hit still
            // fades out.
            shoushang();
        }
        private void RefreshBg(GEvent obj)
        {
            Debug.Log("刷新攻击弟子头像背景");
            // The event data must be an AttRoleDataVO. Each head compares DBIds, so only the
            // attacker's card shows the marker and every other card hides it.
            if (roleVO.DBId == (obj.data as AttRoleDataVO).roleVO.DBId)
            {
                objDic["obj_attack_pic"].SetActive(true);
            }
            else
            {
                objDic["obj_attack_pic"].SetActive(false);
            }
        }
        private void DzFinghtingDetails(GameObject go)
        {
            Debug.Log("查看弟子战斗详情");
            // The details are not opened here. The role is dispatched so a listener for this event
            // can show them.
            dispatchEvent(GlobalEvent.FIGHTING_DZFIGHTINGDETAIL, roleVO);
        }
        public override int depth()
        {
            return 51;
        }
    }
}
