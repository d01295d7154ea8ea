using System.Collections.Generic;
using Map;
using Xunit;

namespace XXGame.Tests
{
    public class FrameworkTests
    {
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
