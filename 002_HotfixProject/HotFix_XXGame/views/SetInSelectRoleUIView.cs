/*
 * Lets the player choose which roles fill the slots of a building, or the positions of a team,
 * from the full role list. init reads SelectInfo from the view data and looks up the models and
 * services. GetInRole then seeds curinRoleDic with the occupants each model currently holds, and
 * updateUI sorts all roles and requests one list item per role. PICK_DISCIPLE events put a role
 * into a slot, and CANCEL_ROLE_IN events take it out and shift the remaining roles toward slot 0;
 * both redraw the slots through InitRoleIcon. SureBtn writes the selection out, either to the team
 * model or as one event pair per slot, and then destroys the view, while CloseBtn destroys it
 * without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
namespace HotFix_XXGame.views
{
    public class SetInSelectRoleUIView : MVCSView
    {
        public static string NAME = "SelectdiscipleUIView";

        public TeamModel teamModel;

        private GJGModel gjgModel;
        private YaoyuanModel yaoyuanModel;
        private AlchemyModel alchemyModel;
        private CastingModel castingModel;
        private ConfigModel configModel;
        private GameModel gameModel;
        private NewRoleModel _newRoleModel;

        private GameObject IndiscipleGrid;


        /// <summary>
        /// Holds the role carried by the most recent PICK_DISCIPLE or CANCEL_ROLE_IN event; both
        /// handlers overwrite it on every call.
        /// </summary>
        private RoleVO role;
        /// <summary>
        /// Holds the slot value being announced inside SureBtn's loop, which is a role or null for
        /// an empty slot.
        /// </summary>
        private RoleVO m_role;

        AlchemyService alchemyService;
        YaoyuanService yaoyuanService;
        GJGService gjgService;
        CastingService castingService;

        /// <summary>
        /// Holds every role from NewRoleModel. SortRoleBySortWeight reorders it in place, and the
        /// position of a role here becomes the index of its list item and its key in roleItemDic.
        /// </summary>
        public List<RoleVO> roleVOs;
        public SelectInfo SelectInfo;
        /// <summary>
        /// Occupant of slot 0 as taken from the building model. GetInRole writes it last, so it
        /// overrides whatever inRoleDic put into slot 0.
        /// </summary>
        public RoleVO firstRole;
        /// <summary>
        /// Occupants as the model stored them when the view opened. For GJG and YAOYUAN this is the
        /// model's own dictionary, and this view only reads it.
        /// </summary>
        public Dictionary<int, RoleVO> inRoleDic;
        /// <summary>
        /// Working selection mapping slot index to role, with null for an empty slot. GetInRole
        /// creates keys 0 to maxInRole-1, the pick and cancel handlers edit it, and SureBtn reads
        /// it.
        /// </summary>
        public Dictionary<int,RoleVO> curinRoleDic;
        /// <summary>
        /// Number of slots: 3 for GJG and YAOYUAN, 1 for ALCHEMY and CASTING, and the team's
        /// MaxRoleCount for SETTEAM.
        /// </summary>
        public int maxInRole;
        /// <summary>
        /// Slot last clicked through button, parsed from the last character of the clicked object's
        /// name; it stays -1 until a click.
        /// </summary>
        public int CurIndex;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<SetInSelectRoleUIView>();
        }

        /// <summary>
        /// The order matters here. SelectInfo and the models must be set before GetInRole, which
        /// reads buildIndex and the models, and roleItemDic must be empty before updateUI requests
        /// items, whose callbacks fill it.
        /// </summary>
        public override void init()
        {
            this.inRoleDic = new Dictionary<int, RoleVO>();
            this.curinRoleDic = new Dictionary<int, RoleVO>();
            this.CurIndex = -1;
            // The view data is cast with as, so data of another type gives null here, and
            // GetInRole then throws when it reads buildIndex.
            this.SelectInfo = this.data as SelectInfo;
            this.firstRole = null;
            this.configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this.gameModel = this.getModel(GameModel.NAME) as GameModel;
            this.gjgModel = this.getModel(GJGModel.NAME) as GJGModel;
            this.alchemyModel = this.getModel(AlchemyModel.NAME) as AlchemyModel;
            this.castingModel = this.getModel(CastingModel.NAME) as CastingModel;
            this.yaoyuanModel = this.getModel(YaoyuanModel.NAME) as YaoyuanModel;
            this.teamModel = this.getModel(TeamModel.NAME) as TeamModel;
            this._newRoleModel = this.getModel(NewRoleModel.NAME) as NewRoleModel;
            this.alchemyService = this.getService(AlchemyService.NAME) as AlchemyService;
            this.yaoyuanService = this.getService(YaoyuanService.NAME) as YaoyuanService;
            this.gjgService = this.getService(GJGService.NAME) as GJGService;
            this.castingService = this.getService(CastingService.NAME) as CastingService;
            this.roleItemDic = new Dictionary<int, GameObject>();
            roleVOs = _newRoleModel.GetAllRoleList();
            // objDic lookups throw KeyNotFoundException when the prefab lacks the named object, so
            // every key used in this view must exist.
            IndiscipleGrid = objDic["obj_Indisciple_Grid"];
            GetInRole();
            updateUI();
        }

        public override void OnRegister()
        {
            // Tapping the background closes the view through CloseBtn.
            UIEventListener.Get(this.objDic["obj_zsy_bl_bg"]).onClick = this.CloseBtn;
            UIEventListener.Get(this.objDic["obj_btn_sure"]).onClick = this.SureBtn;
            // All slot buttons share one handler, which recovers the slot from the digit at the
            // end of the object name; three building slots and four team positions are wired here.
            for (int i = 0; i < 3; i++)
            {
                UIEventListener.Get(this.objDic[string.Format("obj_roleBg_{0}",i)]).onClick = button;

            }
            for (int i = 0; i < 4; i++)
            {
                UIEventListener.Get(this.objDic[string.Format("obj_teamRoleBg_{0}",i)]).onClick = button;
            }

            UIEventListener.Get(this.objDic["obj_lianzhi_firstRoleBg"]).onClick = FirstRoleBgClick;


            // PICK_DISCIPLE brings a role chosen in the list, and CANCEL_ROLE_IN removes one;
            // button and roleXinxiHandler also dispatch CANCEL_ROLE_IN, so this view receives its
            // own event.
            this.addEventListener(GlobalEvent.PICK_DISCIPLE, this.roleXinxiHandler);
            this.addEventListener(GlobalEvent.CANCEL_ROLE_IN, this.CancelHandler);

        }

        public override void OnRemove()
        {
            // Removes the same two handlers that OnRegister added, so a removed view no longer
            // edits curinRoleDic.
            this.removeEventListener(GlobalEvent.PICK_DISCIPLE, this.roleXinxiHandler);
            this.removeEventListener(GlobalEvent.CANCEL_ROLE_IN, this.CancelHandler);
        }

        public override int depth()
        {
            return 150;
        }

        /// 关闭界面
        private void CloseBtn(GameObject go)
        {
            // Closing writes nothing from curinRoleDic back to any model, so every pick made in
            // this view is dropped.
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            UnityEngine.Object.Destroy(this.gameObject);
        }

        private void button(GameObject btn)
        {
            try
            {
                // Only the final character is parsed, so names must end in a single digit 0 to 9,
                // as in "obj_roleBg_2" giving slot 2. A non-digit makes Convert.ToInt32 throw
                // FormatException, which the catch below logs.
                int index = Convert.ToInt32(btn.name.Last().ToString());
                CurIndex = index;
              
                DebugTest.Error(string.Format("当前选择的坑位是{0}", CurIndex));
                // Clicking an occupied slot empties it through CANCEL_ROLE_IN. Clicking an empty
                // slot only records CurIndex.
                if (curinRoleDic.ContainsKey(CurIndex)&&curinRoleDic[CurIndex]!=null)
                {
                    this.dispatchEvent(GlobalEvent.CANCEL_ROLE_IN, curinRoleDic[CurIndex]);
                }
            }
            catch 
            {
                Debug.LogError("选人坑位错误，" + btn.name);
                return;
            }
        }

        private void FirstRoleBgClick(GameObject obj)
        {
            // This is the single-slot layout used by ALCHEMY and CASTING; a click clears slot 0 if
            // it holds a role.
            if (curinRoleDic.ContainsKey(0)&&curinRoleDic[0]!=null)
            {
                this.dispatchEvent(GlobalEvent.CANCEL_ROLE_IN, curinRoleDic[0]);
            }
        }

        public void GetInRole()
        {
            // ALCHEMY, CASTING and any buildIndex without a case keep this empty dictionary, so
            // only firstRole can fill their slot.
            inRoleDic = new Dictionary<int, RoleVO>();
            switch (this.SelectInfo.buildIndex)
            {
                case GlobalBuildIndex.GJG:
                    this.firstRole = gjgModel.firstRole;
                    inRoleDic = gjgModel.inRoleDic;
                    objDic["obj_shengchan"].SetActive(true);
                    this.maxInRole = 3;
                    break;
                case GlobalBuildIndex.YAOYUAN:
                    this.firstRole = yaoyuanModel.firstRole;
                    inRoleDic = yaoyuanModel.inRoleDic;
                    objDic["obj_shengchan"].SetActive(true);
                    this.maxInRole = 3;
                    break;
                case GlobalBuildIndex.ALCHEMY:
                    this.firstRole = alchemyModel.firstRole;
                    objDic["obj_lianzhi"].SetActive(true);
                    this.maxInRole = 1;
                    break;
                case GlobalBuildIndex.CASTING:
                    // workChildType 100 or 101 takes castingRole and 102 takes fuluRole; any other
                    // value leaves firstRole null, so the slot starts empty.
                    if (this.SelectInfo.workChildType == 100 || this.SelectInfo.workChildType == 101)
                    {
                        this.firstRole = castingModel.castingRole;
                    }
                    else if (this.SelectInfo.workChildType == 102)
                    {
                        this.firstRole = castingModel.fuluRole;
                    }                  
                    this.maxInRole = 1;
                    objDic["obj_lianzhi"].SetActive(true);
                    break;
                case GlobalBuildIndex.SETTEAM:
                    objDic["obj_team"].SetActive(true);
                    // The team entry under key 1 supplies both the occupants and the slot count,
                    // and firstRole stays null for teams.
                    inRoleDic = ToDic(SetOutTeamDatas[1].TeamRoleDatas);
                    this.maxInRole = SetOutTeamDatas[1].MaxRoleCount;
                    break;
            }
            // Pre-creating a null entry for every slot lets the handlers index curinRoleDic[i]
            // without a missing key. Add throws on an existing key, so this expects curinRoleDic
            // to be empty, as init leaves it.
            for (int i = 0; i < this.maxInRole; i++)
            {
                this.curinRoleDic.Add(i,null);
            }        
            // The indexer copies each non-null occupant to its own slot key; a key outside 0 to
            // maxInRole-1 becomes an extra entry.
            foreach (var v in inRoleDic)
            {
                if (v.Value != null)
                {
                    this.curinRoleDic[v.Key] = v.Value;
                }
            }

            if (this.firstRole != null)
            {
                this.curinRoleDic[0] = this.firstRole;
            }

            InitRoleIcon();
        }

        /// <summary>
        /// Builds a new dictionary on every read, from the team data whose Type is 2, through
        /// TeamUtil.ToDic; GetInRole reads it twice.
        /// </summary>
        public Dictionary<int, TeamData> SetOutTeamDatas
        {
            get
            {
                return TeamUtil.ToDic(teamModel.TeamDatas.Where(q => q.Type == 2).ToList());
            }
        }

        /// <summary>
        /// Maps each StandPosition to the role found in DDRoles under its RoleId. Two entries with
        /// the same StandPosition make Add throw ArgumentException.
        /// </summary>
        public Dictionary<int, RoleVO> ToDic(List<TeamRoleData> teamDatas)
        {
            var ret = new Dictionary<int, RoleVO>();
            teamDatas.ForEach(q =>
            {
                ret.Add(q.StandPosition, _newRoleModel.DDRoles[q.RoleId]);
            });
            return ret;
        }

        /// <summary>
        /// Redraws the slot area from curinRoleDic and is called after every change to it. ALCHEMY
        /// and CASTING use the single-slot panel, GJG and YAOYUAN the three-slot panel with a
        /// combined bonus, and every other buildIndex the team icons.
        /// </summary>
        public void InitRoleIcon()
        {
            if (this.SelectInfo.buildIndex == GlobalBuildIndex.ALCHEMY || this.SelectInfo.buildIndex == GlobalBuildIndex.CASTING)
            {
                if (curinRoleDic.ContainsKey(0)&&curinRoleDic[0]!=null)
                {
                    objDic["obj_lianzhi_firstRoleBg"].GetComponent<UISprite>().spriteName = "dizitouxiang";
                    objDic["obj_first_role"].SetActive(true);
                    objDic["obj_roleName"].GetComponent<UILabel>().text = "入驻："+curinRoleDic[0].name;
                    ChangeAtlasAndSprite.ChangeRoleIconYuan(objDic["obj_first_role"], curinRoleDic[0]);
                    objDic["obj_allShuxing"].SetActive(true);
                    if (this.SelectInfo.buildIndex == GlobalBuildIndex.ALCHEMY)
                    {
                        objDic["obj_add_des"].GetComponent<UILabel>().text = "炼制加速";
                        float condWeight = 0f;
                        // The loop has no break, so when several entries share the role's chenghao
                        // the last one wins. When none matches, condWeight stays 0.
                        foreach (var v in configModel.alchemyADDDic)
                        {
                            if (v.Value.chenghao == curinRoleDic[0].alchemyChenghao)
                            {
                                condWeight = v.Value.add / 100f;
                            }
                        }
                        // The bonus is 0.7 × (alchemySldLv + alchemyChenghao × 10) / 100 +
                        // condWeight × alchemy / 100. For example, level 20, chenghao 1, an entry
                        // add of 50 and alchemy 40 give 0.7 × 30 / 100 = 0.21 plus 0.5 × 40 / 100
                        // = 0.2, which is 0.41 and shows as "41%".
                        float addSpeed = 0.7f * (curinRoleDic[0].alchemySldLv + curinRoleDic[0].alchemyChenghao * 10) / 100f+(condWeight*curinRoleDic[0].alchemy/100f);
                        Debug.LogError(string.Format("addSpeed：{0}",addSpeed));
                        // Rounding to three decimals before multiplying by 100 leaves at most one
                        // decimal in the percentage, so 0.41234 becomes 0.412 and shows as about
                        // 41.2%.
                        addSpeed = (float)System.Math.Round(addSpeed ,3);
                        objDic["obj_first_add"].GetComponent<UILabel>().text = string.Format("{0}%", addSpeed * 100);
                    }
                    else
                    {
                        float addSpeed = 0f;
                        if (this.SelectInfo.workChildType == 100)
                        {
                            float par4 = 0f;
                            // Unlike the alchemy loop, this stops at the first matching chenghao.
                            foreach (var v in configModel.castAddDic)
                            {
                                if (v.Value.chenghao == curinRoleDic[0].castChenghao)
                                {
                                    par4 = v.Value.add / 100f;
                                    break;
                                }
                            }
                            // The formula is the alchemy one with a factor of 1 in place of 0.7.
                            // For example, castingSldLv 10, castChenghao 2, add 20 and casting 50
                            // give 30 / 100 = 0.3 plus 0.2 × 50 / 100 = 0.1, which shows as "40%".
                            addSpeed += 1f * (curinRoleDic[0].castingSldLv + curinRoleDic[0].castChenghao * 10) / 100f + (par4 * curinRoleDic[0].casting / 100f);
                            objDic["obj_add_des"].GetComponent<UILabel>().text = "属性加成";
                            Debug.LogError(string.Format("addSpeed：{0}", addSpeed));
                            addSpeed = (float)System.Math.Round(addSpeed, 3);
                            objDic["obj_first_add"].GetComponent<UILabel>().text = string.Format("{0}%", (addSpeed * 100 ));
                        }else if (this.SelectInfo.workChildType == 101)
                        {
                            // Type 101 shows only a description with no number and centers the
                            // label; type 102 sets neither label in this branch.
                            objDic["obj_add_des"].GetComponent<UILabel>().text = "成功率提升";
                            objDic["obj_first_add"].GetComponent<UILabel>().text = "";
                            objDic["obj_add_des"].transform.localPosition = Vector3.zero;
                        }
                    }

                }
                else
                {
                    // An empty single slot switches to the "dizitouxiang+" sprite and hides the
                    // role icon and its bonus panel.
                    objDic["obj_lianzhi_firstRoleBg"].GetComponent<UISprite>().spriteName = "dizitouxiang+";
                    objDic["obj_first_role"].SetActive(false);
                    objDic["obj_allShuxing"].SetActive(false);
                }
            }
            else if (this.SelectInfo.buildIndex == GlobalBuildIndex.GJG || this.SelectInfo.buildIndex == GlobalBuildIndex.YAOYUAN)
            {
                bool isAllNull = true;
                float allAdd = 0f;
                // Each occupied slot adds its own bonus to allAdd, with slot 0 weighted 0.45 and
                // the other slots 0.25.
                for (int i = 0; i < this.maxInRole; i++)
                {
                    if (curinRoleDic.ContainsKey(i) && curinRoleDic[i] != null)
                    {
                        objDic[string.Format("obj_roleBg_{0}", i)].GetComponent<UISprite>().spriteName = "dizitouxiang";
                        objDic[string.Format("obj_role_{0}", i)].SetActive(true);
                        ChangeAtlasAndSprite.ChangeRoleIconYuan(objDic[string.Format("obj_role_{0}",i)], curinRoleDic[i]);
                        isAllNull = false;
                        if (this.SelectInfo.buildIndex == GlobalBuildIndex.GJG)
                        {
                            if (i == 0)
                            {
                                // If gjgShengChanSldLv is an integer type, the first /10
                                // truncates, so level 37 gives 3 / 10 + 0.1 = 0.4. With level 30
                                // and gjg 50, the term is 0.24 + 0.4 × 0.5 = 0.44, which adds
                                // 0.198 in slot 0 or 0.11 in another slot.
                                float par4 = curinRoleDic[i].gjgShengChanSldLv / 10 / 10f+0.1f;
                                allAdd += ((0.8f * curinRoleDic[i].gjgShengChanSldLv / 100f) + (par4 * curinRoleDic[i].gjg / 100f))*0.45f;
                            }
                            else
                            {
                                float par4 = curinRoleDic[i].gjgShengChanSldLv / 10 / 10f + 0.1f;
                                allAdd += ((0.8f * curinRoleDic[i].gjgShengChanSldLv / 100f) + (par4 * curinRoleDic[i].gjg / 100f)) * 0.25f;
                            }
                        }
                        else if (this.SelectInfo.buildIndex == GlobalBuildIndex.YAOYUAN)
                        {
                            if (i == 0)
                            {
                                // Same formula as GJG, using the yaoyuan level and value.
                                float par4 = curinRoleDic[i].yaoyuanShengChanSldLv / 10 / 10f + 0.1f;
                                allAdd += ((0.8f * curinRoleDic[i].yaoyuanShengChanSldLv / 100f) + (par4 * curinRoleDic[i].yaoyuan / 100f)) * 0.45f;
                            }
                            else
                            {
                                float par4 = curinRoleDic[i].yaoyuanShengChanSldLv / 10 / 10f + 0.1f;
                                allAdd += ((0.8f * curinRoleDic[i].yaoyuanShengChanSldLv / 100f) + (par4 * curinRoleDic[i].yaoyuan / 100f)) * 0.25f;
                            }
                        }
                    }
                    else
                    {
                        objDic[string.Format("obj_roleBg_{0}", i)].GetComponent<UISprite>().spriteName = "dizitouxiang+";
                        objDic[string.Format("obj_role_{0}", i)].SetActive(false);
                    }
                }
                // The total is rounded to three decimals and multiplied by 100, so 0.198 shows as
                // "19.8". The symbol object is then placed right of the label, offset by a quarter
                // of the label's width plus 5.
                objDic["obj_add_lab"].GetComponent<UILabel>().text = (System.Math.Round(allAdd,3)* 100).ToString();
                Vector3 pos = objDic["obj_add_lab"].transform.localPosition;
                objDic["obj_fuhao"].transform.localPosition = new Vector3(pos.x+(objDic["obj_add_lab"].GetComponent<UILabel>().width/4)+5,pos.y-5,0);
                // The combined bonus panel is hidden only when every slot is empty.
                objDic["obj_shengchan_allAdd"].SetActive(!isAllNull);
            }
            else
            {
                // Team positions show icons only, with no bonus.
                for (int i = 0; i < this.maxInRole; i++)
                {
                    if (curinRoleDic.ContainsKey(i) && curinRoleDic[i] != null)
                    {
                        objDic[string.Format("obj_teamRoleBg_{0}", i)].GetComponent<UISprite>().spriteName = "dizitouxiang";
                        objDic[string.Format("obj_teamRole_{0}", i)].SetActive(true);
                        ChangeAtlasAndSprite.ChangeRoleIconYuan(objDic[string.Format("obj_teamRole_{0}", i)], curinRoleDic[i]);                       
                    }
                    else
                    {
                        objDic[string.Format("obj_teamRoleBg_{0}", i)].GetComponent<UISprite>().spriteName = "dizitouxiang+";
                        objDic[string.Format("obj_teamRole_{0}", i)].SetActive(false);
                    }
                }
            }
        }

        public void SortRoleVos()
        {
            int roleWantWorkType = 0;
            switch (this.SelectInfo.buildIndex)
            {
                case GlobalBuildIndex.GJG:
                    roleWantWorkType = 1;
                    break;
                case GlobalBuildIndex.YAOYUAN:
                    roleWantWorkType = 2;
                    break;
                case GlobalBuildIndex.ALCHEMY:
                    roleWantWorkType = 3;
                    break;
                case GlobalBuildIndex.CASTING:
                    roleWantWorkType = 4;
                    break;
            }

            List<RoleVO> list1 = new List<RoleVO>();
            List<RoleVO> list2 = new List<RoleVO>();
            List<RoleVO> list3 = new List<RoleVO>();
            List<RoleVO> list4 = new List<RoleVO>();

            for (int i = 0; i < roleVOs.Count; i++)
            {
                if (roleVOs[i].workType == roleWantWorkType && roleVOs[i].isDeath == -1)
                {
                    list1.Add(roleVOs[i]);
                }
                else if (roleVOs[i].workType == 0 && roleVOs[i].isDeath == -1)
                {
                    list2.Add(roleVOs[i]);
                }
                else if (roleVOs[i].workType != 0 && roleVOs[i].isDeath == -1)
                {
                    list3.Add(roleVOs[i]);
                }
                else
                {
                    list4.Add(roleVOs[i]);
                }
            }

            list4.Sort((RoleVO x, RoleVO y) => x.isDeath.CompareTo(y.isDeath));

            if (roleWantWorkType == 1)
            {
                list1.Sort((RoleVO x, RoleVO y) => -x.gjg.CompareTo(y.gjg));
                list2.Sort((RoleVO x, RoleVO y) => -x.gjg.CompareTo(y.gjg));
                list3.Sort((RoleVO x, RoleVO y) => -x.gjg.CompareTo(y.gjg));
            }
            else if (roleWantWorkType == 2)
            {
                list1.Sort((RoleVO x, RoleVO y) => -x.yaoyuan.CompareTo(y.yaoyuan));
                list2.Sort((RoleVO x, RoleVO y) => -x.yaoyuan.CompareTo(y.yaoyuan));
                list3.Sort((RoleVO x, RoleVO y) => -x.yaoyuan.CompareTo(y.yaoyuan));
            }
            else if (roleWantWorkType == 3)
            {
                list1.Sort((RoleVO x, RoleVO y) => -x.alchemy.CompareTo(y.alchemy));
                list2.Sort((RoleVO x, RoleVO y) => -x.alchemy.CompareTo(y.alchemy));
                list3.Sort((RoleVO x, RoleVO y) => -x.alchemy.CompareTo(y.alchemy));
            }
            else if (roleWantWorkType == 4)
            {
                list1.Sort((RoleVO x, RoleVO y) => -x.casting.CompareTo(y.casting));
                list2.Sort((RoleVO x, RoleVO y) => -x.casting.CompareTo(y.casting));
                list3.Sort((RoleVO x, RoleVO y) => -x.casting.CompareTo(y.casting));
            }

            this.roleVOs = list1.Concat(list2).Concat(list3).Concat(list4).ToList();
        }

        /// <summary>
        /// Gives each role a sortWeight and then sorts roleVOs in descending order. Roles already
        /// in this work type with workChildType below 4 get 100, 90 or 80 for inBUILDPos 0, 1 or 2,
        /// and other positions keep their previous weight. Those with a higher workChildType get 55
        /// if it matches SelectInfo and 40 otherwise. Idle living roles get 50, and all others get
        /// 30.
        /// </summary>
        public void SortRoleBySortWeight()
        {
            // For SETTEAM, or any buildIndex without a case, this stays 0, so roles whose workType
            // is 0 take the first branch below.
            int roleWantWorkType = 0;
            switch (this.SelectInfo.buildIndex)
            {
                case GlobalBuildIndex.GJG:
                    roleWantWorkType = 1;
                    break;
                case GlobalBuildIndex.YAOYUAN:
                    roleWantWorkType = 2;
                    break;
                case GlobalBuildIndex.ALCHEMY:
                    roleWantWorkType = 3;
                    break;
                case GlobalBuildIndex.CASTING:
                    roleWantWorkType = 4;
                    break;
            }

            for (int i = 0; i < roleVOs.Count; i++)
            {
                RoleVO roleVO = roleVOs[i];
                if (roleVO.workType == roleWantWorkType)
                {
                    if (roleVO.workChildType < 4)
                    {
                        switch (roleVO.inBUILDPos)
                        {
                            case 0:
                                roleVO.sortWeight = 100;
                                break;
                            case 1:
                                roleVO.sortWeight = 90;
                                break;
                            case 2:
                                roleVO.sortWeight = 80;
                                break;
                        }
                    }
                    else
                    {
                        roleVO.sortWeight = roleVO.workChildType == this.SelectInfo.workChildType ? 55 : 40;
                    }                   
                }
                else if (roleVO.workType == 0 && roleVO.isDeath == -1)
                {
                    roleVO.sortWeight = 50;
                }
                else
                {
                    roleVO.sortWeight = 30;
                }
            }
            // List.Sort is not stable, so roles with equal weight may come out in any order.
            roleVOs.Sort((RoleVO a, RoleVO b) =>  b.sortWeight .CompareTo(a.sortWeight));
        }

        public void updateUI()
        {

            // Sorting first fixes each role's index i, which is passed to the item and returned to
            // creatRoleItemBackHandler.
            SortRoleBySortWeight();
            for (int i = 0; i < roleVOs.Count; i++)
            {
                var item = roleVOs [i];
                // The first argument marks roles already seated in a slot, checked with
                // ContainsValue against curinRoleDic.
                GigdistoItem roleItem = new GigdistoItem(curinRoleDic.ContainsValue(item), item, this.SelectInfo.buildIndex, this.SelectInfo.workChildType, this.SelectInfo.workType, i, this.creatRoleItemBackHandler);
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/DiscipleItemUI", IndiscipleGrid.transform, SetInRoleItem.NAME, roleItem));
            }

            IndiscipleGrid.GetComponent<UIGrid>().Reposition();
        }

        private void SureBtn(GameObject btn)
        {
            // For teams, each occupied position becomes a TeamRoleData of DBId and position.
            // Because CancelHandler packs roles toward slot 0, the saved positions run 0, 1, 2 and
            // so on without gaps.
            if (this.SelectInfo.buildIndex == GlobalBuildIndex.SETTEAM)
            {
                var teamDatas = new List<TeamRoleData>();
                for (int i = 0; i < this.maxInRole; i++)
                {
                    if (curinRoleDic.ContainsKey(i) && curinRoleDic[i] != null)
                    {
                        teamDatas.Add(new TeamRoleData(curinRoleDic[i].DBId, i, 0));
                    }
                }
                // The first team whose Type is 2 gets its whole role list replaced before the
                // model is saved.
                teamModel.TeamDatas.FirstOrDefault(q => q.Type == 2).TeamRoleDatas = teamDatas;
                teamModel.SaveData();
                this.dispatchEvent(GlobalEvent.SET_ZHENRONG_CHANGE);
            }
            else
            {
                //所有选进位置的都进
                for (int i = 0; i < this.maxInRole; i++)
                {
                    this.dispatchEvent(GlobalEvent.PICK_SURE_INDEX_SEND, i);
                    if (curinRoleDic.ContainsKey(i) && curinRoleDic[i] != null)
                    {
                        m_role = curinRoleDic[i];
                    }
                    else
                    {
                        m_role = null;
                    }
                    this.dispatchEvent(GlobalEvent.IN_DISCIPLE, m_role);
                }   
            }
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPSUREBTN);
            // After either branch, fixed REMOVE_XSYD_UI and XSYD pairs are sent with transforms
            // found by path under uiCanvas. Transform.Find gives null when a path is absent, and
            // the view is destroyed last.
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 17);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(18, uiCanvas.transform.Find("GjgBuildUI(Clone)/obj_sp_contentBg/obj_shengchanUI/obj_zsy_scroll_shengchan_panel/obj_gjg_grid/gjgshengchanpanel(Clone)/gjgshengchanpBG/obj_shengchanliSlider")));
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 27);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(28, uiCanvas.transform.Find("GjgBuildUI(Clone)/obj_sp_contentBg/obj_shengchanUI/obj_zsy_scroll_shengchan_panel/obj_gjg_grid/gjgshengchanpanel(Clone)/gjgshengchanpBG/obj_shengchanliSlider")));
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 33);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(34, uiCanvas.transform.Find("RefiningUI(Clone)/obj_btn_pick")));
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 395);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(396, uiCanvas.transform.Find("CastingEquipUI(Clone)/obj_zsy_bottom_btnPanel/obj_btn_Casting")));
            UnityEngine.Object.Destroy(this.gameObject);
        }

        public void roleXinxiHandler(GEvent gEvent)
        {
            // The event data must be a RoleVO, because the direct cast throws InvalidCastException
            // otherwise.
            this.role = (RoleVO)gEvent.data;
            // Picking a role that is already seated acts as a toggle: it plays the removal sound
            // and dispatches CANCEL_ROLE_IN, which CancelHandler handles.
            if (curinRoleDic.ContainsValue(role))
            {
                Debug.Log("该弟子已有");
                this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOREMOVEONSTU);
                this.dispatchEvent(GlobalEvent.CANCEL_ROLE_IN, role);
                return;
            }
            int index = -1;
            // A single-slot building always targets slot 0. Otherwise the first empty slot wins,
            // so slots {0:A, 1:null, 2:B} give index 1.
            for (int i = 0; i < this.maxInRole; i++)
            {
                if (this.maxInRole == 1)
                {
                    index = i;
                    break;
                }
                else
                {
                    if (curinRoleDic[i] == null)
                    {
                        index = i;
                        break;
                    }
                }
            }
            // With all slots full, the pick is ignored and nothing is redrawn.
            if (index == -1)
            {
                Debug.Log("没有剩余位置");
                return;
            }
            else if(this.maxInRole == 1 && curinRoleDic.ContainsKey(index) && curinRoleDic[index] != null)
            {
                // In a single-slot building, the displaced occupant is announced with
                // CANCEL_ROLE_PICK before it is overwritten.
                this.dispatchEvent(GlobalEvent.CANCEL_ROLE_PICK, curinRoleDic[index]);
            }
            curinRoleDic[index] = role;

            InitRoleIcon();

            // Tells listeners the picked role changed state, after the slot icons are redrawn.
            this.dispatchEvent(GlobalEvent.PICK_REFRESH_ROLE_UI, role);
        }

        public void CancelHandler(GEvent gEvent)
        {
            // Builds a fresh set of maxInRole empty slots that the remaining roles are packed
            // into.
            Dictionary<int, RoleVO> tDic = new Dictionary<int, RoleVO>();
            for (int i = 0; i < this.maxInRole; i++)
            {
                tDic.Add(i, null);
            }

            this.role = (RoleVO)gEvent.data;
            // Every slot holding the cancelled role is emptied; a role that is not seated leaves
            // the selection unchanged apart from the repacking.
            for (int i = 0; i < curinRoleDic.Count; i++)
            {
                if (this.role == curinRoleDic[i])
                {
                    curinRoleDic[i] = null;
                }
            }

            int count = 0;

            // Remaining roles keep their order but shift down, so {0:A, 1:null, 2:C} becomes {0:A,
            // 1:C, 2:null}. For teams this changes the positions SureBtn later saves.
            for (int i = 0; i < curinRoleDic.Count; i++)
            {
                if (curinRoleDic[i] != null)
                {
                    tDic[count] = curinRoleDic[i];
                    count++;
                }
            }
            curinRoleDic = tDic;

            InitRoleIcon();
        }

        /// <summary>
        /// Maps each list index to the created item object. init resets it before items are
        /// requested.
        /// </summary>
        Dictionary<int, GameObject> roleItemDic = new Dictionary<int, GameObject>();
        private void creatRoleItemBackHandler(GameObject obj,int i)
        {
            // Keyed by index, so a repeated callback for the same index does not raise the count.
            this.roleItemDic[i] = obj;
            // Runs only once every role has its item. With fewer than three items nothing is sent;
            // otherwise four XSYD events target the item at index 0, which is the top of the
            // sorted list.
            if (this.roleItemDic.Count == roleVOs.Count)
            {
                if (this.roleItemDic.Count < 3)
                {
                    return;
                }
                this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(16, this.roleItemDic[0].transform));
                this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(26, this.roleItemDic[0].transform));
                this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(32, this.roleItemDic[0].transform));
                this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(394, this.roleItemDic[0].transform));
            }
        }
    }

}
