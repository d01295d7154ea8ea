/*
 * Shows one appointment slot for a zhiwei index: either a role with head, name, work icon and
 * state, or an empty placeholder. DDRenmingUI creates one item per slot and passes a RenmingData
 * holding the role (possibly null) and the index. Clicking the head opens the role selection UI
 * for that slot. Only empty slots use the red point, and it is recomputed from RedPointModel when
 * a REFRESH_RED_POINT event about an RM point arrives.
 */
using System;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Per-slot data; role is null when no one holds the slot.
    /// </summary>
    public class RenmingData
    {
        public RoleVO role;
        public int zhiweiIndex;
    }

    public class DDRenMingItem : MVCSView
    {

        public static string NAME = "DDRenMingItem";

        RenmingData _renmingData;

        GameModel gameModel;
        ConfigModel configModel;
        RedPointModel _redPointModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDRenMingItem>();
        }
        public override void init()
        {
            _renmingData = data as RenmingData;
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_headBg"]).onClick = OnHeadEnterHandler;
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        public override int depth()
        {
            return 41;
        }
        /// <summary>
        /// The selection UI receives this slot's RenmingData object itself, so it sees this slot's
        /// index and current role.
        /// </summary>
        void OnHeadEnterHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/renming/DDRenmingSelectRoleUI",
                            uiCanvas.transform, DDRenmingSelectRoleUI.NAME, _renmingData));

        }
        /// <summary>
        /// isDeath -1 shows the role as active, with realm and stage labels. Values 0, 1 and 2 each
        /// set their own status text over a grey background. Any other value shows the grey
        /// background and leaves the status text unchanged.
        /// </summary>
        void updateUI()
        {
            if (_renmingData.role != null)
            {
                ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_head"], _renmingData.role);
                objDic["obj_name"].GetComponent<UILabel>().text = _renmingData.role.name;
                setWorkIcon();

                if (_renmingData.role.isDeath != -1)
                {
                    objDic["obj_huidi"].SetActive(true);
                    objDic["obj_jj_di"].SetActive(false);
                    if (_renmingData.role.isDeath == 0)
                    {
                        objDic["obj_status_lab"].GetComponent<UILabel>().text = "复活中";
                    }
                    else if (_renmingData.role.isDeath == 1)
                    {
                        objDic["obj_status_lab"].GetComponent<UILabel>().text = "死亡";
                    }
                    else if (_renmingData.role.isDeath == 2)
                    {
                        objDic["obj_status_lab"].GetComponent<UILabel>().text = "永久死亡";
                    }
                }
                else
                {
                    objDic["obj_huidi"].SetActive(false);
                    objDic["obj_jj_di"].SetActive(true);
                    objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(_renmingData.role.jj);
                    string namestr = "";
                    // Stage 10 with lvupType 2 gets a special label. Every other case shows the
                    // stage as a Chinese numeral plus a suffix; for example, jjChong 3 gives the
                    // numeral for three.
                    if (_renmingData.role.jjChong == 10 && _renmingData.role.lvupType == 2)
                    {
                        namestr = "圆满";
                    }
                    else
                    {
                        namestr = NumToChinese.GetChineseNum(_renmingData.role.jjChong) + "阶";
                    }
                    objDic["obj_chong"].GetComponent<UILabel>().text = namestr;
                }
                // Any isDeath of 0 or more greys out the frame, head and name.
                setRoleGray(_renmingData.role.isDeath > -1);
            }
            else
            {
                // For an empty slot, the frame switches to a sprite from the renming atlas, loaded
                // by path, and the head is hidden.
                objDic["obj_headBg"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/renming/renming").GetComponent<UIAtlas>();
                objDic["obj_headBg"].GetComponent<UISprite>().spriteName = "kong";
                objDic["obj_head"].SetActive(false);
            }
        }
        void setRoleGray(bool isGray)
        {
            if (isGray)
            {
                // Each grey call builds a new material shared by frame and head. Ungreying sets
                // both materials back to null.
                Material _assetGray = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_headBg"].GetComponent<UISprite>().material = _assetGray;
                objDic["obj_head"].GetComponent<UISprite>().material = _assetGray;
                objDic["obj_name"].GetComponent<UILabel>().color = new Color32(204, 198, 189, 255);
            }
            else
            {
                objDic["obj_headBg"].GetComponent<UISprite>().material = null;
                objDic["obj_head"].GetComponent<UISprite>().material = null;
                objDic["obj_name"].GetComponent<UILabel>().color = new Color32(255, 235, 198, 255);
            }
        }
        /// <summary>
        /// Idle and unlisted work types give an empty sprite name. isDeath 1 or 2 then overrides
        /// the sprite with a death icon, while 0 keeps the work icon.
        /// </summary>
        void setWorkIcon()
        {
            string iconname = "";
            switch (_renmingData.role.workType)
            {
                case EnumWorkType.空闲:
                    iconname = "";
                    break;
                case EnumWorkType.采矿:
                    iconname = "caikuang-icon";
                    break;
                case EnumWorkType.采药:
                    iconname = "caiyao-icon";
                    break;
                case EnumWorkType.炼丹:
                    iconname = "liandan-icon";
                    break;
                case EnumWorkType.炼器:
                    iconname = "lianqi-icon";
                    break;
                case EnumWorkType.闭关:
                    iconname = "biguan-icon";
                    break;
                case EnumWorkType.狱卒:
                    iconname = "wodi-icon";
                    break;
                case EnumWorkType.运送:
                    iconname = "yunyou-icon";
                    break;
                case EnumWorkType.扣押:
                    iconname = "kouya-icon";
                    break;
                default:
                    break;
            }

            if (_renmingData.role.isDeath == 1)
            {
                iconname = "siwang-icon";
            }
            else if (_renmingData.role.isDeath == 2)
            {
                iconname = "yongjiusiwang-icon";
            }

            objDic["obj_satus_sp"].GetComponent<UISprite>().spriteName = iconname;
        }

        /// <summary>
        /// Example: renmingTime 1000 plus renmingNeedTime 600, minus serverTime 1500, leaves 100
        /// &gt; 0, so it returns false. At serverTime 1600 the result is 0, so it returns true.
        /// </summary>
        bool isCanRenMing()
        {
            if (_renmingData.role.renmingTime + _renmingData.role.renmingNeedTime - (int)gameModel.serverTime > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks only at points that are shown and whose Path starts with DD.ZD.ZMSW.RM. The key's
        /// second underscore-separated part must be an integer and is compared with zhiweiIndex; a
        /// key such as X_5 lights index-5 slots. This method never hides the point.
        /// </summary>
        protected override void ShowRedPoint()
        {
            if (_renmingData.role != null)
            {//有人
                return;
            }
            foreach (var item in _redPointModel.CurRedPointDatas)
            {
                if (item.Value.IsShow && item.Value.Path.StartsWith("DD.ZD.ZMSW.RM"))
                {
                    string[] subStr = item.Key.Split('_');
                    if (subStr.Length >= 2)
                    {
                        if (int.Parse(subStr[1]) == _renmingData.zhiweiIndex)
                        {
                            objDic["obj_redPoint"].SetActive(true);
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Reacts only when the data is a RedPointUtil whose Id starts with RM. Hiding the point
        /// first lets ShowRedPoint decide again, so a point that no longer matches disappears.
        /// </summary>
        private void RefreshRedPoint(GEvent obj)
        {
            if (obj == null || obj.data == null)
            {
                return;
            }
            if (!((RedPointUtil)obj.data).RedPointData.Id.StartsWith("RM"))
            {
                return;
            }

            objDic["obj_redPoint"].SetActive(false);

            ShowRedPoint();
        }
    }
}
