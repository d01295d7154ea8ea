/*
 * Shows floating combat text above a fighting role. init places the view relative to the role and,
 * depending on the event type, either requests one child view per content element inside a grid or
 * forwards a PZdate through FIGHT_OTHTXSHOW. Each gameUpdate then re-anchors some non-moving kinds
 * to the role, steps a frame-counted pop, drift and fade animation, and repositions the grid. All
 * of this stops once FightingService reports isOver, and the view asks to be destroyed from its
 * 25th animated update on.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload for each child created under the grid. PicType selects the colour set, TypeNum
    /// echoes the event type, PicNum holds one content element and is empty by default, and isMove
    /// is cleared only in the counter case 6.
    /// </summary>
    public class PicInfo
    {
        public string PicType;
        public int TypeNum;
        public string PicNum="";
        public bool isMove=true;
    }
    class PiaoziUIView : MVCSView
    {
        public static string NAME = "PiaoziUIView";
        //ConfigModel
        private ConfigModel configModel;
        private FightingService fightingService;
        
        //面板
        UIPanel iPanel;

        RoleTop roleTop;
        /// <summary>
        /// Counts animation steps driven by gameUpdate. IEpiaozi increments it before checking
        /// ranges, so the first step sees 1.
        /// </summary>
        int num = 0;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<PiaoziUIView>();
        }

        public override void init()
        {
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            fightingService = (FightingService)getService(FightingService.NAME);
            // A fight that is already over gets no text. Unity defers Destroy to the end of the
            // frame, so the return is what stops the rest of init from running.
            if (fightingService.isOver)
            {
                Destroy(this.gameObject);
                return;
            }
            roleTop = (RoleTop)data;
            //初始化位置
            if (roleTop.Ismove)
            {
                // Moving text starts above the role by a fraction of roleVO.picHeight. For
                // example, a picHeight of 100 puts it about 44.4 units above the role's local
                // position.
                transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(0, 0.44404975f * roleTop.roleVO.picHeight, 0);
            }
            else
            {
                // Non-moving kinds below 6 also rise by a picHeight fraction but shift 10 units
                // sideways: left for ids under 4, right otherwise. Non-moving types 6 to 10 are
                // left where they are here and are placed only by gfshow.
                if(roleTop.type<6)
                {
                    if (roleTop.id < 4)
                    {
                        transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(-10, 0.5328597f * roleTop.roleVO.picHeight, 0);
                    }
                    else
                    {
                        transform.localPosition = roleTop.obj.transform.localPosition + new Vector3( 10, 0.5328597f * roleTop.roleVO.picHeight, 0);
                    }               
                }
            }
            //UIPanelx
            iPanel = GetComponent<UIPanel>();
            PicInfo picInfo = new PicInfo();
            PZdate pZdate;


            switch (roleTop.type)
            {
                //受到伤害
                case 0:                 
                    // For damage, the grid cell width comes from the first WidthOfPicture entry.
                    // One HongPaoziUI child is then requested per element of content, with its
                    // ToString() stored as PicNum, so content of length 3 yields three requests.
                    // Reposition is called once the requests have been dispatched.
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().cellWidth = configModel.WidthOfPicture[0];
                    for (var i = 0; i < roleTop.content.Length; i++)
                    {
                        picInfo = new PicInfo();
                        picInfo.PicType = "hong";
                        picInfo.TypeNum =  roleTop.type;
                        picInfo.PicNum = roleTop.content[i].ToString();
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/HongPaoziUI", objDic["obj_zitiGrid"].transform, PiaoZiPicUIview.NAME, picInfo));
                    }
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().Reposition();
                    break;
                //受到其他效果
                case 1:
                     // Other effects skip the grid and pass the role id, the "bj_obj" name and the
                     // content to whatever handles FIGHT_OTHTXSHOW.
                     pZdate = new PZdate();
                    pZdate.id = roleTop.id;
                    pZdate.showname = "bj_obj";
                    pZdate.textcent = roleTop.content;
                    dispatchEvent(GlobalEvent.FIGHT_OTHTXSHOW, pZdate);
                    break;
                //治疗
                case 2:
                    // Healing follows the damage path, but uses the "lan" set and the third
                    // WidthOfPicture entry as cell width.
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().cellWidth = configModel.WidthOfPicture[2];
                    for (var i = 0; i < roleTop.content.Length; i++)
                    {
                        picInfo = new PicInfo();
                        picInfo.PicType = "lan";
                        picInfo.TypeNum = roleTop.type;
                        picInfo.PicNum = roleTop.content[i].ToString();
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/HongPaoziUI", objDic["obj_zitiGrid"].transform, PiaoZiPicUIview.NAME, picInfo));
                    }
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().Reposition();
                    break;
                //命中暴击
                case 3:
                    // Crits use the "lv" set with the first WidthOfPicture entry. Case 4 below
                    // requests exactly the same children.
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().cellWidth = configModel.WidthOfPicture[0];
                    for (var i = 0; i < roleTop.content.Length; i++)
                    {
                        picInfo = new PicInfo();
                        picInfo.PicType = "lv";
                        picInfo.TypeNum = roleTop.type;
                        picInfo.PicNum = roleTop.content[i].ToString();
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/HongPaoziUI", objDic["obj_zitiGrid"].transform, PiaoZiPicUIview.NAME, picInfo));
                    }
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().Reposition();
                    break;
                //必杀技
                case 4:
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().cellWidth = configModel.WidthOfPicture[0];
                    for (var i = 0; i < roleTop.content.Length; i++)
                    {
                        picInfo = new PicInfo();
                        picInfo.PicType = "lv";
                        picInfo.TypeNum = roleTop.type;
                        picInfo.PicNum = roleTop.content[i].ToString();
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/HongPaoziUI", objDic["obj_zitiGrid"].transform, PiaoZiPicUIview.NAME, picInfo));
                    }
                    this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().Reposition();
                    break;
                //闪避
                case 5:
                    Debug.Log("闪避，闪避**********");
                    // Dodge forwards only the id and "sb_obj", with no text.
                    pZdate = new PZdate();
                    pZdate.id = roleTop.id;
                    pZdate.showname = "sb_obj";
                    dispatchEvent(GlobalEvent.FIGHT_OTHTXSHOW, pZdate);
                    break;
                //反击
                case 6:
                    // Counter creates a single child with no PicNum and isMove false, instead of
                    // one child per content element.
                    picInfo = new PicInfo();
                    picInfo.PicType = "fj";
                    picInfo.TypeNum = roleTop.type;
                    picInfo.isMove = false;
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/HongPaoziUI", objDic["obj_zitiGrid"].transform, PiaoZiPicUIview.NAME, picInfo));
                    break;
                //协同攻击
                case 7:
                    // Cases 7 and 8 forward the id with "xtgj_obj" or "lj_obj" and no text.
                    pZdate = new PZdate();
                    pZdate.id = roleTop.id;
                    pZdate.showname = "xtgj_obj";
                    dispatchEvent(GlobalEvent.FIGHT_OTHTXSHOW, pZdate);
                    break;
                //连击
                case 8:
                    pZdate = new PZdate();
                    pZdate.id = roleTop.id;
                    pZdate.showname = "lj_obj";
                    dispatchEvent(GlobalEvent.FIGHT_OTHTXSHOW, pZdate);
                    break;
                //复活
                case 9:
                    // Types 9 to 11 create nothing in init. For 9 and 10, gfshow still places the
                    // view each frame when it is non-moving.
                    break;
                case 10:
                    Debug.Log("2222***************************************");
                    break;
                //定身
                case 11:
                    break;
                default:
                    break;
            }
        }

        //小小的动效
        private void IEpiaozi()
        {
            // Does nothing until init has set roleTop.
            if (roleTop != null)
            {
                num++;
                if (roleTop.Ismove)
                {
                    // For moving text, calls 1 to 3 grow the scale by 0.2 each and calls 4 and 5
                    // shrink it by 0.2 each, a net gain of 0.2. Calls 6 to 14 hold still, and
                    // calls 15 and 16 drift upward at a frame-rate-independent speed. From call 17
                    // on, the text keeps drifting while alpha drops by 0.1 per call.
                    if (num < 4)
                    {
                        transform.localScale += new Vector3(0.2f, 0.2f, 0);
                    }
                    else if (num >= 4 && num < 6)
                    {
                        transform.localScale -= new Vector3(0.2f, 0.2f, 0);
                    }
                    else if (num >= 15 && num < 17)
                    {
                        transform.Translate(Vector3.up * Time.deltaTime * 0.3f);
                    }
                    else if (num >= 17)
                    {
                        transform.Translate(Vector3.up * Time.deltaTime * 0.3f);
                        iPanel.alpha -= 0.1f;
                    }
                    if (num >= 27)
                    {
                        iPanel.alpha = 0;
                    }
                    // Destroy is requested from call 25 on, so the moving fade runs for nine
                    // calls, 17 through 25.
                    if (num >= 25)
                    {
                        Destroy(this.gameObject);
                    }
                }
                else
                {

                    // Non-moving text pops only for types 5 to 8, using the same +0.6 then -0.4
                    // scale steps.
                    if (roleTop.type >= 5 && roleTop.type <= 8)
                    {
                        if (num < 4)
                        {
                            transform.localScale += new Vector3(0.2f, 0.2f, 0);
                        }
                        else if (num >= 4 && num < 6)
                        {
                            transform.localScale -= new Vector3(0.2f, 0.2f, 0);
                        }
                    }
                    // Fading starts on call 13 and drops alpha by 0.1 per call until destroy is
                    // requested on call 25.
                    if (num > 12)
                    {
                        iPanel.alpha -= 0.1f;
                    }
                    if (num >= 22)
                    {
                        iPanel.alpha = 0;
                    }
                    if (num >= 25)
                    {
                        Destroy(this.gameObject);
                    }
                }
            }
        }

        protected override void gameUpdate()
        {
            // When the fight ends, positioning, animation and grid layout all freeze; the view is
            // not destroyed here.
            if(fightingService.isOver)
            {
                return;
            }
            // Runs once per frame: re-anchor, then animate, then reposition the grid, so children
            // that appear after init are laid out as well.
            gfshow();
            IEpiaozi();
            this.objDic["obj_zitiGrid"].GetComponent<UIGrid>().Reposition();     
        }
        private void gfshow()
        {
            // Both the role data and its scene object must exist; without them the text stays
            // where it last was.
            if(roleTop==null)
            {
                return;
            }
            if(roleTop.obj==null)
            {
                return;
            }
            // Only non-moving text follows its role. For types 5 to 8, ids under 4 sit 10 units to
            // the left and others 10 units to the right. Types 9 and 10 are centred and raised by
            // a larger picHeight fraction, about 71 units for a picHeight of 100.
            if (!roleTop.Ismove)
            {
                if (roleTop.id < 4)
                {
                    switch (roleTop.type)
                    {
             
                        case 5:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(-10, 0.44404975f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 6:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(-10, 0.44404975f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 7:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(-10, 0.44404975f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 8:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(-10, 0.44404975f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 9:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(0, 0.71047956f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 10:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(0, 0.71047956f * roleTop.roleVO.picHeight, 0);
                            break;
                    }
                }
                else
                {
                    switch (roleTop.type)
                    {
                        case 5:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(10 , 0.5328597f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 6:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(10, 0.44404975f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 7:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(10, 0.44404975f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 8:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(10, 0.44404975f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 9:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(0, 0.71047956f * roleTop.roleVO.picHeight, 0);
                            break;
                        case 10:
                            transform.localPosition = roleTop.obj.transform.localPosition + new Vector3(0, 0.71047956f * roleTop.roleVO.picHeight, 0);
                            break;
                    }
                }
            }
          
        }
        public override int depth()
        {
            return 10;
        }
    }
}
