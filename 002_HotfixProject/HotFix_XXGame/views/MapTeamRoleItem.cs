/*
 * Shows one team member on the map: it takes a RoleVO as data and displays its head, power, name,
 * aptitude tag, realm, HP bar and technique-exp bar. Pressing the head opens the role detail popup
 * and hides the map UI, and each MAP_ROLE_REFRESH_HP event redraws the HP bar from the same
 * RoleVO.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MapTeamRoleItem : MVCSView
    {
        public static string NAME = "MapTeamRoleItem";

        /// <summary>
        /// Holds the caller's RoleVO object; the HP refresh reads it again, so changes made
        /// elsewhere show up on the next event.
        /// </summary>
        public RoleVO MRoleVo;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapTeamRoleItem>();
        }

        public override void init()
        {
            MRoleVo = data as RoleVO;
            UpdateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_head"]).onPress = CharacterDetail;
            addEventListener(GlobalEvent.MAP_ROLE_REFRESH_HP, CharacterHPRefresh);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_ROLE_REFRESH_HP, CharacterHPRefresh);
        }

        public override int depth()
        {
            return 15;
        }


        /// <summary>
        /// onPress fires on both press and release, and only the press (state true) acts: it turns
        /// off map touch, opens DDRoleDetailUI with a MapToRoleDetailUtil built with 1, and hides
        /// the map UI.
        /// </summary>
        private void CharacterDetail(GameObject go, bool state = false)
        {
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                //获取数据 角色半身像位子，角色名字，等级，境界，阵营 HP/MaxHP， HpMax

                MapToRoleDetailUtil data = new MapToRoleDetailUtil(MRoleVo, 1);

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleDetail/DDRoleDetailUI", uiCanvas.transform, DDRoleDetailUIView.NAME, data));

                dispatchEvent(GlobalEvent.MAP_HIDE_UI, true); //派发隐藏事件会把ui和角色位子给隐藏掉
            }
        }

        /// <summary>
        /// The fill is current HP over maximum HP: 300 of 1200 gives 0.25 and the label 300/1200.
        /// Every item listens for the event, and each one redraws from its own role.
        /// </summary>
        private void CharacterHPRefresh(GEvent g = null)
        {
            float FullHP = MRoleVo.roleFightVO.hp.ToFloat();
            float curHP = MRoleVo.roleFightVO.nowHp.ToFloat();
            objDic["obj_slider_hp"].GetComponent<UISprite>().fillAmount = curHP / FullHP;
            objDic["obj_hp"].GetComponent<UILabel>().text = curHP.ToInt32() + "/" + FullHP;
            Debug.LogError(string.Format("Name:{0}, nowHp:{1}, hp:{2}", MRoleVo.name, curHP, FullHP));
        }

        private void CharacterFajueExpRefresh()
        {
            // The maximum comes from gfMaxExp indexed by the role's jj, so the bar's scale follows
            // jj.
            float FullMaxExp = (getModel(ConfigModel.NAME) as ConfigModel).gfMaxExp[MRoleVo.jj].ToFloat();
            float curExp = MRoleVo.gfexp.ToFloat();
            objDic["obj_slider_exp"].GetComponent<UISprite>().fillAmount = curExp / FullMaxExp;
            objDic["obj_exp"].GetComponent<UILabel>().text = curExp.ToInt32() + "/" + FullMaxExp;
            Debug.LogError(string.Format("Name:{0}, nowExp:{1}, fullExp:{2}", MRoleVo.name, curExp, FullMaxExp));
        }

        private void UpdateUI()
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_head"],MRoleVo);
            objDic["obj_lab_zhanli"].GetComponent<UILabel>().text = MRoleVo.Zhanli.ToString();
            objDic["obj_roleName"].GetComponent<UILabel>().text = MRoleVo.name;
            // The sprite name is built from zizhi; for example, zizhi 3 selects p_biaoqian_3.
            objDic["obj_zizhiSp"].GetComponent<UISprite>().spriteName = string.Format("p_biaoqian_{0}", MRoleVo.zizhi);
            objDic["obj_roleJJ"].GetComponent<UILabel>().text = Utils.GetShowJingJie(MRoleVo);
            CharacterHPRefresh();
            CharacterFajueExpRefresh();
        }
    }
}
