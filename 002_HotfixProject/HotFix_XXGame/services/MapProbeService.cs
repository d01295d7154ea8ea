/*
 * Drives a timed map probe: a shared shader material masks the map around the player, its radius
 * grows until it reaches TagRadius, then qualifying grid items in a 5x5 cell window around the
 * player fade in and become interactive. After SSTime seconds the radius shrinks back to zero and
 * every revealed item fades out. InitProbe must run before the InitMap*Mat calls and before
 * gameUpdate follows the player, since they use its material, player and item container.
 * hasProbeList is the shared record of revealed cell keys.
 */
using UnityEngine;
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls.map;

namespace HotFix_XXGame.services
{
    
    public class MapProbeService : MVCSService
    {
        public static string NAME = "MapProbeService";
        private MapModel _mapModel;
        private SingleMapModel _singleMapModel;

        private UserAttributeService _userAttributeService;
        
        // 控制探测
        private readonly float SSTime = 10f;
        /// <summary>
        /// Reveal radius written to the shader's "_Z"; it moves 0.05 per frame and keeps its value
        /// after CloseProbe.
        /// </summary>
        private float _curRadius;
        /// <summary>
        /// Seconds left in the current probe, counted down in gameUpdate.
        /// </summary>
        public float OpenTime;
        public float TagRadius;
        private Material _material;
        private GameObject _player;
        private Transform _outerTransform;

        private bool _isFollow;

        private bool _isOpen;
        private bool _isClose;
        //激活可交互物品的容器
        private Transform _itemContent;
        /// <summary>
        /// Keys of the cells revealed so far, in the "row_column" form built by ProbeMap.
        /// </summary>
        private List<string> hasProbeList = new List<string>();
        
        protected override void init()
        {
            _userAttributeService = getService(UserAttributeService.NAME) as UserAttributeService;
            _mapModel = getModel(MapModel.NAME) as MapModel;
            _singleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _isFollow = false;
            _isOpen = false;
            _isClose = false;
            OpenTime = 0;
            _curRadius = 0;
            TagRadius = 1f;
        }

        //初始化物品位置
        public void InitProbe(GameObject player,GameObject map,Transform outer)
        {
            //初始化玩家按钮
            this._player = player;
            //初始化gameObject
            this._outerTransform = outer;
            // A single material is shared by the background and every item given it by
            // InitMapContentMat or InitMapItemMat, so one SetVector or SetFloat call updates the
            // mask across all of them.
            _material = new Material(Shader.Find("Custom/AreaGrayTY"));
            //初始化背景图
            map.GetComponent<SpriteRenderer>().material = _material;
            //初始化探测物品父容器
            _itemContent = map.transform.Find("obj_itemContent");
        }

        //初始化物品位置,仅初始化地图内容
        public void InitMapContentMat(GameObject p){
            if(p==null||p.transform.childCount==0) return;
            foreach(Transform c in p.transform){
                c.GetComponent<SpriteRenderer>().material = _material;
            }
        }
        
        //初始化物品位置,仅初始化地图内容
        public void InitMapItemMat(GameObject p){
            if(p==null || p.transform.childCount==0) return;
            foreach(Transform c in p.transform){
                //不可见的物体过滤
                if(c.GetComponent<UIPanel>().alpha<0.1f) continue;
                // The true argument also collects renderers on inactive children, so they match
                // once they are shown.
                SpriteRenderer[] tabGo = c.GetComponentsInChildren<SpriteRenderer>(true);
                foreach (var childC in tabGo)
                {
                    childC.material = _material;
                }
            }
        }

	    public void JudgeProbe(){
            OpenProbe();
	    }

        //开启探测器
        private void OpenProbe(){
            // Calling this while a probe is running restarts the 10 s countdown; if the radius is
            // already at TagRadius, ProbeMap runs on the very next frame.
            OpenTime = SSTime;
            _isFollow = true;
            _isClose = false;
            _isOpen = true;
        }

        //关闭探测器
        public void CloseProbe()
        {
            // Stops every phase at once, without the shrink or HideAll; _curRadius and
            // hasProbeList keep their values.
            OpenTime = 0;
            _isFollow = false;
            _isOpen = false;
            _isClose = false;
        }

        protected override void gameUpdate()
	    {
            //循环设置玩家位置到地图中心
            if (_isFollow)
            {
                Vector2 playerPos = _player.transform.position;
                // The player's world position centres the mask, and the outer ring is moved to the
                // same point.
                _material.SetVector("_Pos",playerPos);
                if (_outerTransform!=null)
                {
                    _outerTransform.transform.position = playerPos;
                }
            }

	        if(_isOpen){
                // With TagRadius 1 the radius needs about 20 frames of 0.05 to arrive, at which
                // point the ring scale is about 50.
                if (_curRadius >= TagRadius)
                {
                    _isOpen = false;
                    // Because _isOpen is cleared here, the cell scan runs once per opening, using
                    // the player's local position.
                    ProbeMap(_player.transform.localPosition);
                }
                else
                {
                    _curRadius += 0.05f;
                    _material.SetFloat("_Z",_curRadius);
                    _outerTransform.localScale = new Vector3(_curRadius*50, _curRadius*50, 1);
                }
            }
            
            if(_isClose){
                // _isFollow stays on until the shrink finishes, so the closing circle still tracks
                // the player.
                if (_curRadius <= 0)
                {
                    _isClose = false;
                    _isFollow = false;
                }
                else
                {
                    _curRadius -=0.05f;
                    _material.SetFloat("_Z",_curRadius);
                    _outerTransform.localScale = new Vector3(_curRadius*50, _curRadius*50, 1);
                }
            }

            //探测时间
            if(OpenTime>0)
            {
                OpenTime-=Time.deltaTime;
                //探测时间结束时，关闭探测器
                if(OpenTime<=0){
                    // Items are hidden as soon as time runs out, while the circle is still
                    // shrinking.
                    _isClose = true;
                    HideAll();
                }
            }
            
	    }

        //激活可交互物品
        public void ProbeMap(Vector2 playerPos)
        {
            // Does nothing in fly mode or once the timer has run out.
            if(_mapModel.IsFlyModel || OpenTime<=0) return;
            //计算每个物体，根据5x5方格计算可交互目标，
            // 获取玩家位置
            //模型变换后的坐标
            Vector2 centerPoint = _singleMapModel.getWordPointByCenterPoint(new Vector2(playerPos.x,playerPos.y));
            // The cast truncates, so a centre of (10.7, 7.2) gives row 10 and column 7, and the
            // scan covers keys 8_5 through 12_9.
            int row = (int)centerPoint.x;
            int column = (int)centerPoint.y;
            List<string> probeListStr = new List<string>();
            int radius = 2;
            for (int i = -radius; i <= radius; i++)
            {
                for (int j = -radius; j <=radius; j++)
                {
                    int curRow = row + i;
                    int curColumn = column + j;
                    string scr = curRow + "_" + curColumn;
                    probeListStr.Add(scr);
                    JudgeAndShowItem(scr);
                }
            }
            //遍历上次比对范围内的探测区域，从有的地方找出来，如果没有包含的话隐藏掉，包含的话不作处理
            var rejectList = new List<string>();
            foreach (string hasProbe in hasProbeList)
            {
                if (!probeListStr.Contains(hasProbe))
                {
                    //地图中非可探测物质，是否可以隐藏
                    hideItem(hasProbe, false);
                    // Keys are gathered here and removed afterwards, because removing from
                    // hasProbeList inside its own foreach would throw.
                    rejectList.Add(hasProbe);
                        
                }
            }
            foreach (string str in rejectList)
            {
                hasProbeList.Remove(str);
            }
        }
        
        private void JudgeAndShowItem(string k){
            if (!_singleMapModel.GridDataDictionary.TryGetValue(k, out var data))
            {
                return;
            }
            // Only cells whose Touch is 6 or whose Type is 101 are revealed; any other cell
            // returns here.
            if (data.Touch != 6 && data.Type !=101) return;
            //如果被探测过了，就不再探测了
            if (hasProbeList.Contains(k)) return;
            data.CanInteractive = true;
            var trans = _itemContent.Find(k);
            if (trans )
            {
                var tabGo = trans.GetComponentsInChildren<Transform>(true);
                foreach (var go in tabGo)
                {
                    // Fades each object under the item's transform to full alpha over 0.2 s.
                    TweenAlpha.Begin(go.gameObject, 0.2f, 1, 0);
                }
            }
            hasProbeList.Add(k);
        }

        //探测器消失，关闭所有探测范围
        private void HideAll()
        {
            if (hasProbeList.Count==0) return;
            foreach (string k in hasProbeList)
            {
                hideItem(k, true);
            }
            // Cleared so the next probe starts with nothing marked as revealed.
            hasProbeList.Clear();
        }
        
        //关闭探测器，隐藏物品
        private void hideItem(string k,bool isCloseProbe){
            _singleMapModel.GridDataDictionary.TryGetValue(k, out var data);
            data.CanInteractive = false;
            // 用透明度控制显隐
            var trans = _itemContent.Find(k);
            if (trans != null)
            {
                // Items leaving the window wait 0.3 s before fading, while closing the probe fades
                // everything at once.
                float delay = isCloseProbe ? 0 : 0.3f;
                var tabGo = trans.GetComponentsInChildren<Transform>(true);
                foreach (var go in tabGo)
                {
                    TweenAlpha.Begin(go.gameObject, 0.2f, 0f, delay);
                }
            }
        }
    }
}
