/*
 * Estimates frames per second: frames are counted every tick, and every eleventh tick the real
 * clock is checked so fps is recomputed once updateInterval has passed.
 */
using UnityEngine;
using ILRuntimeMVCS;

namespace HotFix_XXGame.services
{
	//监测帧率的服务
	public class FpsService : MVCSService
	{
		public static string NAME = "FpsService";

		public float updateInterval = 0.5f;

		double lastInterval;//判断的时间
		int frames = 0; // Frames over current update interval
		public float fps;//现在的帧率
		private int num = 0;

		protected override void init()
		{
			lastInterval = UnityEngine.Time.realtimeSinceStartup;
			frames = 0;
		}

		protected override void gameUpdate()
		{
			frames++;
			num++;
			if (num > 10)
			{
				num = 0;
				float timeNow = UnityEngine.Time.realtimeSinceStartup;
				if (timeNow > lastInterval + updateInterval)
				{
					// Example: 30 frames over 0.6 seconds gives 50.
					fps = (float)(frames / (timeNow - lastInterval));
					frames = 0;
					lastInterval = timeNow;
				}

			}

		}
	}
}
