/*
 * Holds the player's session state: profile fields, three currencies, server time and an index
 * with a logging setter. The currency setters change state only when the value really differs;
 * then they set isWealthChange and dispatch GlobalEvent.MONEY_CHANGE through the Dispatcher
 * singleton. Helper methods fetch ConfigModel through getModel to filter jinglian rows and pick
 * item icons. They also split item counts into display slots numbered by the shared Tag counter,
 * and set NGUI sprite avatars.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;

namespace HotFix_XXGame.models{	
	public class GameModel:MVCSModel
	{
		public static string NAME = "GameModel";
		public string nickName = "";
		public int sex =0;
		public string mpName="";
		public string headPic="";

		public int FriendMaxPoint =40;
		public string PlayerUserID ="";
		public string PlayerPassword ="";
		public static bool isPhone = true;
		public GameModel(){}

		private int _rmb = 0;
		private int _money = 0;

		public int loginDays = 0;

		private int _friendPoint = 0;


		public int UID = 0;
		public int Insider { get; private set; }

		public void SetInsider(int insider)
		{
			Insider = insider;
		}

		/// <summary>
		/// Assigning the current value is a no-op with no event; isWealthChange is only ever set to
		/// true here, never cleared.
		/// </summary>
		public int rmb{
			get
			{
				return _rmb;
			}
			set
			{
				if (value != _rmb)
				{
					_rmb = value;
					isWealthChange = true;
					Dispatcher.getInstance().dispatchEvent(GlobalEvent.MONEY_CHANGE);
				}
			}
		}
		public int money{
			get
			{
				return _money;
			}
			set
			{
				if (_money != value)
				{
					_money = value;
					isWealthChange = true;
					Dispatcher.getInstance().dispatchEvent(GlobalEvent.MONEY_CHANGE);
				}
			}
		}
		
		/// <summary>
		/// Only the upper bound is enforced: with FriendMaxPoint 40, setting 55 stores 40, and a
		/// later set to 45 clamps to 40 again and returns without an event.
		/// </summary>
		public int FriendPoint{
			get
			{
				return _friendPoint;
			}
			set
			{
				if (value > FriendMaxPoint)
				{
					value = FriendMaxPoint;
                }
                if (value == _friendPoint){
                    return;
                }
				_friendPoint = value;
				isWealthChange = true;
				Dispatcher.getInstance().dispatchEvent(GlobalEvent.MONEY_CHANGE);
			}
		}

		public bool isJubao;
		public int nowRealYDIndex = 0;

		public double serverTime = 0;
		public double clientTime = 0;
		/// <summary>
		/// Convert.ToInt32 rounds the double to the nearest integer (halves to even) and throws
		/// OverflowException outside the int range.
		/// </summary>
		public int CurrentServerTime { get { return System.Convert.ToInt32(serverTime); } }
		public int lastTime { get; set; }

		private int m_nowYDIndex = 0;
		public List<int> nowYDmaterialIndex = new List<int>();
		public int nowYDIndex {
			get {
				return m_nowYDIndex;
			}
			set{
				Debug.Log(string.Format("set realIndex{0} YDindex {1} val {2}",nowRealYDIndex,m_nowYDIndex,value));
				m_nowYDIndex=value;
			}
		}

		public float DaDianTime { get; set; }
		public float MapTime { get; set; }
		public int TimeAddType { get; set; }
		public float DayTime { get; set; }

		public void addMoney(int num){
			money += num;
		}
		/// <summary>
		/// Two setter calls: with money 5, subtracting 8 first stores -3 and dispatches, then
		/// stores 0 and dispatches again.
		/// </summary>
		public void subtractMoney(int num){
			money -= num;
			money = money<0 ? 0 : money;
		}

		public bool isWealthChange;
		/// <summary>
		/// Walks keys 1 through Count, so jinglianDic must use contiguous keys starting at 1; a gap
		/// throws KeyNotFoundException.
		/// </summary>
		public List<jinglian> GetJinglianDetailByType(int type){
			List<jinglian> result = new List<jinglian>();
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			for (int i = 1; i <= configModel.jinglianDic.Count; i++) {
				if (configModel.jinglianDic[i].type == type) {
					result.Add(configModel.jinglianDic[i]);

				}
			}
			return result;
		}
		public List<jinglian> GetJinglianDetailByClassify(int type)
		{
			List<jinglian> result = new List<jinglian>();
			ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
			for (int i = 1; i <= configModel.jinglianDic.Count; i++)
			{
				if (configModel.jinglianDic[i].classify == type)
				{
					result.Add(configModel.jinglianDic[i]);
				}
			}
			return result;
		}
		/// <summary>
		/// Splits each item's count into slots of at most maxAdd: num 25 with maxAdd 10 gives 10,
		/// 10, 5. A given ItemVOToNum replaces num as the count and must contain every item, or the
		/// lookup throws; items with num 0 are skipped either way.
		/// </summary>
		public List<BaseItemData> GetSlotItemDatas(IEnumerable<ItemVO> itemVos,Dictionary<ItemVO,int> ItemVOToNum = null) {
			List<BaseItemData> datas = new List<BaseItemData>();
			foreach (var item in itemVos) {
				if (ItemVOToNum !=null && ItemVOToNum[item] == 0) {
					continue;
				}
				if (item.num != 0)
				{
					int njj = ItemVOToNum == null ? item.num : ItemVOToNum[item];
					while (njj > item.maxAdd)
					{
						njj -= item.maxAdd;
						datas.Add(new BaseItemData()
						{
							inParentTag = Tag++,
							backpackItemType = BackpackItemType.None,
							data = item,
							showNum = item.maxAdd
						});
						// Without this break a non-positive maxAdd would never shrink njj and the
						// loop would not end.
						if (item.maxAdd <= 0) {
							UnityEngine.Debug.Log("堆叠数小于等于0!");
							break;
						}
						if (njj <= 0) {
							UnityEngine.Debug.Log("物品数小于等于0!");
							break;
						}
					}
					datas.Add(new BaseItemData()
					{
						inParentTag = Tag++,
						backpackItemType = BackpackItemType.None,
						data = item,
						showNum = njj
					});
				}
			}
			return datas;
		}
		/// <summary>
		/// Shared slot counter that keeps rising across calls; nothing in this class resets it.
		/// </summary>
		public int Tag = 0;	
		public void SetAvatar(FriendInfo friendInfo,UnityEngine.GameObject go)
		{
			int index = (int)friendInfo.Sex;
			SetAvatarUtil(index, go);
		}
		public void SetAvatar(ChatVo chatVo, UnityEngine.GameObject go)
		{
			int index = chatVo.Sex;
			SetAvatarUtil(index,go);
		}
		public void SetAvatar(ChatUserInfo chatUserInfo, UnityEngine.GameObject go)
		{
			SetAvartarByAvartarTitle(chatUserInfo.Avatar, go);
		}
		/// <summary>
		/// Index 1 or 2 selects a head sprite; any other value hides the object, yet it is still
		/// resized and scaled to half.
		/// </summary>
		private void SetAvatarUtil(int index,UnityEngine.GameObject go)
		{
			string[] icons = { "", "head_1", "head_2"};
			if (index > 0 && index < icons.Length)
			{
				go.SetActive(true);
				go.GetComponent<UISprite>().spriteName = icons[index];
			}else {
				go.SetActive(false);
			}
			go.GetComponent<UISprite>().MakePixelPerfect();
			go.GetComponent<UnityEngine.Transform>().localScale = UnityEngine.Vector3.one * 0.5f;
		}
		private void SetAvartarByAvartarTitle(string Avartar, UnityEngine.GameObject go)
		{
			go.SetActive(true);
			go.GetComponent<UISprite>().spriteName = Avartar;
			go.GetComponent<UISprite>().MakePixelPerfect();
			go.GetComponent<UnityEngine.Transform>().localScale = UnityEngine.Vector3.one * 0.5f;
		}


		/// <summary>
		/// Types 1000 to 1399 map through other tables: 1000 or 1300 through gtDic by gtId, 1100 or
		/// 1200 through skillDic by gfId. Other types in that range, such as 1250, leave the icon
		/// unchanged.
		/// </summary>
		public void SetIcon(UnityEngine.GameObject obj, int id) {
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			ItemVO vo = configModel.ItemVODic[id];
			if (vo.type / 1000 == 1 && vo.type < 1400) {
				if (vo.type == 1000 || vo.type == 1300) {
					gt temp = configModel.gtDic[vo.gtId];
					ChangeAtlasAndSprite.ChangeGtIcon(obj, temp);
				}else if (vo.type == 1100 || vo.type == 1200) {
					skill temp = configModel.skillDic[vo.gfId];
					ChangeAtlasAndSprite.ChangeFajueIcon(obj, temp);
				}
			}else {
				ChangeAtlasAndSprite.ChangeItemVOIcon(obj, vo);
			}
		}
	}
}
