/*
 * A debug popup that reads an item id and count from two input fields and asks DebugTestService to
 * add that item, closing itself on success and dispatching a toast event on bad input.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    class ToolitemUIview : MVCSView
    {
        public static string NAME = "ToolitemUIview";
        string id, num;
        GameModel gameModel;
        DebugTestService _debugTestService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ToolitemUIview>();
        }

        public override void init()
        {
            // testAddGf dereferences this field, so init must run before any valid submit.
            _debugTestService = getService(DebugTestService.NAME) as DebugTestService;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_qd"]).onClick += testAddGf;
            UIEventListener.Get(objDic["obj_close"]).onClick += close;
        }

        public void close(GameObject obj)
        {
            GameObject.Destroy(gameObject);
        }
        public void testAddGf(GameObject obj)
        {
            Debug.Log("1311321321");
            id = objDic["obj_input"].GetComponent<UIInput>().value;
            num = objDic["obj_input_num"].GetComponent<UIInput>().value;
            int itemId, itemNum;
            // Example: id "100001" with num "3" passes; id "100000" fails the strict greater-than,
            // as do num "0" or non-numeric text.
            if(int.TryParse(id, out itemId) && int.TryParse(num, out itemNum) && itemId > 100000 && itemNum > 0)
            {
                _debugTestService.testAddItem(itemId, itemNum);
                // The popup is destroyed only on success, so bad input can be corrected without
                // reopening it.
                GameObject.Destroy(gameObject);
            }
            else
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "输入错误");
            }
        }
    }
}
