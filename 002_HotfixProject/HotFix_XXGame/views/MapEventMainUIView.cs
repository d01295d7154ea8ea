/*
 * Drives a map-event panel that types out narration, offers up to five choice buttons and can run
 * a timed progress bar, all in response to global map events. Narration and button events first
 * slide obj_container to a target height through MovePositionService and fill in content in the
 * move callback. Choosing a button, or letting the progress bar finish, enqueues that MapEventVo
 * onto MapEventService.CurrentMapEvents, clears IsExecuting and calls ToNext so the service runs
 * the next step. FixedUpdate advances the bar only while _currentProgress is set and _isPause is
 * false. EXIT_MAP_EVENT resets every widget and hides the panel with alpha 0.
 */
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using ILRuntimeMVCS;
using UnityEngine;
using Map;

namespace HotFix_XXGame.views
{
	public class MapEventMainUIView : MVCSView
	{
		public static string NAME = "MapEventMainUIView";


		private NpcModel _npcModel;
		private GameModel _gameModel;
		private NewRoleModel _newRoleModel;
		private DZJService _dzjService;
		private MovePositionService _movePositionService;
		private MapEventService _mapEventService;

		/// <summary>
		/// Resting position of obj_container, set to (0,-280,0) in init; narration always slides
		/// the container back here.
		/// </summary>
		private Vector3 _viewInitPosition
		{
			get;
			set;
		}

		/// <summary>
		/// Two y positions for the button grid: index 0 when there is no progress bar, index 1
		/// (-400) when one is shown, so the grid sits lower.
		/// </summary>
		private int[] _btnPosition
		{
			get;
			set;
		}

		/// <summary>
		/// The five choice buttons; choices are assigned by list position, so a choice list must
		/// hold at most five entries once any progress entry is removed.
		/// </summary>
		private GameObject[] _btns
		{
			get;
			set;
		}

		/// <summary>
		/// The progress event currently running; null means no bar is active, which stops
		/// FixedUpdate early.
		/// </summary>
		private MapEventVo _currentProgress
		{
			get;
			set;
		}

		private Vector3 _pos;
		/// <summary>
		/// Distance tolerance in local units; if the container is already within 5 units of its
		/// target, the slide animation is skipped.
		/// </summary>
		private float _toTarget;

		/// <summary>
		/// Container rise per choice button: with 3 choices the target is (0, -280 + 3 * 100, 0) =
		/// (0, 20, 0).
		/// </summary>
		private int _heightInterval;

		private bool _isPause
		{
			get;
			set;
		}

		/// <summary>
		/// Text typed so far; TyperShow appends to it and OverTyper replaces it with the full
		/// content.
		/// </summary>
		private string _showText;

		/// <summary>
		/// Slider increment per fixed step, fixedDeltaTime / duration: with a 0.02 s step and a 10
		/// s bar it is 0.002, so about 500 steps fill the slider.
		/// </summary>
		private float _progressInterval;
		private float _leftTime;
		/// <summary>
		/// Remaining-time threshold at which a type 72 bar ends early; 0 means no early end.
		/// </summary>
		private float _eventActLeftTime;

		private string LeftTimeStr
		{
			get
			{
				// Convert.ToInt32 rounds rather than truncates, so 125.4 s gives 125, then m = 2
				// and s = 5, shown as "02:05"; minutes above 99 show with three digits.
				int leftTimeToSec = System.Convert.ToInt32(_leftTime);
				int m = leftTimeToSec / 60;
				int s = leftTimeToSec % 60;
				string m_Str = (m >= 10 ? m.ToString() : string.Format("0{0}", m));
				string s_Str = (s >= 10 ? s.ToString() : string.Format("0{0}", s));
				return m_Str + ":" + s_Str;
			}
		}


		/// <summary>
		/// Adds this view as a component on the given object.
		/// </summary>
		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<MapEventMainUIView>();
		}

		/// <summary>
		/// Resolves services, models and the button array, then resets the UI; objDic must already
		/// hold every key used here.
		/// </summary>
		public override void init()
		{
			_toTarget = 5f;
			_heightInterval = 100;
			_btnPosition = new []{-300, -400};

			_pos = objDic["obj_tx_bg"].transform.localPosition;
			_dzjService = getService(DZJService.NAME) as DZJService;
			_mapEventService = getService(MapEventService.NAME) as MapEventService;
			_movePositionService = getService(MovePositionService.NAME) as MovePositionService;
			_npcModel = getModel(NpcModel.NAME) as NpcModel;
			_gameModel = (GameModel) getModel(GameModel.NAME);
			_newRoleModel = (NewRoleModel) getModel(NewRoleModel.NAME);
			_viewInitPosition = new Vector3(0, -280, 0);
			_btns = new[]
			{
				objDic["obj_btn_bg_1"], objDic["obj_btn_bg_2"],objDic["obj_btn_bg_3"],objDic["obj_btn_bg_4"],objDic["obj_btn_bg_5"]
			};

			// Leaves the panel at alpha 0 until MAP_EVENT_ONENABLE or MAP_EVENT_REFRESH_UI sets
			// the alpha again.
			EventViewInit();
		}

		/// <summary>
		/// Draw depth for this view.
		/// </summary>
		public override int depth()
		{
			return 40;
		}

		public override void OnRegister()
		{
			// The next-arrow click advances the event sequence through OnNextClick.
			UIEventListener.Get(objDic["obj_zsy_bl_click"]).onClick = OnNextClick;

			addEventListener(GlobalEvent.MAP_EVENT_ONENABLE, MapEventOnEnable);
			addEventListener(GlobalEvent.MAP_EVENT_REFRESH_UI, RefreshUI);
			addEventListener(GlobalEvent.EXIT_MAP_EVENT, ExitMapEvent);
			addEventListener(GlobalEvent.MAP_EVENT_NARRATE, ShowNarrate);
			addEventListener(GlobalEvent.MAP_EVENT_BTN_PROGRESS, ShowBtnAndProgress);
		}

		public override void OnRemove()
		{
			removeEventListener(GlobalEvent.MAP_EVENT_ONENABLE, MapEventOnEnable);
			removeEventListener(GlobalEvent.EXIT_MAP_EVENT, ExitMapEvent);
			removeEventListener(GlobalEvent.MAP_EVENT_NARRATE, ShowNarrate);
			removeEventListener(GlobalEvent.MAP_EVENT_BTN_PROGRESS, ShowBtnAndProgress);
			removeEventListener(GlobalEvent.MAP_EVENT_REFRESH_UI, RefreshUI);
		}

		/// <summary>
		/// Full reset: hides text, buttons, bar and popup. Alpha 0 hides the panel without
		/// deactivating it, so the event listeners stay live.
		/// </summary>
		private void EventViewInit()
		{
			InitWord();
			InitBtn();
			InitProgressBar();
			SetPopup(null);
			gameObject.GetComponent<UIPanel>().alpha = 0F;
		}

		private void InitBtn()
		{
			objDic["obj_btn_grid"].SetActive(false);
			System.Array.ForEach(_btns, q =>
			{
				q.SetActive(false);
				// Clears old handlers so closures over an earlier choice list cannot fire after
				// the buttons are hidden.
				UIEventListener.Get(q).onClick = null;
			});
		}

		private void InitWord()
		{
			objDic["obj_word"].SetActive(false);
			objDic["obj_container"].transform.localPosition = _viewInitPosition;
			objDic["obj_next"].SetActive(false);
			objDic["obj_name_bg"].SetActive(false);
			objDic["obj_name1_bg"].SetActive(false);
			objDic["obj_lh"].SetActive(false);
			objDic["obj_tx_bg"].SetActive(false);
			objDic["obj_content"].GetComponent<UILabel>().text = string.Empty;
		}

		private void InitProgressBar()
		{
			_currentProgress = null;
			_isPause = true;
			_progressInterval = 0;
			_leftTime = 0;
			_eventActLeftTime = 0;
			objDic["obj_progressBar"].GetComponent<UISlider>().value = 0;
			objDic["obj_progress"].SetActive(false);
			objDic["obj_label_progress"].SetActive(false);
			objDic["obj_label_progress_time"].SetActive(false);
		}

		/// <summary>
		/// Shows the confirm popup only for a non-null event. Each call rebinds both buttons, so
		/// "sure" always acts on the latest event; with null, "sure" reaches OnBtnClick(null),
		/// which returns at once.
		/// </summary>
		private void SetPopup(MapEventVo mapEventVo)
		{
			objDic["obj_confirmPopup"].SetActive(mapEventVo != null);
			UIEventListener.Get(objDic["obj_btn_cancel"]).onClick = go =>
			{
				// Cancel resumes the progress bar that a type 14 button paused.
				_isPause = false;
				SetPopup(null);
			};
			UIEventListener.Get(objDic["obj_btn_sure"]).onClick = go =>
			{
				OnBtnClick(mapEventVo);
			};
		}

		private void RefreshUI(GEvent gEvent)
		{
			// The event data is converted to a float and used as the panel alpha.
			gameObject.GetComponent<UIPanel>().alpha = System.Convert.ToSingle(gEvent.data);
		}

		private void MapEventOnEnable(GEvent gEvent)
		{
			gameObject.GetComponent<UIPanel>().alpha = 1F;
		}

		/// <summary>
		/// The optional parameter lets this serve both as a click callback and as a direct call
		/// from OnBtnClick and ProgressOver.
		/// </summary>
		private void OnNextClick(GameObject go = null)
		{
			objDic["obj_next"].SetActive(false);
			_mapEventService.ToNext();
		}

		private void ExitMapEvent(GEvent gEvent)
		{
			EventViewInit();
			// After the reset, MAP_TOUCH is dispatched with true.
			dispatchEvent(GlobalEvent.MAP_TOUCH, true);
		}

		private void ShowNarrate(GEvent gEvent)
		{
			var mapEventVo = gEvent.data as MapEventVo;
			if (mapEventVo == null)
			{
				Debug.LogError(string.Format("地图事件模块，显示文字错误，数据:{0}", gEvent.data));
				return;
			}

			// If earlier buttons raised the container, it slides back over 0.1 s. IsExecuting
			// stays true during the move and is cleared in MoveOverToShowNarrate.
			Vector3 leftVector = objDic["obj_container"].transform.localPosition - _viewInitPosition;
			if (leftVector.magnitude > _toTarget)
			{
				// Clears the old text so it is not visible while the container moves.
				BeforeMovePosition();
				_mapEventService.IsExecuting = true;
				var target = objDic["obj_container"];
				Vector3 lp = target.transform.localPosition;
				_movePositionService.MoveLocalPosition(target, lp, _viewInitPosition, 0.1f,
					MoveOverToShowNarrate, mapEventVo);
			}
			else
			{
				ShowContent(mapEventVo);
			}
		}

		private void ShowBtnAndProgress(GEvent gEvent)
		{
			var mapEventVos = gEvent.data as List<MapEventVo>;
			if (mapEventVos == null)
			{
				Debug.LogError(string.Format("地图事件模块，按钮与进度条显示错误，数据:{0}", gEvent.data));
				return;
			}

			// The target height grows with the number of entries, including any progress entry
			// that is removed later.
			Vector3 targetVector = _viewInitPosition + new Vector3(0 ,mapEventVos.Count * _heightInterval, 0);
			Vector3 leftVector1 = objDic["obj_container"].transform.localPosition - targetVector;
			if (leftVector1.magnitude > _toTarget)
			{
				var target = objDic["obj_container"];
				Vector3 lp = target.transform.localPosition;
				_movePositionService.MoveLocalPosition(target, lp, targetVector, 0.1f,
					MoveOverToShowBtnAndProgress, mapEventVos);
			}
			else
			{
				MoveOverToShowBtnAndProgress(mapEventVos);
			}
		}

		private void MoveOverToShowNarrate(object arg)
		{
			_mapEventService.IsExecuting = false;
			ShowContent(arg);
		}

		/// <summary>
		/// Sets the speaker portrait and name for the event's target type, then starts the
		/// typewriter. NODE, MONSTER and PLAYER hide the portrait, and other values leave it as it
		/// was.
		/// </summary>
		private void ShowContent(object arg)
		{
			var mapEventVo = arg as MapEventVo;
			if (mapEventVo == null)
			{
				return;
			}

			switch (mapEventVo.ActTargetType)
			{
				case (int) ActTargetType.NODE:
					ShowNullInfo();
					break;
				case (int) ActTargetType.CURRENTGRID:
					ShowCurrentActInfo();
					break;
				case (int) ActTargetType.NPC:
					// For NPC targets, ActTarget must parse as an integer id.
					ShowNpcInfo(int.Parse(mapEventVo.ActTarget));
					break;
				case (int) ActTargetType.MONSTER:
					ShowNullInfo();
					break;

				case (int) ActTargetType.GRID:
					ShowMenPaiRoleInfo(_mapEventService.GridData);
					break;

				case (int) ActTargetType.PLAYER:
					ShowNullInfo();
					break;
			}

			objDic["obj_word"].SetActive(true);
			_showText = "";
			objDic["obj_content"].GetComponent<UILabel>().text = "";
			// setDZJ receives TyperShow as the per-chunk callback and OverTyper as the finish
			// callback.
			_dzjService.setDZJ(mapEventVo, TyperShow, OverTyper);
		}

		private void TyperShow(string c)
		{
			_showText += c;
			// ToBB is applied to the whole accumulated text on each chunk, not to the new chunk
			// alone.
			objDic["obj_content"].GetComponent<UILabel>().text = MyString.ToBB(_showText);
		}

		private void OverTyper(MapEventVo mapEventVo)
		{
			// The next arrow appears only if the event says there is a following page.
			objDic["obj_next"].SetActive(mapEventVo.HasNextImg1);
			_showText = mapEventVo.Content;
			objDic["obj_content"].GetComponent<UILabel>().text = MyString.ToBB(_showText);
		}

		private void ShowNullInfo()
		{
			objDic["obj_name_bg"].SetActive(false);
			objDic["obj_name1_bg"].SetActive(false);
			objDic["obj_lh"].SetActive(false);
			objDic["obj_tx_bg"].SetActive(false);
		}

		private void ShowCurrentActInfo()
		{

			// With no grid data, the portrait widgets keep the state left by InitWord or by the
			// previous event.
			if (_mapEventService.GridData == null)
			{
				return;
			}

			var gridData = _mapEventService.GridData;
			switch (gridData.GetElementType())
			{
				case Element.NPC:
					ShowNpcInfo(gridData.GetElementID());
					break;

				case Element.MENPAI:
					ShowMenPaiRoleInfo(gridData);
					break;
			}
		}

		private void ShowMenPaiRoleInfo(GridData gridData)
		{
			var id = gridData.ExtraInfo;
			// The role is looked up directly by ExtraInfo, with no presence check, unlike
			// ShowNpcInfo.
			var vo = _newRoleModel.MPRoles[id];
			objDic["obj_name"].GetComponent<UILabel>().text = vo.name;
			objDic["obj_name_bg"].SetActive(true);
			var otpStr = Utils.GetZhiweiChName(vo.zhiwei);
			if (string.IsNullOrWhiteSpace(otpStr))
			{
				objDic["obj_name1"].SetActive(false);
				objDic["obj_name1_bg"].SetActive(false);
			}
			else
			{
				objDic["obj_name1"].GetComponent<UILabel>().text = otpStr;
				objDic["obj_name1_bg"].SetActive(true);
				objDic["obj_name1"].SetActive(true);
			}
			objDic["obj_tx_bg"].SetActive(true);
			objDic["obj_lh"].SetActive(false);
			objDic["obj_tx"].GetComponent<UISprite>().atlas =
					resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
			objDic["obj_tx"].GetComponent<UISprite>().spriteName = vo.pic;

		}

		private void ShowNpcInfo(int npcId)
		{
			// Unknown NPC ids leave the name and portrait widgets unchanged.
			if(_npcModel.NpcDic.ContainsKey(npcId))
			{
				var vo = _npcModel.NpcDic[npcId];
				objDic["obj_name"].GetComponent<UILabel>().text = vo.name1;
				objDic["obj_name_bg"].SetActive(true);
				if (string.IsNullOrEmpty(vo.name2))
				{
					objDic["obj_name1_bg"].SetActive(false);
				}
				else
				{
					objDic["obj_name1"].GetComponent<UILabel>().text = vo.name2;
					objDic["obj_name1"].SetActive(true);
					objDic["obj_name1_bg"].SetActive(true);
				}
				
				// picType 0 shows no portrait, 1 a round head from vo.pic, 2 a round head named
				// from the id, 3 a full figure in obj_lh; id 5 yields sprite "n_1005". Other
				// values leave the portraits as they were.
				switch (vo.picType)
				{
					case 0:
						objDic["obj_tx_bg"].SetActive(false);
						objDic["obj_lh"].SetActive(false);
						break;
					case 1:
						objDic["obj_tx_bg"].SetActive(true);
						objDic["obj_lh"].SetActive(false);
						objDic["obj_tx"].GetComponent<UISprite>().atlas =
								resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
						objDic["obj_tx"].GetComponent<UISprite>().spriteName = vo.pic;
						break;
					case 2:
						objDic["obj_tx_bg"].SetActive(true);
						objDic["obj_lh"].SetActive(false);
						objDic["obj_tx"].GetComponent<UISprite>().atlas =
								resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
						objDic["obj_tx"].GetComponent<UISprite>().spriteName = string.Format("n_{0}", (npcId + 1000));
						break;
					case 3:
						objDic["obj_tx_bg"].SetActive(false);
						objDic["obj_lh"].SetActive(true);
						objDic["obj_lh"].GetComponent<UISprite>().atlas =
								resLoader.Load<GameObject>("atlas/NPCPicAtlas/NPCPicAtlas").GetComponent<UIAtlas>();
						objDic["obj_lh"].GetComponent<UISprite>().spriteName = string.Format("n_{0}", (npcId + 1000));
						break;
				}
			}
			
		}

		private void MoveOverToShowBtnAndProgress(object arg)
		{
			var mapEventVos = arg as List<MapEventVo>;
			if (mapEventVos == null)
			{
				Debug.LogError(string.Format("地图事件模块，按钮与进度条显示错误，数据:{0}", arg));
				return;
			}

			// The first entry of type 71 or 72 becomes the progress bar and is removed from the
			// list, which changes the caller's list as well.
			MapEventVo progress = mapEventVos.FirstOrDefault(q => q.ActEventType == 71 || q.ActEventType == 72);
			if (progress != null)
			{
				StartProgress(progress);
				mapEventVos.Remove(progress);
			}

			// Moves the exit-style choices to the end before the buttons are filled.
			SortMapEventBtn(mapEventVos);
			if (mapEventVos.Count > 0)
			{
				objDic["obj_btn_grid"].SetActive(true);
				objDic["obj_btn_grid"].transform.localPosition = new Vector3(0, _btnPosition[progress != null ? 1 : 0], 0);
				for (var i = 0; i < mapEventVos.Count; i++)
				{
					_btns[i].GetComponentInChildren<UILabel>(true).text = mapEventVos[i].Content;
					_btns[i].SetActive(true);
					// Copies i so each closure captures its own index rather than the loop
					// variable's last value.
					int index = i;

					UIEventListener.Get(_btns[i]).onClick = go =>
					{
						// Type 14 needs confirmation: the bar pauses and the popup opens, and only
						// "sure" goes on to OnBtnClick.
						if (mapEventVos[index].ActEventType == 14)
						{
							_isPause = true;
							SetPopup(mapEventVos[index]);
						}
						else
						{
							OnBtnClick(mapEventVos[index]);
						}
					};
				}
			}
		}

		/// <summary>
		/// Hides the buttons, resets the bar only if one is running, closes the popup, then queues
		/// the choice. IsExecuting must be cleared before ToNext so the service proceeds.
		/// </summary>
		private void OnBtnClick(MapEventVo mapEventVo)
		{
			if (mapEventVo == null)
			{
				return;
			}
			InitBtn();
			if (_currentProgress != null)
			{
				InitProgressBar();
			}
			SetPopup(null);


			_mapEventService.CurrentMapEvents.Enqueue(mapEventVo);
			_mapEventService.IsExecuting = false;
			this.OnNextClick();
		}

		/// <summary>
		/// Moves matching entries to the end in their original order: [A, X, B] with X matching
		/// becomes [A, B, X]. An empty list is left as it is.
		/// </summary>
		private void SortMapEventBtn(List<MapEventVo> mapEventVos)
		{
			List<MapEventVo> tempMapEvents = new List<MapEventVo>();
			foreach (var t in mapEventVos)
			{
				if (t.Content == "离开" || t.Content == "逃跑")
				{
					tempMapEvents.Add(t);
				}
			}

			for (int i = 0; i < tempMapEvents.Count; i++)
			{
				MapEventVo vo = tempMapEvents[i];
				mapEventVos.Remove(vo);
				mapEventVos.Add(vo);
			}

		}

		private void StartProgress(MapEventVo mapEventVo)
		{
			objDic["obj_label_progress"].GetComponent<UILabel>().text = mapEventVo.Content;
			objDic["obj_progress"].SetActive(true);
			_currentProgress = mapEventVo;
			_isPause = false;
			float t = 0;
			int type = mapEventVo.ActEventType;
			switch (type)
			{
				case 71:
					// Type 71 ActExtraInfo is a single duration in seconds; the invariant culture
					// makes "12.5" parse the same on every device locale.
					t = float.Parse(mapEventVo.ActExtraInfo, CultureInfo.InvariantCulture);
					objDic["obj_label_progress"].SetActive(true);
					objDic["obj_label_progress"].GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;
					objDic["obj_label_progress"].transform.localPosition = new Vector3(0, -3, 0);
					objDic["obj_label_progress_time"].SetActive(false);
					break;
				case 72:
					char[] c = new []{'_'};
					// Type 72 ActExtraInfo is "total_min_max": for "30_5_10" the bar ends early
					// once remaining time drops to 30 minus a random value drawn from 5 and 10,
					// e.g. 23 s left after 7 s.
					string[] ts = mapEventVo.ActExtraInfo.Split(c);
					t = float.Parse(ts[0], CultureInfo.InvariantCulture);
					var min = float.Parse(ts[1], CultureInfo.InvariantCulture);
					var max = float.Parse(ts[2], CultureInfo.InvariantCulture);
					_eventActLeftTime = t - (float) GLRand.GetRandomNumber(min, max);
					objDic["obj_label_progress"].SetActive(true);
					objDic["obj_label_progress"].GetComponent<UILabel>().pivot = UIWidget.Pivot.Right;
					objDic["obj_label_progress"].transform.localPosition = new Vector3(0, -3, 0);
					objDic["obj_label_progress_time"].SetActive(true);
					break;
			}

			_leftTime = t;
			// The slider and _leftTime are both driven by fixedDeltaTime, so they reach their ends
			// in step.
			_progressInterval = Time.fixedDeltaTime / t;

		}

		/// <summary>
		/// Runs once per physics step; the bar advances in fixed time and not per rendered frame.
		/// </summary>
		protected override void FixedUpdate()
		{
			if (_currentProgress == null || _isPause)
			{
				return;
			}

			if (objDic["obj_progressBar"].GetComponent<UISlider>().value < 1)
			{
				// The early-end check runs before the decrement, so a type 72 bar finishes on the
				// step after the threshold is crossed.
				if (_eventActLeftTime != 0 && _leftTime <= _eventActLeftTime)
				{
					ProgressOver();
					InitProgressBar();
					return;
				}
				var beforeSecond = System.Convert.ToInt32(_leftTime);
				_leftTime -= Time.fixedDeltaTime;
				var currentSecond = System.Convert.ToInt32(_leftTime);
				// The time label is updated only when the rounded second changes, not on every
				// step.
				if (beforeSecond != currentSecond)
				{
					objDic["obj_label_progress_time"].GetComponent<UILabel>().text = LeftTimeStr;
				}

				objDic["obj_progressBar"].GetComponent<UISlider>().value += _progressInterval;
			}
			else
			{
				ProgressOver();
				InitProgressBar();
			}
		}

		/// <summary>
		/// Must run before InitProgressBar, because it enqueues _currentProgress, which
		/// InitProgressBar sets to null.
		/// </summary>
		private void ProgressOver()
		{
			InitBtn();
			_mapEventService.IsExecuting = false;
			_mapEventService.CurrentMapEvents.Enqueue(_currentProgress);
			OnNextClick();
		}

		/// <summary>
		/// Blanks the typed text before the container slides back.
		/// </summary>
		private void BeforeMovePosition()
		{
			objDic["obj_content"].GetComponent<UILabel>().text = "";
		}
	}
}
