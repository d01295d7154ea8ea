/*
 * Shows one role in a team slot and lets the player drag it to another slot. init takes the RoleVO
 * from the view's data, and updateUI fills the labels, picks a status sprite and spawns the role's
 * animation prefab under obj_role_prefab, which creatRoleHandler then tints, places and sorts.
 * Everything positional comes from the parent slot's name, whose last character is read as a
 * 1-based slot number. Dropping onto another slot or role dispatches SETOUT_ROLEPOS_CHANGE with
 * both 0-based positions and reparents the items; event listeners destroy the item when its role
 * is removed or swap in a new RoleVO when REFRESH_TEAMROLE_UI names its slot.
 */
using System;
using System.Linq;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using Spine.Unity;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class TeamRoleItem : MVCSView
    {
        public static string NAME = "TeamRoleItem";

  
        /// <summary>
        /// Set from data in init and replaced by InRoleChangeRefreshUI; shanchuRole compares the
        /// removed role against it with ==.
        /// </summary>
        private RoleVO roleVO;
        //游戏数据
        private GameModel gameModel;
        //丹药Model
        private AlchemyModel alchemyModel;
        /// <summary>
        /// Its SetGray result decides whether creatRoleHandler overrides the skeleton colour.
        /// </summary>
        private SetOutModel m_setOutModel;

        /// <summary>
        /// 该角色是否显示遮罩
        /// </summary>
        public bool isShowZhezhao = false;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<TeamRoleItem>();
        }

        public override void init()
        {
            roleVO = data as RoleVO;
            m_setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            isShowZhezhao = false;
            updateUI();
        }

        public override int depth()
        {
            return 8;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_role_prefab"]).onClick = enterHandler;
            objDic["obj_role_prefab"].GetComponent<NGUIDragHandler>().OnDragDropStartHandler = onItemDragDropStart;
            objDic["obj_role_prefab"].GetComponent<NGUIDragHandler>().OnDragDropMoveHandler = onItemDragDropMove;
            objDic["obj_role_prefab"].GetComponent<NGUIDragHandler>().OnDragDropReleaseHandler = onItemDragDropRelease;
            objDic["obj_role_prefab"].GetComponent<NGUIDragHandler>().data = "";
            addEventListener(GlobalEvent.SETOUT_TEAM_ROLE_UNSELECT_DELATE, shanchuRole); //修改队伍角色的删除动态
            addEventListener(GlobalEvent.REFRESH_TEAMROLE_UI, InRoleChangeRefreshUI); //修改队伍角色的UI显示
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.SETOUT_TEAM_ROLE_UNSELECT_DELATE, shanchuRole);
            removeEventListener(GlobalEvent.REFRESH_TEAMROLE_UI, InRoleChangeRefreshUI);
        }

        /// <summary>
        /// Expects data boxed as a nullable (RoleVO, string) tuple whose string is a slot name;
        /// anything else casts to null and is ignored.
        /// </summary>
        private void InRoleChangeRefreshUI(GEvent gEvent)
        {
            (RoleVO, string)? changeData = gEvent.data as  (RoleVO, string)?;
            if (changeData == null)
            {
                return;
            }
            // Only the item whose parent slot has that name reacts, e.g. data (roleB,
            // "obj_zhanwei_2") reaches just the item under obj_zhanwei_2.
            if (changeData.Value.Item2 != gameObject.transform.parent.gameObject.name)
            {
                return;
            }
            var roleData = changeData.Value.Item1;
            // An item without a role, or one already showing the same DBId, is left alone;
            // otherwise the new role replaces it and the whole display, model included, is
            // rebuilt.
            if (roleVO == null)
            {
                return;
            }
            if (roleVO.DBId == roleData.DBId)
            {
                return;
            }
            roleVO = roleData;
            updateUI();
        }
        public void shanchuRole(GEvent evt)
        {
            // Data that is not a RoleVO casts to null; DestroyImmediate removes the item at once
            // rather than at the end of the frame.
            if (roleVO == evt.data as RoleVO)
            {
                UnityEngine.GameObject.DestroyImmediate(gameObject);
            }
        }

        private void enterHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOZZSELECTSTU);
            MapToRoleDetailUtil mapToRoleDetailUtil = new MapToRoleDetailUtil(roleVO, 2);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleDetail/DDRoleDetailUI", uiCanvas.transform, DDRoleDetailUIView.NAME, mapToRoleDetailUtil, false));
        }

        private void updateUI()
        {
            objDic["obj_name_lab"].GetComponent<UILabel>().text = roleVO.name;
            Debug.Log("工作状态" + roleVO.workType);
            // Stamina is shown against a fixed 100 and the slider uses a float divide, so tili 45
            // gives "45/100" and 0.45.
            objDic["obj_tili_lab"].GetComponent<UILabel>().text = roleVO.tili + "/" + 100;
            objDic["obj_slider"].GetComponent<UISlider>().value = roleVO.tili / 100f;
            objDic["obj_roleZizhi"].GetComponent<UISprite>().spriteName = "zizhi_" + roleVO.zizhi;
            Utils.GetJingJieName(roleVO.jj);
            objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(roleVO.jj);
            string jjChongstr;
            //修为为圆满情况下
            if (roleVO.jjChong == 10 && roleVO.lvupType == 2)
            {
                jjChongstr = "圆满";
            }
            else
            {
                jjChongstr = NumToChinese.GetChineseNum(roleVO.jjChong) + "阶";
            }
            objDic["obj_chong"].GetComponent<UILabel>().text = jjChongstr;
            string zhuangtai = "";
            // Death states win over work: a fuhuo, siwang or yongjiu role shows that sprite
            // whatever its workType.
            if (roleVO.isDeath == (int)RoleDeadType.fuhuo)
            {
                zhuangtai = "dizi_fuhuo";
            }
            else if (roleVO.isDeath == (int)RoleDeadType.siwang)
            {
                zhuangtai = "dizi_siwang";
            }
            else if (roleVO.isDeath == (int)RoleDeadType.yongjiu)
            {
                zhuangtai = "dizi_yongjiu";
            }
            else
            {
                // A workType outside these cases leaves zhuangtai empty.
                switch (roleVO.workType)
                {
                    case (int)RoleWorkType.CAIKUANG:
                        zhuangtai = "dizi_caikuang";
                        break;
                    case (int)RoleWorkType.CAIYAO:
                        zhuangtai = "dizi_caiyao";
                        break;
                    case (int)RoleWorkType.DANYAO:
                        zhuangtai = "dizi_liandan";
                        break;
                    case (int)RoleWorkType.QIJU:
                        zhuangtai = "dizi_lianqi";
                        break;
                    case (int)RoleWorkType.GONGBO:
                        zhuangtai = "dizi_wodi";
                        break;
                    case (int)RoleWorkType.KONGXIU:
                        zhuangtai = "dizi_kouya";
                        break;
                    case (int)RoleWorkType.LILIAN:
                        zhuangtai = "dizi_lilian";
                        break;
                    case (int)RoleWorkType.YUNYOU:
                        zhuangtai = "dizi_yunyou";
                        break;
                    case (int)RoleWorkType.MEIHUI:
                        zhuangtai = "dizi_biguan";
                        break;

                }
            }
            objDic["obj_zhuangtai"].GetComponent<UISprite>().spriteName = zhuangtai;
            // An empty name hides the status sprite object.
            if (zhuangtai == "")
            {
                objDic["obj_zhuangtai"].SetActive(false);
            }
            else
            {
                objDic["obj_zhuangtai"].SetActive(true);
            }

            // Old children are removed first, so a refresh replaces the previous model rather than
            // adding a second one; the prefab path is built from roleId and creatRoleHandler runs
            // on the created object.
            NGUITools.DestroyChildren(objDic["obj_role_prefab"].transform);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/" + roleVO.roleId, objDic["obj_role_prefab"].transform, CommonView.NAME, new CommonBackFun(creatRoleHandler)));
        }

        private void creatRoleHandler(GameObject obj)
        {
            // When SetGray returns false the skeleton's colour channels are overwritten with fixed
            // values; otherwise the prefab's colour stays.
            if (!m_setOutModel.SetGray(roleVO))
            {
                obj.GetComponent<SkeletonAnimation>().Skeleton.R = 111f;
                obj.GetComponent<SkeletonAnimation>().Skeleton.G = 105f;
                obj.GetComponent<SkeletonAnimation>().Skeleton.B = 105f;
            }
            //人物显示级别和旁边的队伍基座显示一致
            obj.transform.localPosition = new Vector3(0f, -64, 0f);
            obj.transform.localScale = new Vector3(65f, 65f, 1f);
            // Sorting order falls as the slot number rises: a parent "obj_zhanwei_3" ends in 3 and
            // gives 8 - 3 = 5. The parent name must end in a digit or Convert.ToInt32 throws.
            obj.GetComponent<MeshRenderer>().sortingOrder = 8 - Convert.ToInt32(gameObject.transform.parent.name.Last().ToString());
        }
        private void onItemDragDropStart(object _data)
        {
            Debug.Log("人物拖动开始");
        }

        private void onItemDragDropMove(Vector2 delta, object _data)
        {
            Debug.Log("人物拖动中");
            Transform teamRolePrefab = objDic["obj_role_prefab"].transform;
            // Keeps the model's x while dragging but pins y to -127, the rest position every
            // release path restores.
            teamRolePrefab.localPosition = new Vector3(teamRolePrefab.localPosition.x, -127, 0f);
        }

        private void onItemDragDropRelease(GameObject surface, object _data)
        {
            Debug.Log("自己的名字" + transform.parent.name + "  落下的名字 " + surface.name);
            //没有人 并且不是选的本身
            if (!surface.transform.Find("TeamRoleItem(Clone)") && !surface.name.Contains("obj_role_prefab"))
            {
                Debug.Log("没有人");
                objDic["obj_role_prefab"].transform.localPosition = new Vector3(0f, -127, 0f);
                return;
            }
            //是不是替换的角色
            string chuansongName = surface.name;
            // Also snaps back unless the surface is a slot (obj_zhanwei_) or a role prefab, and
            // when it is this item's own slot.
            if (((!chuansongName.Contains("obj_zhanwei_")) && (!chuansongName.Contains("obj_role_prefab"))) || transform.parent.name == surface.name)
            {
                objDic["obj_role_prefab"].transform.localPosition = new Vector3(0f, -127, 0f);
                return;
            }
            string name = "";
            Transform chuansong = null;
            if (chuansongName.Contains("obj_zhanwei_"))
            {
                name = chuansongName;
                chuansong = surface.transform;
            }
            else if (chuansongName.Contains("obj_role_prefab"))
            {
                name = surface.transform.parent.parent.name;
                chuansong = surface.transform.parent.parent.transform;
            }
            Debug.Log("2222 onDragDropRelease: " + transform.parent.name + "   " + name);
            string selecFeType = transform.parent.name;
            // Positions are the last character of each slot name minus one, e.g. a drag from
            // "obj_zhanwei_1" to "obj_zhanwei_3" gives xuanzhongPos 0 and beiChangePos 2; a
            // non-digit last character makes int.Parse throw.
            string selectPos = selecFeType.Substring(selecFeType.Length - 1, 1);
            string chuanSongPos = name.Substring(name.Length - 1, 1);
            SetOutTeamPosData setOutTeamPosData = new SetOutTeamPosData();
            setOutTeamPosData.xuanzhongPos = int.Parse(selectPos) - 1;
            setOutTeamPosData.beiChangePos = int.Parse(chuanSongPos) - 1;
            Debug.Log(string.Format("选中的位置{0}托到的位置{1}", setOutTeamPosData.xuanzhongPos, setOutTeamPosData.beiChangePos));
            // The position change is announced before any transform moves.
            dispatchEvent(GlobalEvent.SETOUT_ROLEPOS_CHANGE, setOutTeamPosData);
            Transform t = chuansong.Find("TeamRoleItem(Clone)");
            // With no item in the target slot this item simply moves there.
            if (!t)
            {
                transform.parent = chuansong;
                transform.localPosition = Vector3.zero;
                objDic["obj_role_prefab"].transform.localPosition = new Vector3(0f, -127, 0f);
            }
            else
            {
                // The other item must move into this item's slot before this item is reparented,
                // because transform.parent still names the old slot; reversing the order would put
                // both items in the target slot.
                t.parent = transform.parent;
                t.localPosition = Vector3.zero;
                //交换两边的角色位置
                transform.parent = chuansong;
                transform.localPosition = Vector3.zero;
                objDic["obj_role_prefab"].transform.localPosition = new Vector3(0f, -127, 0f);
            }
        }



    }
}
