/*
 * Builds a popup that lists the role's GT bonus for each attribute plus four GF percentages taken
 * from the DaDianModel, and closes when the mask is clicked. init fetches the models and the
 * RoleVO passed in as data, then fills the labels straight away through initUI.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDGtGfAddUIView : MVCSView
    {
        public static string NAME = "DDGtGfAddUIView";

        private RoleVO m_roleVO;
        private GameModel m_gameModel; // 数据model
        private ConfigModel m_configModel; // 配置model   
        private DaDianModel m_ddModel; // 大殿model 

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDGtGfAddUIView>();
        }


        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_ddModel = (DaDianModel) getModel(DaDianModel.NAME);
            // initUI uses this right away, so init expects data to be a RoleVO.
            m_roleVO = data as RoleVO;

            initUI();
        }


        public override void OnRegister()
        {
            // Clicking the background mask destroys the whole popup.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
        }


        public override void OnRemove()
        {
        }


        public override int depth()
        {
            return 60;
        }

        private void onClose(GameObject btn)
        {
            Destroy(gameObject);
        }

        private void initUI()
        {
            string desc = "";
            int index = 1;
            FightDataGTVO fightDataGTVO = new FightDataGTVO();
            // A new FightDataGTVO is used only for its attribute keys; the amounts come from the
            // role.
            foreach (var obj in fightDataGTVO.getAttrDic())
            {
                // Only entries whose value is an int are listed, and skipped ones do not advance
                // index.
                if (obj.Value.GetType() != typeof(int))
                    continue;

                int num = m_roleVO.getGTAddNum(obj.Key.ToString());
                Debug.Log($"Key = {obj.Key}, Value = {num}");
                desc += GetAttributesNameZh.getNameZh(obj.Key.ToString()) + "+" + num + "  ";
                // index starts at 1, so a line break follows the 4th, 8th, … listed attribute,
                // giving four per row.
                if (index % 4 == 0)
                {
                    desc += "\n";
                }

                index++;
            }

            objDic["obj_GtLabel"].GetComponent<UILabel>().text = desc;
            // gfAdd needs at least four entries, one per label.
            objDic["obj_GfLabel1"].GetComponent<UILabel>().text = m_ddModel.gfAdd[0] + "%";
            objDic["obj_GfLabel2"].GetComponent<UILabel>().text = m_ddModel.gfAdd[1] + "%";
            objDic["obj_GfLabel3"].GetComponent<UILabel>().text = m_ddModel.gfAdd[2] + "%";
            objDic["obj_GfLabel4"].GetComponent<UILabel>().text = m_ddModel.gfAdd[3] + "%";
        }
    }
}
