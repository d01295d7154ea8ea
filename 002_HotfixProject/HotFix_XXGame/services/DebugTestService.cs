/*
 * Test-tool service that grants currency, items, roles and building levels, and clears roles and
 * items. init fetches four models and eleven services by their NAME keys through getModel and
 * getService and caches them in fields. Every test method uses those fields without a null check,
 * so init must have run before any of them is called. Most methods add fixed item IDs, or walk
 * ConfigModel.ItemVODic and add each entry that matches a type or ID range. Others change role or
 * building models and then have the matching service send its build message; TestGaoji chains most
 * of these steps.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class DebugTestService : MVCSService
    {
        /// <summary>
        /// Lookup key, following the same NAME convention init uses to fetch the other models and
        /// services.
        /// </summary>
        public static string NAME = "DebugTestService";


        private GameModel _gameModel;
        private ConfigModel _configModel;
        private NewRoleModel _newRoleModel;
        private TeamModel _teamModel;
        public DebugTestService()
        {

        }
        /// <summary>
        /// Services used by TestGaoji to send a build message after it raises each building model's
        /// level, plus the item and role services used throughout.
        /// </summary>
        private NewItemService _newItemService;
        private NewRoleService _newRoleService;
        private DaDianService _daDianService;
        private GJGService _gjgService;
        private YaoyuanService _yaoyuanService;
        private AlchemyService _alchemyService;
        private CastingService _castingService;
        private SetOutService _setOutService;
        private HushanService _hushanService;
        private GetRoleService _getRoleService;
        private JLZServices _jlzServices;
        /// <summary>
        /// The as casts leave a field null when the object returned is not of that type, and the
        /// test methods below then throw on first use.
        /// </summary>
        protected override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _teamModel = getModel(TeamModel.NAME) as TeamModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            _daDianService = getService(DaDianService.NAME) as DaDianService;
            _gjgService = getService(GJGService.NAME) as GJGService;
            _yaoyuanService = getService(YaoyuanService.NAME) as YaoyuanService;
            _alchemyService = getService(AlchemyService.NAME) as AlchemyService;
            _castingService = getService(CastingService.NAME) as CastingService;
            _setOutService = getService(SetOutService.NAME) as SetOutService;
            _hushanService = getService(HushanService.NAME) as HushanService;
            _getRoleService = getService(GetRoleService.NAME) as GetRoleService;
            _jlzServices = getService(JLZServices.NAME) as JLZServices;
        }

        /// <summary>
        /// 测试工具增加金钱
        /// </summary>
        public void testToolAddmoney()
        {
            _gameModel.money += 100000;

            // Adds quantities 2, 2 and 1 through AddItemWithEmail; the two strings and the final 0
            // are passed on as given.
            _newItemService.AddItemWithEmail(800029, 2, "获得道具", "道具超出上线:", 0);
            _newItemService.AddItemWithEmail(800030, 2, "获得道具", "道具超出上线:", 0);
            _newItemService.AddItemWithEmail(600097, 1, "获得道具", "道具超出上线:", 0);
        }
        /// <summary>
        /// 测试工具增加钻石
        /// </summary>
        public void testToolAddrmb()
        {
            _gameModel.rmb += 100000;
        }

        /// <summary>
        /// Builds four new roles and then adds them all at once as a batch.
        /// </summary>
        public void testToolCreeatCanCloseRoleVO()
        {
            List<RoleVO> list = new List<RoleVO>();
            int lv = 80;
            for (int i = 0; i < 4; i++)
            {
                // Random.Range with int arguments excludes the upper bound, so seed is always a
                // valid index into a non-empty list; an empty list gives 0, and l[0] then throws.
                List<RoleVO> l = _configModel.getRoleVOListByZizhi(5);
                int seed = UnityEngine.Random.Range(0, l.Count);
                RoleVO roleVO = _newRoleService.CreatNewRoleVo(l[seed].roleDataId, _configModel.getRolePicForZizhi(5), 1);
                // Runs 80 level-up steps per role. exp, expFull and lvupType are set after the
                // loop, so these values replace whatever the level-ups left.
                for (int j = 0; j < lv; j++)
                {
                    _newRoleService.RoleLvUpAddData(roleVO);
                }
                roleVO.exp = 600;
                roleVO.expFull = 0;
                roleVO.lvupType = 0;
                list.Add(roleVO);
            }
            // All four roles reach AddDiZi in a single call rather than one by one.
            _newRoleService.AddDiZi(list);
        }

        public void testToolCreeatUpMateral()
        {
            _newItemService.AddItem(106016, 1, false, "-10000");
            _newItemService.AddItem(106045, 1, false, "-10000");

            _newItemService.AddItem(106020, 10, false, "-10000");
            _newItemService.AddItem(106021, 10, false, "-10000");
            _newItemService.AddItem(106022, 10, false, "-10000");
            _newItemService.AddItem(106023, 10, false, "-10000");
            _newItemService.AddItem(106024, 10, false, "-10000");
        }

        public void testToolCreeatZhangBei()
        {
            // Reads itemId from the value, not the dictionary key. Each config item whose type is
            // exactly 241 gets one copy.
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                if (kv.Value.type == 241)
                {
                    _newItemService.AddItem(kv.Value.itemId, 1, false, "-10000");
                }
            }
        }
        public void testToolCreeatDanyao()
        {
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                // Same scan as above, but for type 300 and ten copies each.
                if (kv.Value.type == 300)
                {
                    _newItemService.AddItem(kv.Value.itemId, 10, false, "-10000");
                }
            }
        }

        public void testToolCreatFuLU()
        {
            _newItemService.AddItem(400001, 15, false, "-10000");
            _newItemService.AddItem(400002, 9, false, "-10000");
            _newItemService.AddItem(106047, 10, false, "-10000");
        }


        /// <summary>
        /// Iterator method: nothing runs until the caller enumerates it, for example through
        /// StartCoroutine. Each config item is added once, with one yield after each item.
        /// </summary>
        public IEnumerator testToolCreatFmMaterial()
        {
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                _newItemService.AddItem(kv.Value.itemId, 1, false, "-10000");
                // Yielding after every AddItem splits the full item list over as many resumptions
                // as there are config items.
                yield return 0;
            }
        }


        public void testToolCreatFQModel()
        {
            _newItemService.AddItem(100023, 1, false, "-10000");
            _newItemService.AddItem(100024, 1, false, "-10000");
            _newItemService.AddItem(100021, 1, false, "-10000");
            _newItemService.AddItem(100022, 1, false, "-10000");
        }
        public void testToolCreatFLModel()
        {
            _newItemService.AddItem(100041, 1, false, "-10000");
            _newItemService.AddItem(100042, 2, false, "-10000");
            _newItemService.AddItem(100043, 2, false, "-10000");
            _newItemService.AddItem(100044, 2, false, "-10000");
            _newItemService.AddItem(100045, 2, false, "-10000");
        }
        public void testToolCreatZBModel()
        {
            _newItemService.AddItem(100046, 1, false, "-10000");
            _newItemService.AddItem(100047, 1, false, "-10000");
            _newItemService.AddItem(100048, 2, false, "-10000");
            _newItemService.AddItem(100049, 2, false, "-10000");
            _newItemService.AddItem(100050, 2, false, "-10000");
        }

        public void testAddGt()
        {
            _newItemService.AddItem(600083, 2, false, "-10000");
            _newItemService.AddItem(600084, 2, false, "-10000");
            _newItemService.AddItem(600085, 2, false, "-10000");
            _newItemService.AddItem(600094, 2, false, "-10000");
            _newItemService.AddItem(600009, 2, false, "-10000");
            _newItemService.AddItem(600010, 2, false, "-10000");
        }

        /// <summary>
        /// Adds two copies of whatever ID the caller passes; the ID is not checked against config.
        /// </summary>
        public void testaddGFbook(int id)
        {
            _newItemService.AddItem(id, 2, false, "-10000");
        }


        public void testAddGf()
        {
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                if (kv.Value.type == 1100)
                {
                    _newItemService.AddItem(kv.Value.itemId, 1, false, "-10000");
                }
            }
        }

        public void testAddFajueSuiPian()
        {
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                // Both bounds are exclusive, so only IDs 701071 to 701079 qualify, at most nine
                // items, with 60 of each.
                if (kv.Value.itemId > 701070 && kv.Value.itemId < 701080)
                {
                    _newItemService.AddItem(kv.Value.itemId, 60, false, "-10000");
                }
            }
        }
        public void testAddGtSuiPian()
        {
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                // Exclusive bounds again: IDs 610051 to 610064, at most fourteen items, 60 each.
                if (kv.Value.itemId > 610050 && kv.Value.itemId < 610065)
                {
                    _newItemService.AddItem(kv.Value.itemId, 60, false, "-10000");
                }
            }
        }
        public void testAddGfExp()
        {
            foreach (RoleVO roleVO in _newRoleModel.DDRoles.Values)
            {
                // Only roles with isDeath equal to -1 gain the experience; FB2 uses the same test
                // to pick roles that are available.
                if (roleVO.isDeath == -1)
                {
                    roleVO.gfexp += 10000;
                }
            }
        }
        public void delAllRoles()
        {
            _newRoleService.DelDDRoles();
            _newRoleService.DelWXGRoles();
            // In both delete methods the team model is told to send its build message with an
            // empty string after the roles are removed.
            _teamModel.sendBuildMsg("");
        }
        public void delAllRolesNotDeleteMP()
        {
            _newRoleService.DelDDRoles();
            _teamModel.sendBuildMsg("");
        }
        public void delAllItems()
        {
            // After the items are deleted, every ZbFbArr slot on every DDRoles role is set to an
            // empty string, and DetailChange is called once per role.
            _newItemService.DeleteAllItems();
            foreach (KeyValuePair<string, RoleVO> kv in _newRoleModel.DDRoles)
            {
                for (int i = 0; i < kv.Value.ZbFbArr.Length; i++)
                {
                    kv.Value.ZbFbArr[i] = "";
                }
                kv.Value.DetailChange();
            }
        }
        public void test()
        {
            // Runs from 1 up to and including gjgMaxLine, reading GJGProductsVODic by that index,
            // and adds 1000 of each product item; the yaoyuan loop does the same.
            for (int i = 1; i <= _configModel.gjgMaxLine; i++)
            {
                int itemId = _configModel.GJGProductsVODic[i].item_id;
                _newItemService.AddItem(itemId, 1000, false, "-10000");
            }
            for (int i = 1; i <= _configModel.yaoyuanMaxLine; i++)
            {
                int itemId = _configModel.YaoyuanProductsVODic[i].item_id;
                _newItemService.AddItem(itemId, 1000, false, "-10000");
            }
        }

        public void TestGaoji()
        {
            // Adds 500000 of both currencies, then adds one copy of each item of type 1000, or of
            // type 1100 with lv above 2.
            _gameModel.money += 500000;
            _gameModel.rmb += 500000;
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                if (kv.Value.type == 1000 || (kv.Value.type == 1100 && kv.Value.lv > 2))
                {
                    _newItemService.AddItem(kv.Value.itemId, 1, false, "-10000");
                }
            }
            // Twenty-eight fixed IDs in three runs, added 100 each in the loop below.
            int[] npcItemIDS = new int[] {

                300001,
                300002,
                300003,
                300004,
                300005,
                300006,
                300007,
                300008,
                300009,
                300010,
                300016,
                300017,
                300018,
                300019,
                300020,
                300021,
                300022,
                300023,
                300024,
                300025,
                300040,
                300041,
                300042,
                300043,
                300044,
                300045,
                300046,
                300047
            };
            for (int i = 0; i < npcItemIDS.Length; i++)
            {
                _newItemService.AddItem(npcItemIDS[i], 100, false, "-10000");
            }
            // Adds the same four level-80 roles as the standalone tool method, through a direct
            // call.
            testToolCreeatCanCloseRoleVO();
            foreach (KeyValuePair<int, Tianfu> kv in _configModel.TianfuDic)
            {
                // Raises DD_GET_TIANFU once for each TianfuDic entry, passing that entry's Key.
                dispatchEvent(GlobalEvent.DD_GET_TIANFU, kv.Value.Key);
            }

            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                // IDs of 100000 or more have at least six digits, so Substring(2, 2) cannot run
                // past the end. It takes the third and fourth digits: 100301 gives "03" and gets
                // 100 copies, while 106045 gives "60" and is skipped.
                if (kv.Value.itemId >= 100000)
                {
                    string id = kv.Value.itemId.ToString().Substring(2, 2);
                    switch (id)
                    {
                        case "03":
                        case "06":
                        case "07":
                        case "08":
                            _newItemService.AddItem(kv.Value.itemId, 100, false, "-10000");
                            break;

                        default:
                            break;
                    }
                }
            }
            foreach (KeyValuePair<int, ItemVO> kv in _configModel.ItemVODic)
            {
                // Integer division keeps types 200 to 299, for example 241; only those at lv 5 are
                // added.
                if (kv.Value.type / 100 == 2 && kv.Value.lv == 5)
                {
                    _newItemService.AddItem(kv.Value.itemId, 1, false, "-10000");
                }
            }

            // These models are fetched here and not cached in init. Each is changed before its
            // service's sendBuildMsg is called.
            DaDianModel daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            daDianModel.lv = 30;
            daDianModel.jlzUnclock = 1;
            // Adds map IDs 100 to 400 with no check for entries that are already present.
            daDianModel.UnlockedMapList.Add(100);
            daDianModel.UnlockedMapList.Add(200);
            daDianModel.UnlockedMapList.Add(300);
            daDianModel.UnlockedMapList.Add(400);
            _daDianService.SendBuildMsg();
            GJGModel gJGModel = getModel(GJGModel.NAME) as GJGModel;
            gJGModel.lv = 30;
            _gjgService.sendBuildMsg();
            YaoyuanModel yaoyuanModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            yaoyuanModel.lv = 30;
            _yaoyuanService.sendBuildMsg();
            SetOutModel setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            setOutModel.backpackLv = 30;
            _setOutService.sendBuildMsg();
            AlchemyModel AlchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            AlchemyModel.lv = 30;
            _alchemyService.sendBuildMsg();
            CastingModel castingModel = getModel(CastingModel.NAME) as CastingModel;
            castingModel.lv = 30;
            _castingService.sendBuildMsg();
            JLZModel jlzModel = getModel(JLZModel.NAME) as JLZModel;
            jlzModel.lv = 30;
            _jlzServices.sendBuildMsg();
            HushanModel hushanModel = getModel(HushanModel.NAME) as HushanModel;
            hushanModel.lv = 30;
            _hushanService.sendBuildMsg();
            GetRoleModel getRoleModel = getModel(GetRoleModel.NAME) as GetRoleModel;
            getRoleModel.lv = 30;
            _getRoleService.sendBuildMsg();
        }
        public void testAddItem(int itemId, int num)
        {
            _newItemService.AddItem(itemId, num, false, "-10000");
        }
        public void AddGtToAllRole()
        {
            // Taken straight from MVCSBaseData.serviceDic instead of the cached field.
            DaDianService service = MVCSBaseData.serviceDic[DaDianService.NAME] as DaDianService;
            int[] newGTIDS = new int[] {
                4,6,7,9,15,20,
            };
            if (newGTIDS.Length == 0)
            {
                return;
            }
            foreach (RoleVO roleVO in _newRoleModel.DDRoles.Values)
            {
                // The learned keys are collected before anything is added, so each of the six IDs
                // is added only if the role lacked it at the start of the call.
                List<int> list = new List<int>();
                foreach (gt g in roleVO.learnGtList)
                {
                    list.Add(g.Key);
                }
                for (int i = 0; i < newGTIDS.Length; i++)
                {
                    if (list.Contains(newGTIDS[i]) == false)
                    {
                        gt newGT1 = _configModel.creatNewGT(newGTIDS[i]);
                        newGT1.nowChong = 9;
                        roleVO.learnGtList.Add(newGT1);
                        // Called once for each role that gains the ID, so the same ID can be
                        // reported several times in one run. Type flag 1 is used here and 2 in
                        // AddGfToAllRole.
                        service.addLearnedGTorGF(1, newGTIDS[i]);
                    }
                }
                // DetailChange runs once per role, whether or not any ID was added.
                roleVO.DetailChange();
            }
        }
        public void AddGfToAllRole()
        {
            // Same flow as AddGtToAllRole, but for skills: nine IDs, each added at skillLv 80 and
            // reported with type flag 2.
            DaDianService service = MVCSBaseData.serviceDic[DaDianService.NAME] as DaDianService;
            int[] newGFIDS = new int[] {
                1,2,3,4,5,6,8,9,10
            };
            if (newGFIDS.Length == 0)
            {
                return;
            }
            foreach (RoleVO roleVO in _newRoleModel.DDRoles.Values)
            {
                List<int> list = new List<int>();
                foreach (skill s in roleVO.learnSkillList)
                {
                    list.Add(s.Key);
                }
                for (int i = 0; i < newGFIDS.Length; i++)
                {
                    if (list.Contains(newGFIDS[i]) == false)
                    {
                        skill newGF1 = _configModel.creatNewSkill(newGFIDS[i]);
                        newGF1.skillLv = 80;
                        roleVO.learnSkillList.Add(newGF1);
                        service.addLearnedGTorGF(2, newGFIDS[i]);
                    }
                }
                roleVO.DetailChange();
            }
        }
    }
}
