/*
 * Plays a one-shot sound on start, then each frame hands itself to Destroy_pool once the
 * AudioSource has stopped. The AUDIONULLCLICK sound is never handed back from here.
 * removeComponent destroys the object unless it holds the AUDIOMAPACT sound.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class SoundView : MVCSView, IPool
    {
        public static string NAME = "SoundView";
        private string audioName = "";
        public override void addComponent(GameObject view)
        {
            view.AddComponent<SoundView>();
        }

        public override void init()
        {
            // data must be a string naming the sound; gameUpdate and removeComponent compare it by
            // value.
            audioName = (string)data;
            GetComponent<AudioSource>().Play();
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        protected override void gameUpdate()
        {
            if (audioName == GlobaRes.AUDIONULLCLICK)
            {
                return;
            }
            if (!GetComponent<AudioSource>().isPlaying)
            {
                Destroy_pool(this);
            }
        }

        public void removeComponent()
        {
            if(audioName == GlobaRes.AUDIOMAPACT)
            {
                return;
            }
            GameObject.Destroy(this.gameObject);
        }

        public void clear()
        {
        }
    }
}
