/*
 * Builds the base view that an NGUI-based interface object runs on. When Start runs, it walks the
 * object's hierarchy and reads each node's underscore-separated name to register nodes, wire
 * button groups and drag sliders, and apply screen-fit rules. Every UILabel found is enlarged by
 * four while its transform is shrunk by four, and any @key@ placeholders in the text are replaced
 * from the shared text table. Start then calls the overridable hooks in a fixed order: init,
 * default group selection, OnRegister, then ShowRedPoint. After that, Update drives the
 * frame-counted delayed calls, gameUpdate and the pop-in animation. Models, services, the event
 * dispatcher and screen metrics all come from the shared MVCSBaseData store and the Dispatcher
 * singleton.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoolFramework;
using ILRuntimeMVCS;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;

// 此类为MVCS框架的View层，用于显示，继承Unity组件MonoBehaviour以及实现IView接口
// MVCS框架就是模型 - 视图 - 控制 - 服务框架（Model View Controller Service）
namespace ILRuntimeMVCS
{
    /// <summary>
    /// Subclasses override the empty virtual hooks instead of Unity messages. Start must run its
    /// full sequence before any helper that reads objDic, groupDic or the slider tables is used,
    /// because those dictionaries are only created there.
    /// </summary>
    public class MVCSView : MonoBehaviour, IView
    {
        //生成的子节点
        public Dictionary<string, GameObject> objDic;
        // 是否为UI物体
        public bool isUI = false;

        // 界面生成相关
        protected ResLoader resLoader;
        /// <summary>
        /// Created the first time createGO is called. OnDestroy releases everything it loaded,
        /// together with resLoader.
        /// </summary>
        protected ResLoader childResLoader;
        // 初始化创建界面时传入的数据
        protected object data;

        // 滑动条相关
        // 用于处理滑动条的最大最小区间
        protected Dictionary<string, Vector2> sliderMoveFWDic;
        // 用于设定滑动条的值
        protected Dictionary<string, float> sliderMoveFWBL;
        // 用于保存滑动条的初始位置
        Dictionary<string, float> sliderStartYDic;

        // 对按钮进行分组
        // group下是该view下的所有btn组
        protected Dictionary<string, Dictionary<int, BtnGroupVO>> groupDic;
        /// <summary>
        /// Maps each group key to the index last passed to setGroupIndex. The index is stored even
        /// when pressGroupHasConditionHandler refuses the change.
        /// </summary>
        protected Dictionary<string, int> groupIndexDic;

        protected int invokeIndex = 0;

        // 不受Time.timeScale影响的帧间隔
        float deltaTime = 0f;
        // 用于计算deltaTime的关键时间
        float nowTime = 0f;

        // 延迟调用列表
        protected List<InvokeClass> invokeArr;

        #region 界面弹出动画
        // 初始化Scale为0.1
        public Vector3 startScale = new Vector3(0.1f, 0.1f, 0.1f);
        // Scale改变速度
        public float changeSpeed = 5;
        // 改变方式（一大一小）
        public int ChangeType = -1;
        // ChangeType为2时逐渐放大的物体
        public List<GameObject> ChangedObjs = new List<GameObject>();
        // 是否改变大小
        public bool isChange = false;
        #endregion

        #region 子节点相关
        /// <summary>
        /// Depth-first pass over the hierarchy: each node is handled before its children. A name
        /// such as "obj_group_tab_0" splits into ["obj","group","tab","0"]. The second segment
        /// picks the role, the third is the group or slider id, and the fourth is an integer index.
        /// </summary>
        private void getChild(GameObject obj)
        {
            string str = obj.name;
            string[] sArray = str.Split('_');
            
            // Only nodes named with an "obj" first segment are registered. A name with no
            // underscore still yields one segment, so sArray[0] is always present.
            if (sArray[0] == "obj")
            {
                objDic[str] = obj;

                // A group node creates the group's dictionary and its starting index of 0 on first
                // sight, then adds one BtnGroupVO per distinct index. For example,
                // "obj_group_tab_0" and "obj_group_tab_1" give groupDic["tab"] entries 0 and 1.
                if (sArray[1] == "group")
                {
                    // group下保存了该view下的所有btn组
                    if (!groupDic.ContainsKey(sArray[2]))
                    {
                        // group是界面上的所有按钮组的切换
                        // 并且需要一个index对应使用的按钮
                        groupDic[sArray[2]] = new Dictionary<int, BtnGroupVO>();
                        groupIndexDic[sArray[2]] = 0;
                    }
                    if (groupDic.ContainsKey(sArray[2]) && !groupDic[sArray[2]].ContainsKey(int.Parse(sArray[3])))
                    {
                        // 进一步分解group对应的每一个Btn组
                        groupDic[sArray[2]][int.Parse(sArray[3])] = new BtnGroupVO();
                    }
                }
                // 对按钮进行分类处理
                if (sArray[1] == "cbtn")
                {
                    // Looks up an existing entry, so the matching obj_group_<key>_<index> node
                    // must have been visited earlier in the walk (as an ancestor or an earlier
                    // sibling). Otherwise the dictionary indexer throws.
                    groupDic[sArray[2]][int.Parse(sArray[3])].cBtn = obj;
                }
                if (sArray[1] == "nbtn")
                {
                    groupDic[sArray[2]][int.Parse(sArray[3])].nBtn = obj;
                    // Only the nbtn node receives the click listener. Its name carries the same
                    // key and index that btnGroupOnPressHandler parses back out.
                    UIEventListener.Get(obj).onClick = btnGroupOnPressHandler;
                    // Records the parent's local position, not the button's own.
                    groupDic[sArray[2]][int.Parse(sArray[3])].InitialPosition = obj.transform.parent.localPosition;
                }
                if (sArray[1] == "ctext")
                {
                    groupDic[sArray[2]][int.Parse(sArray[3])].cText = obj;
                }
                if (sArray[1] == "ntext")
                {
                    groupDic[sArray[2]][int.Parse(sArray[3])].nText = obj;
                }
                // 通过滑动条改变滑块位置的实现类
                if (sArray[1] == "sliderTiao")
                {
                    // Only the first slider node seen for an id is wired. The range starts at
                    // (0,0) with ratio 0, so until setSliderMoveFW and setSliderMoveFWBL are
                    // called, dragging pins the knob at x = 0.
                    if (!sliderMoveFWDic.ContainsKey(sArray[2]))
                    {
                        sliderMoveFWDic[sArray[2]] = new Vector2(0, 0);
                        sliderMoveFWBL[sArray[2]] = 0;
                        obj.GetComponent<NGUIDragHandler>().OnDragDropStartHandler = sliderOnDragDropStart;
                        obj.GetComponent<NGUIDragHandler>().OnDragDropMoveHandler = sliderOnDragDropMove;
                        obj.GetComponent<NGUIDragHandler>().OnDragDropReleaseHandler = sliderOnDragDropRelease;
                        // The full node name is handed back to the drag callbacks. They use it
                        // both as the objDic key and, split on '_', to recover the id.
                        obj.GetComponent<NGUIDragHandler>().data = str;
                        // 拖动Silder的位置只有X发生变化
                        // 所以记录y初始的值，后续拖动时只需要改变X的值
                        sliderStartYDic[sArray[2]] = obj.transform.localPosition.y;
                    }

                }
                // 屏幕适配组件，名字中标记为"zsy"的物体
                if (sArray[1] == "zsy")
                {
                    // Screen-fit rules chosen by the third name segment, e.g. "obj_zsy_top". An
                    // unlisted tag does nothing.
                    switch (sArray[2])
                    {
                        case "top":
                            setTop(obj.GetComponent<UIPanel>());
                            break;
                        case "bottom":
                            setBottom(obj.GetComponent<UIPanel>());
                            break;
                        case "full":
                            setFull(obj.GetComponent<UISprite>());
                            break;
                        case "bl":
                            setChangeWithBL(obj);
                            break;
                        case "scalebl":
                            setScaleBLChangeWithBL(obj);
                            break;
                        case "heightbl":
                            setChangeHeightWithBL(obj.GetComponent<UISprite>());
                            break;
                        case "addheight":
                            setAddHeight(obj.GetComponent<UISprite>());
                            break;
                        case "scroll":
                            setScrollAddHeight(obj.GetComponent<UIPanel>());
                            break;
                        case "scrolldown":
                            setScrollAddHeightToDown(obj.GetComponent<UIPanel>());
                            break;
                        case "scrollbl":
                            setScrollBLAddHeight(obj.GetComponent<UIPanel>());
                            break;
                    }
                }
            }

            // Runs for every node, whether or not its name starts with "obj". The type-name match
            // makes any component whose runtime type name is exactly "UILabel" trigger label
            // processing.
            foreach (Component c in obj.GetComponents<Component>())
            {
                if (c != null && c.GetType().ToString() == "UILabel")
                {
                    foreach (Component item in obj.GetComponents<Component>())
                    {
                        //实例化的对象存在碰撞组件
                        if (item != null && item is BoxCollider)
                        {
                            // The collider grows by the same factor of four as the label's sizes,
                            // and the transform shrinks by four. This leaves its on-screen
                            // footprint unchanged while the text renders at four times the
                            // resolution.
                            obj.GetComponent<BoxCollider>().size *= 4;
                            break;
                        }
                    }
                    // Which sizes are multiplied depends on the overflow mode. ClampContent scales
                    // the overflow limits, ShrinkContent scales only the width, and other modes
                    // scale both width and height. backUILabelGetChild reverses each branch
                    // exactly.
                    if (obj.GetComponent<UILabel>().overflowMethod == UILabel.Overflow.ClampContent)
                    {
                        obj.GetComponent<UILabel>().fontSize *= 4;
                        obj.transform.localScale = obj.transform.localScale / 4;
                        obj.GetComponent<UILabel>().overflowWidth = obj.GetComponent<UILabel>().overflowWidth * 4;
                        obj.GetComponent<UILabel>().overflowHeight = obj.GetComponent<UILabel>().overflowHeight * 4;
                    }
                    else if (obj.GetComponent<UILabel>().overflowMethod == UILabel.Overflow.ShrinkContent)
                    {
                        obj.GetComponent<UILabel>().fontSize *= 4;
                        obj.GetComponent<UILabel>().width = obj.GetComponent<UILabel>().width * 4;
                        obj.transform.localScale = obj.transform.localScale / 4;
                    }
                    else
                    {
                        obj.GetComponent<UILabel>().fontSize *= 4;
                        obj.GetComponent<UILabel>().width = obj.GetComponent<UILabel>().width * 4;
                        obj.GetComponent<UILabel>().height = obj.GetComponent<UILabel>().height * 4;
                        obj.transform.localScale = obj.transform.localScale / 4;
                    }
                    // Text between '@' pairs is a lookup key. For "Lv @lvl@ max", splitting gives
                    // ["Lv ","lvl"," max"]. Odd indices are keys, so "@lvl@" is replaced with
                    // uiTextDic["lvl"]. A key missing from the table makes the indexer throw.
                    string txt = obj.GetComponent<UILabel>().text;
                    string[] ssArray = txt.Split('@');
                    for (int i = 0; i < ssArray.Length; i++)
                    {
                        if (i % 2 == 1)
                        {
                            string ssstr = ssArray[i];
                            txt = txt.Replace("@" + ssstr + "@", MVCSBaseData.uiTextDic[ssstr]);
                        }
                    }
                    obj.GetComponent<UILabel>().text = txt;
                }
            }
            // Children are visited after the node itself. This is what lets group nodes that are
            // ancestors be registered before their buttons.
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                getChild(obj.transform.GetChild(i).gameObject);
            }
        }

        // 还原UILabel大小
        public void backUILabel()
        {
            // Undoes the four-times label enlargement applied by getChild across the whole
            // hierarchy. Text replacements are not reverted.
            if (gameObject != null)
            {
                backUILabelGetChild(gameObject);
            }
        }

        /// <summary>
        /// Mirror of the label branch of getChild. Integer sizes were multiplied by four first, so
        /// dividing by four returns the exact originals; for example, fontSize 13 becomes 52 and
        /// then 13 again.
        /// </summary>
        private void backUILabelGetChild(GameObject obj)
        {

            foreach (Component c in obj.GetComponents<Component>())
            {
                if (c != null && c.GetType().ToString() == "UILabel")
                {
                    foreach (Component item in obj.GetComponents<Component>())
                    {
                        //实例化的对象存在碰撞组件
                        if (item != null && item is BoxCollider)
                        {
                            obj.GetComponent<BoxCollider>().size /= 4;
                            break;
                        }
                    }
                    if (obj.GetComponent<UILabel>().overflowMethod == UILabel.Overflow.ClampContent)
                    {
                        obj.GetComponent<UILabel>().fontSize /= 4;
                        obj.transform.localScale = obj.transform.localScale * 4;
                        obj.GetComponent<UILabel>().overflowWidth = obj.GetComponent<UILabel>().overflowWidth / 4;
                        obj.GetComponent<UILabel>().overflowHeight = obj.GetComponent<UILabel>().overflowHeight / 4;
                    }
                    else if (obj.GetComponent<UILabel>().overflowMethod == UILabel.Overflow.ShrinkContent)
                    {
                        obj.GetComponent<UILabel>().fontSize /= 4;
                        obj.GetComponent<UILabel>().width = obj.GetComponent<UILabel>().width / 4;
                        obj.transform.localScale = obj.transform.localScale * 4;
                    }
                    else
                    {
                        obj.GetComponent<UILabel>().fontSize /= 4;
                        obj.GetComponent<UILabel>().width = obj.GetComponent<UILabel>().width / 4;
                        obj.GetComponent<UILabel>().height = obj.GetComponent<UILabel>().height / 4;
                        obj.transform.localScale = obj.transform.localScale * 4;
                    }
                }
            }
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                backUILabelGetChild(obj.transform.GetChild(i).gameObject);
            }
        }
        #endregion

        #region 生成节点
        // 根据预制体名字生成GameObject（资源由childResLoader加载，销毁时统一释放）
        public GameObject createGO(string url, Transform parent, Vector3 pos)
        {
            // The loader is created lazily, so views that never spawn children never allocate one.
            if (childResLoader == null)
            {
                childResLoader = new ResLoader();
            }
            // Instantiates at the given world position. Assigning transform.parent afterwards
            // keeps that world position, and the scale is then reset to one.
            GameObject obj = GameObject.Instantiate(childResLoader.Load<GameObject>(url), pos, Quaternion.identity);

            obj.transform.parent = parent;
            obj.transform.localScale = new Vector3(1, 1, 1);
            return obj;
        }
        #endregion

        #region 生成界面
        // 生成界面的方法
        public void createGOCloseOthers(string url, Transform parent, string viewClassName = "", object exceptUiData = null, bool isUi = false)
        {
            // Takes the segment after the last '/', e.g. "ui_4/mainui/mainUI" gives "mainUI".
            // Instantiated copies carry Unity's "(Clone)" suffix, which is why names are compared
            // against viewName + "(Clone)".
            string viewName = url.Remove(0, url.LastIndexOf('/') + 1);
            
            Debug.Log("--------:" + viewName);
            bool hasView = false;
            bool hasMainUI = false;
            // Object.Destroy is deferred until later in the frame, so childCount and GetChild(i)
            // stay stable while this loop destroys siblings by index.
            for (int i = 0; i < uiCanvas.transform.childCount; i++)
            {
                string name = uiCanvas.transform.GetChild(i).gameObject.name;
                if (name == "mainUI(Clone)")
                {
                    hasMainUI = true;
                }
                // The requested view itself is never destroyed. Finding it only suppresses the
                // later creation event.
                if (name == viewName + "(Clone)")
                {
                    // 如果请求的界面已经打开，则reture
                    hasView = true;
                }
                else if (!TipStrConfig.NO_CLOSE_GO.Contains(name))
                {
                    // For views listed in NO_CLOSE_MAINUI, an open main UI is kept and flagged
                    // through MainUIView.doNotMove instead of being destroyed. Children named in
                    // NO_CLOSE_GO are skipped entirely.
                    if (TipStrConfig.NO_CLOSE_MAINUI.Contains(viewName) && name == "mainUI(Clone)")
                    {
                        MainUIView.doNotMove = true;
                    }
                    else
                    {
                        GameObject.Destroy(uiCanvas.transform.GetChild(i).gameObject);
                    }
                }
            }
            // 防止在当前层级打开MainUI界面前的界面
            if (!hasMainUI && TipStrConfig.NO_CLOSE_MAINUI.Contains(viewName))
            {
                // Views that need the main UI beneath them get it recreated through an event when
                // it is not already open.
                dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, true, true));
            }

            if (!hasView)
            {
                // Creation is requested through the dispatcher rather than done here. isUi selects
                // which of the two creation events is sent.
                dispatchEvent(isUi ? GlobalEvent.CREAT_GO_FOR_VIEW1 : GlobalEvent.CREAT_GO_FOR_VIEW, new CreatObjVO(url, parent, viewClassName, exceptUiData, false));
            }
        }

        /// <summary>
        /// Checks only direct children of the UI canvas, by the "(Clone)" name that Instantiate
        /// gives.
        /// </summary>
        public bool UIIsExist(string viewName)
        {
            //场景中是否打开了这个界面
            bool isExist = false;
            for (int i = 0; i < uiCanvas.transform.childCount; i++)
            {
                string name = uiCanvas.transform.GetChild(i).gameObject.name;
                if (name == viewName + "(Clone)")
                {
                    // 如果请求的界面已经打开，则reture
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }
        #endregion

        #region 滑动条相关方法
        /// <summary>
        /// Stores x = minimum and y = maximum local X for the slider's knob. Ids that were not
        /// registered by getChild are ignored.
        /// </summary>
        protected void setSliderMoveFW(string name, float minPos, float maxPos)
        {
            if (sliderMoveFWDic.ContainsKey(name))
            {
                sliderMoveFWDic[name] = new Vector2(minPos, maxPos);
            }
        }

        /// <summary>
        /// The fraction of the full range the knob may actually reach. For example, 0.5 on a 0–200
        /// range caps the knob at x = 100.
        /// </summary>
        protected void setSliderMoveFWBL(string name, float sliderFW)
        {
            if (sliderMoveFWBL.ContainsKey(name))
            {
                sliderMoveFWBL[name] = sliderFW;
            }
        }

        /// <summary>
        /// Places the knob at a fraction of the full range. With min -100, max 100 and bl 0.25, x =
        /// 200 × 0.25 − 100 = −50. Y is restored from the recorded start height.
        /// </summary>
        protected void setSliderPos(string name, float bl)
        {
            if (!objDic.ContainsKey("obj_sliderTiao_" + name) || objDic["obj_sliderTiao_" + name] == null)
            {
                return;
            }
            float xx = ((sliderMoveFWDic[name].y - sliderMoveFWDic[name].x) * bl) + sliderMoveFWDic[name].x;
            objDic["obj_sliderTiao_" + name].transform.localPosition = new Vector3(xx, sliderStartYDic[name], 0);
        }

        /// <summary>
        /// The id is the third name segment, so "obj_sliderTiao_vol" reports "vol".
        /// </summary>
        private void sliderOnDragDropStart(object data)
        {
            string[] str = ((string)data).Split('_');
            sliderOnDragDropStartHandler(str[2]);
        }

        /// <summary>
        /// Reads the X the drag has already produced, clamps it to [min, min + (max − min) ×
        /// ratio], and resets Y. It then reports the position as a fraction of the full range, not
        /// of the allowed part.
        /// </summary>
        private void sliderOnDragDropMove(Vector2 delta, object data)
        {
            float pos;
            string str = (string)data;

            float xx = objDic[str].transform.localPosition.x;
            string[] arr = str.Split('_');
            float yy = sliderStartYDic[arr[2]];
            // With min 0, max 200 and ratio 0.5: a drag to x = 150 is clamped to 100, so pos =
            // (100 − 0) / 200 = 0.5.
            if (xx < sliderMoveFWDic[arr[2]].x)
            {
                xx = sliderMoveFWDic[arr[2]].x;

            }
            else if (xx > (sliderMoveFWDic[arr[2]].y - sliderMoveFWDic[arr[2]].x) * sliderMoveFWBL[arr[2]] + sliderMoveFWDic[arr[2]].x)
            {
                xx = (sliderMoveFWDic[arr[2]].y - sliderMoveFWDic[arr[2]].x) * sliderMoveFWBL[arr[2]] + sliderMoveFWDic[arr[2]].x;
            }
            objDic[str].transform.localPosition = new Vector3(xx, yy, 0);

            pos = (xx - sliderMoveFWDic[arr[2]].x) / (sliderMoveFWDic[arr[2]].y - sliderMoveFWDic[arr[2]].x);

            sliderOnDragDropMoveHandler(arr[2], pos);

        }

        /// <summary>
        /// The drop surface is not used; only the id is forwarded.
        /// </summary>
        private void sliderOnDragDropRelease(GameObject surface, object data)
        {
            string[] str = ((string)data).Split('_');
            sliderOnDragDropReleaseHandler(str[2]);
        }

        /// <summary>
        /// Override points for slider drag start, move and release. The base versions do nothing.
        /// </summary>
        protected virtual void sliderOnDragDropStartHandler(string id)
        {

        }

        protected virtual void sliderOnDragDropMoveHandler(string id, float bl)
        {

        }

        protected virtual void sliderOnDragDropReleaseHandler(string id)
        {

        }
        #endregion

        #region 按钮组
        /// <summary>
        /// Recovers key and index from an "obj_nbtn_&lt;key&gt;_&lt;index&gt;" name.
        /// </summary>
        protected void btnGroupOnPressHandler(GameObject btn)
        {
            string[] sArray = btn.name.Split('_');
            setGroupIndex(sArray[2], int.Parse(sArray[3]));
        }

        /// <summary>
        /// Switches which member of a group shows its chosen visuals, then notifies the subclass.
        /// Start calls it with index 0 for every group.
        /// </summary>
        protected void setGroupIndex(string key, int index)
        {
            // Stored before the condition check, so a refused press still updates groupIndexDic.
            groupIndexDic[key] = index;
            if (!pressGroupHasConditionHandler(key, index))
            {
                return;
            }

            // Walks indices 0 to Count − 1. Group indices must therefore be contiguous from 0, or
            // the lookup throws.
            int i = groupDic[key].Count;
            for (int j = 0; j < i; j++)
            {

                // The chosen entry shows cBtn and cText and hides nBtn and nText at alpha 0; every
                // other entry gets the opposite. Null parts are skipped.
                if (j == index)
                {
                    if (groupDic[key][j].cBtn != null)
                    {
                        groupDic[key][j].cBtn.GetComponent<UISprite>().alpha = 1;
                    }
                    if (groupDic[key][j].nBtn != null)
                    {
                        groupDic[key][j].nBtn.GetComponent<UISprite>().alpha = 0;
                    }
                    if (groupDic[key][j].cText != null)
                    {
                        groupDic[key][j].cText.GetComponent<UILabel>().alpha = 1;
                    }
                    if (groupDic[key][j].nText != null)
                    {
                        groupDic[key][j].nText.GetComponent<UILabel>().alpha = 0;
                    }
                }
                else
                {
                    if (groupDic[key][j].cBtn != null)
                    {
                        groupDic[key][j].cBtn.GetComponent<UISprite>().alpha = 0;
                    }
                    if (groupDic[key][j].nBtn != null)
                    {
                        groupDic[key][j].nBtn.GetComponent<UISprite>().alpha = 1;
                    }
                    if (groupDic[key][j].cText != null)
                    {
                        groupDic[key][j].cText.GetComponent<UILabel>().alpha = 0;
                    }
                    if (groupDic[key][j].nText != null)
                    {
                        groupDic[key][j].nText.GetComponent<UILabel>().alpha = 1;
                    }
                }
            }
            // Runs only after the visuals have been updated, and only when the condition hook
            // allowed the change.
            pressGroupHandler(key, index);
            
        }

        /// <summary>
        /// Returning false stops the visual switch and pressGroupHandler, but not the index write
        /// above.
        /// </summary>
        protected virtual bool pressGroupHasConditionHandler(string key, int index)
        {
            return true;
        }

        protected virtual void pressGroupHandler(string key, int index)
        {

        }
        #endregion

        #region 调用方法
        /*
         * 调用多次延迟事件，由于ILRuntime对象要在原脚本继续继承
         * 无法用到Invoke会改变引用次序，因此采用update的deltaTime做计数来判断
         */

        // 处理延迟调用
        protected virtual void invokeRun()
        {
            // 用堆栈的思想来创建调用的方法
            int backInt = invokeArr.Count;
            if (backInt == 0)
            {
                return;
            }
            // Iterates backwards so RemoveAt(i) does not shift entries not yet visited. Calls
            // added by a callback are appended past backInt and start counting next frame.
            for (int i = backInt - 1; i >= 0; i--)
            {
                if (invokeArr[i] != null)
                {
                    // 根据是否为UI物体选择计时方式
                    if (isUI)
                    {
                        // Under the UI path, the real-time frame interval is multiplied by
                        // Time.timeScale. With timeScale 0, delayed calls pause.
                        invokeArr[i].endTimer -= deltaTime * Time.timeScale;
                    }
                    else
                    {
                        // This branch is reached from FixedUpdate, where Unity's Time.deltaTime
                        // reports the fixed step.
                        invokeArr[i].endTimer -= Time.deltaTime;
                    }
                    if (invokeArr[i].endTimer <= 0)
                    {
                        if (invokeArr[i].fun != null)
                        {
                            // A null callback still has its entry removed once its time is up.
                            invokeArr[i].fun(invokeArr[i].obj);
                        }
                        // 通过一个栈的方式来处理invoke
                        invokeArr.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Queues obj to be passed to fun after about `times` seconds. endTimer starts at the delay
        /// and is counted down by invokeRun.
        /// </summary>
        protected void DoInvoke(Action<object> fun, float times, object obj = null)
        {
            InvokeClass iobj = new InvokeClass();
            iobj.obj = obj;
            iobj.fun = fun;
            iobj.times = times;
            iobj.endTimer = iobj.times;
            invokeArr.Add(iobj);
        }
        #endregion

        #region 协程调用方法
        /// <summary>
        /// Runs the coroutine on Main's instance rather than on this component.
        /// </summary>
        protected void DoStartCoroutine(IEnumerator coroutine)
        {
            Main.Instance.DoCoroutine(coroutine);
        }
        #endregion

        protected string getLanguage(string key)
        {
            return MVCSBaseData.uiTextDic[key];
        }

        #region MVCS基本方法

        /// <summary>
        /// Each read calls Utils.GetGuid again; nothing is stored on the view.
        /// </summary>
        public string guid
        {
            get { return Utils.GetGuid(); }
        }

        /// <summary>
        /// Returns null when no model is registered under the id; getService does the same for
        /// services.
        /// </summary>
        protected object getModel(string id)
        {
            if (MVCSBaseData.modelDic.ContainsKey(id))
            {
                return MVCSBaseData.modelDic[id];
            }
            return null;
        }

        protected object getService(string id)
        {
            if (MVCSBaseData.serviceDic.ContainsKey(id))
            {
                return MVCSBaseData.serviceDic[id];
            }
            return null;
        }

        /// <summary>
        /// These event helpers forward to the Dispatcher singleton, so listeners stay registered
        /// there until removed, independent of this view.
        /// </summary>
        protected void addEventListener(object type, Action<GEvent> listener)
        {
            Dispatcher.getInstance().addEventListener(type, listener);
        }

        protected void removeEventListener(object type, Action<GEvent> listener)
        {
            Dispatcher.getInstance().removeEventListener(type, listener);
        }

        protected void removeEventListener(object type)
        {
            Dispatcher.getInstance().removeEventListener(type);
        }

        protected void dispatchEvent(object type, object obj)
        {
            Dispatcher.getInstance().dispatchEvent(type, obj);
        }

        protected void dispatchEvent(object type)
        {
            Dispatcher.getInstance().dispatchEvent(type);
        }

        protected bool hasEventListener(object type)
        {
            return Dispatcher.getInstance().hasEventListener(type);
        }

        protected Dictionary<string, string> uiTextDic
        {
            get { return MVCSBaseData.uiTextDic; }
        }

        /// <summary>
        /// The shared canvas whose direct children createGOCloseOthers and UIIsExist treat as the
        /// open views.
        /// </summary>
        protected GameObject uiCanvas
        {
            get { return MVCSBaseData.UICanvas; }
        }

        #endregion

        #region 对象池
        /// <summary>
        /// Returns the view to its pool. OnRemove runs first, before the Unity null check.
        /// </summary>
        public void Destroy_pool(IPool thisObj)
        {
            OnRemove();
            // Unity's overloaded comparison makes a destroyed component equal null, so the restore
            // steps are skipped for an already-destroyed view.
            if (this != null)
            {
                // 隐藏界面并将物体还原
                backUILabel();
                // Requires an MVCSObjectData component on the object.
                GetComponent<MVCSObjectData>().poolVO.isUse = false;
                // Parks the object two levels above the canvas, outside the canvas itself, while
                // it sits in the pool.
                transform.parent = uiCanvas.transform.parent.parent;
                gameObject.SetActive(false);
                thisObj.clear();
                thisObj.removeComponent();
            }
        }
        #endregion

        #region 震屏适应
        protected float screenWidth
        {
            get { return MVCSBaseData.screenWidth; }
        }
        protected float screenHeight
        {
            get { return MVCSBaseData.screenHeight; }
        }
        protected float addWidth
        {
            get { return MVCSBaseData.addWidth; }
        }
        protected float addHeight
        {
            get { return MVCSBaseData.addHeight; }
        }

        protected void setTop(UIPanel uIPanel)
        {
            float x;
            float y;
            x = uIPanel.transform.localPosition.x;
            // Aligns the clip region's top edge with the screen top. With screenHeight 1334 and a
            // clip height of 200, y = 667 − 100 = 567.
            y = MVCSBaseData.screenHeight / 2 - uIPanel.baseClipRegion.w / 2;
            uIPanel.transform.localPosition = new Vector3(x, y, 0);
        }
        protected void setBottom(UIPanel uIPanel)
        {
            float x;
            float y;
            x = uIPanel.transform.localPosition.x;
            // Mirror of setTop: the same example gives y = −567, putting the clip's bottom edge on
            // the screen bottom.
            y = -MVCSBaseData.screenHeight / 2 + uIPanel.baseClipRegion.w / 2;
            uIPanel.transform.localPosition = new Vector3(x, y, 0);
        }

        protected void setFull(UISprite uISprite)
        {
            // Adding 0.5 before the int cast rounds to the nearest pixel, e.g. 1334.6 becomes
            // 1335.
            uISprite.width = (int)(screenWidth + 0.5f);
            uISprite.height = (int)(screenHeight + 0.5f);
        }

        protected void setChangeWithBL(GameObject obj)
        {
            // All the ratio and extra-height rules apply only when addHeight is positive.
            if (addHeight > 0)
            {
                // Replaces the scale outright with screenHeight / nguiHeight, e.g. 1500 / 1334 ≈
                // 1.124. setScaleBLChangeWithBL instead multiplies the existing scale by the same
                // ratio.
                float bl = MVCSBaseData.screenHeight / MVCSBaseData.nguiHeight;
                obj.transform.localScale = new Vector3(bl, bl, bl);
            }
        }

        protected void setScaleBLChangeWithBL(GameObject obj)
        {
            if (addHeight > 0)
            {
                float bl = MVCSBaseData.screenHeight / MVCSBaseData.nguiHeight;
                Vector3 v = obj.transform.localScale;
                obj.transform.localScale = new Vector3(bl * v.x, bl * v.y, bl * v.z);
            }
        }

        protected void setChangeHeightWithBL(UISprite uISprite)
        {
            if (addHeight > 0)
            {
                // height is an int but addHeight is a float, so this is float division. For height
                // 400 and addHeight 100, the Y scale becomes 1.25.
                float bl = (uISprite.height + addHeight) / uISprite.height;
                uISprite.transform.localScale = new Vector3(1, bl, 1);
            }
        }

        protected void setAddHeight(UISprite uISprite)
        {
            if (addHeight > 0)
            {
                // Grows the sprite's own height by the rounded extra height instead of stretching
                // it through scale.
                uISprite.height = uISprite.height + (int)(addHeight + 0.5f);
            }
        }

        protected void setScrollAddHeight(UIPanel uIPanel)
        {
            if (addHeight > 0)
            {
                // Grows the clip by h. The panel moves up by h/2 while clipOffset moves down by
                // h/2, so the clip's centre stays put and the content stays the same distance from
                // the clip's top edge.
                uIPanel.baseClipRegion = new Vector4(uIPanel.baseClipRegion.x, uIPanel.baseClipRegion.y, uIPanel.baseClipRegion.z, uIPanel.baseClipRegion.w + addHeight);
                uIPanel.clipOffset = new Vector2(uIPanel.clipOffset.x, uIPanel.clipOffset.y - addHeight / 2);
                Vector3 v = uIPanel.transform.localPosition;
                uIPanel.transform.localPosition = new Vector3(v.x, v.y + addHeight / 2, v.z);
            }
        }
        protected void setScrollAddHeightToDown(UIPanel uIPanel)
        {
            if (addHeight > 0)
            {
                // Lowering the centre by h/4 while adding h/2 to the height keeps the top edge
                // fixed: (y − h/4) + (w + h/2)/2 = y + w/2. Only the bottom moves down, by h/2.
                uIPanel.baseClipRegion = new Vector4(uIPanel.baseClipRegion.x, uIPanel.baseClipRegion.y - (addHeight / 4), uIPanel.baseClipRegion.z, uIPanel.baseClipRegion.w + addHeight / 2);
            }
        }

        protected void setScrollBLAddHeight(UIPanel uIPanel)
        {
            if (addHeight > 0)
            {
                // Scales only the clip height by the screen ratio; the clip's centre is unchanged.
                float bl = MVCSBaseData.screenHeight / MVCSBaseData.nguiHeight;
                uIPanel.baseClipRegion = new Vector4(uIPanel.baseClipRegion.x, uIPanel.baseClipRegion.y, uIPanel.baseClipRegion.z, uIPanel.baseClipRegion.w * bl);
            }
        }


        #endregion

        /// <summary>
        /// 界面弹出动画
        /// </summary>
        void changeBig()
        {
            if (isChange)
            {
                // Uses Time.deltaTime, so the fade and scale run at timeScale speed. With
                // changeSpeed 5 at 60 fps, each step adds about 0.083, and alpha reaches 1 in
                // about 12 frames.
                float dist = Time.deltaTime * changeSpeed;
                gameObject.GetComponent<UIPanel>().alpha += dist;
                // Reaching full alpha ends the animation and fires OnInitialAnimationFinished. The
                // scale step below still runs once more in that frame.
                if (gameObject.GetComponent<UIPanel>().alpha >= 1)
                {
                    isChange = false;
                    OnInitialAnimationFinished();
                }

                // The scale effect is chosen by ChangeType; -1 or any other unlisted value fades
                // without scaling.
                switch (ChangeType)
                {
                    case 0:
                        transform.localScale += new Vector3(dist, dist, dist);
                        // Type 0 grows past full size to 1.05, then switches to type 1, which
                        // shrinks back and clamps at exactly 1.
                        if (transform.localScale.x >= 1.05f)
                        {
                            transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                            ChangeType = 1;
                        }
                        break;
                    case 1:
                        transform.localScale -= new Vector3(dist, dist, dist);
                        if (transform.localScale.x <= 1)
                        {
                            transform.localScale = new Vector3(1, 1, 1);
                        }
                        break;
                    case 2:
                        foreach (GameObject obj in ChangedObjs)
                        {
                            // Type 2 grows each listed object until its X scale passes 1. The last
                            // step can overshoot by up to one step.
                            if (obj.transform.localScale.x <= 1)
                            {
                                obj.transform.localScale += new Vector3(dist, dist, dist);
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
        }

        #region 基本生命周期
        protected virtual void OnEnable()
        {

        }
        protected virtual void Awake()
        {

        }

        /// <summary>
        /// Order matters: the dictionaries are created, the hierarchy is scanned, and data is read
        /// before init. Group defaults come before OnRegister, so subclass hooks see a fully wired
        /// view.
        /// </summary>
        protected virtual void Start()
        {
            //设定动画开始需要再Start中进行
            if (isChange)
            {
                // The panel is hidden here so the fade in changeBig starts from zero.
                gameObject.GetComponent<UIPanel>().alpha =0;
            }
            nowTime = Time.realtimeSinceStartup;
            objDic = new Dictionary<string, GameObject>();
            groupDic = new Dictionary<string, Dictionary<int, BtnGroupVO>>();
            groupIndexDic = new Dictionary<string, int>();
            sliderMoveFWDic = new Dictionary<string, Vector2>();
            sliderMoveFWBL = new Dictionary<string, float>();
            sliderStartYDic = new Dictionary<string, float>();
            invokeArr = new List<InvokeClass>();
            // Start always selects the real-time Update path, so FixedUpdate returns early unless
            // a subclass clears isUI afterwards.
            isUI = true;
            getChild(gameObject);


            // The object must carry MVCSObjectData. Data and loader are copied only when its
            // runtime type name matches exactly, so a derived component type is not read.
            MVCSObjectData vData = GetComponent<MVCSObjectData>();
            if (vData.GetType().FullName == typeof(MVCSObjectData).FullName)
            {
                data = vData.data;
                resLoader = vData.resLoader;
            }
            // MVCSView的初始化方法，在OnRegister方法之前调用
            init();
            // 按钮组默认选中第一个按钮
            List<string> indexKeys = new List<string>(groupIndexDic.Keys);
            // Keys are copied into a list first so the loop does not depend on the writes
            // setGroupIndex makes to groupIndexDic.
            for (int i = 0; i < indexKeys.Count; i++)
            {
                setGroupIndex(indexKeys[i], 0);
            }
            // MVCS上述初始化方法完毕后会调用OnRegister方法
            OnRegister();

            // 检视红点是否显示
            ShowRedPoint();

            foreach (var item in objDic)
            {
                // Red-point sprites are resized to their source pixels after ShowRedPoint has had
                // the chance to change them.
                if(item.Key.StartsWith("obj_redPoint") && item.Value.GetComponent<UISprite>() != null)
                {
                    item.Value.GetComponent<UISprite>().MakePixelPerfect();
                }
            }

        }

        protected virtual void Update()
        {
            if (!isUI)
            {
                return;
            }
            // Interval measured with realtimeSinceStartup, which ignores timeScale. nowTime is
            // seeded in Start, so the first interval spans from Start to the first Update.
            deltaTime = Time.realtimeSinceStartup - nowTime;
            nowTime = Time.realtimeSinceStartup;
            invokeRun();
            gameUpdate();
            changeBig();
        }

        /// <summary>
        /// Runs the same three steps as Update, but only for views with isUI false, with timing
        /// taken from Unity's fixed step.
        /// </summary>
        protected virtual void FixedUpdate()
        {
            if (isUI)
            {
                return;
            }
            invokeRun();
            gameUpdate();
            changeBig();
        }

        protected virtual void gameUpdate()
        {

        }

        public virtual void OnDestroy()
        {
            OnRemove();
            // Null-conditional calls cover a loader that was never assigned. Nulling both
            // afterwards prevents a second release through these fields.
            resLoader?.ReleaseAll();
            childResLoader?.ReleaseAll();
            resLoader = null;
            childResLoader = null;
        }
        #endregion

        #region 生命周期
        public virtual void addComponent(GameObject obj)
        {

        }

        //返回对象的深度
        public virtual int depth()
        {
            return 0;
        }

        #region 界面初始化
        // init方法会在OnRegister方法之前调用，保证在界面创建时优先执行生成一些物体
        public virtual void init()
        {

        }
        // 在Start方法中init之后调用
        public virtual void OnRegister()
        {

        }
        // 界面移除时调用
        public virtual void OnRemove()
        {

        }

        //检视红点是否显示
        protected virtual void ShowRedPoint()
        {

        }

        //弹出动画播放完毕后的调用函数
        public virtual void OnInitialAnimationFinished()
        {

        }
        #endregion
        #endregion

        #region 按钮组VO
        /// <summary>
        /// One member of a button group. cBtn and cText are shown for the chosen index and nBtn and
        /// nText for the others; setGroupIndex fills their alpha values.
        /// </summary>
        public class BtnGroupVO
        {
            public GameObject cBtn;
            public GameObject nBtn;
            public GameObject cText;
            public GameObject nText;
            public Vector3 InitialPosition;
            public string key = "";
        }
        #endregion
        #region 调用对象
        /// <summary>
        /// One pending delayed call created by DoInvoke and consumed by invokeRun.
        /// </summary>
        protected class InvokeClass
        {
            public object obj;
            public Action<object> fun;
            // 记录时间
            public float times;
            public long startTime;
            /// <summary>
            /// Seconds left before fun runs; it starts equal to times and the entry is removed once
            /// it reaches zero or below.
            /// </summary>
            public float endTimer;
        }
        #endregion
    }
}
