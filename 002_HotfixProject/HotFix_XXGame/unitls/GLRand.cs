/*
 * Random helpers that draw from UnityEngine.Random. They cover weighted picks over float or int
 * weights or over a dictionary's values, a uniform pick from a sequence, a uniform double in a
 * range, and a probability test. Every weighted overload ends in Rand(IList<float>, float).
 */
using System.Collections.Generic;
using System.Linq;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 概率工具: 按权重取下标/键, 随机取一项, 区间随机数, 概率判定 (随机源 UnityEngine.Random)
    /// </summary>
    public static class GLRand
    {
        /// <summary>
        /// 按权重数组随机, 返回命中的下标
        /// </summary>
        public static int Rand(IList<float> gls, float total)
        {
            // Walks the weights, subtracting each from r until r falls below one. With weights
            // {1,3} and total 4, r = 2.5 skips index 0 (r becomes 1.5) and hits index 1.
            float r = UnityEngine.Random.value * total;
            for (int i = 0; i < gls.Count; i++)
            {
                if (r < gls[i])
                {
                    return i;
                }
                r -= gls[i];
            }
            // Reached when rounding or a total larger than the sum leaves r at or above every
            // weight; it falls back to the last index, which is -1 for an empty list.
            return gls.Count - 1;
        }

        public static int Rand(IList<float> gls)
        {
            return Rand(gls, gls.Sum());
        }

        public static int Rand(IList<int> gls, int total)
        {
            return Rand(gls.Select(g => (float)g).ToList(), total);
        }

        public static int Rand(IList<int> gls)
        {
            return Rand(gls, gls.Sum());
        }

        /// <summary>
        /// 按权重字典随机, 返回命中的键
        /// </summary>
        public static T Rand<T>(Dictionary<T, float> rateDic)
        {
            List<T> keys = rateDic.Keys.ToList();
            // Keys and weights are read in the same order, so the drawn index maps back to its own
            // key.
            return keys[Rand(keys.Select(k => rateDic[k]).ToList())];
        }

        /// <summary>
        /// 等概率随机取一项
        /// </summary>
        public static T RandList<T>(IEnumerable<T> list)
        {
            List<T> items = list.ToList();
            // Range with int bounds excludes Count, so every item has an equal chance; an empty
            // sequence makes the index access throw.
            return items[UnityEngine.Random.Range(0, items.Count)];
        }

        /// <summary>
        /// [min, max) 区间内的随机数
        /// </summary>
        public static double GetRandomNumber(double min, double max)
        {
            return min + UnityEngine.Random.value * (max - min);
        }

        /// <summary>
        /// 以 prob (0~1) 的概率为真
        /// </summary>
        public static bool IsSelectProbability(double prob)
        {
            return UnityEngine.Random.value < prob;
        }
    }
}
