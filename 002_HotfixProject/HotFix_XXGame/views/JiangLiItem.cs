/*
 * Shows one reward entry as an icon and an "x" count label. init casts the view data three ways,
 * but only the JiangLiData cast is used. Its JLidNum goes to initnum, which picks the source: 2
 * uses the TianfuCollectVO's money type and count, and 3 uses its item and item count. Any other
 * number leaves the icon unchanged and shows x0.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.unitls;
using Spine.Unity;

namespace HotFix_XXGame.views
{
    public class JiangLiData
    {
        public TianfuCollectVO _TianfuCollectVO;
        public int JLidNum;
    }

    public class JiangLiItem : MVCSView
    {
        public static string NAME = "JiangLiItem";
        public RoleVO m_Role;
        public ItemVO m_itemVO;
        public JiangLiData JLdat;
        ConfigModel m_configModel;

        float moSp;
        float anispeed;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<JiangLiItem>();
        }

        public override void init()
        {
            // as yields null for any other type, and a JiangLiData is neither an ItemVO nor a
            // RoleVO. m_itemVO and m_Role therefore end up null whenever init completes. JLdat is
            // dereferenced below, so data must be a JiangLiData.
            JLdat = data as JiangLiData;
            m_itemVO = data as ItemVO;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_Role = data as RoleVO;
            Debug.Log("ooooooooooooooooooooooo"+JLdat.JLidNum);
            updateUI();
            initnum(JLdat.JLidNum);
        }
        /// <summary>
        /// For number 2 with moneyCount 300 the label reads x300. The icon comes from ItemVODic
        /// keyed by moneyType or item, which must be present there.
        /// </summary>
        public void initnum(int number)
        {
            int num = 0;
            if (number == 1)
            {
                Debug.Log("天赋item显示");
            }
            else if (number == 2)
            {
                num = JLdat._TianfuCollectVO.moneyCount;
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], m_configModel.ItemVODic[JLdat._TianfuCollectVO.moneyType]);
            }
            else if (number == 3)
            {
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], m_configModel.ItemVODic[JLdat._TianfuCollectVO.item]);
                num = JLdat._TianfuCollectVO.itemCount;
                Debug.Log(JLdat._TianfuCollectVO.item);
            }
            objDic["obj_num"].GetComponent<UILabel>().text = "x" + num.ToString();
        }
        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {

        }
        /// <summary>
        /// Depth value 20 reported to the MVCS framework for this item.
        /// </summary>
        public override int depth()
        {
            return 20;
        }
        void closeHandler(GameObject btn)
        {

        }

        void updateUI()
        {

        }

        /// <summary>
        /// Places a spine object at (0, -530) with scale 200, draws it at sorting order 23 and
        /// tints its skeleton opaque black.
        /// </summary>
        void creatRoleHandler(GameObject obj)
        {
            obj.transform.localPosition = new Vector3(0, -530, 0);
            obj.transform.localScale = new Vector3(200, 200, 1);
            obj.GetComponent<MeshRenderer>().sortingOrder = 23;
            Color c = new Color(0, 0, 0, 1);
            obj.GetComponent<SkeletonAnimation>().skeleton.SetColor(c);
        }
        float speed = 1;
        protected override void gameUpdate()
        {

        }

    }
}
