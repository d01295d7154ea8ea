  /*
   * Builds, redraws and removes the GameObjects for map elements and keeps their task and activity
   * markers current. InitData takes the parent transform and clears the bookkeeping.
   * CreateMapItemGO then instantiates a prefab per element and records it under its itemName, and
   * updataItemUI picks the sprite, name label and collider size from the element type and status.
   * Afterwards, three global events drive changes: task and activity tip events schedule a timer
   * task that rescans the recorded NPC and interactive-item keys. MAP_ELE_CHANGE finds one element
   * by key, or by id and type, and restyles, shows, hides or deletes it, updating the single-map
   * grid and road data.
   */
  using System;
using UnityEngine;
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using HotFix_XXGame.views;
using System.Linq;
using HotFix_XXGame.unitls.TimerTask;


namespace HotFix_XXGame.services
{
	/// <summary>
	/// Service that owns the per-map bookkeeping of element GameObjects; every lookup in it goes
	/// through the itemName key that initItemData records.
	/// </summary>
	public class MapItemService : MVCSService
	{
		public static string NAME = "MapItemService";
		private SingleMapModel _singleMapModel;
		private MapModel _mapModel;
		private FightReadyModel _frModel;
		private NewRoleModel _newRoleModel;
		private MapService _mapService;
		private TaskService _taskService;
		private TimerSystemService _timerSystemService;

		/// <summary>
		/// Resolved through getService on each access rather than cached in init; it is read only
		/// when a dungeon monster is deleted.
		/// </summary>
		private DungeonService DungeonService
		{
			get { return getService(DungeonService.NAME) as DungeonService; }
		}

		private Transform _itemParent;  //地图元素的挂载点

		/// <summary>
		/// Both dictionaries are keyed by MapItemData.itemName and filled together in initItemData,
		/// and RemoveKey and ClearData empty them together, so a key present in one is expected in
		/// the other.
		/// </summary>
		private Dictionary<string, MapItemData> MapItemDataDic = new Dictionary<string, MapItemData>();
		private Dictionary<string, GameObject> MapItemGODic = new Dictionary<string, GameObject>();

		/// <summary>
		/// Subsets of the dictionary keys, kept so the tip handlers rescan only NPCs and
		/// interactive items; changeTaskTip and changeActTip index the dictionaries with these keys
		/// directly, so a key must never outlive its dictionary entries.
		/// </summary>
		private List<string> MapActItemKeys = new List<string>();
		private List<string> MapNPCItemKeys = new List<string>();

		/// <summary>
		/// Resolves the models and services once by their NAME constants and subscribes to the
		/// three events that drive every later change.
		/// </summary>
		protected override void init()
		{
			_singleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
			_mapModel = getModel(MapModel.NAME) as MapModel;
            _frModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _taskService = getService(TaskService.NAME) as TaskService;
            _mapService = getService(MapService.NAME) as MapService;
            _timerSystemService = (TimerSystemService) getService(TimerSystemService.NAME);

			// Task tips touch both NPCs and interactive items, activity tips only interactive
			// items, and element changes go through a key or id lookup.
			addEventListener(GlobalEvent.TASK_EVENT_TIP, npcEventTipHandler);
			addEventListener(GlobalEvent.ACT_EVENT_TIP, actEventTipHandler);
			addEventListener(GlobalEvent.MAP_ELE_CHANGE, changeMapItemHandler);
		}

		#region 地图元素通用处理
		/// <summary>
		/// Must be called before any CreateMapItemGO on a new map; without a parent, creation is
		/// refused with an error log.
		/// </summary>
		public void InitData(Transform p)
        {
            _itemParent = p;
            ClearData();
        }

        /// <summary>
        /// Only forgets the recorded keys and data; the GameObjects themselves are not destroyed
        /// here.
        /// </summary>
        public void ClearData()
        {
            MapItemDataDic.Clear();
            MapItemGODic.Clear();
            MapNPCItemKeys.Clear();
            MapActItemKeys.Clear();
        }

        /// <summary>
        /// Removes the key from all four collections, which keeps the key lists a subset of the
        /// dictionaries.
        /// </summary>
        private void RemoveKey(string key)
        {
            MapItemGODic.Remove(key);
            MapItemDataDic.Remove(key);
            MapNPCItemKeys.Remove(key);
            MapActItemKeys.Remove(key);
        }

        /// <summary>
        /// 创建地图元素的 GameObject
        /// </summary>
        /// <param name="type">  元素类型</param>
        /// <param name="itemData"> 数据</param>
        public void CreateMapItemGO(int type, MapItemData itemData)
        {
            // The type value selects the prefab. Types 1, 100 and 7 share the resource prefab, and
            // types 2 and 6 share the role prefab. Only type 2 is added to the NPC key list, so
            // other-player roles never get task tips.
            if (_itemParent == null)
            {
                Debug.LogError(string.Format("地图：{0}，缺少 obj_itemContent!!", _mapModel.curMapId));
                return;
            }

            switch (type)
            {
                case 0:   //怪物
                    {
                        // Each branch except the transfer point records the new object through
                        // initItemData, so only those elements can later be found by
                        // MAP_ELE_CHANGE.
                        GameObject itemGo = Main.instance.CreateGO("map/MapItem_Mon", _itemParent, Vector3.zero);
                        initItemData(itemGo, itemData);
                    }
                    break;
                case 1:   //资源
                case 100:  //冒险梦境元素
                    {
                        GameObject itemGo = Main.instance.CreateGO("map/MapItem_Res", _itemParent, Vector3.zero);
                        initItemData(itemGo, itemData);
                    }
                    break;
                case 2:   //npc
                case 6:   //别人家的玩家（多人斩妖）
                    {
                        GameObject itemGo = Main.instance.CreateGO("map/MapItem_Role", _itemParent, Vector3.zero);
                        if (type == 2)
                        {
                            MapNPCItemKeys.Add(itemData.itemName);
                        }
                        initItemData(itemGo, itemData);
                    }
                    break;
                case 3:   //传送点
                    {
                        // Transfer points are created through a CREAT_GAME_OBJ event instead, so
                        // they are never recorded in the dictionaries or key lists of this
                        // service.
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("map/MapItem_Transfer", 
                            _itemParent, MapItemTransfer.NAME, itemData, false, 1f, Vector3.zero));
                    }
                    break;
                case 5:    //可交互物品
                    {
                        GameObject itemGo = Main.instance.CreateGO("map/MapItem_Act", _itemParent, Vector3.zero);
                        MapActItemKeys.Add(itemData.itemName);
                        initItemData(itemGo, itemData);
                    }
                    break;
                case 7:   //副本钥匙/宝箱
                    {
                        GameObject itemGo = Main.instance.CreateGO("map/MapItem_Res", _itemParent, Vector3.zero);
                        initItemData(itemGo, itemData);
                    }
                    break;
                // For an unknown type, nothing is created and nothing is recorded.
                default:
                    Debug.LogError(string.Format("未知的地图元素创建！！！type：{0}，key：{1}", type, itemData.itemName));
                    break;
            }
        }

        /// <summary>
        /// Records the element, places it, and then styles it. Styling needs the child named
        /// obj_item to exist, because Find followed by .gameObject fails on a prefab without it.
        /// </summary>
        private void initItemData(GameObject itemGo, MapItemData itemData)
        {
            // Dictionary.Add throws on a repeated key, so two elements with the same itemName
            // cannot both be recorded.
            MapItemDataDic.Add(itemData.itemName, itemData);
            MapItemGODic.Add(itemData.itemName, itemGo);
            itemGo.transform.localPosition = itemData.localPosition;

            // An empty itemName leaves the instance with its default name.
            if (!string.IsNullOrEmpty(itemData.itemName))
            {
                itemGo.name = itemData.itemName;
            }

            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            //设置地图元素图片、套装深度
            ChangeItemOrder(itemObj, itemData);
            // Passing the data's own status re-applies the current status instead of changing it.
            updataItemUI(itemGo, itemData, itemData.status);
        }

        //设置地图元素图片、套装深度
        private void ChangeItemOrder(GameObject itemObj, MapItemData itemData)
        {
            // Hidden elements get their panel alpha set to 0 and a zero-length alpha tween, so
            // they are invisible from the first frame; MAP_ELE_CHANGE with ShowFlag 1 fades them
            // in later.
            itemObj.transform.parent.GetComponent<UIPanel>().alpha = itemData.isShow ? 1f : 0f;
            if (!itemData.isShow)
            {
                TweenAlpha.Begin(itemObj, 0f, 0f);
            }
            //设置层级---暂时这样写，一次性设置，以后可能需要通过计算
            int depth = _singleMapModel.GetDepthByPixelPos(itemData.localPosition);
            // The depth comes from the element's pixel position, so panel depth and sprite sorting
            // order agree and overlapping elements layer by position.
            itemObj.transform.parent.GetComponent<UIPanel>().depth = depth;
            itemObj.GetComponent<SpriteRenderer>().sortingOrder = depth;
            //如果是类型是 怪物、npc、别人家的玩家，修改头像的层级
            if (itemData.type == (int) MapItemType.Monster || itemData.type == (int) MapItemType.Npc ||
                itemData.type == (int) MapItemType.OtherPlayer)
            {
                // The head icon sorts one above its body (depth + 1) so it is drawn on top of it.
                GameObject itemHead = itemObj.transform.Find("obj_sp_icon").gameObject;
                itemHead.GetComponent<SpriteRenderer>().sortingOrder = depth + 1;
                if (!itemData.isShow)
                {
                    TweenAlpha.Begin(itemHead, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// Unless s equals SwitchMapValue.Empty, it overwrites itemData.status before the sprite
        /// key is built. For example, status 0 gives an empty suffix and status 2 gives "_2". The
        /// type then chooses which setter builds the sprite, and NPCs and interactive items also
        /// get their task or activity markers refreshed.
        /// </summary>
        private void updataItemUI(GameObject itemGo, MapItemData itemData, int s)
        {
            if (s != (int) SwitchMapValue.Empty)
                itemData.status = s;
            string status = itemData.status == 0 ? "" : "_" + itemData.status;

            if (itemData.type == (int) MapItemType.Monster)
            {
                setMon(itemData.id, status, itemGo, itemData);
            }
            else if (itemData.type == (int) MapItemType.Resource)
            {
                setRes(itemData.id, status, itemGo, itemData);
            }
            else if (itemData.type == (int) MapItemType.Npc)
            {
                setRole(itemData.id, status, itemGo, itemData);
                JudgeTaskTip((int) MapItemType.Npc, itemGo, itemData);
            }
            else if ((itemData.type == (int) MapItemType.ActItem))
            {
                setActItem(status, itemGo, itemData);
                bool hasTask = JudgeTaskTip((int) MapItemType.ActItem, itemGo, itemData);
                // A task marker on an interactive item suppresses its activity highlight; see
                // JudgeActTip.
                JudgeActTip(itemGo, itemData, hasTask);
            }
            else if (itemData.type == (int) MapItemType.OtherPlayer)
            {
                setOtherMpRole(itemData.extraInfo, status, itemGo, itemData);
            }
            else if (itemData.type == (int) MapItemType.DungeonBox)
            {
                setDungeonBox(status, itemGo, itemData);
            }
            //冒险梦境特殊元素
            else if (itemData.type == (int)MapItemType.AdvMapElement)
            {
                setAdventure(status, itemGo, itemData);
            }
            else
            {
                Debug.Log(string.Format(" ERROR 未知的地图元素type：{0}, id:{1} .", itemData.type, itemData.id));
            }
        }

        /// <summary>
        /// Maps the element type to a sprite folder and loads key from it. An empty key or an
        /// unknown type leaves the sprite null and the BoxCollider2D size zero, which clears the
        /// picture instead of keeping the old one.
        /// </summary>
        private void ChangeItemSpriteRender(GameObject itemObj, MapItemData itemData, string key)
        {
            DebugTest.Print("动态改变 资源图片 mapSubRes/mapIcon/" + key);
            string url = "";
            switch (itemData.type)
            {
                case (int) MapItemType.Monster:
                case (int) MapItemType.Npc:
                case (int) MapItemType.OtherPlayer:
                    url = "head_Yuan/" + key;
                    break;
                case (int) MapItemType.Resource:
                case (int) MapItemType.DungeonBox:
                case (int)MapItemType.AdvMapElement:
                    url = "mapSubRes/mapIcon/" + key;
                    break;
                case (int) MapItemType.ActItem:
                    url = "mapSubRes/mapActRes/" + key;
                    break;
                default:
                    Debug.Log(string.Format("11 ERROR 未知的地图元素type：{0}, id:{1}", itemData.type, itemData.id));
                    break;
            }

            Sprite sp = null;
            Vector2 size = Vector2.zero;
            // Both must be non-empty before loading, because the collider size is read from the
            // loaded sprite's bounds.
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(url))
            {
                sp = Main.instance.ResSpriteLoad(url);
                size = sp.bounds.size;
            }

            itemObj.GetComponent<SpriteRenderer>().sprite = sp;
            if (itemObj.GetComponent<BoxCollider2D>() != null)
            {
                itemObj.GetComponent<BoxCollider2D>().size = size;
            }

            // For monster, NPC and other-player items, itemObj is the head icon, so the radius is
            // set on its parent; setMonDetail runs afterwards for monsters and overrides that
            // radius by monster level.
            if (itemData.type == (int) MapItemType.Monster || itemData.type == (int) MapItemType.Npc 
                || itemData.type == (int) MapItemType.OtherPlayer)
            {
                if (itemObj.transform.parent.GetComponent<CircleCollider2D>() != null)
                {
                    itemObj.transform.parent.GetComponent<CircleCollider2D>().radius = 40;
                }
            }
        }

        /// <summary>
        /// The sprite key is the resource's propId plus the status suffix. For example, propId 3001
        /// with status 1 loads mapSubRes/mapIcon/3001_1. A missing resource clears the sprite.
        /// </summary>
        private void setRes(int id, string status, GameObject itemGo, MapItemData itemData)
        {
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            MapRes res = _mapService.GetMapResById(id);
            if (res != null)
            {
                string key = res.propId.ToString();
                ChangeItemSpriteRender(itemObj, itemData, key + status);
            }
            else
            {
                ChangeItemSpriteRender(itemObj, itemData, "");
            }
        }

        /// <summary>
        /// The sprite is fixed for all dungeon boxes, and the status suffix is ignored.
        /// </summary>
        private void setDungeonBox(string status, GameObject itemGo, MapItemData itemData)
        {
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            ChangeItemSpriteRender(itemObj, itemData, "100011");
        }

        /// <summary>
        /// This uses a single fixed sprite key for every element of this type, so its status does
        /// not change the picture.
        /// </summary>
        private void setAdventure(string status, GameObject itemGo, MapItemData itemData)
        {
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            ChangeItemSpriteRender(itemObj, itemData, "wenhao");
        }

        /// <summary>
        /// Builds a monster's head sprite and name from its MapMonster row, then lets setMonDetail
        /// pick the body sprite, label colours, scale and collider by power ratio and level. A
        /// missing row clears the name and head.
        /// </summary>
        private void setMon(int _id, string status, GameObject itemGo, MapItemData itemData)
        {
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            GameObject monNameObj = itemGo.transform.Find("obj_monName").gameObject;
            GameObject monObj = itemObj.transform.Find("obj_sp_icon").gameObject;
            GameObject monFireObj = itemObj.transform.Find("obj_fire").gameObject;
            
            MapMonster monster = _mapService.GetMapMonsterById(_id);
            if (monster != null)
            {
                // The head id is the monster's pic value plus 1000, or the first fixedList entry
                // plus 1000 when pic is empty. For example, pic "5" with status 2 gives the key
                // n_1005_2 under head_Yuan.
                int headId = 0;
                if (!String.IsNullOrEmpty(monster.pic))
                {
                    headId = int.Parse(monster.pic) + 1000;
                }
                else
                {
                    headId = monster.fixedList[0] + 1000;
                }

                ChangeItemSpriteRender(monObj, itemData, string.Format("n_{0}{1}", headId, status));

                // An empty monster name falls back to name1 of the NPC whose id is the first
                // fixedList entry, and then to an empty string.
                string monName = "";
                if (!String.IsNullOrEmpty(monster.name))
                {
                    monName = monster.name;
                }
                else
                {
                    NPC npc = _mapService.GetNpcById(monster.fixedList[0]);
                    if (npc != null)
                        monName = npc.name1;
                    else
                        monName = "";
                }
                
                setMonDetail(monster, itemObj,monNameObj, monFireObj, monName);
            }
            else
            {
                monNameObj.GetComponent<UILabel>().text = "";
                ChangeItemSpriteRender(monObj, itemData, "");
            }
        }

        /// <summary>
        /// The monObj parameter receives obj_item from setMon, so the body sprite, scale and
        /// CircleCollider2D set here belong to obj_item, not to the head icon.
        /// </summary>
        private void setMonDetail(MapMonster mapMonster, GameObject monObj, GameObject monNameObj, GameObject monFireObj, string monName)
        {
	        int powerEnemy = _frModel.GetEnemyPower();
	        int powerTeam = _frModel.GetTeamPower(false);
	        string nameStr = "";
	        // This is the relative power gap of the enemy over the team. For example, enemy 1200
	        // against team 1000 gives 0.2 and takes the first branch, 800 gives -0.2 and takes the
	        // second, and 1100 gives 0.1 and takes the last.
	        float rate = (powerEnemy - powerTeam) / powerTeam.ToFloat();
	        Color monNameColor = Color.black;

            // Each band sets a body sprite, NGUI colour markup around the name (closed by [-]),
            // and a matching outline effect colour for the label.
            if (rate >= 0.2f)
            {
                Sprite monSp = Main.instance.ResSpriteLoad("mapSubRes/mapIcon/hong");
                monObj.GetComponent<SpriteRenderer>().sprite = monSp;
                nameStr = "[ff0000]" + monName + "[-]";
                ColorUtility.TryParseHtmlString("#5a0a0a", out monNameColor);
            }
            else if (rate <= -0.2f)
            {
                Sprite monSp = Main.instance.ResSpriteLoad("mapSubRes/mapIcon/lv");
                monObj.GetComponent<SpriteRenderer>().sprite = monSp;
                nameStr = "[24e36a]" + monName + "[-]";
                ColorUtility.TryParseHtmlString("#144e29", out monNameColor);
            }
            else
            {
                Sprite monSp = Main.instance.ResSpriteLoad("mapSubRes/mapIcon/huang");
                monObj.GetComponent<SpriteRenderer>().sprite = monSp;
                nameStr = "[ffb400]" + monName + "[-]";
                ColorUtility.TryParseHtmlString("#553d1a", out monNameColor);
            }

            monNameObj.GetComponent<UILabel>().text = nameStr;
            monNameObj.GetComponent<UILabel>().effectColor = monNameColor;

            // Levels 1 to 3 keep base scale 0.35 and radius 40. Level 4 doubles both (0.7, 80) and
            // level 5 triples them (1.05, 120). The extra obj_fire child is shown only for levels
            // 3 and 5, and any other type leaves scale, radius and that child untouched.
            switch (mapMonster.type)
            {
                case (int)MonsterLevel.MapMonsterLevel1:  //普通小怪
                    monObj.transform.localScale = Vector3.one * 0.35f;
                    monFireObj.SetActive(false);
                    monObj.GetComponent<CircleCollider2D>().radius = 40;
                    break;
                case (int)MonsterLevel.MapMonsterLevel2:  //boss
                    monObj.transform.localScale = Vector3.one * 0.35f;
                    monFireObj.SetActive(false);
                    monObj.GetComponent<CircleCollider2D>().radius = 40;
                    break;
                 case (int)MonsterLevel.MapMonsterLevel3:     //精英小怪
                    monObj.transform.localScale = Vector3.one * 0.35f;
                    monFireObj.SetActive(true);
                    monObj.GetComponent<CircleCollider2D>().radius = 40;
                    break;
                 case (int)MonsterLevel.MapMonsterLevel4:    //中型怪
                    monObj.transform.localScale = Vector3.one * 2f * 0.35f;
                    monFireObj.SetActive(false);
                    monObj.GetComponent<CircleCollider2D>().radius = 80;
                    break;
                 case (int)MonsterLevel.MapMonsterLevel5:   //大型怪
                    monObj.transform.localScale = Vector3.one * 3f * 0.35f;
                    monObj.GetComponent<CircleCollider2D>().radius = 120;
                    monFireObj.SetActive(true);
                    break;
             }
        }

        /// <summary>
        /// Sets the NPC name label and head icon. A configured pic is used as the key without the
        /// status suffix, while the fallback key is n_ followed by the id plus 1000 and the suffix.
        /// For example, id 25 with status 0 gives n_1025.
        /// </summary>
        private void setRole(int id, string status, GameObject itemGo, MapItemData itemData)
        {
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            GameObject nameObj = itemGo.transform.Find("obj_name").gameObject;
            GameObject headObj = itemObj.transform.Find("obj_sp_icon").gameObject;
            NPC npc = _mapService.GetNpcById(id);
            if (npc != null)
            {
                nameObj.GetComponent<UILabel>().text = npc.name1;
                // A missing NPC row still gets the id-derived head, but with an empty name.
                if (!string.IsNullOrEmpty(npc.pic))
                {
                    ChangeItemSpriteRender(headObj, itemData, npc.pic);
                }
                else
                {
                    int headId = id + 1000;
                    ChangeItemSpriteRender(headObj, itemData, string.Format("n_{0}{1}", headId, status));
                }
            }
            else
            {
                nameObj.GetComponent<UILabel>().text = "";
                int headId = id + 1000;
                ChangeItemSpriteRender(headObj, itemData, string.Format("n_{0}{1}", headId, status));
            }
        }

        /// <summary>
        /// Here the role is looked up by the element's extraInfo, not by its id, and the status
        /// suffix is appended to the role's pic.
        /// </summary>
        private void setOtherMpRole(string roleDbId, string status, GameObject itemGo, MapItemData itemData)
        {
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            GameObject headObj = itemObj.transform.Find("obj_sp_icon").gameObject;
            GameObject nameObj = itemGo.transform.Find("obj_name").gameObject;
            
            RoleVO role = _newRoleModel.MPRoles[roleDbId];
            nameObj.GetComponent<UILabel>().text = role.name;
            ChangeItemSpriteRender(headObj, itemData, role.pic + status);
        }

        /// <summary>
        /// Picks the interactive-item sprite by id through a fixed ordered chain of id groups. The
        /// first group containing the id wins, so id 7, listed in both the tp3050 and tp5050
        /// groups, gets "tp3050".
        /// </summary>
        private void setActItem(string status, GameObject itemGo, MapItemData itemData)
        {
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            SpriteRenderer itemSp = itemObj.GetComponent<SpriteRenderer>();
            int[] tp3050Ids = new int[] { 14, 17, 18, 19, 20, 21, 7, 8, 10, 2, 3, 5 };
            int[] tp5030Ids = new int[] { 16, 24, 22, 11 };
            int[] tp5050Ids = new int[] { 15, 13, 49, 1, 7 };
            int[] tp100100Ids = new int[] { 9, 4, 12, 6 };
            int[] leftIds = new int[] { 25, 31, 32, 44, 43, 45, 48, 41 };
            int[] rightIds = new int[] { 30, 38, 37, 36, 47, 46, 40 };
            int[] ownIconIds = new int[] { 10001, 10003, 10004, 10005, 10006, 10007, 10101, 10102, 10103, 10104, 10105, 10106, 10107, 10108, 10109, 10120, 50 };

            // For these ids the sprite and collider are left exactly as the prefab or an earlier
            // update set them.
            if (itemData.id == 20001 || itemData.id == 20002 || itemData.id == 20003)
                return;

            // Only id 10002 varies its picture by status; the ownIconIds group uses the bare id as
            // the key.
            if (itemData.id == 10002)
            {
                ChangeActSprite(itemObj, itemData.id + status);
            }
            else if (ownIconIds.Contains(itemData.id))
            {
                ChangeActSprite(itemObj, itemData.id.ToString());
            }
            else if (tp3050Ids.Contains(itemData.id))
            {
                ChangeActSprite(itemObj, "tp3050");
            }
            else if (tp5030Ids.Contains(itemData.id))
            {
                ChangeActSprite(itemObj, "tp5030");
            }
            else if (tp5050Ids.Contains(itemData.id))
            {
                ChangeActSprite(itemObj, "tp5050");
            }
            else if (tp100100Ids.Contains(itemData.id))
            {
                ChangeActSprite(itemObj, "tp100100");
            }
            else if (leftIds.Contains(itemData.id))
            {
                ChangeActSprite(itemObj, "left");
            }
            else if (rightIds.Contains(itemData.id))
            {
                ChangeActSprite(itemObj, "right");
            }
            else
            {
                Debug.LogError(string.Format("未知的 可交互物品的key：{0} ", itemData.id));
                itemSp.color = new Color(255f, 255f, 255f, 1f);
            }
        }

        /// <summary>
        /// The BoxCollider2D size is taken from the loaded sprite's bounds, so the clickable area
        /// follows the picture; this needs both the sprite to load and the collider to exist.
        /// </summary>
        private void ChangeActSprite(GameObject itemObj, string key)
        {
            DebugTest.Print("动态改变可交互物品的 图片 mapSubRes/mapActRes/" + key);
            var itemSp = itemObj.GetComponent<SpriteRenderer>();
            var sp = Main.instance.ResSpriteLoad("mapSubRes/mapActRes/" + key);
            itemSp.sprite = sp;
            var size = sp.bounds.size;
            itemObj.GetComponent<BoxCollider2D>().size = size;
        }
		#endregion

		#region 地图元素状态切换
		//npc任务状态发生了变化
		private void npcEventTipHandler(GEvent gEvent)
		{
			// Skipped when nothing has been placed yet; otherwise the rescan is deferred to a
			// frame task under a fixed timer key rather than run inside the event.
			if (MapItemGODic.Count == 0 || MapItemDataDic.Count == 0)
				return;

			_timerSystemService.AddFrameTask(TimerTaskKey.MapTipChange, changeTaskTip, null, 10, 1);
		}

		//活动状态发生了变化
		void actEventTipHandler(GEvent gEvent)
		{
			if (MapItemGODic.Count == 0 || MapItemDataDic.Count == 0)
				return;
			_timerSystemService.AddFrameTask(TimerTaskKey.MapActTipChange, changeActTip, null, 10, 1);
		}

		/// <summary>
		/// Rebuilds task markers for every NPC, and both task and activity markers for every
		/// interactive item, from the current task state.
		/// </summary>
		void changeTaskTip(object o)
		{
			//npc
			foreach (var npcKey in MapNPCItemKeys)
			{
				JudgeTaskTip((int)MapItemType.Npc, MapItemGODic[npcKey], MapItemDataDic[npcKey]);
			}

			//actItem
			foreach (var actKey in MapActItemKeys)
			{
				bool hasTask = JudgeTaskTip((int)MapItemType.ActItem, MapItemGODic[actKey], MapItemDataDic[actKey]);
				JudgeActTip(MapItemGODic[actKey], MapItemDataDic[actKey], hasTask);
			}
		}

		/// <summary>
		/// Only interactive items are rescanned, but their task markers are still re-evaluated
		/// first, because a task marker decides whether the activity highlight may show.
		/// </summary>
		void changeActTip(object o)
		{
			//actItem （只修改，可交互物品相关的
			foreach (var actKey in MapActItemKeys)
			{
				bool hasTask = JudgeTaskTip((int)MapItemType.ActItem, MapItemGODic[actKey], MapItemDataDic[actKey]);
				JudgeActTip(MapItemGODic[actKey], MapItemDataDic[actKey], hasTask);
			}
		}

		//地图元素状态发生了变化
		private void changeMapItemHandler(GEvent gEvent)
		{
			// Events without a MapEleVo payload, or arriving before any element is recorded, are
			// ignored.
			MapEleVo mapEleVo = gEvent.data as MapEleVo;
			if (mapEleVo == null)
				return;

			if (MapItemGODic.Count == 0 || MapItemDataDic.Count == 0)
				return;

			Debug.Log("MAP---地图元素操作---，Key：" + mapEleVo.EleKey + "，" + string.Format("Id：{0}，Type：{1}， " ,mapEleVo.EleId, mapEleVo.EleType) + 
				string.Format("操作类型：{0}， Show：{1}" ,mapEleVo.ChangeType, mapEleVo.ShowFlag));
			
			//监听的事件，可能带来msg.elekey== null 的情况，所以要加以判断
			if (!string.IsNullOrEmpty(mapEleVo.EleKey))
			{
				// Both the GameObject and the data must be found under the key; otherwise the
				// change is only logged.
				GameObject curGameObject;
				var hasGo = MapItemGODic.TryGetValue(mapEleVo.EleKey, out curGameObject);
				MapItemData curMapItemData;
				var hasItemData = MapItemDataDic.TryGetValue(mapEleVo.EleKey, out curMapItemData);
				if (hasGo && hasItemData)
				{
					changeMapItemJudge(mapEleVo, curGameObject, curMapItemData);
				}
				else
				{
					Debug.LogError("地圖中沒有对应元素，無法回應監聽事件，【MAP_ELE_CHANGE】！key:" + mapEleVo.EleKey);
				}
			}
			else
			{
				//在某些特殊情况，没有ele的key，只有id的情况下使用
				if (mapEleVo.EleId != 0)
				{
					// This is a linear scan that acts on the first element whose id and type both
					// match, so with several identical elements only one is changed.
					foreach (var cur in MapItemDataDic)
					{
						if (cur.Value.id == mapEleVo.EleId && cur.Value.type == mapEleVo.EleType)
						{
							GameObject curGameObject;
							var hasGo = MapItemGODic.TryGetValue(cur.Key, out curGameObject);
							if (!hasGo)
							{
								Debug.LogError("地图元素找到了数据，未找到gameObject，" + 
									string.Format("key：{0}，id：{1}，type：{2}", cur.Key, cur.Value.id, cur.Value.type));
								return;
							}
							// The found key is written back into the event payload so deleteItem
							// and the grid interactivity update work with it.
							mapEleVo.EleKey = cur.Key;
							changeMapItemJudge(mapEleVo, curGameObject, cur.Value);
							// Returning at once also keeps this loop from enumerating the
							// dictionary again after deleteItem has removed the entry.
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// ChangeType doubles as the new status for updataItemUI, except DELETE, which removes the
		/// element instead. ShowFlag 1 fades in and 0 hides, each also setting grid interactivity,
		/// and any other ShowFlag changes only the picture.
		/// </summary>
		void changeMapItemJudge(MapEleVo mapEleVo, GameObject itemGo, MapItemData itemData)
		{
			if (mapEleVo.ChangeType == (int)SwitchMapValue.DELETE)
			{
				deleteItem(mapEleVo.EleKey, mapEleVo.IsRemoveForever, itemGo, itemData);
				return;
			}

			//更改元素状态
			updataItemUI(itemGo, itemData, mapEleVo.ChangeType);
			if(mapEleVo.ShowFlag == 1)
			{
				//显示动画表现
				foreach (var child in itemGo.GetComponentsInChildren<Transform>(true))
				{
					// Every child, including inactive ones, fades to full alpha over 0.2 seconds;
					// hiding uses a zero duration so it takes effect at once.
					TweenAlpha.Begin(child.gameObject, 0.2f, 1f);
				}

				//更新交互状态
				if (_singleMapModel.GridDataDictionary.ContainsKey(mapEleVo.EleKey))
				{
					// Grid interactivity is switched only when the grid has an entry under the
					// same key, so visibility and clickability stay in step.
					_singleMapModel.GridDataDictionary[mapEleVo.EleKey].CanInteractive = true;
				}
			}
			else if (mapEleVo.ShowFlag == 0)
			{
				//隐藏动画表现
				foreach (var child in itemGo.GetComponentsInChildren<Transform>(true))
				{
					TweenAlpha.Begin(child.gameObject, 0f, 0f);
				}
				//更新交互状态
				if (_singleMapModel.GridDataDictionary.ContainsKey(mapEleVo.EleKey))
				{
					_singleMapModel.GridDataDictionary[mapEleVo.EleKey].CanInteractive = false;
				}
			}
		}

		/// <summary>
		/// Drops the element from the service's bookkeeping first, then updates grid and road data,
		/// and destroys the GameObject last.
		/// </summary>
		void deleteItem(string curKey, bool isRemoveForever, GameObject itemGo, MapItemData itemData)
		{
			//删除key，包括MapItemDataDic和MapItemGODic
			RemoveKey(curKey);

			// Grid data is read before it is reset, so the permanent-removal record and the
			// dungeon kill both see the original Touch and TouchId.
			if (_singleMapModel.GridDataDictionary.ContainsKey(curKey))
			{
				var gridData = _singleMapModel.GridDataDictionary[curKey];

				//顺便判断永久删除，顺便保存数据
				if (isRemoveForever)
				{
					Debug.Log("MAP ELE---永久删除元素，key：" + curKey);
					// A permanent removal saves a DbMapData record for this key with the current
					// Touch values and the flag set to true.
					_mapModel.SaveMapDbData(itemData.mapId, new DbMapData(itemData.mapId, curKey, gridData.Touch, gridData.TouchId, true));
				}

				//判断是否是副本怪物，从新计算
				if (_mapModel.curMapType == MapType.Dungeon && gridData.Touch == 1)
				{
					// In a dungeon map, removing a grid cell whose Touch is 1 counts as killing
					// the monster with its TouchId, and the sidebar is told to refresh.
					DungeonService.KillDungeonMon(gridData.TouchId);
					dispatchEvent(GlobalEvent.MAP_UPDATE_DUNGEON_SIDEBAR);
				}
				

				gridData.ResetTouch();
				gridData.ResetType();
			}
			//记录的data值得更改
			if (_singleMapModel.RoadNodesDictionary.ContainsKey(curKey))
			{
				// Marking the road node passable lets paths run through the spot the element
				// occupied.
				_singleMapModel.RoadNodesDictionary[curKey].Pass = true;
			}

			Main.instance.DestroyGO(itemGo);
		}
		#endregion

		#region 地图任务提示相关处理

		/// <summary>
		/// Searches only direct children, so tip objects must be parented directly to the item
		/// root.
		/// </summary>
		private GameObject GetChildByName(Transform transform, string childName)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                if (child.name == childName)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Asks TaskService for the mark of this NPC or interactive item and shows, creates or
        /// hides the single tip child to match. It returns true whenever any mark exists, and
        /// JudgeActTip relies on that to suppress the activity highlight.
        /// </summary>
        private bool JudgeTaskTip(int typeId, GameObject itemGo, MapItemData itemData)
        {
            MarkType hasTask = MarkType.None;
            switch (typeId)
            {
                case (int)MapItemType.Npc:
                    hasTask = _taskService.HasTask(CellType.Npc, itemData.id);
                    break;
                case (int)MapItemType.ActItem:
                    hasTask = _taskService.HasTask(CellType.ActItem, itemData.id);
                    break;
            }
            Debug.Log(string.Format("HasTask----typeId:{0}, cellId:{1}, markType:{2}", typeId, itemData.id, hasTask));

            // The tip is found by the instance name it carries after creation, so one tip object
            // is reused across rescans instead of stacking new ones.
            GameObject tipGo = GetChildByName(itemGo.transform, "MapItemTip(Clone)");
            if (hasTask == MarkType.None)
            {
                if (tipGo != null)
                {
                    tipGo.SetActive(false);
                }
                return false;
            }

            if (tipGo == null)
            {
                tipGo = AddTipGo(itemGo, typeId);
            }
            tipGo.SetActive(true);

            // The background animation is stopped first on every call, so only the Main3 and Sub3
            // marks end up animated.
            GameObject bgAniObj = tipGo.transform.Find("bgAni").gameObject;
            UISpriteAnimation bgAni = bgAniObj.GetComponent<UISpriteAnimation>();
            bgAniObj.SetActive(false);
            bgAni.Pause();

            GameObject tipSpObj = tipGo.transform.Find("tipSpObj").gameObject;
            if (hasTask == MarkType.Main1)
            {
                tipSpObj.GetComponent<UISprite>().spriteName = "tip_main1";
            }
            else if (hasTask == MarkType.Main2)
            {
                tipSpObj.GetComponent<UISprite>().spriteName = "tip_main2";

            }
            else if (hasTask == MarkType.Main3)
            {
                tipSpObj.GetComponent<UISprite>().spriteName = "tip_main3";
                bgAniObj.SetActive(true);
                bgAni.Play();
            }
            else if (hasTask == MarkType.Affair)
            {
                tipSpObj.GetComponent<UISprite>().spriteName = "tip_affair";
            }
            else if (hasTask == MarkType.Sub1)
            {
                tipSpObj.GetComponent<UISprite>().spriteName = "tip_sub1";
            }
            else if (hasTask == MarkType.Sub3)
            {
                tipSpObj.GetComponent<UISprite>().spriteName = "tip_sub3";
                bgAniObj.SetActive(true);
                bgAni.Play();
            }
            // A mark with no sprite branch keeps the previous sprite name but still counts as a
            // task.
            return true;
        }

        /// <summary>
        /// Places the tip at the item's top-right corner, 5 units above it. For example, an 80 by
        /// 60 sprite at scale 0.35 gives position (14, 15.5, 1).
        /// </summary>
        private GameObject AddTipGo(GameObject itemGo, int typeId)
        {
            GameObject tipObj = Main.instance.CreateGO("map/MapItemTip", itemGo.transform, Vector3.zero);
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            Vector3 itemObjScale = itemObj.transform.localScale;
            Vector3 itemObjSize = itemObj.GetComponent<SpriteRenderer>().sprite.bounds.size;
            tipObj.transform.localPosition = new Vector3(itemObjSize.x / 2 * itemObjScale.x, (itemObjSize.y / 2 * itemObjScale.y + 5), 1);
            return tipObj;
        }

        /// <summary>
        /// A task marker takes precedence over the activity highlight, and when there is no
        /// activity state, any earlier highlight is cleared.
        /// </summary>
        private void JudgeActTip(GameObject itemGo, MapItemData itemData, bool hasTask)
        {
            if (hasTask)
            {
                HideActItemTip(itemGo);
                return;
            }

            ActShowType actShowType = _taskService.ActItemShow(itemData.id);
            if (actShowType != ActShowType.None)
            {
                ShowActItemTip(itemGo, actShowType);
                return;
            }
            HideActItemTip(itemGo);
        }

        private void ShowActItemTip(GameObject itemGo, ActShowType actShowType)
        {
            if (actShowType == ActShowType.Outline)
            {
                // Reading .material gives this renderer its own material instance, so setting
                // _light affects only this item.
                var mat = itemGo.transform.Find("obj_item").gameObject.GetComponent<SpriteRenderer>().material;
                mat.SetFloat("_light", 1f);
            }
            else if (actShowType == ActShowType.Point)
            {
                // The Point style reuses an existing tip child, or takes one from the shared pool,
                // and then plays its sprite animation.
                GameObject tipGo = GetChildByName(itemGo.transform, "MapActItemTip(Clone)");
                if (tipGo == null)
                {
                    tipGo = AddActItemTipGo(itemGo);
                }
                tipGo.SetActive(true);
                tipGo.GetComponent<UISpriteAnimation>().Play();
            }
        }

        private void HideActItemTip(GameObject itemGo)
        {
            // Hiding always turns off the outline and returns any point tip to the pool, whichever
            // style was showing.
            var mat = itemGo.transform.Find("obj_item").gameObject.GetComponent<SpriteRenderer>().material;
            mat.SetFloat("_light", 0f);

            GameObject tipGo = GetChildByName(itemGo.transform, "MapActItemTip(Clone)");
            if (tipGo != null)
            {
                CommonObjectPool.Remove("map/MapActItemTip", tipGo);
            }
        }

        private GameObject AddActItemTipGo(GameObject itemGo)
        {
            // The tip comes from CommonObjectPool under the same path that HideActItemTip uses to
            // return it, so the two calls must stay paired.
            GameObject tipObj = CommonObjectPool.Get("map/MapActItemTip", itemGo.transform, Vector3.zero);
            GameObject itemObj = itemGo.transform.Find("obj_item").gameObject;
            Vector3 itemObjScale = itemObj.transform.localScale;
            Vector3 itemObjSize = itemObj.GetComponent<SpriteRenderer>().sprite.bounds.size;
            // The tip is placed at the same corner offset as AddTipGo, so the sprite must already
            // be set on obj_item before this runs.
            tipObj.transform.localPosition = new Vector3(itemObjSize.x / 2 * itemObjScale.x, (itemObjSize.y / 2 * itemObjScale.y + 5), 1);

            return tipObj;
        }

		#endregion
	}
}
