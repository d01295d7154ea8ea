/*
 * Drives each editor tool through a PlayerHost the way the Player would: it clicks and types by
 * scene path, then reads the scene tree back as text. The constructor points XXGAME_DATA and
 * EditorMain.WORKURL into a fresh temp folder, so each test works only on files it writes itself.
 * Dispose puts the variable back, resets PlayerLoop and deletes the folder. Start must run before
 * Click or any host call, because it creates the host. The map tests share CreateMap, Centre and
 * PressCell to address grid cells by the points where the editor draws their centres.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Map;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The main-side tools, each started as the Player starts it, on files made here.</summary>
    public class ToolsTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance, and xUnit builds one instance for each test, so no two
        /// tests share a folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xxtools" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the variable as it was, and setting it to null clears it
        /// again if it was unset.
        /// </summary>
        private readonly string oldData = Environment.GetEnvironmentVariable("XXGAME_DATA");
        private PlayerHost host;

        /// <summary>
        /// One template named items with two titles: id, flagged isKey with default "0", and name,
        /// flagged isMust. Its num of 2 matches the tit0 and tit1 entries. Tests that need an
        /// existing table write this to txtTemp.work before starting TxtMain.
        /// </summary>
        private const string TEMPLATE = "{\"len\":1,\"temp0\":{\"tempName\":\"items\",\"showName\":\"物品\",\"isCreatCode\":0," +
            "\"isCreatType\":0,\"typeName\":\"\",\"typeNum\":0,\"isCreatChildType\":0,\"childTypeName\":\"\",\"childTypeNum\":\"\",\"num\":2," +
            "\"tit0\":{\"titName\":\"id\",\"showTitName\":\"编号\",\"type\":0,\"msg\":\"\",\"mrValue\":\"0\",\"isMust\":0,\"isMore\":0,\"biaoName\":\"\",\"isKey\":1}," +
            "\"tit1\":{\"titName\":\"name\",\"showTitName\":\"名字\",\"type\":1,\"msg\":\"\",\"mrValue\":\"\",\"isMust\":1,\"isMore\":0,\"biaoName\":\"\",\"isKey\":0}}}";

        public ToolsTests()
        {
            Directory.CreateDirectory(dir);
            // The JMMain tests create run/config and HotFix_XXGame/HotFix_XXGame/models under the
            // same folder, and read the packed output from there.
            Environment.SetEnvironmentVariable("XXGAME_DATA", Path.Combine(dir, "run", "data"));
            EditorMain.WORKURL = Path.Combine(dir, "work");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XXGAME_DATA", oldData);
            // Clears what the last tool left in PlayerLoop, so the next test starts from an empty
            // loop.
            PlayerLoop.Reset();
            Directory.Delete(dir, true);
        }

        private void Start(string tool)
        {
            // The first test starts TxtMain twice. Resetting first makes the second start build
            // the tool in an empty scene rather than beside the first one's objects.
            PlayerLoop.Reset();
            host = new PlayerHost();
            host.Start(tool);
            // Two frames let the tool's start-up code build its UI before the test reads the tree.
            host.Wait(2);
        }

        private void Click(string path)
        {
            // The command's reply is asserted to be empty. Two frames then let the click's effects
            // reach the scene before the caller checks them.
            Assert.Equal("", host.Execute("click " + path));
            host.Wait(2);
        }

        [Fact]
        public void TxtMain_ListsTheTemplates_SetXMLWritesAndReadsItsTableBack_AndKeepsTheTemplateOnAWrongPassword()
        {
            Directory.CreateDirectory(EditorMain.WORKURL);
            Start("TxtMain"); // no template yet: nothing listed
            Assert.Empty(TxtMain.TEMPJSONLIST);
            Assert.DoesNotContain("btnObj", host.Tree());

            File.WriteAllText(EditorMain.WORKURL + "/txtTemp.work", TEMPLATE);
            // Now that the template file exists, start-up creates the xml and code folders and
            // draws one button labelled with the template's showName.
            Start("TxtMain");
            Assert.True(Directory.Exists(EditorMain.WORKURL + "/xml") && Directory.Exists(EditorMain.WORKURL + "/code"));
            Assert.Contains("btnObj(Clone)\n    label: 物品", host.Tree());
            File.WriteAllText(EditorMain.WORKURL + "/xml/items.xml", "<xml>\n<item id=\"1\" name=\"刀\"/>\n</xml>\n");

            Click("TxtMain/btnObj(Clone)");
            Assert.Equal("items", SetXML.TEMPNAME);
            Assert.Contains("itemObj(Clone)\n        label: 刀", host.Tree());
            Click("SetXML/addBtn");
            // Path indices count from 1 among siblings with the same name. [1] is the first field
            // (id, here set to 2) and [2] the second (name), following the template's tit order.
            host.Execute("type SetXML/msgScroll/msgTable/tit1Obj(Clone)[1]/v 2");
            host.Execute("type SetXML/msgScroll/msgTable/tit1Obj(Clone)[2]/v 剑");
            Click("SetXML/saveBtn");
            Assert.Contains("<item id=\"2\" name=\"剑\"/>", File.ReadAllText(EditorMain.WORKURL + "/xml/items.xml"));
            host.Wait(70); // the tool reads the table again a second after saving
            string tree = host.Tree();
            // Compares positions in the tree text: 刀's label must come before 剑's, so the saved
            // row is listed after the rows already in the file. The tree is passed as the failure
            // message.
            Assert.True(tree.IndexOf("label: 刀") < tree.IndexOf("label: 剑"), tree);

            Click("SetXML/deleteBtn"); // deleting the template asks for the password
            // 112 is typed as the password. The test expects it to be refused, so the template
            // stays both in TEMPJSONLIST and in txtTemp.work.
            host.Execute("type SetXML/passWordPanel/inputTxt 112");
            Click("SetXML/passWordPanel/okBtn");
            host.Wait(70);
            Assert.Single(TxtMain.TEMPJSONLIST);
            Assert.Contains("items", File.ReadAllText(EditorMain.WORKURL + "/txtTemp.work"));
        }

        [Fact]
        public void SetXML_DeleteAfterSavingANewRowTakesThatRow_AndASecondDeleteTakesNoOther()
        {
            Directory.CreateDirectory(EditorMain.WORKURL + "/xml");
            File.WriteAllText(EditorMain.WORKURL + "/txtTemp.work", TEMPLATE);
            File.WriteAllText(EditorMain.WORKURL + "/xml/items.xml", "<xml>\n<item id=\"1\" name=\"刀\"/>\n<item id=\"2\" name=\"剑\"/>\n</xml>\n");
            Start("TxtMain");
            Click("TxtMain/btnObj(Clone)");
            string table = EditorMain.WORKURL + "/xml/items.xml";

            // 刀 is chosen before the new row is added. The delete after saving must still take the
            // new row (id 3), not this earlier choice.
            Click("SetXML/itemScroll/itemTable/itemObj(Clone)[1]"); // 刀 chosen
            Click("SetXML/addBtn");
            host.Execute("type SetXML/msgScroll/msgTable/tit1Obj(Clone)[1]/v 3");
            host.Execute("type SetXML/msgScroll/msgTable/tit1Obj(Clone)[2]/v 枪");
            Click("SetXML/saveBtn");
            host.Wait(70);
            Click("SetXML/deleteItembtn"); // the row just saved
            host.Wait(70);
            Assert.Contains("name=\"刀\"", File.ReadAllText(table));
            Assert.DoesNotContain("name=\"枪\"", File.ReadAllText(table));

            Click("SetXML/itemScroll/itemTable/itemObj(Clone)[1]");
            Click("SetXML/deleteItembtn");
            host.Wait(70);
            Click("SetXML/deleteItembtn"); // nothing chosen any more
            host.Wait(70);
            // Only 刀 is gone after these two deletes, so the second delete, made with nothing
            // chosen, removed neither 剑 nor any other row.
            Assert.DoesNotContain("name=\"刀\"", File.ReadAllText(table));
            Assert.Contains("name=\"剑\"", File.ReadAllText(table));
        }

        [Fact]
        public void CreatTemp_MakesATemplateWithItsTitlesAndTypes_ThatTxtMainListsAndSetXMLOpens()
        {
            Directory.CreateDirectory(EditorMain.WORKURL);
            File.WriteAllText(EditorMain.WORKURL + "/txtTemp.work", TEMPLATE);
            Start("TxtMain");
            Click("TxtMain/creatBtn"); // a new template asks for the password
            // 111 is accepted and opens CreatTemp, where the 112 typed in the first test left the
            // template in place.
            host.Execute("type TxtMain/passWordPanel/inputTxt 111");
            Click("TxtMain/passWordPanel/okBtn");
            Assert.NotNull(PlayerLoop.FindByPath("CreatTemp").GetComponent<CreatTemp>());

            host.Execute("type CreatTemp/tempNameInput roles");
            host.Execute("type CreatTemp/showNameInput 角色");
            // Titles are added in the order name, id, kind, and only id is marked as the key. The
            // clicks below then reorder, delete and edit them by 1-based position.
            foreach (string tit in new[] { "name", "id", "kind" })
            {
                host.Execute("type CreatTemp/titNameInput " + tit);
                host.Execute("type CreatTemp/showTitNameInput 标题" + tit);
                if (tit == "id") Click("CreatTemp/isKeyToggle");
                Click("CreatTemp/titOkBtn");
            }
            // Trace: [name, id, kind] becomes [id, name, kind] after upBtn on [2], then [id, name]
            // after deleteBtn on [3]. changeBtn on [2] then loads name back into the inputs.
            Click("CreatTemp/titScroll/titTable/titObj(Clone)[2]/upBtn"); // id first
            Click("CreatTemp/titScroll/titTable/titObj(Clone)[3]/deleteBtn"); // no kind
            Click("CreatTemp/titScroll/titTable/titObj(Clone)[2]/changeBtn"); // name is a must
            Assert.Equal("name", PlayerLoop.FindByPath("CreatTemp/titNameInput").GetComponent<UIInput>().value);
            Click("CreatTemp/isMustToggle");
            // Confirming an edited title replaces it rather than adding another one, which the
            // child count of 2 checks.
            Click("CreatTemp/titOkBtn");
            Assert.Equal(2, PlayerLoop.FindByPath("CreatTemp/titScroll/titTable").transform.childCount);
            Click("CreatTemp/addTypeBtn");
            // The new type row gets key 1 and value 弟子, and typeDic is read back below by the
            // string key "1".
            host.Execute("type CreatTemp/typeScroll/typeTable/typeObj(Clone)/k 1");
            host.Execute("type CreatTemp/typeScroll/typeTable/typeObj(Clone)/v 弟子");
            Click("CreatTemp/saveBtn");

            // Saving returns to TxtMain. The new template is the second button there and the
            // second entry (index 1) of TEMPJSONLIST.
            Assert.Contains("btnObj(Clone)[2]\n    label: 角色", host.Tree()); // back in TxtMain, which lists it
            XMLTempVO roles = TxtMain.TEMPJSONLIST[1];
            Assert.Equal("id,name", string.Join(",", roles.titleList.Select(t => t.titName)));
            Assert.Equal(1, roles.titleList[0].isKey);
            Assert.Equal(1, roles.titleList[1].isMust);
            Assert.Equal("弟子", roles.typeDic["1"]);

            Click("TxtMain/btnObj(Clone)[2]");
            Assert.Equal("roles", SetXML.TEMPNAME);
            // After addBtn, msgTable has one input for each title of the new template: id and
            // name.
            Click("SetXML/addBtn"); // the new table's row has its two fields
            Assert.Equal(2, PlayerLoop.FindByPath("SetXML/msgScroll/msgTable").transform.childCount);
        }

        [Fact]
        public void JMMain_PacksEachConfigFileIntoTheDataModel()
        {
            string config = Path.Combine(dir, "run", "config");
            string models = Path.Combine(dir, "HotFix_XXGame", "HotFix_XXGame", "models");
            Directory.CreateDirectory(config);
            Directory.CreateDirectory(models);
            Start("JMMain");
            Assert.Equal("", host.Execute("click JMMain/jmBtn")); // the files are read from the next frame on
            // jmVOList is private, so reflection reads it off the running JMMain script to learn
            // each config file's name and url. The files are written after the click but before
            // any frame runs.
            var list = (System.Collections.IList)typeof(JMMain).GetField("jmVOList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Script);
            foreach (JMVO vo in list)
            {
                // The entry named close gets an empty file, so the packed output's empty case can
                // be checked. Every other file holds one item carrying its entry's name.
                File.WriteAllText(vo.url, vo.name == "close" ? "" : "<xml><item id=\"1\" name=\"" + vo.name + "\"/></xml>");
            }
            // Runs up to 600 frames until the ok label no longer shows 正在加密, then requires it to
            // read OK!.
            Assert.True(PlayerLoop.RunUntil(() => PlayerHost.TextOf(PlayerLoop.FindByPath("JMMain/ok")) != "正在加密", 600));
            Assert.Equal("OK!", PlayerHost.TextOf(PlayerLoop.FindByPath("JMMain/ok")));

            string code = File.ReadAllText(Path.Combine(models, "XMLDataModle.cs"));
            // XMLDataModle.cs holds pairs such as {"close",""}. Splitting on the opening of the
            // items pair and then at the next quote isolates its packed string.
            // GZipDecompressString must turn that string back into the file's exact text.
            string items = code.Split("{\"items\",\"")[1].Split('"')[0];
            Assert.Equal("<xml><item id=\"1\" name=\"items\"/></xml>", JMMain.GZipDecompressString(items));
            Assert.Contains("{\"close\",\"\"}", code); // an empty file packs as empty
        }

        [Fact]
        public void JMMain_PressedAgainPacksEachConfigFileOnce()
        {
            string config = Path.Combine(dir, "run", "config");
            string models = Path.Combine(dir, "HotFix_XXGame", "HotFix_XXGame", "models");
            Directory.CreateDirectory(config);
            Directory.CreateDirectory(models);
            Start("JMMain");
            var list = (System.Collections.IList)typeof(JMMain).GetField("jmVOList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Script);
            Assert.Equal("", host.Execute("click JMMain/jmBtn"));
            foreach (JMVO vo in list)
            {
                File.WriteAllText(vo.url, "<xml><item id=\"1\" name=\"" + vo.name + "\"/></xml>");
            }
            Assert.True(PlayerLoop.RunUntil(() => PlayerHost.TextOf(PlayerLoop.FindByPath("JMMain/ok")) == "OK!", 600));

            Assert.Equal("", host.Execute("click JMMain/jmBtn"));
            Assert.True(PlayerLoop.RunUntil(() => PlayerHost.TextOf(PlayerLoop.FindByPath("JMMain/ok")) == "OK!", 600));
            string code = File.ReadAllText(Path.Combine(models, "XMLDataModle.cs"));
            // The second press used the same files. Exactly one piece follows the items pair's
            // opening, so the entry was written once and not appended a second time.
            Assert.Single(code.Split("{\"items\",\"").Skip(1));
        }

        [Fact]
        public void FontGradient_ColoursATextsVerticesByHeight_AndLeavesAnEmptyTextAlone()
        {
            Start("FontGradient"); // its scene: a two-line Text, red on top, blue below, and an empty Text
            // Each vertex is listed as its y and colour: y 0 is red, -28 is blue, and -14 lies
            // halfway, where each channel is midway (255 * 0.5 gives 127, so 127, 0, 127). The
            // empty Text reports no vertices.
            Assert.Equal("FontGradient: 上\\n下 (vertices: -14 RGBA(127, 0, 127, 255), 0 RGBA(255, 0, 0, 255), 0 RGBA(255, 0, 0, 255), "
                + "-14 RGBA(127, 0, 127, 255), -28 RGBA(0, 0, 255, 255), -14 RGBA(127, 0, 127, 255), -14 RGBA(127, 0, 127, 255), "
                + "-28 RGBA(0, 0, 255, 255))\n  empty:  (no vertices)", host.Tree());
        }

        [Fact]
        public void MapEditor_PlacesAWallAndARegion_SavesAndReadsThemBack_AndRoutesAroundTheWall()
        {
            MapDataManager data = CreateMap();

            Click("MapEditorView/landButton");
            Click("MapEditorView/landContent/toggleContent/item(Clone)[2]/toggle"); // 山, a wall
            // A line of three cells at x = 2 with y from -1 to 1. By Centre they sit at (120, 20),
            // (80, 40) and (40, 60).
            int[][] wall = { new[] { 2, -1 }, new[] { 2, 0 }, new[] { 2, 1 } };
            foreach (int[] cell in wall)
            {
                PressCell(cell[0], cell[1]);
            }
            Click("MapEditorView/regionButton");
            // The region toggles sit one per child of toggleContent. The first child of child 3
            // picks region 3, which the read-back below finds on cell 3_1.
            UICamera.Click(PlayerLoop.FindByPath("MapEditorView/regionContent/toggleContent").transform.GetChild(3).GetChild(0).gameObject);
            PressCell(3, 1);

            Click("MapEditorView/saveButton");
            Click("SavePop(Clone)/sureBtn"); // no level given: a toast, nothing saved
            Assert.Contains("msgLabel: 请输入关卡", host.Tree());
            Assert.False(File.Exists(data.MapDictionary + "7.json"));
            host.Execute("type SavePop(Clone)/mainLevelInput 7");
            host.Execute("type SavePop(Clone)/secondLevelInput 1");
            Click("SavePop(Clone)/sureBtn");
            // With main level 7 and second level 1, the save writes 7.png into MapDictionary.
            Assert.True(File.Exists(data.MapDictionary + "7.png"));

            // Clearing the grid dictionary leaves the open below as the only source of the cells
            // checked next. Their keys are "x_y".
            data.GridDataDictionary = null;
            Click("MapEditorView/openButton");
            host.Wait(3);
            Assert.Equal(7, data.MainLevel);
            Assert.Equal(2, data.GridDataDictionary["2_0"].Land);
            Assert.Equal(3, data.GridDataDictionary["3_1"].Region);

            Click("MapEditorView/workButton");
            // Centre(4, 0) = ((4 - 0) * 40, (4 + 0) * 20) = (160, 80), the target the player must
            // reach.
            PressCell(4, 0);
            Transform player = PlayerLoop.FindByPath("MapEditorView/mapContent/posScaleContent/mapPlayer").transform;
            Vector2 target = new Vector2(160, 80);
            bool arrived = PlayerLoop.RunUntil(() =>
            {
                foreach (int[] cell in wall)
                {
                    // Checked on every frame: the player must never come within 5 units of a wall
                    // cell's centre on its way.
                    Assert.True(Vector2.Distance(player.localPosition, Centre(cell[0], cell[1])) > 5, "walked on the wall");
                }
                return Vector2.Distance(player.localPosition, target) < 0.01f;
            }, 600);
            Assert.True(arrived);
        }

        [Fact]
        public void MapEditor_RegionPicker_SetsThePressedCellAfterAZoom_AndCleansThemAll()
        {
            MapDataManager data = CreateMap();
            // The zoom comes first, so the presses below check that picking still hits the
            // intended cells while the map is scaled.
            Click("MapEditorView/enlargeButton");
            Click("MapEditorView/regionButton");
            Transform toggles = PlayerLoop.FindByPath("MapEditorView/regionContent/toggleContent").transform;
            Assert.Equal(15, toggles.childCount); // no region, then one a region colour
            // The first child of child 5 sets region 5 on each pressed cell, while 0_0, never
            // pressed, keeps 0.
            UICamera.Click(toggles.GetChild(5).GetChild(0).gameObject);
            PressCell(3, 1);
            PressCell(4, 0);
            Assert.Equal(5, data.GridDataDictionary["3_1"].Region);
            Assert.Equal(5, data.GridDataDictionary["4_0"].Region);
            Assert.Equal(0, data.GridDataDictionary["0_0"].Region);

            Click("MapEditorView/regionContent/cleanButton");
            // cleanButton sets the painted cells back to region 0.
            Assert.Equal(0, data.GridDataDictionary["3_1"].Region);
        }

        /// <summary>A map made by the editor on a PNG of 400x200 (cells 80x40).</summary>
        private MapDataManager CreateMap()
        {
            Start("MapEditorView");
            MapDataManager data = Singleton<MapDataManager>.Instance;
            // The map folder lies under persistentDataPath and MainLevel starts at -1. bg.png, a
            // blank 400x200 PNG, is written as the background the create pop-up picks.
            data.MapDictionary = Application.persistentDataPath + "/Map/";
            data.MainLevel = -1;
            File.WriteAllBytes(Application.persistentDataPath + "/bg.png", new Texture2D(400, 200).EncodeToPNG());
            Click("MapEditorView/createButton");
            Click("CreatePop(Clone)/bgSelectBtn");
            Click("CreatePop(Clone)/sureBtn");
            // GridHeight 40 confirms the map was made with 40-high cells.
            Assert.Equal(40, data.GridHeight);
            return data;
        }

        /// <summary>The middle of a cell on the map (80 wide, 40 high), as the editor draws it.</summary>
        private static Vector2 Centre(int x, int y)
        {
            // Moving one step in x goes 40 sideways and 20 up, and one step in y goes 40 back and
            // 20 up. For example, (3, 1) gives (80, 80) and (2, -1) gives (120, 20).
            return new Vector2((x - y) * 40, (x + y) * 20);
        }

        private void PressCell(int x, int y)
        {
            // Presses the background texture at the point Centre gives and requires an empty
            // reply.
            Assert.Equal("", host.Press("MapEditorView/mapContent/posScaleContent/bgTexture", Centre(x, y)));
        }
    }
}
