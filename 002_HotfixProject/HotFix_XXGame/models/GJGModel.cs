/*
 * Holds the runtime state of one production building: its level, the power assigned to each line,
 * each line's storage level and capacity, and which lines are open. initFirstData must run first;
 * it loads the server snapshot, fills the per-line dictionaries from config, credits output for
 * the time elapsed since the last tick and refreshes red points. timeUpGetPro then adds output for
 * each tick, scaled by the multiplier from calAdd, which depends on assigned roles, and feeds
 * skill experience back to those roles. Item counts are never cached here: proDic re-reads them
 * from the item service on every call.
 */
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
namespace HotFix_XXGame.models{	
	public class GJGModel:MVCSModel{		
		public static string NAME = "GJGModel";	
		public GJGModel(){}		
		private LotDrawModel lotDrawModel{
			get{return (LotDrawModel)getModel(LotDrawModel.NAME);}
		}

		private NewItemService _newItemService
		{
			get { return (NewItemService)MVCSBaseData.serviceDic[NewItemService.NAME]; }
		}
		/// <summary>
		/// Building level; it selects the GJGLvupVODic row for total power and for the next
		/// upgrade's costs, and decides which lines are open.
		/// </summary>
		public int lv = 1;
		/// <summary>
		/// Line id to its storage level; the level selects the capacity row in GJGWhLvupVODicDic.
		/// </summary>
		public Dictionary<int,int> whLvDic = new Dictionary<int, int>();
		/// <summary>
		/// Line id to whether lv has reached that line's build_lv; rebuilt by openLine.
		/// </summary>
		public Dictionary<int,bool> openLineDic = new Dictionary<int, bool>();
		/// <summary>
		/// Line id to the power assigned to it; the sum over lines plus proPowLess equals proPow as
		/// long as changes go through changeProPow.
		/// </summary>
		public Dictionary<int,int> proPowDic = new Dictionary<int, int>();
		/// <summary>
		/// Line id to the item count at which the line stops producing.
		/// </summary>
		public Dictionary<int,int> proFullDic = new Dictionary<int, int>();
		/// <summary>
		/// Reverse of the config mapping, from item id to line id, used to turn cost item ids into
		/// line ids.
		/// </summary>
		public Dictionary<int,int> itemIdForProId = new Dictionary<int, int>();
			
		/// <summary>
		/// Maps each line id 1..gjgMaxLine to the item its config row produces. If the player owns
		/// none of that item, one is added with count 0 so every line has an entry, so calling this
		/// can create items. The dictionary is built anew on every call, so loops that call it
		/// repeatedly redo all the lookups.
		/// </summary>
		public Dictionary<int,ItemVO> proDic(){
			Dictionary<int,ItemVO> values =new Dictionary<int, ItemVO> ();
			ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
			NewItemModel itemModel = (NewItemModel)getModel(NewItemModel.NAME);
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				int itemId = configModel.GJGProductsVODic[i].item_id;
				ItemVO temp = _newItemService.GetFirstItemVoByItemId(itemId);
				if (temp == null) {
					temp = _newItemService.AddItem(itemId,0,false)[0];
				}
				values.Add(i,temp);
			}
			return values;
		}
		/// <summary>
		/// Same keys as proDic, with each item's current count as the value.
		/// </summary>
		public Dictionary<int,int> proNumDic(){
			Dictionary<int, int> values = new Dictionary<int, int> ();
			foreach (var temp in proDic()) {
				values.Add(temp.Key,temp.Value.num);
			}
			return values;
		}
		public float add = 1;
		/// <summary>
		/// The first role found with workType 1 and workChildType 0, or null; the role list is
		/// scanned again on every read.
		/// </summary>
		public RoleVO firstRole{
			get{   
				Dictionary<string,RoleVO> roleDic = ((NewRoleModel)getModel(NewRoleModel.NAME)).DDRoles;	
				foreach (var temp in roleDic.Values) {
					if (temp.workType==1&&temp.workChildType==0) {
						return temp;
					}
				}
				return null;
			}		
		}
		/// <summary>
		/// Roles with workType 1 keyed by their non-zero workChildType; when two roles share a
		/// child type the one enumerated later wins. A new dictionary is built on each read.
		/// </summary>
		public Dictionary<int,RoleVO> inRoleDic{
			get{
				NewRoleModel roleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
				Dictionary<int,RoleVO> temp = new Dictionary<int, RoleVO>();
				foreach (var t in roleModel.DDRoles.Values) {
					if (t.workType==1&&t.workChildType!=0) {
						temp[t.workChildType] = t;
					}
				}
				return temp;
			}
		}
		public void initFirstData(BuildingProductInfo toClient_GjgInfo){
			GameModel gameModel = (GameModel)getModel(GameModel.NAME);
			ConfigModel configModel =(ConfigModel) getModel(ConfigModel.NAME);
			lv = toClient_GjgInfo.Lv;
			// Number of whole production periods missed while offline; it is later passed to
			// timeUpGetPro as the output multiplier.
			int reduceNum = 0;
			// LastProductTime 0 means no production is recorded yet, so a full period is scheduled
			// and nothing is credited.
			if (toClient_GjgInfo.LastProductTime == 0) {
				if (firstRole!=null||isHasRole()) {
					nextTimeLess = configModel.gjgNextTime;
				}else {
					isNormal = false;
					nextTimeLess = configModel.gjgNextTime * 2;
				}
			}else {
				// Example with gjgNextTime 30 and a role assigned: 95 elapsed gives reduceNum 95 /
				// 30 = 3 and nextTimeLess 30 - 95 % 30 = 25; with no role the period is 60, giving
				// 1 and 60 - 35 = 25.
				int overTime =(int)gameModel.serverTime - toClient_GjgInfo.LastProductTime;
				if (firstRole != null||isHasRole()) {
					reduceNum = overTime / configModel.gjgNextTime;
					nextTimeLess = 30 - overTime % configModel.gjgNextTime;
				} else {
					isNormal = false;
					reduceNum = overTime / (configModel.gjgNextTime * 2);
					nextTimeLess = 60 - overTime % (configModel.gjgNextTime * 2);
				}
			}
			// Total assignable power comes from the level row; openLine must run after lv is set.
			proPow = configModel.GJGLvupVODic[lv].pro_pow;
			openLine();
			// Defaults for every line: no power, level 1, and the level-1 capacity; lines present
			// in the server data overwrite these below.
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				itemIdForProId[configModel.GJGProductsVODic[i].item_id] = i;
				proPowDic[i] = 0;
				whLvDic[i] = 1;
				proFullDic[i] = configModel.GJGWhLvupVODicDic[i][whLvDic[i]].res;
			}
			int sum = 0;
			// Each server line is keyed by Pid, which must be a line id present in the config
			// tables.
			for (int i = 0 ; i < toClient_GjgInfo.ProductLines.Count; i++) {
				int id = toClient_GjgInfo.ProductLines[i].Pid;
				proPowDic[id] = toClient_GjgInfo.ProductLines[i].Power;
				whLvDic[id] = toClient_GjgInfo.ProductLines[i].Lv;
				proFullDic[id] = configModel.GJGWhLvupVODicDic[id][whLvDic[id]].res;
				sum += toClient_GjgInfo.ProductLines[i].Power;
			}
			// Whatever the server lines do not use stays free for changeProPow.
			proPowLess = proPow - sum;
			// add must be ready before offline output is credited; it is computed again afterwards
			// because timeUpGetPro can raise role levels.
			calAdd();
			// Offline output is granted only when some role is assigned.
			if (firstRole!=null||isHasRole()) {
				timeUpGetPro(reduceNum);
			}
			calAdd();
			JudgeOverflow();
		}
		/// <summary>
		/// Turns item ids into line ids through itemIdForProId; it needs initFirstData to have
		/// filled that map and throws for an item that is no line's product.
		/// </summary>
		public int[] getProIdArr(int[] itemIdArr){
			int len = itemIdArr.Length;
			int[] res = new int[len];
			for (int i = 0; i < len; i++) {
				res[i] = itemIdForProId[itemIdArr[i]];
			}
			return res;
		}
		/// <summary>
		/// Item ids produced by lines that are not open yet, in openLineDic enumeration order.
		/// </summary>
		public int[] getCloseRes(){
			List<int> res = new List<int>();
			foreach (var temp in openLineDic) {
				if (temp.Value==false) {
					res.Add(temp.Key);
				}
			}
			int[] closeRes = new int[res.Count];
			for (int i = 0; i < res.Count; i++) {
				closeRes[i] = proDic()[res[i]].itemId;
			}
			return closeRes;
		}

		/// <summary>
		/// True when inRoleDic has any entry, that is, some workType 1 role has a non-zero child
		/// type.
		/// </summary>
		public bool isHasRole(){
			foreach (var temp in inRoleDic) {
				if (temp.Value!=null) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Cost of raising the building to lv + 1, or null at gjgMaxLv. bq_rmb is the share of rmb
		/// still owed for missing items: with needs [10, 20], holdings [4, 30] and rmb 100, ok = 4
		/// + 20 = 24 of 30, so bq_rmb = round(0.2 * 100) = 20. A surplus of one item does not
		/// offset a shortage of another.
		/// </summary>
		public LvupNeedVO needBuildLvup(){
			GameModel gameModel = (GameModel)getModel (GameModel.NAME);
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			if (lv >= configModel.gjgMaxLv) {
				Debug.Log ("超出等级上限");
				return null;
			}
			LvupNeedVO res = new LvupNeedVO();
			res.proIdArr = getProIdArr(configModel.GJGLvupVODic[lv + 1].proIdArr);
			res.proNumArr = configModel.GJGLvupVODic[lv + 1].proNumArr;
			res.rmb = configModel.GJGLvupVODic[lv + 1].rmb;
			int len = res.proIdArr.Length;
			res.hasProNumArr = new int[len];

			int all = 0;
			int ok = 0;
			for (int i = 0; i < len; i++) {
				all += res.proNumArr[i];
				res.hasProNumArr[i] = proDic()[res.proIdArr[i]].num;
				if (res.hasProNumArr[i] < res.proNumArr[i]) {
					ok += res.hasProNumArr[i];
				}else {
					ok += res.proNumArr[i];
				}
			}
			res.bq_rmb = (int)System.Math.Round((1d - (float)ok / (float)all) * res.rmb);
			res.has_rmb = gameModel.rmb;
			return res;
		}
		/// <summary>
		/// Reads the count of each product listed in jinglianDic[jlID]; with type 1 it also deducts
		/// each needed amount. haveNum holds the counts read before the deduction.
		/// </summary>
		public JingLianNeedVO needJingLian(int jlID, int type){
			GameModel gameModel = (GameModel)getModel (GameModel.NAME);
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			JingLianNeedVO res = new JingLianNeedVO ();
			res.id = configModel.jinglianDic [jlID].pro_id;
			res.needNum = configModel.jinglianDic [jlID].pro_num;
			int len = configModel.jinglianDic [jlID].pro_id.Length;
			res.haveNum = new int[len];
			for (int i = 0; i < len; i++) {
				res.haveNum [i] = _newItemService.GetCountByItemId(res.id [i]);
				if (type == 1) {
					_newItemService.ReduceItemByItemId(res.id[i],res.needNum[i]);
				}
				
			}
			return res;
		}
		/// <summary>
		/// Same cost summary as needBuildLvup, for raising line id's storage level to the next row
		/// of GJGWhLvupVODicDic; null at gjgMaxWhLv.
		/// </summary>
		public LvupNeedVO needWhLvup(int id){
			GameModel gameModel = (GameModel)getModel (GameModel.NAME);
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			if (whLvDic [id] >= configModel.gjgMaxWhLv) {
				Debug.Log ("超出等级上限");
				return null;
			}
			LvupNeedVO res = new LvupNeedVO();
			res.proIdArr = getProIdArr(configModel.GJGWhLvupVODicDic[id][whLvDic[id] + 1].proIdArr);
			res.proNumArr = configModel.GJGWhLvupVODicDic[id][whLvDic[id] + 1].proNumArr;
			res.rmb = configModel.GJGWhLvupVODicDic[id][whLvDic[id] + 1].rmb;
			int len = res.proIdArr.Length;
			res.hasProNumArr = new int[len];

			int all = 0;
			int ok = 0;
			for (int i = 0; i < len; i++) {
				all += res.proNumArr[i];
				res.hasProNumArr[i] = proDic()[res.proIdArr[i]].num;
				if (res.hasProNumArr[i] < res.proNumArr[i]) {
					ok += res.hasProNumArr[i];
				}else {
					ok += res.proNumArr[i];
				}
			}
			res.bq_rmb = (int)System.Math.Round((1d - (float)ok / (float)all) * res.rmb);
			res.has_rmb = gameModel.rmb;
			return res;
		}

		/// <summary>
		/// A line is open once lv reaches its build_lv, so this must run again after lv changes.
		/// </summary>
		public void openLine(){
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				if (lv >= configModel.GJGProductsVODic[i].build_lv) {
					openLineDic[i] = true;
				}else {
					openLineDic[i] = false;
				}
			}
		}
		/// <summary>
		/// Starts from 1; the first role adds 45% of its bonus and each role at keys
		/// 1..gjgMaxRoleIn adds 25%. The bonus is 0.8 * lv / 100 + sldZhi * gjg / 100, with sldZhi
		/// = (lv / 10) / 10 + 0.1 using integer division first: lv 25 and gjg 50 give sldZhi 0.3
		/// and bonus 0.35, so the first role adds 0.1575.
		/// </summary>
		public void calAdd(){
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			add = 1;
			if (firstRole!=null) {
				float sldZhi =(firstRole.gjgShengChanSldLv/10)/10.0f+0.1f;
				add += (0.8f * firstRole.gjgShengChanSldLv / 100 + sldZhi * firstRole.gjg / 100) * 0.45f;
			}
			
			for (int i =1; i <= configModel.gjgMaxRoleIn; i++) {
				if (inRoleDic.ContainsKey (i)&&inRoleDic[i]!=null) {
					float sldZhi = (inRoleDic[i].gjgShengChanSldLv / 10) / 10.0f + 0.1f;
					add += (0.8f * inRoleDic[i].gjgShengChanSldLv / 100 + sldZhi * inRoleDic[i].gjg / 100) * 0.25f;
				}
			}
			Debug.Log (string.Format("庚金谷add{0}",add));
		}
		/// <summary>
		/// Runs one production pass with output multiplied by bei, which initFirstData sets to the
		/// number of missed periods. A lot value of type 40000 raises bei on every line; type 40003
		/// raises only the multiplier of the line matching the lot's ResourceType when its building
		/// is GJG.
		/// </summary>
		public void timeUpGetPro(float bei = 1){
			float dSLDBei =bei;
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			LotValue v = lotDrawModel.GetCurrentLotValue (3);
			if (v != null) 
			{
				if (v.type == 40000)
				{
					bei += v.value;
				}
				else if (v.type == 40003) 
				{
					dSLDBei += v.value;
				}
			}
			// Snapshot, so the loop does not rebuild the dictionary on every access.
			Dictionary<int,RoleVO> inRoleDic = this.inRoleDic;
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				float temp;
				if (v!= null && v.type == 40003 && lotDrawModel.BulidingType == BulidingTypeId.GJG && lotDrawModel.ResourceType == i)
				{
					temp = dSLDBei;
				}
				else
				{
					temp = bei;
				}
				// Base output per period: power 3, gigChanchuNum 10 and add 1.2 give round(36) =
				// 36.
				int dPro = (int)Mathf.Round(proPowDic[i] * configModel.gigChanchuNum[i - 1] * add);
				int oldNum = proDic()[i].num;
				// Full lines and lines with no output are skipped and give no experience.
				if (proDic()[i].num >= proFullDic[i]) {
					Debug.Log("该条线已满"+proDic()[i].name);
					continue;
				}
				if (dPro==0) {
					continue;
				}
				// Example: 36 base output at multiplier 3 adds 108.
				proDic()[i].num += System.Convert.ToInt32(dPro*temp);
				// The count is clamped to capacity, and experience counts only what was actually
				// stored, capacity minus the old count.
				if (proDic()[i].num > proFullDic[i]) {
					proDic()[i].num = proFullDic[i];
					if (proFullDic[i] - oldNum > 0)
					{
						if (firstRole != null && firstRole.gjgShengChanSldLv < 100)
						{
							float j = (proFullDic[i] - oldNum)* configModel.gjgSLDzhi[i - 1];
							firstRole.gjgSLD += j;
							// A level-up needs enough experience for the next level and a jj at
							// least the djj of the current level, or of level 1 when at 0. If jj
							// falls short, experience is held at the threshold; at most one level
							// is gained per pass.
							if (firstRole.gjgSLD >= configModel.shengchanSLDDic[firstRole.gjgShengChanSldLv + 1].neeExp)
							{
								int zhi = 0;
								if (firstRole.gjgShengChanSldLv == 0)
								{
									zhi = 1;
								}
								else {
									zhi = firstRole.gjgShengChanSldLv;
								}
								if (configModel.shengchanSLDDic[zhi].djj <= firstRole.jj)
								{
									firstRole.gjgSLD = firstRole.gjgSLD - configModel.shengchanSLDDic[firstRole.gjgShengChanSldLv + 1].neeExp;
									firstRole.gjgShengChanSldLv += 1;
								}
								else
								{
									firstRole.gjgSLD = configModel.shengchanSLDDic[firstRole.gjgShengChanSldLv + 1].neeExp;
								}
							}
						}

						// Same experience rule for the assigned roles.
						for (int u = 0; u <= configModel.gjgMaxRoleIn; u++)
						{
							if (inRoleDic.ContainsKey(u) && inRoleDic[u] != null && inRoleDic[u].gjgShengChanSldLv < 100)
							{
								float j = (proFullDic[i] - oldNum)* configModel.gjgSLDzhi[i - 1];
								inRoleDic[u].gjgSLD += j;
								if (inRoleDic[u].gjgSLD >= configModel.shengchanSLDDic[inRoleDic[u].gjgShengChanSldLv + 1].neeExp)
								{
									int zhi = 0;
									if (inRoleDic[u].gjgShengChanSldLv == 0)
									{
										zhi = 1;
									}
									else {
										zhi = inRoleDic[u].gjgShengChanSldLv;
									}
									if (configModel.shengchanSLDDic[zhi].djj <= inRoleDic[u].jj)
									{
										inRoleDic[u].gjgSLD = inRoleDic[u].gjgSLD - configModel.shengchanSLDDic[inRoleDic[u].gjgShengChanSldLv + 1].neeExp;
										inRoleDic[u].gjgShengChanSldLv += 1;
									}
									else
									{
										inRoleDic[u].gjgSLD = configModel.shengchanSLDDic[inRoleDic[u].gjgShengChanSldLv + 1].neeExp;
									}
								}
								Debug.Log("庚金谷--弟子gjgSLD" + inRoleDic[u].gjgSLD + "等级" + inRoleDic[u].gjgShengChanSldLv + "Sldzhi对应" + configModel.gjgSLDzhi[i - 1]);
							}
						}
					}
				}else {
					// Unclamped case: experience is the full output times the line's gjgSLDzhi
					// factor.
					float j = (dPro * temp) * configModel.gjgSLDzhi[i - 1];
					if (firstRole != null && firstRole.gjgShengChanSldLv < 100)
					{
						firstRole.gjgSLD += j;
						if (firstRole.gjgSLD >= configModel.shengchanSLDDic[firstRole.gjgShengChanSldLv + 1].neeExp)
						{
							int zhi = 0;
							if (firstRole.gjgShengChanSldLv == 0)
							{
								zhi = 1;
							}
							else {
								zhi = firstRole.gjgShengChanSldLv;
							}
							if (configModel.shengchanSLDDic[zhi].djj <= firstRole.jj)
							{
								firstRole.gjgSLD = firstRole.gjgSLD - configModel.shengchanSLDDic[firstRole.gjgShengChanSldLv + 1].neeExp;
								firstRole.gjgShengChanSldLv += 1;
							}
							else
							{
								firstRole.gjgSLD = configModel.shengchanSLDDic[firstRole.gjgShengChanSldLv + 1].neeExp;
							}
						}
					}

					for (int u = 0; u <= configModel.gjgMaxRoleIn; u++)
					{
						if (inRoleDic.ContainsKey(u) && inRoleDic[u] != null && inRoleDic[u].gjgShengChanSldLv < 100)
						{
							inRoleDic[u].gjgSLD += j;
							if (inRoleDic[u].gjgSLD >= configModel.shengchanSLDDic[inRoleDic[u].gjgShengChanSldLv + 1].neeExp)
							{
								int zhi = 0;
								if (inRoleDic[u].gjgShengChanSldLv == 0)
								{
									zhi = 1;
								}
								else {
									zhi = inRoleDic[u].gjgShengChanSldLv;
								}
								if (configModel.shengchanSLDDic[zhi].djj <= inRoleDic[u].jj)
								{
									inRoleDic[u].gjgSLD = inRoleDic[u].gjgSLD - configModel.shengchanSLDDic[inRoleDic[u].gjgShengChanSldLv + 1].neeExp;
									inRoleDic[u].gjgShengChanSldLv += 1;
								}
								else
								{
									inRoleDic[u].gjgSLD = configModel.shengchanSLDDic[inRoleDic[u].gjgShengChanSldLv + 1].neeExp;
								}
							}
							Debug.Log("没满庚金谷--弟子gjgSLD" + inRoleDic[u].gjgSLD + "等级" + inRoleDic[u].gjgShengChanSldLv + "Sldzhi对应" + configModel.gjgSLDzhi[i - 1]);
						}
					}
				}
			}
			(MVCSBaseData.serviceDic[GJGService.NAME] as GJGService).sendBuildMsg();
			// Counts may have reached capacity during this pass, so red points are refreshed last.
			JudgeOverflow();
		}
		/// <summary>
		/// Adds a GJG red point for each full line and removes it for the others, keyed by line id.
		/// </summary>
		private void JudgeOverflow()
		{
			ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
			RedPointService redPointService = (RedPointService)MVCSBaseData.serviceDic[RedPointService.NAME];
			Dictionary<int, bool> temp = new Dictionary<int, bool>();
			for (int i = 1; i <= configModel.gjgMaxLine; i++)
			{
				temp.Add( i, proDic()[i].num >= proFullDic[i]);
			}
			foreach (var item in temp)
			{
				if (item.Value)
				{
					redPointService.AddRedPoint(RedPointType.GJG, item.Key.ToString());
				}else
				{
					redPointService.RemoveRedPoint(RedPointType.GJG, item.Key);
				}
			}
		}
		/// <summary>
		/// Output per period for line id; the isNormal argument, not the field, doubles the result
		/// when true.
		/// </summary>
		public int getProNum(int id,bool isNormal){
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			if (isNormal == true) {
				return (int)Mathf.Round (proPowDic [id] * configModel.gigChanchuNum [id - 1]*2 * add);
			} else {
				return (int)Mathf.Round (proPowDic [id] * configModel.gigChanchuNum [id - 1] * add);
			}
			
		}

		/// <summary>
		/// Countdown to the next production tick, in the same units as gjgNextTime.
		/// </summary>
		public float nextTimeLess = 0;
		/// <summary>
		/// Power not assigned to any line; changeProPow keeps it between 0 and proPow.
		/// </summary>
		public int proPowLess = 0;
		public int proPow = 0;
		/// <summary>
		/// Cleared by initFirstData when no role is assigned, which doubles the tick period.
		/// </summary>
		public bool isNormal = true; 

		/// <summary>
		/// Sets line id's power to num and moves the difference to or from proPowLess. Returns 0 on
		/// success or no change, 1 for a negative num, 2 if free power is short, 3 if freeing would
		/// exceed proPow. With proPow 10, 3 free and the line at 2, num 6 needs 4 &gt; 3, so it
		/// returns 2 and nothing changes.
		/// </summary>
		public int changeProPow(int id,int num){
			if (num < 0) {
				return 1;
			}
			if (proPowDic[id] < num) {
				int dV = num-proPowDic[id];
				if (proPowLess < dV ) {
					return 2;
				}else {
					proPowDic[id] = num;
					proPowLess -= dV;
				}
			}else if (proPowDic[id] > num) {
				int dV = proPowDic[id] - num;
				if (proPowLess + dV > proPow) {
					return 3;
				}else {
					proPowDic[id] = num;
					proPowLess += dV;
				}
			}
			return 0;
		}
		/// <summary>
		/// Item id to remaining room on its line: capacity minus count, or 0 for closed or full
		/// lines.
		/// </summary>
		public Dictionary<int,int> CanAddCount(){
			Dictionary<int,int> result = new Dictionary<int, int>();
			ConfigModel configModel =(ConfigModel)getModel(ConfigModel.NAME);
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				int itemId = proDic()[i].itemId;
				int temp;
				if (openLineDic[i]) {
					if (proDic()[i].num >= proFullDic[i]) {
						temp = 0;
					}else {
						temp = proFullDic[i] - proDic()[i].num;
					}
				}else {
					temp = 0;
				}
				result.Add(itemId,temp);
			}
			return result;
		}
	}
}
