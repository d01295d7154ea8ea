/*
 * Widget that floats over one fighter's head. init receives the fighter's GameObject and reads its
 * RoleVO from NewFightingPlayerView. It then lays out the name, the HP bar, a second bar and eight
 * effect-icon slots. Each frame it follows the fighter, refreshes both bars, destroys itself once
 * shown HP reaches zero, and releases queued bubble words one by one. Fight events are filtered to
 * this fighter by reference comparison. They mark its buffs and debuffs as visible and rebuild the
 * icon row through showBufOrDebuf, which also queues each effect's bubble text once. OnRegister
 * and OnRemove must keep the same event list.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;


namespace HotFix_XXGame.views
{
    /// <summary>
    /// 弟子头像脚本
    /// </summary>
    internal class NewFightingHeadView : MVCSView ,IPool
    {
        private ConfigModel configModel;
        
        public static string NAME = "NewFightingHeadView";

        private RoleVO roleVO;
        /// <summary>
        /// Once this is set, gameUpdate stops updating the widget.
        /// </summary>
        private bool isDeath;
        private GameObject obj;
        /// <summary>
        /// Taken from roleVO._height and used by setPos to lift the widget above the fighter.
        /// </summary>
        private float objHeight;
        /// <summary>
        /// 气泡效果队列
        /// </summary>
        private List<string> bufWordsVOs;
        /// <summary>
        /// Countdown between bubble words. It starts at 0, so the first queued word fires on the
        /// next frame.
        /// </summary>
        private float piaoTime;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<NewFightingHeadView>();
        }

        public override void init()
        {
            // data must be a GameObject that carries NewFightingPlayerView. Otherwise obj is null
            // or GetComponent fails, and the next line throws.
            obj = data as GameObject;
            roleVO = obj.GetComponent<NewFightingPlayerView>().roleVO;
            bufWordsVOs = new List<string>();
            // Panel depth and sorting order are 70 + POS. The clip panels below get 90 + POS and
            // 110 + POS, so the bars stay above the head panel. For example, POS 2 gives 72, 92
            // and 112.
            base.GetComponent<UIPanel>().depth = 70 +roleVO.roleFightVO.POS;
            base.GetComponent<UIPanel>().sortingOrder = 70 + roleVO.roleFightVO.POS;
            // A roleId above 1000 shows mon_name, and anything else shows name.
            objDic["obj_RoleName"].GetComponent<UILabel>().text = roleVO.roleId>1000?roleVO.mon_name: roleVO.name;
            objHeight = roleVO._height;

            // Positions 0 to 3 get one HP-bar sprite and every higher position gets the other.
            if (roleVO.roleFightVO.POS < 4)
            { objDic["obj_sliderTiao_hp"].GetComponent<UISprite>().spriteName = "wo-xuetiao-zhan"; }
            else { objDic["obj_sliderTiao_hp"].GetComponent<UISprite>().spriteName = "di-xuetiao-zhan"; }
            // Hides all eight icon slots, 0 to 7, until showBufOrDebuf fills them.
            for (int i = 7; i >=0; i--)
            {
                 objDic["obj_icon_" + i].GetComponent<UISprite>().alpha=0;             
            }
            objDic["obj_sliderClip"].GetComponent<UIPanel>().depth = 90 + roleVO.roleFightVO.POS;
            objDic["obj_hpsliderClip"].GetComponent<UIPanel>().depth = 110 + roleVO.roleFightVO.POS;
            setPos();
           
            setSliderMoveFW("hp",-110,0);
            setSliderMoveFW("jlt", -104, 0);

            // The bars start full and empty, then showHP and showJLT overwrite them at once with
            // the real values.
            setSliderPos("hp",1.0f);
            setSliderPos("jlt",0);
            showHP();
            showJLT();
        }

        public override void OnRegister()
        {
            // Three hurt events share hurtRunHandler and four attack events share attRunHandler.
            // FIGHT_CREAT_DEBUF also goes to removebuff, so creating and removing effects both
            // just redraw the icons.
            addEventListener(GlobalEvent.FIGHT_HURT_RUN, hurtRunHandler);
            addEventListener(GlobalEvent.FIGHT_COO_HURT_RUN, hurtRunHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_HURT_RUN, hurtRunHandler);
            addEventListener(GlobalEvent.FIGHT_ATT_RUN, attRunHandler);
            addEventListener(GlobalEvent.FIGHT_ATT_LJ_RUN, attRunHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_NEAR_RUN, attRunHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_FAR_RUN, attRunHandler);
            addEventListener(GlobalEvent.FIGHT_REMOVE_BUF, removebuff);
            addEventListener(GlobalEvent.FIGHT_REMOVE_DEBUF, removebuff);
            addEventListener(GlobalEvent.FIGHT_CREAT_DEBUF, removebuff);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_HURT_RUN, hurtRunHandler);
            removeEventListener(GlobalEvent.FIGHT_COO_HURT_RUN, hurtRunHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_HURT_RUN, hurtRunHandler);
            removeEventListener(GlobalEvent.FIGHT_ATT_RUN, attRunHandler);
            removeEventListener(GlobalEvent.FIGHT_ATT_LJ_RUN, attRunHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_NEAR_RUN, attRunHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_FAR_RUN, attRunHandler);
            removeEventListener(GlobalEvent.FIGHT_REMOVE_BUF, removebuff);
            removeEventListener(GlobalEvent.FIGHT_REMOVE_DEBUF, removebuff);
            removeEventListener(GlobalEvent.FIGHT_CREAT_DEBUF, removebuff);
        }
        private void removebuff(GEvent evt)
        {
            // This is a reference comparison, so only the head of the fighter named in the event
            // reacts. It throws if data is not a RoleVO.
            if ((RoleVO)evt.data == roleVO)
            {
                showBufOrDebuf();
            }
        }
        private void hurtRunHandler(GEvent evt)
        {
            // Effects become visible only once their owner is hit (or, in attRunHandler, attacks).
            // At that point every current buff and debuff is flagged and the row is redrawn.
            if ((evt.data as DefRoleDataVO).roleVO == roleVO)
            {
                int num = roleVO.roleFightVO.bufList.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        roleVO.roleFightVO.bufList[i].isShow = true;
                    }
                }
                num = roleVO.roleFightVO.debufList.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        roleVO.roleFightVO.debufList[i].isShow = true;
                    }
                }
                showBufOrDebuf();
            }
        }
        private void attRunHandler(GEvent evt)
        {
            // Same as hurtRunHandler, but for the attacker carried in an AttRoleDataVO.
            if ((evt.data as AttRoleDataVO).roleVO == roleVO)
            {
                int num = roleVO.roleFightVO.bufList.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        roleVO.roleFightVO.bufList[i].isShow = true;
                    }
                }
                num = roleVO.roleFightVO.debufList.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        roleVO.roleFightVO.debufList[i].isShow = true;
                    }
                }
                showBufOrDebuf();
            }
        }
        private void setPos()
        {
            // The lift scales with the fighter's height. A height of 2 places the widget about
            // 0.78 units above the fighter.
            transform.localPosition = obj.transform.localPosition+new Vector3(0,0.39076376f* objHeight,0);
        }
        private void showHP()
        {
            float hn = roleVO.roleFightVO.showHp;           
            float hp = roleVO.roleFightVO.hp;           
            // Fraction of HP left. For example, showHp 50 out of hp 200 gives 0.25.
            float j = hn / hp;
            setSliderPos("hp", j);
        }
        private void showJLT()
        {
            float jltNow = roleVO.roleFightVO.showCDTime;
            float jltAll = roleVO.roleFightVO.allCDTime;
            // A zero or negative total is skipped to avoid dividing by it, and the bar keeps its
            // last value.
            if (jltAll <= 0) { return; }
            float j = jltNow / jltAll;
            setSliderPos("jlt", j);
        }
        private void bufAndDebuf()
        {
        }
        /// <summary>
        /// 死亡
        /// </summary>
        private void death()
        {
            if(roleVO.roleFightVO.showHp<=0)
            {
                isDeath = true;
                // Destroys the whole GameObject instead of pooling it. isDeath stops the remaining
                // updates while destruction is pending.
                GameObject.Destroy(this.gameObject);
            }
        }
        protected override void gameUpdate()
        {
            
            if (!isDeath)
            {
                showHP();
                showJLT();
                setPos();
                death();
                showPiaoBufWords();
            }          
        }
        /// <summary>
        /// 显示气泡文字
        /// </summary>
        private void showPiaoBufWords()
        {          
            // The countdown keeps running while the queue is empty, so after a quiet spell a new
            // word appears immediately.
            piaoTime -= Time.deltaTime;
            if (bufWordsVOs.Count>0&&piaoTime<=0)
            {
                string name = bufWordsVOs[0];
                    // Spawns a BufWords object under this transform. The word is its data, which
                    // NewFightingBufWordsView.init uses as the sprite name.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/BufWords", transform,
                        NewFightingBufWordsView.NAME,name,true));
                bufWordsVOs.RemoveAt(0);
                // Words leave the queue first in, first out, with 0.3 seconds between them.
                piaoTime = 0.3f;
            }
        }
        private void setBufWordsVOs(string pic )
        {
            // An empty pic adds nothing. Otherwise each comma-separated part is queued, so "a,b"
            // makes two bubbles.
            if (pic == "")
            { return; }
             string[] ss= pic.Split(',');
            int num = ss.Length;
            for (int i = 0; i < num; i++)
            {
                bufWordsVOs.Add(ss[i]);
            }
        }
        /// <summary>
        /// Collects the visible buffs into one list. Visible debuffs are split by whether subMaxHp
        /// is above zero. Each effect seen for the first time queues its pic words and is flagged
        /// isPiao, so its bubble shows only once.
        /// </summary>
        private void showBufOrDebuf()
        {
            
                //数量
                int numBuf = roleVO.roleFightVO.bufList.Count;
                int numDebuf = roleVO.roleFightVO.debufList.Count;
                //显示队列
                  List<buf> bufs= new List<buf>();
                List<debuf> debufs1 = new List<debuf>();
            List<debuf> debufs2 = new List<debuf>();
                for (int i = 0; i < numBuf; i++)
                {
                    if(roleVO.roleFightVO.bufList[i].isShow)
                    {
                        bufs.Add(roleVO.roleFightVO.bufList[i]);
                        if(!roleVO.roleFightVO.bufList[i].isPiao)
                        {
                            setBufWordsVOs(roleVO.roleFightVO.bufList[i].pic);
                            roleVO.roleFightVO.bufList[i].isPiao = true;
                        }
                    }
                    
                }
                for (int i = 0; i < numDebuf; i++)
                {
                    if (roleVO.roleFightVO.debufList[i].isShow)
                    {
                        // Debuffs with subMaxHp above zero are not placed in the row. They are
                        // shown together in slot 0 with a count.
                        if (roleVO.roleFightVO.debufList[i].subMaxHp>0)
                        {
                        debufs2.Add(roleVO.roleFightVO.debufList[i]);
                        }
                        else { debufs1.Add(roleVO.roleFightVO.debufList[i]); }

                    if(!roleVO.roleFightVO.debufList[i].isPiao)
                        {
                            setBufWordsVOs(roleVO.roleFightVO.debufList[i].pic);
                            roleVO.roleFightVO.debufList[i].isPiao = true;
                        }
                  }
                }

                //设置显示
                int numSB = bufs.Count;
                int numSD1 = debufs1.Count;
                // Indices start at the end of each list, and the merge below walks both lists
                // backwards.
                int iB = numSB - 1;
                int iD1 = numSD1 - 1;
                int numAll = numSB + numSD1;
            int numD2 = debufs2.Count;
            int jiaSet = 0;
            // If any subMaxHp debuffs exist, slot 0 shows the first one's icon and the count
            // label. The row then shifts by one and has only seven slots left.
            if(numD2>0)
            {
                jiaSet = 1;
                objDic["obj_icon_" + (0)].GetComponent<UISprite>().alpha = 1; 
                objDic["obj_duNum"].GetComponent<UILabel>().text = numD2.ToString();
                objDic["obj_icon_" + (0)].GetComponent<UISprite>().spriteName = debufs2[0].res;
            }
            else
            {
                objDic["obj_icon_" + (0)].GetComponent<UISprite>().alpha = 0;
                objDic["obj_duNum"].GetComponent<UILabel>().text ="";
            }

            // Slots are filled from the highest down, and slots at or above numAll are hidden. At
            // each step the list whose current item has the larger index gives the next sprite,
            // and ties go to the debuff. For example, buffs with index 1 and 4 and a debuff with
            // index 2 give slots 0, 1, 2 = 1, 2, 4. When there are more items than slots, those
            // reached last are left out.
            for (int i = 7- jiaSet; i >= 0; i--)
            {
                if (numAll <= i)
                { objDic["obj_icon_" + (i+ jiaSet)].GetComponent<UISprite>().alpha = 0; }
                 else
                {
                    objDic["obj_icon_" + (i + jiaSet)].GetComponent<UISprite>().alpha = 1;
                    if (iB >= 0 &&iD1>=0)
                    {
                        if(bufs[iB].index>debufs1[iD1].index)
                        {
                            objDic["obj_icon_" + (i + jiaSet)].GetComponent<UISprite>().spriteName = bufs[iB].res;
                            iB--;
                        }
                        else
                        {
                            objDic["obj_icon_" + (i + jiaSet)].GetComponent<UISprite>().spriteName = debufs1[iD1].res;
                            iD1--;
                        }
                    }
                    else if (iB >= 0)
                    {
                        objDic["obj_icon_" + (i + jiaSet)].GetComponent<UISprite>().spriteName = bufs[iB].res;
                        iB--;
                    }
                    else if (iD1 >= 0)
                    {
                        objDic["obj_icon_" + (i + jiaSet)].GetComponent<UISprite>().spriteName = debufs1[iD1].res;
                        iD1--;
                    }
                }

            }
        }
        public override int depth()
        {
            // Fixed depth of 79, below the floating words and numbers at 100.
            return 79;
        }


        #region 池内用到的方法------------------------------------------------
        public void removeComponent()
        {
            // Destroys only this component and leaves the GameObject in place.
            GameObject.Destroy(this);
        }

        public void clear()
        {

        }
        #endregion

    }
}
