/*
 * Shows the outcome of an undercover action from a WoDiEndData passed as the view's data.
 * isSuccess picks the background and title sprites, and opType picks the content. On success,
 * opType 3 shows the first role's head and a join message built from the sect name and the role
 * name. On success, op types 0 to 2 list rewards as DDWodiEndItem children of a grid. On failure,
 * failType picks a colored result phrase and which of two labels shows it. A click on the mask
 * destroys the view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views.dadian
{
    public class DDWoDiEndUIView : ILRuntimeMVCS.MVCSView
    {
        private models.DaDianModel m_ddModel;
        private models.ConfigModel m_configModel;
		/// <summary>
		/// This starting instance is replaced in init by the cast of data, which gives null if data
		/// is not a WoDiEndData.
		/// </summary>
		private services.WoDiEndData m_data = new services.WoDiEndData();

        public static string NAME ="DDWoDiEndUIView";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDWoDiEndUIView>();
        }

        public override void init()
        {
            m_configModel = getModel(models.ConfigModel.NAME) as models.ConfigModel;
            m_ddModel = getModel(models.DaDianModel.NAME) as models.DaDianModel;
            m_data = data as services.WoDiEndData;
            initUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onSure;
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 36;
        }
        
        private void onSure(GameObject btn)
        {
            if (m_data.isSuccess)
            {
                GameObject.Destroy(this.gameObject);
            }
            else
            {
                GameObject.Destroy(this.gameObject);
            }
        }

        private void initUI()
        {
            // Both failure labels are cleared first, so at most the one that actionfail fills
            // shows any text. After a success, both stay empty.
            objDic["obj_label_cfFailDes"].GetComponent<UILabel>().text = "";
            objDic["obj_label_failDes"].GetComponent<UILabel>().text = "";
            // The role background is shown only for a successful opType 3.
            objDic["obj_roleBg"].SetActive(m_data.isSuccess && m_data.opType == 3);
            // Success uses "cgbg" and "cgbt", and failure uses "sbbg" and "sbbt". The title sprite
            // is then chosen below by opType.
            objDic["obj_mainBg"].GetComponent<UISprite>().spriteName = m_data.isSuccess ? "cgbg" : "sbbg";
            objDic["obj_titleBg"].GetComponent<UISprite>().spriteName = m_data.isSuccess? "cgbt" : "sbbt";
            if (m_data.isSuccess)
            {
                // On success, opType 3 gets "cfcg" and every other opType gets "xdcg". The failure
                // branch uses "cfsb" and "xdsb" the same way.
                objDic["obj_title"].GetComponent<UISprite>().spriteName = m_data.opType == 3 ? "cfcg" : "xdcg";
                if (m_data.opType == 3)
                {
                    cfSucc();
                }
                else
                {
                    actionSucc();
                }
            }
            else
            {
                objDic["obj_title"].GetComponent<UISprite>().spriteName = m_data.opType == 3 ? "cfsb" : "xdsb";
                actionfail();
            }
        }

        private void cfSucc()
        {
            // Only the first entry of roleList is used, so the list must hold at least one role.
            // The sect name is looked up in MPVODic by roleVo.wodiMenPaiId, which must be a key
            // there.
            unitls.ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_roleHead"], m_data.roleList[0]);
            objDic["obj_label_cfSuccDes"].GetComponent<UILabel>().text = m_ddModel.MPVODic[m_data.roleVo.wodiMenPaiId].mpName + "弟子" + m_data.roleList[0].name + "加入本门";
        }

        private void actionSucc()
        {
            var parent = objDic["obj_grid"].transform;
            // Removes existing grid children before creating the new items, so they do not pile up
            // on top of old ones.
            NGUITools.DestroyChildren(parent);
            var list = getDataList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            for (int i = 0; i < list.Count; i++)
            {
                // Each reward goes through a CREAT_GAME_OBJ request for a DDWodiEndItem prefab
                // under the grid, with a DDMPResItem view and the DDMPResData as its data.
                dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/dadian/DDWodiEndItem", parent, views.DDMPResItem.NAME, 
                    list[i], false, 1f));
            }
            // Re-lays out the grid after all the creation requests have been sent.
            parent.GetComponent<UIGrid>().Reposition();
        }

        private void actionfail()
        {
            // failType 0 writes to obj_label_failDes and adds the extra cooldown. For example, an
            // extraCd of 2 ends the text with 延长2小时. Any other failType writes only the result
            // phrase to obj_label_cfFailDes.
            if (m_data.failType == 0)
            {
                objDic["obj_label_failDes"].GetComponent<UILabel>().text = "[F0F0F0]行动失败，卧底弟子[-]" + getFailResult() + "[F0F0F0]，下次行动时间延长" + m_data.extraCd + "小时。[-]";
            }
            else
            {
                objDic["obj_label_cfFailDes"].GetComponent<UILabel>().text = "[F0F0F0]行动失败，卧底弟子[-]" + getFailResult();
            }
        }

        private string getFailResult()
        {
            // Wraps the phrase in the NGUI color tag [E65E06]…[-]. A failType outside 0 to 4 gives
            // the tags with nothing between them.
            string resultdes = "[E65E06]";
            if (m_data.failType == 0)
            {
                resultdes += "似乎已经被盯上";
            }
            else if (m_data.failType == 1)
            {
                resultdes += "被扣押";
            }
            else if (m_data.failType == 2)
            {
                resultdes += "已死亡";
            }
            else if (m_data.failType == 3)
            {
                resultdes += "已叛变";
            }
            else if (m_data.failType == 4)
            {
                resultdes += "已永久死亡";
            }
            resultdes += "[-]";
            return resultdes;
        }
        
        private List<DDMPResData> getDataList()
        {
            var list = new List<DDMPResData>();
            // opType 0 reads resDic, with _type 3 and the item key as _id. opType 1 reads gtDic,
            // with _type 1 and the item's gtId. opType 2 reads gfDic, with _type 2 and gfId. For
            // example, a gtDic entry 1001→5 gives _id = ItemVODic[1001].gtId and _num 5. Every key
            // must exist in ItemVODic. Any other opType returns an empty list, so actionSucc
            // creates nothing.
            if (m_data.opType == 0)
            {
                foreach (var kv in m_data.resDic)
                {
                    DDMPResData data = new DDMPResData();
                    data._type = 3;
                    data._id = kv.Key;
                    data._num = kv.Value;
                    data.item = m_configModel.ItemVODic[kv.Key];
                    list.Add(data);
                }
            }
            else if (m_data.opType == 1)
            {
                foreach (var kv in m_data.gtDic)
                {
                    DDMPResData data = new DDMPResData();
                    data._type = 1;
                    data._id = m_configModel.ItemVODic[kv.Key].gtId;
                    data._num = kv.Value;
                    data.item = m_configModel.ItemVODic[kv.Key];
                    list.Add(data);
                }
            }
            else if (m_data.opType == 2)
            {
                foreach (var kv in m_data.gfDic)
                {
                    DDMPResData data = new DDMPResData();
                    data._type = 2;
                    data._id = m_configModel.ItemVODic[kv.Key].gfId;
                    data._num = kv.Value;
                    data.item = m_configModel.ItemVODic[kv.Key];
                    list.Add(data);
                }
            }
            return list;
        }
    }
}
