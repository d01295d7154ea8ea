/*
 * Runs timed progression for the roles stored in GameModel.roleVODic under keys 0 to roleIndex-1,
 * and every method reads and mutates that shared dictionary. While isRun is true, gameUpdate works
 * once every ten frames: it ticks the exp and stamina countdowns, grants exp and stamina to
 * eligible roles, expires timers in checkRoleStatus, and pushes changed roles to the server. The
 * same tick advances automatic level-ups, breakthroughs and posts for workType 100 roles. The
 * OffLine methods reuse the same grant routines, with multipliers taken from serverTime minus
 * lastTime. Detail saves go out as protobuf packets through WebSocketService, and each
 * acknowledgement is matched to the oldest queued batch in sendChangeRoleList, so acks must come
 * back in send order.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;
using Random = UnityEngine.Random;
using Math = System.Math;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
	public class RoleService : MVCSService, INetDataHandler
	{
		public static string NAME = "RoleService";
		private GameModel gameModel;
		private ConfigModel configModel;
		private JLZModel jlzModel;
		private LotDrawModel lotDrawModel;
		private WebSocketService webSocketService;
		/// <summary>
		/// Seconds left until the next exp grant. init overwrites the starting 10 with
		/// configModel.expUpTime.
		/// </summary>
		private float nowTime = 10;
		/// <summary>
		/// Seconds left until the next stamina grant. init overwrites the starting 120 with
		/// configModel.tiliUpTime.
		/// </summary>
		private float tiliNowtime = 120;
		/// <summary>
		/// gameUpdate returns at once until this is true.
		/// </summary>
		public bool isRun = false;
		/// <summary>
		/// FIFO of batches of roleVODic keys, one batch per CmdSaveRoleDetail packet sent.
		/// netDataHandler pairs the head batch with the returned DiziIds by position and then
		/// removes it.
		/// </summary>
		private List<List<int>> sendChangeRoleList = new List<List<int>>();

		/// <summary>
		/// Highest jj seen among roles with inZMDZ 0. checkRoleStatus only ever raises it. A
		/// workType 100 role may start its timed close only while its jj is below this value.
		/// </summary>
		public int CurMaxJJ;
		/// <summary>
		/// Cache of summed maximum growth per roleDataId, filled lazily by setRoleMaxData the first
		/// time checkRoleData meets that id.
		/// </summary>
		public Dictionary<int, BaseRoleDataVO> maxRoleData = new Dictionary<int, BaseRoleDataVO>();

		/// <summary>
		/// Models are fetched before the config times are read, and the service registers with
		/// WebSocketService so that netDataHandler receives packets.
		/// </summary>
		protected override void init()
		{
			gameModel = (GameModel)getModel(GameModel.NAME);
			configModel = (ConfigModel)getModel(ConfigModel.NAME);
			jlzModel = (JLZModel)getModel(JLZModel.NAME);
			lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
			webSocketService = (WebSocketService)getService(WebSocketService.NAME);
			nowTime = configModel.expUpTime;
			tiliNowtime = configModel.tiliUpTime;
			webSocketService.register(this);
		}

		/// <summary>
		/// Round-robin pointer for checkRoleData. Only one role is checked per slow tick.
		/// </summary>
		private int checkRoleIndex = 0;
		/// <summary>
		/// Frame countdown: the slow tick runs when it reaches 0 and is then reset to 10.
		/// </summary>
		private int runIndex = 0;
		/// <summary>
		/// Sum of Time.deltaTime over the frames since the last slow tick, so the countdowns follow
		/// real time even though they are decremented only every tenth frame.
		/// </summary>
		private float deltaTime = 0;
		/// <summary>
		/// Each countdown is refilled by adding its period instead of being reset, so overshoot
		/// carries over. For example, with expUpTime 10 and nowTime at -0.3, the next period starts
		/// at 9.7. Only one grant happens per slow tick, even if deltaTime covers several periods.
		/// </summary>
		protected override void gameUpdate()
		{
			if(!isRun) {
				return;
			}
			runIndex--;
			deltaTime += Time.deltaTime;
			if(runIndex <= 0) {
				runIndex = 10;
				nowTime -= deltaTime;
				if(nowTime <= 0) {
					nowTime += configModel.expUpTime;
					addExpJudge();
				}
				tiliNowtime -= deltaTime;
				if(tiliNowtime <= 0) {
					tiliNowtime += configModel.tiliUpTime;
					addTiliJudge(1);
				}
				checkRoleStatus();
				changeAllRoleHandler();
				wodiAutoTupoJudge();

				//在线检测
				if(!gameModel.isJubao)
				{
					// The pointer wraps to 0 only after it passes roleIndex, so key roleIndex
					// itself is still probed. The ContainsKey check covers that key when it is
					// absent.
					checkRoleIndex = checkRoleIndex > gameModel.roleIndex ? 0 : checkRoleIndex;
					if(gameModel.roleVODic.ContainsKey(checkRoleIndex) && gameModel.roleVODic[checkRoleIndex]!= null)
					{
						checkRoleData(gameModel.roleVODic[checkRoleIndex]);
					}
					checkRoleIndex ++;
				}
				// Cleared only after all consumers have used this tick's accumulated time.
				deltaTime = 0;
			}
		}

		public void NoticeRoleExpChange(RoleVO roleVo)
		{
			dispatchEvent(GlobalEvent.ROLE_EXP_CHANG, roleVo);
		}

		public void NoticeRoleStateChange(RoleVO roleVo)
		{
			dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
		}

		/// <summary>
		/// Indexes roleVODic directly, so a missing key throws KeyNotFoundException. Unlike the
		/// RoleVO overload, this one never dispatches DD_ROLE_LVUP_SHUXING_CHANGE.
		/// </summary>
		public RoleVO roleLvup(int key)
		{
			RoleVO roleVO = gameModel.roleVODic[key];
			gameModel.roleLvupAddData(roleVO);

			setRoleLvupType(roleVO);
			NoticeRoleStateChange(roleVO);
			return roleVO;
		}

		/// <summary>
		/// 角色升级
		/// </summary>
		public void roleLvup(RoleVO roleVO)
		{
			BaseRoleDataVO baseRoleDataVO = new BaseRoleDataVO();
			// A non-null result from roleLvupAddData is forwarded with the role in
			// DD_ROLE_LVUP_SHUXING_CHANGE. A null result skips that event but still refreshes
			// lvupType.
			baseRoleDataVO = gameModel.roleLvupAddData(roleVO);

			if (baseRoleDataVO != null) {
				RoleLvUpData roleLvUpData = new RoleLvUpData();
				roleLvUpData.baseRoleDataVO = baseRoleDataVO;
				roleLvUpData.role = roleVO;
				dispatchEvent(GlobalEvent.DD_ROLE_LVUP_SHUXING_CHANGE, roleLvUpData);
			}

			// lvupType must be recomputed after the level changes, because the all_exp threshold
			// of the new level differs.
			setRoleLvupType(roleVO);
			NoticeRoleStateChange(roleVO);
		}

		/// <summary>
		/// Nothing is granted when lastTime is 0 or negative. Otherwise the multiplier is the
		/// number of whole tiliUpTime periods spent offline. For example, 3600 s away with
		/// tiliUpTime 120 adds 30 stamina to each eligible role, capped at maxTili.
		/// </summary>
		public void OffLineAddTili()
		{
			if(gameModel.lastTime <= 0)
			{
				return;
			}
			var offLineTime = (gameModel.serverTime - gameModel.lastTime);
			var offLineBei = (int)(offLineTime / configModel.tiliUpTime);

			if(offLineBei > 0)
			{
				addTiliJudge(offLineBei);
			}
		}

		/// <summary>
		/// Eligible roles have inZMDZ 0, isDeath -1 and a workType other than 100, 200, 300 or 400.
		/// The whole multiplier is added in one step and then clamped, so tili 98 with maxTili 100
		/// and bei 5 ends at 100. A role already at or above the cap is left unchanged.
		/// </summary>
		public void addTiliJudge(int bei = 1)
		{
			var maxTili = configModel.maxTili;
			for (var i = 0; i < gameModel.roleIndex; i++)
			{
				if (gameModel.roleVODic.ContainsKey(i))
				{
					RoleVO roleVO = gameModel.roleVODic[i];
					if (roleVO != null &&
					    roleVO.inZMDZ == 0 &&
					    roleVO.isDeath == -1 &&
					    roleVO.workType != 200 &&
						roleVO.workType != 300 &&
						roleVO.workType != 400 &&
						roleVO.workType != 100
						)
					{
						if(roleVO.tili < maxTili) {
							roleVO.tili += bei;
							roleVO.tili = Math.Min(roleVO.tili, maxTili);
						}
					}
				}
			}
		}

		/// <summary>
		/// Exp is granted first so that roles can reach lvupType 2. The breakthrough pass then acts
		/// on that state, and the post catch-up runs last, after any level changes.
		/// </summary>
		public void OffLineAddExp()
		{
			if(gameModel.lastTime <= 0)
			{
				return;
			}
			addExpJudge(true);
			wodiAutoTupoJudge(true);
			wodiZhiWeiUpJudge();
		}

		/// <summary>
		/// Roles need lv above 0 and expFull 0 to gain exp. workType 100 is not excluded from that
		/// branch. A workType 100 role that is already full is not granted exp, but it is still
		/// sent through judgeWodiAutoLvup so that it can keep levelling.
		/// </summary>
		private void addExpJudge(bool bOffLine = false)
		{
			for (var i = 0; i < gameModel.roleIndex; i++)
			{
				if (gameModel.roleVODic.ContainsKey(i))
				{
					RoleVO roleVO = gameModel.roleVODic[i];
					if (roleVO != null &&
					    roleVO.inZMDZ == 0 &&
					    roleVO.isDeath == -1 &&
						roleVO.lv > 0 &&
					    roleVO.workType != 200 &&
						roleVO.workType != 300 &&
						roleVO.workType != 400
						)
					{
						if(roleVO.expFull == 0) {
							CalExp(roleVO ,bOffLine);
						}
					}

					//卧底
					if (roleVO != null &&
						roleVO.inZMDZ == 0 &&
						roleVO.isDeath == -1 &&
						roleVO.workType == 100 &&
						roleVO.expFull == 1)
					{
						judgeWodiAutoLvup(roleVO);
					}
				}
			}
		}

		/// <summary>
		/// Returns a multiplier applied to a level's base exp. For workType 100 it is (1 +
		/// tfxltp[0]/100) * wodiExpPer, so tfxltp[0] 20 with wodiExpPer 0.5 gives 0.6. For other
		/// roles the terms are summed: Currentexpadd 0.2, tfxltp[0] 10, workType 2, zhiwei below 3
		/// and a zero draw bonus give 1 + 0.2 + 0.1 - 0.4 = 0.9.
		/// </summary>
		public float GetRoleExpAdd(RoleVO curRoleVo, bool needDyAdd = true)
		{
			var expAdd = 0f;

			//卧底的修炼加成，另判断
			if (curRoleVo.workType == 100)
			{
				expAdd = (1f + curRoleVo.tfxltp[0] / 100f) * configModel.wodiExpPer;
				return expAdd;
			}

			var tuoguan_jian = 0f;
			var tfxl_jian = 0f;
			var zhiweiAdd = 0f;
			var gt500028_2Add = 0f;

			if (curRoleVo.workType == 1 || curRoleVo.workType == 2 || curRoleVo.workType == 3 || curRoleVo.workType == 4)
			{
				tuoguan_jian = 0.4f;
			}
			
			if(curRoleVo.zhiwei >= 3) {
				// Posts start at 3, so zhiwei 3 reads jobXiulianAdd[0]. The array needs an entry
				// for every post up to the highest one.
				zhiweiAdd = configModel.jobXiulianAdd[curRoleVo.zhiwei-3];
			}
			gt500028_2Add = lotDrawModel.GetLotDrawDataDefaultZero(6, new int[]{70001});

			expAdd = 1 + jlzModel.Currentexpadd + zhiweiAdd + tfxl_jian + curRoleVo.tfxltp[0] / 100f - tuoguan_jian + gt500028_2Add;
			if(needDyAdd) {
				// needDyAdd is false for offline time that the active dyExpAdd boost does not
				// cover.
				expAdd *= (curRoleVo.dyExpAdd /100 + 1);
			}
			// A negative total is replaced by 1, not by 0.
			expAdd = expAdd < 0 ? 1 : expAdd;
			return expAdd;
		}

		/// <summary>
		/// Online, one grant uses the full multiplier. Offline, the span from lastTime to
		/// serverTime is split at the moment the dyExpAdd boost ends. Example: lastTime 1000, boost
		/// ends at 2000, serverTime 5000 and expUpTime 10 give 100 grants with the boost and (4000
		/// - 1000) / 10 = 300 grants without it. Both parts are scaled by OffLineExpPer.
		/// </summary>
		private void CalExp(RoleVO curRoleVo, bool bOffLine = false)
		{
			var expAdd = 0f;
			if(!bOffLine) {
				//非离线
				expAdd = GetRoleExpAdd(curRoleVo, true);
				AddExp(curRoleVo, expAdd);
			} else {
				//离线
				var danyaoNeedTime = Math.Min(curRoleVo.expStartTime + curRoleVo.expAllTime, gameModel.serverTime) - gameModel.lastTime;
				if(danyaoNeedTime > 0) {
					expAdd = GetRoleExpAdd(curRoleVo, true);
					expAdd *= configModel.OffLineExpPer;
					var danyaoExpAddBei = (int)(danyaoNeedTime / configModel.expUpTime);
					Debug.Log(string.Format("EXP-丹药加成部分（离线得80%）, 倍数:{0}", danyaoExpAddBei));
					AddExp(curRoleVo, expAdd, danyaoExpAddBei);
				} else {
					// When the boost ended before lastTime, the difference is negative. Zeroing it
					// makes the whole offline span count as unboosted.
					danyaoNeedTime = 0;
				}
				int noDanyaoExpAddTime = (int)((gameModel.serverTime - gameModel.lastTime - danyaoNeedTime) / configModel.expUpTime);
				if(noDanyaoExpAddTime > 0) {
					Debug.Log(string.Format("EXP-serverTime:{0}, lastTime:{1}, danyaolessTime:{2}",
						gameModel.serverTime, gameModel.lastTime, danyaoNeedTime));
					Debug.Log(string.Format("EXP-无 丹药加成部分（离线得80%）, 倍数:{0}", noDanyaoExpAddTime));
					expAdd = GetRoleExpAdd(curRoleVo, false);
					expAdd *= configModel.OffLineExpPer;
					AddExp(curRoleVo, expAdd, noDanyaoExpAddTime);
				}
			}
		}

		/// <summary>
		/// bei 倍数
		/// </summary>
		/// <param name="curRoleVo"></param>
		/// <param name="expAdd"></param>
		/// <param name="bei"></param>
		public int AddExp(RoleVO curRoleVo, float expAdd = 1.0f, int bei = 1)
		{
			Debug.Log(string.Format("EXP-增加经验,name:{0}, 经验加成:{1}, 倍数:{2}",
				curRoleVo.name, expAdd, bei));
		
			var expBef = curRoleVo.exp;
			//卧底10级满了，别的弟子3级满
			int lvmax = curRoleVo.workType == 100 ? 10 : 3;
			int _ex_max = getExpMax(curRoleVo);
			for (int k = 0; k < bei; k++)
			{
				for (var i = 0; i < lvmax; i++)
				{
					var needExpSum = 0;
					for (var j = 0; j <= i; j++)
					{
						// expVODic must contain every level from lv to lv + lvmax - 1, or the
						// lookup throws.
						needExpSum += configModel.expVODic[curRoleVo.lv + j].all_exp;
					}
					if (curRoleVo.exp < needExpSum)
					{
						curRoleVo.exp += configModel.expVODic[curRoleVo.lv + i].exp * expAdd;
						break;
					}
				}
				if (curRoleVo.exp >= _ex_max)
				{
					curRoleVo.exp = _ex_max.ToFloat();
					curRoleVo.expFull = 1;
					break;
				}
				else
				{
					curRoleVo.expFull = 0;
				}
			}
			setRoleLvupType(curRoleVo);

			//卧底
			if (curRoleVo.workType == 100)
			{
				judgeWodiAutoLvup(curRoleVo);
			}
			return (int)(curRoleVo.exp - expBef);
		}

		/// <summary>
		/// Sets lvupType when exp reaches the current level's all_exp: 3 at roleMaxLv, which also
		/// sets expFull; 2 on a level that is a multiple of 10; 1 otherwise. Below the threshold it
		/// sets 0. A ready role raises a state-change event, and any other role raises an
		/// exp-change event.
		/// </summary>
		private void setRoleLvupType(RoleVO roleVo)
		{
			if (roleVo.exp >= configModel.expVODic[roleVo.lv].all_exp)
			{
				if (roleVo.lv == configModel.roleMaxLv)
				{
					roleVo.lvupType = 3;
					roleVo.expFull = 1;
				}
				else if (roleVo.lv % 10 == 0)
				{
					roleVo.lvupType = 2;
				}
				else
				{
					roleVo.lvupType = 1;
				}
				NoticeRoleStateChange(roleVo);
				return;
			}
			roleVo.lvupType = 0;
			NoticeRoleExpChange(roleVo);
		}

		/// <summary>
		/// Sums all_exp from the current level onward for up to lvmax levels, stopping after the
		/// first level divisible by 10. With lvmax 3, lv 8 sums levels 8, 9 and 10, while lv 10
		/// sums only level 10. Stored exp therefore can never pass a breakthrough level.
		/// </summary>
		private int getExpMax(RoleVO roleVo)
		{
			var exp = 0;
			int lvmax = roleVo.workType == 100 ? 10 : 3;
			for (var i = 0; i < lvmax; i++)
			{
				exp += configModel.expVODic[roleVo.lv + i].all_exp;
				if ((roleVo.lv + i) % 10 == 0)
					break;
			}
			return exp;
		}

		/// <summary>
		/// 检查弟子身上的BUFF状态
		/// </summary>
		private void checkRoleStatus()
		{
			for (var i = 0; i < gameModel.roleIndex; i++)
			{
				if (gameModel.roleVODic.ContainsKey(i) && gameModel.roleVODic[i] != null)
				{
					RoleVO roleVO = gameModel.roleVODic[i];

					if(roleVO.inZMDZ == 0 && roleVO.jj > CurMaxJJ) {
						CurMaxJJ = roleVO.jj;
					}

					if (roleVO.expAllTime != 0 && roleVO.expStartTime != 0 &&
					    roleVO.expAllTime + roleVO.expStartTime <= gameModel.serverTime)
					{
						roleVO.expAllTime = 0;
						roleVO.expStartTime = 0;
						roleVO.dyExpAdd = 0;
					}

					// isDeath 1 turns into 2 once dieForeverCDTime has passed since
					// startDieForeverCdTime.
					if (roleVO.isDeath == 1 && roleVO.startDieForeverCdTime != 0 &&
						roleVO.startDieForeverCdTime + configModel.dieForeverCDTime <= gameModel.serverTime)
					{
						roleVO.isDeath = 2;
						dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20084);
						dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
					}
					else if (roleVO.isDeath == 0 && roleVO.reLifeTime != 0 && roleVO.reLifeNeedTime != 0 &&
					         roleVO.reLifeTime + roleVO.reLifeNeedTime <= gameModel.serverTime)
					{
						roleVO.isDeath = -1;
						roleVO.deathTime = 0;
						roleVO.reLifeTime = 0;
						roleVO.reLifeNeedTime = 0;
						roleVO.startDieForeverCdTime = 0;
						dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
					}
					else if (roleVO.renmingTime != 0 && roleVO.renmingNeedTime != 0 &&
					         roleVO.renmingTime + roleVO.renmingNeedTime <= gameModel.serverTime)
					{
						roleVO.renmingTime = 0;
						roleVO.renmingNeedTime = 0;
					}
					else if (roleVO.workType == 300 && roleVO.yunYouStartTime != 0 && roleVO.yunYouNeedTime != 0 &&
					         (roleVO.yunYouStartTime + roleVO.yunYouNeedTime <= gameModel.serverTime))
					{
						// The yunYou timestamps are not cleared in this method, so the end UI is
						// requested again on each tick while the condition holds.
						CreatObjVO creatObjVO = new CreatObjVO("ui/dadian/DDYunYouEndUI", uiCanvas.transform,
							DDYunYouEndUIView.NAME, roleVO);
						dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, creatObjVO);
					}
					else if (roleVO.yunYouEndTime != 0 && roleVO.yunYouEndTime + configModel.yunYouCountdown <= gameModel.serverTime)
					{
						roleVO.yunYouEndTime = 0;
						dispatchEvent(GlobalEvent.YUNYOU_CD_END, roleVO);
					}
					else if (roleVO.workType == 100 && roleVO.wodiCaoZuoTime != 0 &&
					         roleVO.wodiCaoZuoCD != 0 &&
					         (roleVO.wodiCaoZuoTime + roleVO.wodiCaoZuoCD * 3600 <= gameModel.serverTime))
					{
						roleVO.wodiCaoZuoTime = 0;
						roleVO.wodiCaoZuoCD = 0;
						dispatchEvent(GlobalEvent.WODI_OPCD_END, roleVO);
					}
					//卧底弟子之前的事件冷却
					else if (roleVO.roleWodiEndTime != 0 &&
						roleVO.roleWodiEndTime + configModel.roleWodiCD <= gameModel.serverTime)
					{
						roleVO.roleWodiEndTime = 0;
						dispatchEvent(GlobalEvent.WODI_ROLE_CD_END, roleVO);
					}
					//口谕
					else if (roleVO.workType == 400 && roleVO.kouyaTime != 0 &&
						roleVO.kouyaTime + configModel.kouyaDieCDTime <= gameModel.serverTime) {
						roleVO.isDeath = 1;
						dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
					}
				}
			}
		}

		/// <summary>
		/// 改变所有改动过的弟子信息发送到服务器
		/// </summary>
		public void changeAllRoleHandler()
		{
			var sendRoleIndexList = new List<int>();
			for (var i = 0; i < gameModel.roleIndex; i++)
			{
				if (gameModel.roleVODic.ContainsKey(i) && gameModel.roleVODic[i] != null)
				{
					if (gameModel.roleVODic[i].isChange ||
						gameModel.roleVODic[i].baseRoleDataVO.isChange)
					{
						if (gameModel.roleVODic[i].isNew || gameModel.roleVODic[i].dbId != 0)
						{
							gameModel.roleVODic[i].isChange = false;
							gameModel.roleVODic[i].isExpChange = false;
							gameModel.roleVODic[i].baseRoleDataVO.isChange = false;
							gameModel.roleVODic[i].isNew = false;
							sendRoleIndexList.Add(i);
						}
					}
				}
			}
			if (sendRoleIndexList.Count > 0)
			{
				// The batch is queued before sending so that netDataHandler can map ack positions
				// back to these keys.
				sendChangeRoleList.Add(sendRoleIndexList);
				
				Packet pkt = new Packet();
				pkt.Command = Command.CmdSaveRoleDetail;
				var req = new ReqSaveRoleDetail();

				var cnt = sendRoleIndexList.Count;
				for (var i = 0; i < cnt; i++)
				{
					RoleVO roleVO = gameModel.roleVODic[sendRoleIndexList[i]];

					RoleBrief brief = new RoleBrief();
					brief.DiziId = roleVO.dbId;
					brief.Lv = roleVO.lv;
					brief.Exp = (int)roleVO.exp;
					brief.MenpaiId = roleVO.menPaiId;
					// The gjg and yaoyuan values are scaled by 1000 and truncated to integers, so
					// 0.0125 is sent as 12.
					brief.SldGjg = (int) (roleVO.gjgSLD*1000);
					brief.SldYy = (int) (roleVO.yaoyuanSLD*1000);
					brief.SldLd = roleVO.alchemySLD;
					brief.SldLqZb = roleVO.castingSLD;
					brief.SldLqFl = roleVO.castingFuLuSLD;

					var so = new RoleDetail();
					so.RoleId = roleVO.roleId;
					so.BriefInfo = brief;

					JsonData jsonData = new JsonData();
					// A role with lv 0 or lower is removed from the model. It is still sent, with
					// no attribute fields set. Its brief was read before the deletion.
					if (roleVO.lv > 0)
					{
						jsonData["roleDataId"] = roleVO.roleDataId;
						jsonData["name"] = roleVO.name;
						jsonData["sex"] = roleVO.sex;
						jsonData["pic"] = roleVO.pic;
						jsonData["lt"] = roleVO.lvupType;
						jsonData["zz"] = roleVO.zizhi;
						jsonData["jmsht"] = roleVO.jmsht;
						jsonData["tfid"] = roleVO.tfid;
						jsonData["wt"] = roleVO.workType;
						jsonData["wct"] = roleVO.workChildType;
						jsonData["tili"] = roleVO.tili;
						jsonData["fp"] = roleVO.fightPos;
						jsonData["iz"] = roleVO.inZMDZ;
						jsonData["izp"] = roleVO.inZMDZPos;
						jsonData["ibp"] = roleVO.inBUILDPos;
						jsonData["dyExpAdd"] = roleVO.dyExpAdd;
						jsonData["expFull"] = roleVO.expFull;
						jsonData["idh"] = roleVO.isDeath;
						jsonData["dht"] = roleVO.deathTime;
						jsonData["rlt"] = roleVO.reLifeTime;
						jsonData["rlnt"] = roleVO.reLifeNeedTime;
						jsonData["rmt"] = roleVO.renmingTime;
						jsonData["rmnt"] = roleVO.renmingNeedTime;
						jsonData["sdfCDt"] = roleVO.startDieForeverCdTime;
						jsonData["sct"] = roleVO.startCloseTime;
						jsonData["yyst"] = roleVO.yunYouStartTime;
						jsonData["yynt"] = roleVO.yunYouNeedTime;
						jsonData["yyet"] = roleVO.yunYouEndTime;
						jsonData["gfexp"] = roleVO.gfexp;
						jsonData["zw"] = roleVO.zhiwei;
						jsonData["eat"] = roleVO.expAllTime;
						jsonData["est"] = roleVO.expStartTime;
						jsonData["wdzw"] = roleVO.wodiZhiwei;
						jsonData["wdql"] = roleVO.wodiQianli;
						jsonData["wdmpId"] = roleVO.wodiMenPaiId;
						jsonData["wdczt"] = roleVO.wodiCaoZuoTime;
						jsonData["wdczcd"] = roleVO.wodiCaoZuoCD;
						jsonData["wdet"] = roleVO.roleWodiEndTime;
						jsonData["wdzwjt"] = roleVO.wdZWJudgeTime;
						jsonData["wdsct"] = roleVO.wdStartCloseTime;
						jsonData["kyt"] = roleVO.kouyaTime;
						jsonData["nHP"] = roleVO.nowHp;
						jsonData["tpGL"] = roleVO.tupoGL;
						jsonData["tpBaseGL"] = roleVO.tupoBaseGL;
						jsonData["tpLowerGL"] = roleVO.tupoLowerGL;

						jsonData["tipo"] = roleVO.baseRoleDataVO.tipo;
						jsonData["gengu"] = roleVO.baseRoleDataVO.gengu;
						jsonData["speed"] = roleVO.baseRoleDataVO.speed;
						jsonData["shenshi"] = roleVO.baseRoleDataVO.shenshi;
						jsonData["jiyuan"] = roleVO.baseRoleDataVO.jiyuan;
						jsonData["meili"] = roleVO.baseRoleDataVO.meili;
						jsonData["gjg"] = roleVO.baseRoleDataVO.gjg;
						jsonData["yaoyuan"] = roleVO.baseRoleDataVO.yaoyuan;
						jsonData["alchemy"] = roleVO.baseRoleDataVO.alchemy;
						jsonData["casting"] = roleVO.baseRoleDataVO.casting;
						jsonData["gtSkillAdd"] = roleVO.gtSkillAdd;
						jsonData["sklen"] = 0;
						
						jsonData["gjgShengChanSldLv"] = roleVO.gjgShengChanSldLv;
						jsonData["yaoyuanShengChanSldLv"] = roleVO.yaoyuanShengChanSldLv;
						jsonData["castingSldLv"] = roleVO.castingSldLv;
						jsonData["alchemySldLv"] = roleVO.alchemySldLv;
						jsonData["FuluSldLv"] = roleVO.FuluSldLv;
						jsonData["jobtil"] = roleVO.castChenghao;
						jsonData["ldtil"] = roleVO.alchemyChenghao;
						jsonData["fltil"] = roleVO.fuluChenghao;
						jsonData["gtgfIndex"] = roleVO.selectGTGFIndex;

						// Learned lists are sent as comma-joined "id_level" pairs, so a gt with id
						// 3 and nowChong 2 becomes "3_2".
						jsonData["learnGt"] = string.Join(",", getLearnGtSaveList(roleVO.learnGtList).ToArray());
						jsonData["learnSkill"] = string.Join(",", getLearnSkillSaveList(roleVO.learnSkillList).ToArray());
						// Slot arrays are sent as comma-joined ids, with -1 for an empty slot. For
						// example, [gt 5, empty] becomes "5,-1".
						jsonData["gtArr"] = string.Join(",", getGtArrSaveData(roleVO.gtArr));
						jsonData["skillArr0"] = string.Join(",", getSkillArrSaveData(roleVO.skillArr0));
						jsonData["skillArr1"] = string.Join(",", getSkillArrSaveData(roleVO.skillArr1));
						jsonData["skillArr2"] = string.Join(",", getSkillArrSaveData(roleVO.skillArr2));
					}
					else
					{
						gameModel.deleteRole(sendRoleIndexList[i]);
					}

					string jsonStr = jsonData.ToJson();
					var result = Regex.Unescape(jsonStr); //解码
					so.Attrib = result;
					req.Roles.Add(so);
				}

				var body = req.ToByteArray();
				pkt.Body = ByteString.CopyFrom(body);

				var data = pkt.ToByteArray();
				webSocketService.sendMsg(data);
			}

			var sendRoleIndex = new List<int>();
			for (var j = 0; j < gameModel.roleIndex; j++)
			{
				if (gameModel.roleVODic.ContainsKey(j) && gameModel.roleVODic[j] != null && gameModel.roleVODic[j].isExpChange)
				{
					if (gameModel.roleVODic[j].isNew || gameModel.roleVODic[j].dbId != 0)
					{
						gameModel.roleVODic[j].isExpChange = false;
						gameModel.roleVODic[j].isNew = false;
						sendRoleIndex.Add(j);
					}
				}
			}

			if (sendRoleIndex.Count > 0)
			{
				Packet pkt = new Packet();
				pkt.Command = Command.CmdSaveRoleBrief;
				var req = new ReqSaveRoleBrief();
				var cnt = sendRoleIndex.Count;
				for (var i = 0; i < cnt; i++)
				{
					RoleVO roleVO = gameModel.roleVODic[sendRoleIndex[i]];
					RoleBrief brief = new RoleBrief();
					brief.DiziId = roleVO.dbId;
					brief.Lv = roleVO.lv;
					brief.Exp = (int)roleVO.exp;
					brief.MenpaiId = roleVO.menPaiId;
					brief.SldGjg = (int) (roleVO.gjgSLD*1000);
					brief.SldYy = (int) (roleVO.yaoyuanSLD*1000);
					brief.SldLd = roleVO.alchemySLD;
					brief.SldLqZb = roleVO.castingSLD;
					brief.SldLqFl = roleVO.castingFuLuSLD;
					req.Roles.Add(brief);
				}

				var body = req.ToByteArray();
				pkt.Body = ByteString.CopyFrom(body);

				var data = pkt.ToByteArray();
				webSocketService.sendMsg(data);
			}
		}

		public void changeRoleHandler(int key)
		{
		}

		public void changeAnyRoleHandler(int[] keyArr)
		{
		}

		/// <summary>
		/// Only CmdSaveRoleDetail acks are handled. DiziIds are assigned by position to the keys in
		/// the oldest queued batch, so this depends on one ack per request, arriving in send order.
		/// Keys whose role was removed in the meantime are skipped.
		/// </summary>
		public void netDataHandler(Packet pkt)
		{
			Command cmd = pkt.Command;
			switch (cmd)
			{
				case Command.CmdSaveRoleDetail:
					var ack = AckSaveRoleDetail.Parser.ParseFrom(pkt.Body);
					for (var i = 0; i < ack.DiziIds.Count; i++)
					{
						var key = sendChangeRoleList[0][i];
						if (gameModel.roleVODic.ContainsKey(key) && gameModel.roleVODic[key] != null)
						{
							gameModel.roleVODic[key].dbId = ack.DiziIds[i];
						}
					}
					sendChangeRoleList.RemoveAt(0);
					break;
			}
		}

		private List<string> getLearnGtSaveList(List<gt> gtList)
		{
			List<string> resultList = new List<string>();
			for (var i = 0; i < gtList.Count; i++)
			{
				var data = gtList[i].id + "_" + gtList[i].nowChong;
				resultList.Add(data);
			}
			return resultList;
		}

		private List<string> getLearnSkillSaveList(List<skill> skillList)
		{
			List<string> resultList = new List<string>();
			for (var i = 0; i < skillList.Count; i++)
			{
				var data = skillList[i].id + "_" + skillList[i].skillLv;
				resultList.Add(data);
			}
			return resultList;
		}

		/// <summary>
		/// Keeps slot positions: a null slot becomes -1, so the array length equals the slot count.
		/// </summary>
		private int[] getGtArrSaveData(gt[] gtArr)
		{
			int[] dataArr = new int[gtArr.Length];
			for (var i = 0; i < gtArr.Length; i++)
			{
				if (gtArr[i] != null)
				{
					dataArr[i] = gtArr[i].id;
				}
				else
				{
					dataArr[i] = -1;
				}
			}
			return dataArr;
		}

		private int[] getSkillArrSaveData(skill[] skillArr)
		{
			int[] dataArr = new int[skillArr.Length];
			for (var i = 0; i < skillArr.Length; i++)
			{
				if (skillArr[i] != null)
				{
					dataArr[i] = skillArr[i].id;
				}
				else
				{
					dataArr[i] = -1;
				}
			}
			return dataArr;
		}

		/// <summary>
		/// ----------------卧底 相关代码 ----------------
		/// </summary>
		/// <param name="roleVo"></param>
		private void judgeWodiAutoLvup(RoleVO roleVo)
		{
			if (roleVo.lvupType == 1)
			{
				roleLvup(roleVo);
				Debug.Log("wd----卧底自动升级，变成：【"+roleVo.lv+"】级。");
				judgeWodiAutoLvup(roleVo);
			}
		}
		/// <summary>
		/// Works in two phases. A role at lvupType 2 first stamps wdStartCloseTime, and only while
		/// its jj is below CurMaxJJ. Once TupoArr[jj].time * 60 seconds have passed since that
		/// stamp, it attempts the breakthrough. Requiring jj below 9 keeps the TupoArr index in
		/// range.
		/// </summary>
		private void wodiAutoTupoJudge(bool bOffLine = false)
		{
			for (var i = 0; i < gameModel.roleIndex; i++)
			{
				if (gameModel.roleVODic.ContainsKey(i))
				{
					RoleVO roleVO = gameModel.roleVODic[i];
					if (roleVO != null &&
					    roleVO.inZMDZ == 0 &&
					    roleVO.isDeath == -1 && 
						roleVO.workType == 100 &&
						roleVO.lvupType == 2 &&
					    roleVO.jj < 9
					)
					{
						var closeTime = configModel.TupoArr[roleVO.jj].time * 60;
						if(roleVO.wdStartCloseTime <= 0 && roleVO.jj < CurMaxJJ) {
							roleVO.wdStartCloseTime = (int) gameModel.serverTime;
							Debug.Log("wd----卧底开始闭关");
						}else if(roleVO.wdStartCloseTime > 0 && roleVO.wdStartCloseTime + closeTime <= gameModel.serverTime) {
							wodiAutoTupo(roleVO, bOffLine);
						}
					}
				}
			}
		}

		/// <summary>
		/// wdStartCloseTime is cleared first, so either outcome needs a new close period before the
		/// next attempt. On success, the role levels up and gets one post attempt. On failure, it
		/// drops 1 to 3 levels, because the integer Random.Range excludes its maximum of 4, and
		/// then runs roleLvup once.
		/// </summary>
		private void wodiAutoTupo(RoleVO roleVo, bool bOffLine = false)
		{
			Debug.Log("wd----卧底开始突破----");
			roleVo.wdStartCloseTime = 0;
			//突破概率：弟子基础概率*(1-突破概率降低总概率)+天赋加成+5%
			if(isTupoSucess(roleVo)) {
				roleLvup(roleVo);
				wodiAutoZhiWeiUp(roleVo);
				Debug.Log("wd----卧底突破成功，变成：【" + roleVo.lv + "】级。");
			} else {
				var timesDown = Random.Range(1, 4);
				for (var i = 0; i < timesDown; i++)
				{
					gameModel.roleLvDownReduceData(roleVo);
				}

				Debug.Log("wd----卧底突破失败 降了【"+ timesDown +"】级，变成：【" + roleVo.lv + "】级。");
				roleLvup(roleVo);
				Debug.Log("wd----卧底降级后执行自动升级逻辑");
			}
		}

		/// <summary>
		/// The +1 makes the upper base bound inclusive. Example: baseGL 60, tupoLowerGL 20 and
		/// tfxltp[1] 10 give round(60 * 0.8 + 10 + 5) = 63. The roll covers 1 to 100 and must be
		/// strictly below 63, so 62 of 100 outcomes succeed.
		/// </summary>
		private bool isTupoSucess(RoleVO roleVO)
		{
			TupoVO tupoVO = configModel.TupoArr[roleVO.jj];
			var baseGL = Random.Range(tupoVO.baseGLArr[0], tupoVO.baseGLArr[1] + 1);
			var tianfugl_baseGL = roleVO.tfxltp[1];
			var otheradd = 5;
			var zonggl = Mathf.RoundToInt(baseGL * (100 - roleVO.tupoLowerGL) / 100f + tianfugl_baseGL + otheradd);
			var suijishu = Random.Range(1, 101);
			Debug.Log($"wd----卧底突破-- 基础概率{baseGL}，降低概率{roleVO.tupoLowerGL}，天赋加成{tianfugl_baseGL}，另加的概率{otheradd}，总概率{zonggl}，随机数{suijishu}");
			Debug.Log("wd----卧底突破-- 突破概率：弟子基础概率*(1-突破概率降低总概率)+天赋加成+5%");

			if(suijishu < zonggl) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Catch-up applies only to wodiQianli 2 and 3, with wdZWJudgeCD1 and wdZWJudgeCD2 as their
		/// periods. Each whole period since wdZWJudgeTime gives one post attempt, stopping at the
		/// first false result. Example: 25000 s elapsed with a 10000 s period gives 2 attempts and
		/// a 5000 s remainder.
		/// </summary>
		private void wodiZhiWeiUpJudge()
		{
			for (var i = 0; i < gameModel.roleIndex; i++)
			{
				if (gameModel.roleVODic.ContainsKey(i))
				{
					RoleVO roleVO = gameModel.roleVODic[i];
					if (roleVO != null &&
						roleVO.inZMDZ == 0 &&
						roleVO.isDeath == -1 &&
						roleVO.workType == 100 && 
						roleVO.wdZWJudgeTime > 0)
					{
						if (roleVO.wodiQianli == 2 || roleVO.wodiQianli == 3)
						{
							var realPassTime = (int)gameModel.serverTime - roleVO.wdZWJudgeTime;
							var cdTime = configModel.wdZWJudgeCD1;
							if (roleVO.wodiQianli == 2) {
								cdTime = configModel.wdZWJudgeCD1;
							} else if (roleVO.wodiQianli == 3) {
								cdTime = configModel.wdZWJudgeCD2;
							}
							var cdTimes = realPassTime / cdTime;
							var cdLeft = realPassTime % cdTime;

							bool bUpSomeTime = false; 
							for (var k = 0; k < cdTimes; k++)
							{
								bUpSomeTime = true;
								if(!wodiAutoZhiWeiUp(roleVO)) {
									break;
								}
							}
							//补足CD时间
							if(bUpSomeTime && roleVO.wdZWJudgeTime > 0) {
								// Each attempt stamps wdZWJudgeTime with serverTime. Subtracting
								// the remainder backdates it, so the partial period already served
								// still counts toward the next attempt.
								roleVO.wdZWJudgeTime -= cdLeft;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 卧底职位提升判断
		/// </summary>
		public bool wodiAutoZhiWeiUp(RoleVO roleVo)
		{
			Debug.Log($"卧底：{roleVo.name}, 卧底潜力：{roleVo.wodiQianli}, 卧底职位：{roleVo.wodiZhiwei}");
			//如果卧底弟子的卧底职位满级, 不再进行卧底升职判断
			if (roleVo.wodiZhiwei == 9 || roleVo.wodiZhiwei >= roleVo.jj) {
				roleVo.wdZWJudgeTime = 0;
				return false;
			}
			//如果当日升级过，不再操作
			if (roleVo.wodiQianli == 1 && roleVo.wdZWJudgeTime < 0) {
				return false;
			}
			if (JudgeWDSZ(roleVo))
			{
				roleVo.wodiZhiwei++;
				roleVo.wdZWJudgeTime = (int)gameModel.serverTime;
				Debug.Log(roleVo.name + ": -- 卧底职位提升 -- :" + roleVo.wodiZhiwei);
				
				var achievementService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
				achievementService.WodiZhiweiAchievement(roleVo);
				return true;
			}

			if (roleVo.wodiQianli == 1) {
				roleVo.wdZWJudgeTime = -1;
				return false;
			}

			roleVo.wdZWJudgeTime = (int)gameModel.serverTime;
			return true;
		}
		
		/// <summary>
		/// The table value is a percentage, and multiplying by 100 turns it into hundredths of a
		/// percent. A value of 12.5 becomes 1250 and succeeds when the 1 to 10000 roll is at most
		/// 1250, a 12.5% chance.
		/// </summary>
		public bool JudgeWDSZ(RoleVO roleVo)
		{
			int wodiSZZW = roleVo.wodiZhiwei + 1;
			int gl = Math.Round((double)(getWodiSZGl(wodiSZZW, roleVo.zizhi, roleVo.wodiQianli) * 100f), 0).ToInt32();
			int seed = Random.Range(1, 10001);
			Debug.Log($"WD---卧底升职判定--name:{roleVo.name}, jj:{roleVo.jj}, zizhi:{roleVo.zizhi}, " +
				$"wodiQianli:{roleVo.wodiQianli}, wodiZhiwei:{roleVo.wodiZhiwei}, 晋升概率:{gl}, 随机数：{seed}");
			if (seed <= gl)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Scans the table linearly for the target post. A post outside 1 to 9, or one that is not
		/// in the table, returns 0. Any zizhi and potential pair not listed below, such as zizhi 1
		/// with potential 3, also returns 0, so that promotion roll always fails.
		/// </summary>
		public float getWodiSZGl(int wodiSZZW, int zizhi, int wdQianli)
		{
			WodiZhiweiVO wodiZhiweiVo = null;
			foreach (var vo in configModel.WodiZhiweiArr.Values)
			{
				if (vo.zhiwei == wodiSZZW) {
					wodiZhiweiVo = vo;
					break;
				}
			}

			if (wodiSZZW <= 0 || wodiSZZW > 9 || wodiZhiweiVo == null) {
				Debug.Log($"WD---卧底升职的概率  获取异常！！ --- 卧底升职的职位 = {wodiSZZW}");
				return 0;
			}

			var gl = 0f;
			if (zizhi == 1 && wdQianli == 1)
				gl = wodiZhiweiVo.N_1;
			else if (zizhi == 1 && wdQianli == 2)
				gl = wodiZhiweiVo.N_2;
			else if (zizhi == 2 && wdQianli == 1)
				gl = wodiZhiweiVo.R_1;
			else if (zizhi == 2 && wdQianli == 2)
				gl = wodiZhiweiVo.R_2;
			else if (zizhi == 2 && wdQianli == 3)
				gl = wodiZhiweiVo.R_3;
			else if (zizhi == 3 && wdQianli == 1)
				gl = wodiZhiweiVo.SR_1;
			else if (zizhi == 3 && wdQianli == 2)
				gl = wodiZhiweiVo.SR_2;
			else if (zizhi == 3 && wdQianli == 3)
				gl = wodiZhiweiVo.SR_3;
			else if (zizhi == 4 && wdQianli == 1)
				gl = wodiZhiweiVo.SSR_1;
			else if (zizhi == 4 && wdQianli == 2)
				gl = wodiZhiweiVo.SSR_2;
			else if (zizhi == 4 && wdQianli == 3)
				gl = wodiZhiweiVo.SSR_3;
			else if (zizhi == 5 && wdQianli == 2)
				gl = wodiZhiweiVo.SP_2;
			else if (zizhi == 5 && wdQianli == 3)
				gl = wodiZhiweiVo.SP_3;
			Debug.Log($"WD---获取卧底升职的概率 --- 卧底升职的职位 = {wodiSZZW}, zizhi = {zizhi}, wdQianli = {wdQianli}, gl = {gl}");
			return gl;
		}

		/// <summary>
		/// 制作确保加载的属性上限
		/// </summary>
		/// <param name="roleID"></param>
		private void setRoleMaxData(int roleID)
		{
			RoleVO baseRoleVo = configModel.baseRoleVODic[roleID];
			BaseRoleDataVO sumRoleDataVo = new BaseRoleDataVO();
			sumRoleDataVo.tipo = 0;
			sumRoleDataVo.gengu = 0;
			sumRoleDataVo.speed = 0;
			sumRoleDataVo.shenshi = 0;
			sumRoleDataVo.jiyuan = 0;
			sumRoleDataVo.meili = 0;
			sumRoleDataVo.gjg = 0;
			sumRoleDataVo.yaoyuan = 0;
			sumRoleDataVo.alchemy= 0;
			sumRoleDataVo.casting = 0;

			BaseRoleDataVO[] maxGrowRoleDataVOArr = baseRoleVo.maxGrowRoleDataVOArr;
			BaseRoleDataVO[] maxDJGrowRoleDataVOArr = baseRoleVo.maxDJGrowRoleDataVOArr; 
			for (var i = 0; i < 100; i ++)
			{
				if(i % 10 == 0 && i != 0) {
					sumRoleDataVo.tipo += maxDJGrowRoleDataVOArr[i / 10 - 1].tipo;
					sumRoleDataVo.gengu += maxDJGrowRoleDataVOArr[i / 10 - 1].gengu;
					sumRoleDataVo.speed += maxDJGrowRoleDataVOArr[i / 10 - 1].speed;
					sumRoleDataVo.shenshi += maxDJGrowRoleDataVOArr[i / 10 - 1].shenshi;
				} else {
					sumRoleDataVo.tipo += maxGrowRoleDataVOArr[i / 10].tipo;
					sumRoleDataVo.gengu += maxGrowRoleDataVOArr[i / 10].gengu;
					sumRoleDataVo.speed += maxGrowRoleDataVOArr[i / 10].speed;
					sumRoleDataVo.shenshi += maxGrowRoleDataVOArr[i / 10].shenshi;
				}
			}

			maxRoleData[roleID] = sumRoleDataVo;
		}

		/// <summary>
		/// Compares each of four stats with the role's maxBaseRoleDataVO plus the summed maximum
		/// growth. Any stat over its limit sets gameModel.isJubao, which stops all further checks
		/// in gameUpdate. It then builds a memo of the role name followed by " key:value " pairs
		/// and a CheatReport packet of Type 2.
		/// </summary>
		private void checkRoleData(RoleVO roleVo)
		{
			Dictionary<string, int> checkedItemStr = new Dictionary<string, int>();
			BaseRoleDataVO baseItemVo = roleVo.baseRoleDataVO;

			// Returning before the cache fill matters, because setRoleMaxData indexes
			// baseRoleVODic and would throw on an empty dictionary.
			if(configModel.baseRoleVODic.Count == 0) {
				return;
			}
			if(!maxRoleData.ContainsKey(roleVo.roleDataId)) {
				setRoleMaxData(roleVo.roleDataId);
			}

			if (baseItemVo.tipo > roleVo.maxBaseRoleDataVO.tipo + maxRoleData[roleVo.roleDataId].tipo)
			{
				checkedItemStr["tipo"] = baseItemVo.tipo;
			}
			if (baseItemVo.gengu > roleVo.maxBaseRoleDataVO.gengu + maxRoleData[roleVo.roleDataId].gengu)
			{
				checkedItemStr["gengu"] = baseItemVo.gengu;
			}
			if (baseItemVo.speed > roleVo.maxBaseRoleDataVO.speed + maxRoleData[roleVo.roleDataId].speed)
			{
				checkedItemStr["speed"] = baseItemVo.speed;
			}
			if (baseItemVo.shenshi > roleVo.maxBaseRoleDataVO.shenshi + maxRoleData[roleVo.roleDataId].shenshi)
			{
				checkedItemStr["shenshi"] = baseItemVo.shenshi;
			}

			if(checkedItemStr.Count != 0)
			{
				gameModel.isJubao = true;
				var itemStr = "";
				var name = roleVo.name;
				foreach (KeyValuePair<string, int> keyValuePair in checkedItemStr)
				{
					var strFormate = " {0}:{1} ";
					strFormate = string.Format(strFormate, keyValuePair.Key, keyValuePair.Value);
					itemStr += strFormate;
				}

				itemStr = name + itemStr;
				Debug.Log("角色属性异常------" + itemStr);
				Packet pkt = new Packet(){ Command = Command.CmdCheatReport};
				CheatReport req = new CheatReport(){ Type = 2, Memo = itemStr};
				var body = req.ToByteArray();
				pkt.Body = ByteString.CopyFrom(body);
				var data = pkt.ToByteArray();
			}
		}
	}
}
