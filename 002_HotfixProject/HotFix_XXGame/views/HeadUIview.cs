/*
 * Drives one hero's portrait in the fight UI: the big head icon, the name, and HP and energy
 * sliders. FIGHT_TONGBUHP and FIGHT_TONGBUJLT events carry an HPAndJLT payload, and a view moves
 * its sliders only for events whose ID matches its own index. A drop in the HP ratio starts a hurt
 * flash that gameUpdate fades over later frames. A hero at zero HP turns grey and loses both
 * slider panels. Listeners added in OnRegister are removed in OnRemove.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using UnityEngine;
namespace HotFix_XXGame.views
{
    /// <summary>
    /// Event payload: ID is the hero index and sliderBL is the fill ratio passed to setSliderPos.
    /// </summary>
    public class HPAndJLT
    {
        public int ID;
        public float sliderBL;
    }
    public class HeadUIview : MVCSView
    {
        public static string NAME = "HeadUIview";
        private FightingService fightingService;
        private HPAndJLT hPAndJLT;
        private int ID;//英雄的ID，也就是hero的下标
        private RoleVO roleVO;

        private float currenthpbl;
        /// <summary>
        /// Starts at 1, so the first HP event with any ratio below full counts as damage and
        /// triggers the flash.
        /// </summary>
        private float lasthpbl = 1;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<HeadUIview>();
        }

        public override void init()
        {
            fightingService = getService(FightingService.NAME) as FightingService;
            ID = (int)data;
            roleVO = fightingService.roleList[ID];

            chnagespt(roleVO);
            setSliderMoveFW("hp", -130, 0);
            setSliderPos("hp", 0);

            setSliderMoveFW("jlt", -1300, 10.7f);
            setSliderPos("jlt", 0);
        }
        public override int depth()
        {
            return 50;
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIGHT_TONGBUJLT, showJLT);
            addEventListener(GlobalEvent.FIGHT_TONGBUHP, showHp);
        }
        private void fightHurtOrAddHPHandler(GEvent evt)
        {
            int attId = ((HurtOrAddHpEventData)evt.data)._attID;
        }
        private void showHp(GEvent obj)
        {
            if (ID == ((HPAndJLT)obj.data).ID)
            {
                currenthpbl = ((HPAndJLT)obj.data).sliderBL;
                setSliderPos("hp", currenthpbl);
                // Only a lower ratio than the previous event counts as a hit. Heals or equal
                // values just move the slider, and the ratio is stored either way for the next
                // comparison.
                if (lasthpbl > currenthpbl)
                {
                    startSd = true;
                    objDic["obj_hurt_pic"].GetComponent<UISprite>().alpha = 1;
                    if (roleVO.fightTempDataVO.nowHp <= 0)
                    {
                        changeclor(true);
                    }
                }
                lasthpbl = currenthpbl;
            }
        }
        private void showJLT(GEvent obj)
        {
            if (ID == ((HPAndJLT)obj.data).ID)
            {
                setSliderPos("jlt", ((HPAndJLT)obj.data).sliderBL);
            }
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_TONGBUJLT, showJLT);
            removeEventListener(GlobalEvent.FIGHT_TONGBUHP, showHp);
        }
        private bool startSd = false;
        private float djstime=0;
        /// <summary>
        /// Timeline after a hit: full alpha until 0.2 s, then a half-speed fade to 0.3 s, which
        /// removes about 0.1 × 0.5 = 0.05. After that it fades at full speed, so the remaining 0.95
        /// is gone near 1.25 s. At 1.8 s alpha is forced to 0, the timer resets and the flash
        /// stops.
        /// </summary>
        protected override void gameUpdate()
        {
            if (startSd)
            {
                djstime += Time.deltaTime;
                if (djstime > 0.2f&& djstime <0.3f)
                {
                    UISprite sprite = objDic["obj_hurt_pic"].GetComponent<UISprite>();
                    sprite.alpha -= Time.deltaTime * 0.5f;
                }
                if (djstime > 0.3f)
                {
                    UISprite sprite = objDic["obj_hurt_pic"].GetComponent<UISprite>();
                    sprite.alpha -= Time.deltaTime ;
                }
                if (djstime > 1.8f) {
                    objDic["obj_hurt_pic"].GetComponent<UISprite>().alpha = 0;
                    djstime = 0f;
                    startSd = false;
                }
            }
        }
        private void chnagespt(RoleVO m_roleVo)
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_BigRoleHead"], m_roleVo);
            objDic["obj_RoleName"].GetComponent<UILabel>().text = m_roleVo.name;
        }
        private void changeclor(bool ischange) {
            if (ischange)
            {
                // A new Material is created on each call with the shader found by name. The grey
                // head marks a defeated hero while the HP and skill slider panels are hidden.
                Material mymaterial = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_BigRoleHead"].GetComponent<UISprite>().material = mymaterial;
                objDic["obj_skill_sliderClip_Panel"].GetComponent<UIPanel>().alpha = 0;
                objDic["obj_hp_sliderClip_Panel"].GetComponent<UIPanel>().alpha = 0;
            }
        }
    }
}
