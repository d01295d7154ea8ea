/*
 * A test panel that previews gt entries from ConfigModel.gtDic through three NGUI popup lists. The
 * first list splits ids 1–125 into ranges of ten and, when changed, refills the second list with
 * the names of existing entries in that range. Picking a name sets gtId, and the third list sets
 * how many bd layers (1, 2 or 3) are shown. Each change calls creatGT, which clears earlier test
 * objects and spawns the bd prefabs, and the close button returns to the main UI.
 */
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    class TestGTUIView:MVCSView
    {
        public static string NAME = "TestGTUIView";

        GameModel gameModel;
        ConfigModel configModel;

        /// <summary>
        /// Inclusive id range shown in the second list, parsed from the first list's label.
        /// </summary>
        int listStartIndex = 1;
        int listEndIndex = 10;
        /// <summary>
        /// Layer count from the third list: 1 shows bd1, 2 adds bd5 and 3 adds bd10.
        /// </summary>
        int chongNum = 1;
        int gtId = 1;

        GameObject[] gtObj;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TestGTUIView>();
        }

        public override void init()
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            listStartIndex = 1;
            listEndIndex = 10;
            chongNum = 1;
            gtObj = new GameObject[3] { null, null, null};
            initList1();
            initList2();
            initList3();
        }

        private void initList1()
        {
            // n is the range width and m the highest id: 125 / 10 gives 12 full ranges 1-10 …
            // 111-120, and the remainder 5 adds 121-125, 13 labels in all; list1Function parses
            // them back, so they must keep the start-end form.
            int n = 10;
            int m = 125;

            List<string> ggg = new List<string>();
            int num = m / n;
            for (int i=0;i<num;i++)
            {
                ggg.Add((i*n+1)+"-"+(i*n+n));
            }
            int numyu = m % n;
            if(numyu>0)
            {
                ggg.Add(num * n + 1 + "-" + (num * n + numyu));
            }
            int gggNum = ggg.Count;
            
            objDic["obj_list1"].GetComponent<UIPopupList>().items = new List<string>();
            for (int i = 0; i < gggNum; i++)
            {
                objDic["obj_list1"].GetComponent<UIPopupList>().AddItem(ggg[i]);
            }
            objDic["obj_list1"].GetComponent<UIPopupList>().value = ggg[0];
            EventDelegate.Add(objDic["obj_list1"].GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(list1Function));
        }

        private void initList2()
        {
            // Clearing the items first replaces the previous range; ids missing from gtDic are
            // skipped, so the list can hold fewer than ten names.
            objDic["obj_list2"].GetComponent<UIPopupList>().items = new List<string>();
            for (int i = listStartIndex; i <= listEndIndex; i++)
            {
                if (configModel.gtDic.ContainsKey(i))
                {
                     objDic["obj_list2"].GetComponent<UIPopupList>().AddItem(configModel.gtDic[i].name);
                }
               
            }
            // No name is preselected, so nothing is spawned until the user picks one.
            objDic["obj_list2"].GetComponent<UIPopupList>().value = "";
            EventDelegate.Add(objDic["obj_list2"].GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(list2Function));
        }

        private void initList3()
        {
            // list3Function maps these labels to 1, 2 and 3 layers by exact text.
            List<string> ggg = new List<string>() { "一重","五重","十重"};
            int gggNum = ggg.Count;
            objDic["obj_list3"].GetComponent<UIPopupList>().items = new List<string>();
            for (int i = 0; i < gggNum; i++)
            {
                objDic["obj_list3"].GetComponent<UIPopupList>().AddItem(ggg[i]);
            }
            objDic["obj_list3"].GetComponent<UIPopupList>().value = ggg[0];
            EventDelegate.Add(objDic["obj_list3"].GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(list3Function));
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_QTButton"]).onClick = CloseUI;
        }

        public override void OnRemove()
        {

        }

        private void list1Function()
        {
            string value = UIPopupList.current.value;
            // Parses the start-end label, e.g. 21-30 gives 21 and 30, then rebuilds the second
            // list for that range.
            string[] values = value.Split('-');
            listStartIndex = int.Parse(values[0]);
            listEndIndex = int.Parse(values[1]);
            initList2();
        }

        private void list2Function()
        {
            string value = UIPopupList.current.value;
            // Takes the first id in the current range whose name equals the selection, so among
            // repeated names only the lowest id can be reached.
            for (int i = listStartIndex; i <= listEndIndex; i++)
            {
                if (configModel.gtDic.ContainsKey(i))
                {
                    if (configModel.gtDic[i].name == value)
                    {
                        gtId = i;
                        creatGT();
                        return;
                    }
                }
               
            }
        }

        private void list3Function()
        {
            string value = UIPopupList.current.value;
            // Any other text leaves chongNum as it was; creatGT still runs with the current gtId,
            // which starts at 1.
            if (value == "一重")
            {
                chongNum = 1;
            }
            else if (value == "五重")
            {
                chongNum = 2;
            }
            else if (value == "十重")
            {
                chongNum = 3;
            }
            creatGT();
        }

        private void creatGT()
        {
            // Earlier test objects are removed first so layers don't stack; a bd value of 0 or
            // below means that layer has no prefab.
            dispatchEvent(GlobalEvent.REMOVE_TEST_GT);
            if (configModel.gtDic[gtId].bd1 > 0)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_"+ configModel.gtDic[gtId].bd1, transform, TestBDView.NAME, null, false));
               
            }
            if (chongNum > 1)
            {
                if (configModel.gtDic[gtId].bd5 > 0)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + configModel.gtDic[gtId].bd5, transform, TestBDView.NAME, null, false));
                   
                }
            }
            if (chongNum > 2)
            {
                if (configModel.gtDic[gtId].bd10 > 0)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + configModel.gtDic[gtId].bd10, transform, TestBDView.NAME, null, false));
                }
            }
           
        }

        public void CloseUI(GameObject go)
        {
            // Reopens the main UI on the UI canvas before destroying this panel.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            Object.Destroy(gameObject);
        }
    }
}
