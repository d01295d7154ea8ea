/*
 * Checks the A* road seeker on a small grid built in memory, without the game fixture.
 */
using System.Collections.Generic;
using Map;
using Xunit;

namespace XXGame.Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// Builds a size by size grid keyed "x_y" with every node passable, then marks the walls. A
        /// wall outside the grid throws on its missing key.
        /// </summary>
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
        public void AStarReportsNoPathWhenTargetIsWalledIn()
        {
            // On a 5x5 grid, 4_0's neighbours 3_0 and 4_1 and its diagonal 3_1 are all walls, so
            // it is closed off in four- or eight-way moves.
            Dictionary<string, RoadNode> nodes = Grid(5, (3, 0), (3, 1), (4, 1));
            AStarRoadSeeker seeker = new AStarRoadSeeker(nodes);

            AStarRoadSeeker.Result result = seeker.SeekPath(nodes["0_0"], nodes["4_0"], out List<RoadNode> path);

            Assert.Equal(AStarRoadSeeker.Result.Unreachable, result);
            // The out path may hold nodes, but the target must not be among them.
            Assert.DoesNotContain(nodes["4_0"], path);
        }
    }
}
