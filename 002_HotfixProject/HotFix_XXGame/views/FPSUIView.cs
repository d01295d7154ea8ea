/*
 * Shows a frames-per-second readout in a label, and only while running in the Windows editor.
 * Frames are counted every frame. Every 31st frame the code checks whether updateInterval seconds
 * of real time have passed. If so, it recomputes fps as counted frames over elapsed seconds and
 * restarts the count.
 */
using HotFix_XXGame.globals;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.models;


namespace HotFix_XXGame.views
{
	public class FPSUIView: MVCSView
	{	

	    public static string NAME = "FPSUIView";
		public float updateInterval = 0.5f;
		/// <summary>
		/// Time of the last recompute; it starts at 0, so the first reading averages over all time
		/// since startup.
		/// </summary>
		private double lastInterval;
		private int frames;
		private float fps;

		public GameObject label;

        FpsService fpsService;
	   public override void addComponent(GameObject view)
        {
            (view as GameObject).AddComponent<FPSUIView>();
        }	
        
		public override void init()
		{	
            fpsService = getService(FpsService.NAME) as FpsService;
            label  = objDic["obj_label"];
            label.GetComponent<UILabel>().text = "" ;
		}
        int num = 0;
		
		protected override void gameUpdate ()
		{
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
		        frames++;
                num++;
                // num must pass 30 before the time check runs. For example, 62 frames over 1.0 s
                // since lastInterval give fps 62.
                if (num > 30)
                {
                    num = 0;
                    float nowInterval = Time.realtimeSinceStartup;
                    if (nowInterval > lastInterval + updateInterval)
                    {
                        // Dividing by double elapsed time keeps fractions; the cast to int on
                        // display truncates 59.9 to 59.
                        fps = (float)(frames / (nowInterval - lastInterval));
                        frames = 0;
                        lastInterval = nowInterval;
                        label.GetComponent<UILabel>().text = "fps:" + (int)fps;
                    }
                }
                
                // Runs every editor frame, so the label shows the latest fps even between
                // recomputes.
                label.GetComponent<UILabel>().text = "fps:"+(int)fps;
            }

            
		}

		public override int depth ()
		{
			return 1000;
		}
    }	
}
