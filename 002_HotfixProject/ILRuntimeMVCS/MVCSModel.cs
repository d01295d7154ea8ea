/*
 * Base class for data models, giving name lookups into the shared MVCSBaseData tables: getModel
 * returns null for an unknown name, while getLanguage reads uiTextDic through its indexer and so
 * throws KeyNotFoundException for an unknown key; init is an empty hook.
 */
using UnityEngine;
namespace ILRuntimeMVCS
{
    public class MVCSModel : IModel
    {
        /// <summary>
        /// 本服务唯一标示
        /// </summary>
        protected string guid
        {
            get { return HotFix_XXGame.unitls.Utils.GetGuid(); }
        }

        /// <summary>
        /// 获得一个Model类的实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected object getModel(string id)
        {
            if (MVCSBaseData.modelDic.ContainsKey(id))
            {
                return MVCSBaseData.modelDic[id];
            }
            return null;
        }

        protected string getLanguage(string key)
        {
            return MVCSBaseData.uiTextDic[key];
        }

        public virtual void init()
        {
        }
    }
}
