/*
 * Shows a skill-name banner for one role and returns itself through Destroy_pool. The head and
 * name sprites come from the ShowSkillNameVO. The banner slides in from the side that matches the
 * role's position, holds, then fades out. moveType drives the steps in gameUpdate: 1 or 2 slide, 3
 * waits, 4 fades, and 0 does nothing.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using Spine.Unity;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class NewSkillNameView : MVCSView, IPool
    {
        public static string NAME = "NewSkillNameView";
        SkeletonAnimation animation;
        bool isRemove;
        int moveType;//1:从左出现   2：从右出现
        /// <summary>
        /// Seconds counted while in state 3; only that state changes it.
        /// </summary>
        float waitTime;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<NewSkillNameView>();
        }

        public override void init()
        {
            ShowSkillNameVO vo = (ShowSkillNameVO)data;
            this.gameObject.transform.localScale = new Vector3(1, 1, 1);
            // Sprite names are a fixed prefix plus the role id or skill key, so matching atlas
            // sprites must exist.
            objDic["obj_skillHead"].GetComponent<UISprite>().spriteName = "fh_" + vo.roleVO.roleId;
            objDic["obj_skillName"].GetComponent<UISprite>().spriteName ="skill_"+ vo.skillVO.Key;
            // Resetting alpha to 1 restores a banner that an earlier fade left at 0.
            GetComponent<UIPanel>().alpha = 1;
            // POS below 4 starts off the left at x -530 and moves right (state 1); any other POS
            // starts at 530 and moves left (state 2). Both use y -140.
            if (vo.roleVO.roleFightVO.POS < 4)
            {          
                this.gameObject.transform.localPosition = new Vector3(-530, -140, 0);   
                moveType = 1;
            }
            else {
                this.gameObject.transform.localPosition = new Vector3(530, -140, 0);
                moveType = 2;
            } 
        }

        protected override void gameUpdate()
        {
            switch (moveType) {
                case 1:
                    // The banner moves at 1000 units per second. From -530 it covers 340 units to
                    // reach -190 in about 0.34 s, then is clamped to exactly -190 to remove
                    // overshoot.
                    this.gameObject.transform.localPosition += new Vector3(1000 * Time.deltaTime, 0, 0);
                    if (this.gameObject.transform.localPosition.x >= -190)
                    {
                        this.gameObject.transform.localPosition = new Vector3(-190, -140, 0);
                        moveType = 3;
                    }
                    break;
                case 2:
                    this.gameObject.transform.localPosition -= new Vector3(1000 * Time.deltaTime, 0, 0);
                    if (this.gameObject.transform.localPosition.x <= 190)
                    {
                        this.gameObject.transform.localPosition = new Vector3(190, -140, 0);
                        moveType = 3;
                    }
                    break;
                case 3:
                    waitTime += Time.deltaTime; 
                    // The banner holds for about one second of accumulated frame time.
                    if (waitTime >= 1) {
                        moveType = 4; 
                    }
                    break;
                case 4:
                    // Alpha drops by deltaTime, so a fade from 1 takes about one second.
                    this.gameObject.GetComponent<UIPanel>().alpha -= Time.deltaTime;
                     if (this.gameObject.GetComponent<UIPanel>().alpha <= 0)
                    {
                        // Setting moveType to 0 before pooling makes gameUpdate skip every case
                        // from then on.
                        moveType = 0;
                        if (this != null)
                        {
                            Destroy_pool(this);
                        }
                    }
                    break; 
            }
        }

        public void removeComponent()
        {
            UnityEngine.Object.Destroy(this);
        }
        public void clear()
        {
        
        }

    }
}
