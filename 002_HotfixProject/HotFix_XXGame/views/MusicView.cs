/*
 * Background music view that sets its AudioSource volume from a stored preference at start, then
 * mutes, unmutes or destroys itself in response to three global events. It subscribes to those
 * events in OnRegister and drops them in OnRemove.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MusicView : MVCSView
    {
        public static string NAME = "MusicView";

        private int Mcc;
        private int Mxc;
        private int type;
        private AudioSource audioSource = null;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<MusicView>();
        }

        public override void init()
        {//Mcc 0是开启
            audioSource = GetComponent<AudioSource>();
            // The data must be a boxed int. Only type 1 applies the saved setting, and other types
            // keep the AudioSource's current volume. PlayerPrefs.GetInt returns 0 for a missing
            // key, so an unset "mcc" gives full volume.
            type = (int)data;
            Mcc = PlayerPrefs.GetInt("mcc");

            if (type == 1)
            {
                if (Mcc == 0)
                {
                    audioSource.volume = 1f;
                }
                else
                {
                    audioSource.volume = 0f;
                }
            }
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.REMOVE_BGM, removeBGM);
            addEventListener(GlobalEvent.JY_BGM, jymc);
            addEventListener(GlobalEvent.HF_BGM, hfmc);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REMOVE_BGM, removeBGM);
            removeEventListener(GlobalEvent.JY_BGM, jymc);
            removeEventListener(GlobalEvent.HF_BGM, hfmc);
        }

        private void removeBGM(GEvent evt)
        {
            Destroy(this.gameObject);
        }

        private void jymc(GEvent evt)
        {
            audioSource.volume = 0f;
        }

        private void hfmc(GEvent evt)
        {
            audioSource.volume = 1f;
        }
    }
}
