using System.Collections.Generic;
using HotFix_XXGame.commands;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using Map;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    public class FrameworkTests
    {
        private const int TEST_EVENT = 900001;
        private const int LISTENED_EVENT = 900002;

        private class TestCommand : MVCSCommand
        {
            public static List<object> received = new List<object>();

            public override void execute(GEvent evt)
            {
                received.Add(evt.data);
            }
        }

        private class TestModel : MVCSModel
        {
            public static int initCount;

            public override void init()
            {
                initCount++;
            }
        }

        private class TestView : MonoBehaviour, IView
        {
            public void addComponent(GameObject obj)
            {
                obj.AddComponent<TestView>();
            }

            public int depth()
            {
                return 0;
            }

            public void init()
            {
            }

            public void OnRegister()
            {
            }

            public void OnRemove()
            {
            }

            public void Destroy_pool(IPool thisObj)
            {
            }
        }

        private class TestContext : MVCSContext
        {
            public TestContext()
            {
                bindingModel("FrameworkTests.TestModel", typeof(TestModel));
                bindingCommand(TEST_EVENT, typeof(TestCommand));
                bindingCommand(GlobalEvent.CREAT_GAME_OBJ, typeof(CreatObjCommand));
                bindingView("FrameworkTests.TestView", typeof(TestView));
                if (MVCSBaseData.UICanvas == null)
                {
                    setUICanvas(new GameObject("FrameworkTests.uiCanvas"));
                }
            }

            public void Dispatch(object type, object data)
            {
                dispatchEvent(type, data);
            }

            public void Listen(object type, System.Action<GEvent> listener)
            {
                addEventListener(type, listener);
            }
        }

        [Fact]
        public void BoundCommandRunsForItsEventAndBoundModelIsInitialised()
        {
            TestCommand.received.Clear();
            int initsBefore = TestModel.initCount;
            TestContext context = new TestContext();

            Assert.Equal(initsBefore + 1, TestModel.initCount);
            Assert.IsType<TestModel>(MVCSBaseData.modelDic["FrameworkTests.TestModel"]);

            context.Dispatch(TEST_EVENT, "payload");
            Assert.Equal(new object[] { "payload" }, TestCommand.received);
        }

        [Fact]
        public void EventWithoutCommandGoesToItsListeners()
        {
            TestContext context = new TestContext();
            object got = null;
            context.Listen(LISTENED_EVENT, evt => got = evt.data);

            context.Dispatch(LISTENED_EVENT, 42);

            Assert.Equal(42, got);
        }

        [Fact]
        public void CreatGameObjBuildsThePrefabUnderItsParentWithTheBoundView()
        {
            TestContext context = new TestContext();
            GameObject parent = new GameObject("FrameworkTests.parent");

            context.Dispatch(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/PromptMessage/ToastMessageItem", parent.transform, "FrameworkTests.TestView", "payload"));

            Transform item = parent.transform.Find("ToastMessageItem(Clone)");
            Assert.NotNull(item.GetComponent<TestView>());
            Assert.Equal("payload", item.GetComponent<MVCSObjectData>().data);
            Assert.NotNull(item.Find("obj_lab_MarkedWords"));
            Object.DestroyImmediate(parent);
        }

        private static Dictionary<string, RoadNode> Grid(int size, params (int x, int y)[] walls)
        {
            Dictionary<string, RoadNode> nodes = new Dictionary<string, RoadNode>();
            for (int x = 0; x < size; x++)
            {
                for (int y = 0; y < size; y++)
                {
                    nodes[x + "_" + y] = new RoadNode { Cx = x, Cy = y, Pass = true };
                }
            }
            foreach ((int x, int y) in walls)
            {
                nodes[x + "_" + y].Pass = false;
            }
            return nodes;
        }

        [Fact]
        public void AStarFindsPathAroundWall()
        {
            // wall on column 2 from row 0 to row 3; the only way over is row 4
            Dictionary<string, RoadNode> nodes = Grid(5, (2, 0), (2, 1), (2, 2), (2, 3));
            AStarRoadSeeker seeker = new AStarRoadSeeker(nodes);

            AStarRoadSeeker.Result result = seeker.SeekPath(nodes["0_0"], nodes["4_0"], out List<RoadNode> path);

            Assert.Equal(AStarRoadSeeker.Result.Reachable, result);
            Assert.Same(nodes["0_0"], path[0]);
            Assert.Same(nodes["4_0"], path[path.Count - 1]);
            Assert.Contains(nodes["2_4"], path);
            for (int i = 1; i < path.Count; i++)
            {
                Assert.True(path[i].Pass);
                Assert.True(System.Math.Abs(path[i].Cx - path[i - 1].Cx) <= 1 && System.Math.Abs(path[i].Cy - path[i - 1].Cy) <= 1);
            }
        }

        [Fact]
        public void AStarReportsNoPathWhenTargetIsWalledIn()
        {
            Dictionary<string, RoadNode> nodes = Grid(5, (3, 0), (3, 1), (4, 1));
            AStarRoadSeeker seeker = new AStarRoadSeeker(nodes);

            AStarRoadSeeker.Result result = seeker.SeekPath(nodes["0_0"], nodes["4_0"], out List<RoadNode> path);

            Assert.Equal(AStarRoadSeeker.Result.Unreachable, result);
            Assert.DoesNotContain(nodes["4_0"], path);
        }
    }
}
