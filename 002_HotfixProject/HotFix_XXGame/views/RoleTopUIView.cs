/*
 * Drives the overhead display for one combatant in a fight: name label, HP and action bars, buff
 * and debuff icons, floating text, and the HP bookkeeping applied when hits or heals land. init
 * binds the view to the role GameObject passed in as data and reads its ID and RoleVO from
 * FightingService. The handlers registered in OnRegister ignore any broadcast that is not for that
 * ID. Damage, heal and gauge texts go into the Messages queue, which gameUpdate drains one entry
 * at a time, while the bars refresh every third update. When the role's FIGHT_TCZD event arrives,
 * the panel fades out and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
	public class RoleTopUIView : MVCSView
	{
		public new static string NAME = "RoleTopUIView";
		private HotFix_XXGame.models.ConfigModel configModel;
		private HotFix_XXGame.models.GameModel gameModel;
		private HotFix_XXGame.services.FightingService fightingService;
		private HotFix_XXGame.services.FightingRunTypeService fightingRunTypeService;
		/// <summary>
		/// Pending floating-text entries for this role; piaozi dequeues at most one whenever the
		/// Isstaring throttle is off.
		/// </summary>
		public Queue<RoleTop> Messages;
		private bool Isstaring;
		/// <summary>
		/// Stays -1 until init runs, and gameUpdate does nothing while it is negative.
		/// </summary>
		private int ID = -1;
		private GameObject obj;

		private HotFix_XXGame.models.vo.RoleVO roleVO;

		/// <summary>
		/// Fade-out countdown in updates; a nonzero value also stops showJLT from refreshing the
		/// action bar.
		/// </summary>
		private int removeNum;
		private int tempdepth;
		/// <summary>
		/// Set when the role reaches zero HP with a positive iszs value; it delays the real death
		/// until swDJS has counted down.
		/// </summary>
		private bool isSWDJS;
		public bool iszslive;
		private UIPanel m_UIPanel;
		private int runIndex;
		private float swdjs;
		int number;

		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<RoleTopUIView>();
		}

	
		/// <summary>
		/// Must run after data holds the role's GameObject, because the ID, the RoleVO and the head
		/// offset all come from it.
		/// </summary>
		public override void init()
		{
		
			gameModel = (HotFix_XXGame.models.GameModel)getModel(HotFix_XXGame.models.GameModel.NAME);
			fightingService = (HotFix_XXGame.services.FightingService)getService(HotFix_XXGame.services.FightingService.NAME);
			fightingRunTypeService = (HotFix_XXGame.services.FightingRunTypeService)getService(HotFix_XXGame.services.FightingRunTypeService.NAME);
			
			m_UIPanel = GetComponent<UIPanel>();
			transform.localPosition = Vector3.zero;

			
			obj = (GameObject)data;
			
			ID = obj.GetComponent<RoleView>().ID;
			roleVO = this.fightingService.roleList[ID];
			configModel = (HotFix_XXGame.models.ConfigModel)getModel(HotFix_XXGame.models.ConfigModel.NAME);
			
			Messages = new Queue<RoleTop>();

			// Role ids above 1000 show the monster name, and all others show the character name.
			objDic["obj_RoleName"].GetComponent<UILabel>().text = roleVO.roleId > 1000?roleVO.mon_name:roleVO.name;
			setPos();

			// The HP bar starts at 1 and the action bar at 0; gameUpdate later overwrites both
			// from the role's live values.
			setSliderMoveFW("hp", -86, 0);
			setSliderPos("hp", 1);
		
			setSliderMoveFW("jlt", -86, 0);
			setSliderPos("jlt", 0);

		}

		public override int depth()
		{
			return 0;
		}

		private void setPos()
		{
			// Keeps the panel above the role; the vertical offset grows in proportion to the
			// role's picHeight.
			transform.localPosition = obj.transform.localPosition + new Vector3(0f, 0.39076376f*roleVO.picHeight, 0f);
        }

		/// <summary>
		/// Each listener added here has a matching removal in OnRemove, so a destroyed view stops
		/// receiving fight events.
		/// </summary>
		public override void OnRegister()
		{
			addEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_HURT_OR_ADDHP, fightHurtOrAddHPHandler);
			addEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_TCZD, fightTCZDHandler);
			addEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_BUF_ADD, Creatbuf);
			addEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_DEBUF_ADD, CreatDebuf);
			addEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_ADDMESSGETOQUEUE, AddmessageToQueue);
			addEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_SHOW_BDJN, CreatNotmoveZi);
			addEventListener(HotFix_XXGame.globals.GlobalEvent.FIGH_JLZADDORLOW, CreatNotmoveaAddjlzZi);
		}
		/// <summary>
		/// Only entries whose id matches this role are queued; all other views receive the same
		/// broadcast and discard it.
		/// </summary>
		private void AddmessageToQueue(GEvent evt)
		{
			RoleTop play = (RoleTop)evt.data;
			if(play.id == ID)
			Messages.Enqueue(play);
		}

		public override void OnRemove()
		{
			removeEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_HURT_OR_ADDHP, fightHurtOrAddHPHandler);
			removeEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_TCZD, fightTCZDHandler);
			removeEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_DEBUF_ADD, CreatDebuf);
			removeEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_BUF_ADD, Creatbuf);
			removeEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_ADDMESSGETOQUEUE, AddmessageToQueue);
			removeEventListener(HotFix_XXGame.globals.GlobalEvent.FIGHT_SHOW_BDJN, CreatNotmoveZi);
			removeEventListener(HotFix_XXGame.globals.GlobalEvent.FIGH_JLZADDORLOW, CreatNotmoveaAddjlzZi);
		}
		private void CreatDebuf(GEvent evt)
		{
			models.vo.debuf DBF = (models.vo.debuf)evt.data;
			if(DBF._ID == ID)
			{
				// Creates a debuff icon under the buff grid and then repositions the grid so the
				// new icon takes a slot.
				dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/fighting/bufdebuficon", objDic["obj_buff_Grid"].transform, DebuffView.NAME, DBF));
				objDic["obj_buff_Grid"].GetComponent<UIGrid>().Reposition();
			}
		}

		private void Creatbuf(GEvent evt)
        {
			models.vo.buf buf = (models.vo.buf)evt.data;
			if(buf._ID == ID)
			{
				dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/fighting/bufdebuficon", objDic["obj_buff_Grid"].transform, BuffView.NAME, buf));
				objDic["obj_buff_Grid"].GetComponent<UIGrid>().Reposition();
			}
		}

		//战斗停止
		private void fightTCZDHandler(GEvent evt){
			// This event is also raised by this view's own death handling, so a death starts the
			// fade here.
			if((int)evt.data == ID){
				removeNum = 20;
			}
		}

		/// <summary>
		/// Called once per gameUpdate; 20 steps of 0.05 take the panel alpha down by 1.0 before the
		/// GameObject is destroyed.
		/// </summary>
		private void remove(){
			if(removeNum > 0){
				removeNum --;
				UIPanel ui = GetComponent<UIPanel>();
                ui.alpha -= 0.05f;
                if(removeNum == 0){
					GameObject.Destroy(this.gameObject);
				}
			}
		}

		/// <summary>
		/// Applies this role's share of a hit or heal that FightingService has already computed.
		/// gjType chooses the id list and the value and type dictionaries: 0 normal attack, 1
		/// counter, 2 the xtgj attack, 3 buff and debuff ticks. Any other value leaves idList
		/// empty, so nothing happens. The dictionaries are shared service state, and each entry is
		/// consumed as it is handled.
		/// </summary>
		private void fightHurtOrAddHPHandler(GEvent evt){
			List<int> idList = new List<int>();
			Dictionary<int, List<int>> dic = new Dictionary<int, List<int>>();
			Dictionary<int, List<int>> dicType = new Dictionary<int, List<int>>();
			HotFix_XXGame.services.HurtOrAddHpEventData hpData = (HotFix_XXGame.services.HurtOrAddHpEventData)evt.data;
			int gjType = hpData.gjType;
			int fgwatt = hpData._attID;
			RoleTop roleTops = new RoleTop();
			switch(gjType){
			case 0:
				// For a normal attack, the defIDList ids come first, so an index i below
				// defIDList.Count marks a direct defender; the counter check later relies on this.
				idList.AddRange(fightingService.defIDList);
				idList.AddRange(fightingService.tempDefIDList);
				dic = fightingService.hurtDic;
				dicType = fightingService.hurtTypeDic;
				break;
			case 1:
				idList.AddRange(fightingService.tempFJDefIDList);
				idList.Add(fightingService.attID);
				dic = fightingService.fjHurtDic;
				dicType = fightingService.fjHurtTypeDic;
				break;
			case 2:
				idList.AddRange(fightingService.tempXTGJDefIDList);
				idList.Add(fightingService.tragetID);
				dic = fightingService.xtgjHurtDic;
				dicType = fightingService.xtgjHurtTypeDic;
				break;
			case 3://buff调用攻击的内容以及类型
				idList.AddRange(fightingService.bufAndDebufIDList);
				dic = fightingService.bufAndDebufHurtDic;
				dicType = fightingService.bufAndDebufHurtTypeDic;
				break;
			}

			for(int i = 0,len=idList.Count; i < len; i++)
			{
				// Only the first matching id is handled, because the break after the inner loop
				// ends the outer loop.
				if(idList[i] == ID && dicType.ContainsKey(ID))
				{
					// j never advances: each pass reads index 0, and the RemoveAt calls at the end
					// of the body shrink both lists until the type list is empty.
					for(int j = 0; j < dicType[ID].Count; j--,j++)
					{

						roleTops = new RoleTop();
						roleTops.obj = obj;
						roleTops.roleVO = roleVO;
						// Debuff damage that arrives through a buff or debuff tick is shown as
						// type 0.
						if(dicType[ID][j] == (int) models.enums.FightHurtType.GZ_DEBUF && gjType == 3)
						{
							roleTops.type = 0;
						}else{
							roleTops.type = dicType[ID][j];
						}

						if(roleTops.type < (int) models.enums.FightHurtType.HF_HP)
						{

							// A value of 0 below the heal type counts as a dodge. It shows a
							// static dodge text right away instead of queuing it, unless isTGZD is
							// set.
							if(dic[ID][j] == 0)//闪避 字体层
							{
								roleTops.obj = obj;
								roleTops.type = (int) models.enums.FightHurtType.WZ_SHANBI;
								roleTops.id = ID;
								roleTops.Ismove = false;
								roleTops.roleVO = roleVO;
								if(!fightingService.isTGZD)
								{
									dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/fighting/WenziPanel", uiCanvas.transform, PiaoziUIView.NAME, roleTops));
								}
							}
							else//伤害层
							{
								roleTops.content = "-" + dic[ID][j];
								int DYshild = dic[ID][j];
								models.vo.buf buf = roleVO.fightTempDataVO.getHDBuf();
								// A shield buff absorbs damage first. For example, a 120 hit on a
								// 50 shield leaves DYshild at 70 and the shield at 0, while an 80
								// shield would drop to -40 and DYshild to 0.
								if (buf != null)
								{
									if(DYshild < buf.addhd)
									{
										buf.addhd -= DYshild;
										DYshild = 0;
									}else{
										Debug.Log("护盾被打破**********");
										DYshild -= buf.addhd;
										buf.addhd = 0;
										// When the broken shield has key 117 and the attacker is
										// known, which fgwatt being -1 rules out, runTypeEGZS runs
										// with the attacker and this role.
										if(buf.Key == 117 && fgwatt!=-1)
										{
											fightingRunTypeService.runTypeEGZS(this.fightingService.roleList[fgwatt], this.fightingService.roleList[ID]);
										}
									}
								}
								this.Messages.Enqueue(roleTops);

								// During the delayed-death countdown, the hit text is still queued
								// but HP is not touched, and the whole handler exits.
								if(isSWDJS){
									return;
								}

								roleVO.fightTempDataVO.nowHp -= dic[ID][j];
								// Zero or below runs the death hooks, then tries the rescue cases
								// in this order: iscanrelive revival, the wsjswl state, a single
								// tfsefs revival, and the iszs delayed death. Real death happens
								// only if none of them applies.
								if(roleVO.fightTempDataVO.nowHp <= 0)
								{
									//战斗流程  阵亡
									fightingRunTypeService.runTypeZMYJ(roleVO);
									fightingRunTypeService.runTypeDYSW(roleVO);
									if(roleVO.fightTempDataVO.iscanrelive > 0)
									{
										Debug.Log(roleVO.fightTempDataVO.ID + "复活" + roleVO.fightTempDataVO.iscanrelive + "回复数量");
										// Revives with iscanrelive percent of allHp, rounded. For
										// example, allHp 1005 with 30 gives 301.5 + 0.5, which
										// casts to 302.
										roleVO.fightTempDataVO.nowHp = (int)(roleVO.fightTempDataVO.allHp*roleVO.fightTempDataVO.iscanrelive/100.0f + 0.5f);
										roleVO.fightTempDataVO.isrelive = true;
										roleTops = new RoleTop();
										roleTops.content = "+" + roleVO.fightTempDataVO.nowHp;
										roleTops.id = roleVO.fightTempDataVO.ID;
										roleTops.Ismove =true;
										roleTops.type = 4;
										roleTops.obj = obj;
										roleTops.roleVO = roleVO;
										this.Messages.Enqueue(roleTops);
									}else if(roleVO.fightTempDataVO.wsjswl > 0){
										// Once ssNum reaches wsjswl, the counter is bumped, the
										// state is set to 3, and HP is restored from the stored
										// jsnowhp and jsallhp values.
										if(roleVO.fightTempDataVO.ssNum >= roleVO.fightTempDataVO.wsjswl)
										{
											roleVO.fightTempDataVO.ssNum += 1;
											roleVO.fightTempDataVO.wsjsstate = 3;
											roleVO.fightTempDataVO.nowHp = roleVO.fightTempDataVO.jsnowhp;
											roleVO.fightTempDataVO.allHp = roleVO.fightTempDataVO.jsallhp;
										}else{
											roleVO.fightTempDataVO.wsjsstate = 0;
										}
									}else if(roleVO.tfsefs > 0 && !roleVO.fightTempDataVO.tfisrelive){
										Debug.Log(roleVO.fightTempDataVO.ID + "复活");
										roleVO.fightTempDataVO.nowHp = (int)(roleVO.fightTempDataVO.allHp*roleVO.tfsefs/100.0f + 0.5f);
										roleVO.fightTempDataVO.tfisrelive = true;
										roleTops = new RoleTop();
										roleTops.content = "+" + roleVO.fightTempDataVO.nowHp;
										roleTops.id = roleVO.fightTempDataVO.ID;
										roleTops.Ismove =true;
										roleTops.type = 4;
										roleTops.obj = obj;
										roleTops.roleVO = roleVO;
										this.Messages.Enqueue(roleTops);
									}else if(roleVO.fightTempDataVO.iszs > 0){
										Debug.Log("诈尸");
										roleVO.fightTempDataVO.nowHp = 0;
										isSWDJS = true; 
									}else{
										Debug.Log("死亡");
										this.fightingRunTypeService.runTypeYRSW(fgwatt, ID);

										roleVO.fightTempDataVO.nowHp = 0;
										roleVO.fightTempDataVO.isTCZD = true;
										// If the dead role is the current attacker, isStop is
										// cleared here, because a dead role cannot release the
										// pause itself.
										if(ID == fightingService.attID ){//死亡去除暂停标识
											fightingService.isStop = false;
										}
										// A death from a debuff tick can pass the debuff on: the
										// code counts the debuffs with subMaxHp above 0, and when
										// a caster has isdr set, it rescales that count and
										// remembers the debuff key.
										if(dicType[ID][j] == (int) models.enums.FightHurtType.GZ_DEBUF && gjType == 3)
										{
											int maxNum = roleVO.fightTempDataVO.debufList.Count;
											int number = 0;
											bool ishave = false;
											int keynow = 0;
											int _deID = 0;
											for(int i1=0;i1 < maxNum;i1++)
											{

												if(roleVO.fightTempDataVO.debufList[i1] != null && roleVO.fightTempDataVO.debufList[i1].subMaxHp > 0)
												{
													number ++;
													_deID = roleVO.fightTempDataVO.debufList[i1]._deID;
													if(this.fightingService.roleList[_deID].fightTempDataVO.isdr > 0)
													{
														number = (int)(number/this.fightingService.roleList[_deID].fightTempDataVO.isdr + 0.5f);
														keynow = roleVO.fightTempDataVO.debufList[i1].Key;
														ishave = true;
													}
												}
											}
											if(ishave)
											{
												int ntraget = -1;
												// Ids below 4 pick a random target from myList and
												// all others from enemyList, so the debuff spreads
												// to the dead role's own side.
												if(ID < 4)
												{
													ntraget = this.fightingService.fightingToRandom(this.fightingService.myList, ID);
												}else{
													ntraget = this.fightingService.fightingToRandom(this.fightingService.enemyList, ID);
												}
												if(ntraget > 0 && this.fightingService.roleList[ntraget].isMYDEBUF == false)
												{
													for(int i2 = 0;i2 < number;i2++)
													{
														// Each copy is registered on the target's debufList
														// and alldebuflist and on the caster's
														// slfadddebuflist. FIGHT_DEBUF_ADD then lets the
														// target's view draw the icon.
														models.vo.debuf DBF2 = configModel.creatNewDebuf(keynow);
														DBF2._deID = _deID;
														DBF2._ID = ntraget;
														this.fightingService.roleList[ntraget].fightTempDataVO.debufList.Add(DBF2);
														fightingService.roleList[ntraget].fightTempDataVO.alldebuflist.Add(DBF2);
														this.fightingService.roleList[_deID].fightTempDataVO.slfadddebuflist.Add(DBF2);
														dispatchEvent(globals.GlobalEvent.FIGHT_DEBUF_ADD, DBF2);
													}
												}
											}
										}
										// This broadcast starts this view's own fade through
										// fightTCZDHandler before FightingService checks whether
										// the fight has ended.
										dispatchEvent(HotFix_XXGame.globals.GlobalEvent.FIGHT_TCZD, ID);
										fightingService.fightingOver();
									}
								}
							}
							//攻击导致进入反击  反击计算
							if(roleVO.fj > 0 && gjType == (int) models.enums.FIGHT_EVENTTYPE.NORMAL && !roleVO.fightTempDataVO.isTCZD && i < fightingService.defIDList.Count && UnityEngine.Random.Range(0,100) < roleVO.fj && !roleVO.fightTempDataVO.isFJ)
							{
								fightingService.fjRoleNum += 1;
								fightingService.fjAttIDList.Add(ID);
								roleVO.fightTempDataVO.isFJ = true;
								fjSendEvent();
							}
						}else if(roleTops.type == (int) models.enums.FightHurtType.HF_HP){//治疗
							roleTops.content = "+" + dic[ID][j];
							roleVO.fightTempDataVO.nowHp += dic[ID][j];
							// Healing is capped at roleVO.hp. For example, nowHp 900 plus 200
							// against an hp of 1000 becomes 1000.
							if(roleVO.fightTempDataVO.nowHp > roleVO.hp)
							{
								roleVO.fightTempDataVO.nowHp = (int)roleVO.hp;
							}
							this.Messages.Enqueue(roleTops);
						}else if(roleTops.type == (int) models.enums.FightHurtType.WZ_SHANBI && roleVO.fdgj && !roleVO.fightTempDataVO.isFJ)//攻击导致反击概率
						{
							fightingService.fjRoleNum += 1;
							fightingService.fjAttIDList.Add(ID);
							roleVO.fightTempDataVO.isFJ = true;
							fjSendEvent();
						}

						// Both lists are trimmed at the same index so that values and types stay
						// paired for the next pass.
						dicType[ID].RemoveAt(j);
						dic[ID].RemoveAt(j);
					}
					break;

				}
			}
		}

		private void fightjlHandler(GEvent evt){
		}

		
		/// <summary>
		/// Announces that this role may counter, then lets FightingRunTypeService run the counter
		/// hooks for it.
		/// </summary>
		private void fjSendEvent(object obj = null)
		{
			dispatchEvent(HotFix_XXGame.globals.GlobalEvent.FJ_FIGHT_HURT, ID);//可反击
			fightingRunTypeService.runTypeFJ(roleVO);
		}

		protected override void gameUpdate(){
			if(ID < 0)
			{
				return;
			}
			piaozi();
			// The HP and action bars refresh on every third update, while the text, fade, position
			// and countdown steps run on every update.
			runIndex += 1;
			if(runIndex >= 3)
			{
				showJLT();
				showHp();
				runIndex = 0;
			}

			this.remove();
			setPos();
			this.swDJS();
			objDic["obj_buff_Grid"].GetComponent<UIGrid>().Reposition();
		}

		/// <summary>
		/// Counts only time spent while FightingService is paused. With an iszs of 2, the real
		/// death runs once about two seconds of paused time have passed, and it then follows the
		/// same steps as the normal death branch.
		/// </summary>
		private void swDJS()
		{
			if(isSWDJS && fightingService.isStop)
			{
				swdjs += Time.deltaTime;
				if(swdjs >= roleVO.fightTempDataVO.iszs)
				{
					roleVO.fightTempDataVO.nowHp = 0;
					roleVO.fightTempDataVO.isTCZD = true;
					if(ID == fightingService.attID){//死亡去除暂停标识
						fightingService.isStop = false;
					}
					dispatchEvent(HotFix_XXGame.globals.GlobalEvent.FIGHT_TCZD, ID);
					fightingService.fightingOver();
					swdjs = 0;
				}
			}
		}
			/// <summary>
			/// Does nothing while isTGZD is set, so entries pile up. Otherwise, after an entry is
			/// dequeued, number counts the update in which that happened and each later one. The
			/// throttle clears when number reaches 16, so texts appear at most once every 16
			/// updates.
			/// </summary>
			private void piaozi()
			{
	
				if (Messages == null||fightingService.isTGZD)
				{
					return;
				}
				if(Messages.Count >= 1 && !Isstaring)
				{
					
						RoleTop play = Messages.Dequeue();
						CreatPiaozi(play);
						Isstaring = true;
					
				}
				
				if (Isstaring)
				{
					number++;
					if (number > 15)
					{
						Isstaring = false;
						number = 0;
					}
				}
			}
		private void showJLT()
		{
			// During the fade-out, the action bar keeps its last value and no sync event is sent.
			if(removeNum > 0)
			{
				return;
			}

			if(roleVO.fightTempDataVO.allCDTime <= 0){
				return;
			}

			// The ratio is nowCDTime over allCDTime; for example, 30 out of 120 gives 0.25. The
			// early return above prevents a division by zero.
			float sliderBL = roleVO.fightTempDataVO.nowCDTime/(float)roleVO.fightTempDataVO.allCDTime;
			setSliderPos("jlt",sliderBL);
			HPAndJLT dataObj = new HPAndJLT();
			dataObj.ID = ID;
			dataObj.sliderBL = sliderBL;
			// Broadcasts the ratio with this role's ID so other displays can mirror the bar.
			dispatchEvent(HotFix_XXGame.globals.GlobalEvent.FIGHT_TONGBUJLT, dataObj);
		}

		private void showHp()
		{
			
			if(roleVO.fightTempDataVO.allHp <= 0){
				return;
			}
			// For example, 250 of 1000 HP gives 0.25. A zero or negative allHp skips the update,
			// which prevents a division by zero.
			float sliderBL = roleVO.fightTempDataVO.nowHp/(float)roleVO.fightTempDataVO.allHp;
			setSliderPos("hp",sliderBL);
			HPAndJLT dataObj = new HPAndJLT();
			dataObj.ID = ID;
			dataObj.sliderBL = sliderBL;
			dispatchEvent(HotFix_XXGame.globals.GlobalEvent.FIGHT_TONGBUHP, dataObj);
		}
	
			/// <summary>
			/// 创建下一个飘字 
			/// </summary>
			private void CreatPiaozi(object obj)
			{
	
				// piaozi calls this before it sets Isstaring, so the check passes for a freshly
				// dequeued entry.
				if(!Isstaring && !fightingService.isTGZD)
				{
					//模型名称 名字的节点 自己的名字 数据
					dispatchEvent(HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/fighting/WenziPanel", uiCanvas.transform, PiaoziUIView.NAME, obj));
				}
	
			}

		private void CreatNotmoveZi(GEvent evt)
		{
			// Reads the bdjn skill data carried by the Sjshow payload and matches its role against
			// this view's ID.
			models.vo.bdjn DATA = ((Sjshow)evt.data).bdjn;

			if(DATA.roleVO.fightTempDataVO.ID == ID)
			{
				RoleTop Rb = new RoleTop();
				Rb.id = ID;
				Rb.obj = obj;
				Rb.Ismove = false;
				// Shows the skill name as static text with type 10. It bypasses the queue and
				// appears at once unless isTGZD is set.
				Rb.type = 10;
				Rb.roleVO = roleVO;
				Rb.content = DATA.name.ToString();
				if(!fightingService.isTGZD)
				{
					dispatchEvent(HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/fighting/WenziPanel", uiCanvas.transform, PiaoziUIView.NAME, Rb));
				}
			}
		}

		/// <summary>
		/// Takes a RoleTop built by the sender, attaches this role's object and data, and queues it
		/// as moving text.
		/// </summary>
		private void CreatNotmoveaAddjlzZi(GEvent evt)
		{
			RoleTop Rb = (RoleTop)evt.data;
			if(Rb.id == ID)
			{
				Rb.obj = obj;
				Rb.Ismove = true;
				Rb.roleVO = roleVO;
				Messages.Enqueue(Rb);
			}
		}

			private void Piaozi(GameObject obj, bool Ison)
			{
				
			}
	
	

	


			private void Attackcountdownbar()
			{
				
			}
	
			private void Buffarrangement(string[] Buff, string[] Debuff)
			{
				if(fightingService.isTGZD)
				{
					return;
				}

				for (int i = 0; i < Buff.Length; i++)
				{
					dispatchEvent(HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/gjg/gjgIndisciplePanel", uiCanvas.transform, "图片名字", null));
				}

				for (int i = 0; i < Debuff.Length; i++)
				{
					dispatchEvent(HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/gjg/gjgIndisciplePanel", uiCanvas.transform, "图片名字", null));
				}
			}

	}
}
