/*
 * Builds one tab item for a GtGfData entry: a frame sprite chosen by level, a name and color, an
 * icon taken from either its _gt or its _skill, and a gray material when the entry is not
 * obtained. init takes the data and the red point model and then calls initUi. ShowRedPoint shows
 * the red dot when a key in RedPointModel matches this entry's type, tier and level, and id.
 */
using System;
using HotFix_XXGame;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{

    /// <summary>
    /// 神功页签
    /// </summary>
    class ShenGongMenItem : MVCSView
    {
        public static string NAME = "ShenGongMenItem";//脚本的名字
        
        public GtGfData gtgf;

        private RedPointModel _redPointModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ShenGongMenItem>();
        }

        public override void init()
        {
            // The view's data must be a GtGfData. Any other value makes the as-cast yield null.
            gtgf = data as GtGfData;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            initUi();
        }


        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

        public override int depth()
        {
            return 5;
        }


        //初始化UI
        public void initUi()
        {
            objDic["obj_label_num_bg"].SetActive(false);
            // The frame sprite name is built from the level; for example, lv 3 gives "bian_3".
            objDic["obj_bian"].GetComponent<UISprite>().spriteName = "bian_" + gtgf.lv;
            // A null _gt selects the skill branch, and otherwise a null _skill selects the gt
            // branch. If both are set, neither branch runs and the name and icon keep their
            // previous values.
            if (gtgf._gt == null)
            {
                if (gtgf._skill.name!=null)
                {
                    objDic["obj_label_name"].GetComponent<UILabel>().text = MyString.subString(gtgf._skill.name, 0, 4);
                    // Levels 1 to 4 each get a fixed name color, written as 0–255 channels divided
                    // by 255. Any other level keeps the label's current color.
                    switch (gtgf.lv)
                    {
                        case 4:
                            objDic["obj_label_name"].GetComponent<UILabel>().color= new Color(255/255f,216/255f,123/255f);
                            break;
                        case 3:
                            objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(255/255f,156/255f,245/255f);
                            break;
                        case 2:
                            objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(129/255f,215/255f,1f);
                            break;
                        case 1:
                            objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(129/255f,1, 200/255f);
                            break;
                    }
                }
                else
                {
                    Debug.Log("待定名字");
                }
                ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sprite_icon"], gtgf._skill,true);
            }
            else if (gtgf._skill == null)
            {
                if (gtgf._gt.name!=null)
                {
                    objDic["obj_label_name"].GetComponent<UILabel>().text = MyString.subString(gtgf._gt.name, 0, 4);
                    // Same level-to-color mapping as the skill branch.
                    switch (gtgf.lv)
                    {
                        case 4:
                            objDic["obj_label_name"].GetComponent<UILabel>().color= new Color(255/255f,216/255f,123/255f);
                            break;
                        case 3:
                            objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(255/255f,156/255f,245/255f);
                            break;
                        case 2:
                            objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(129/255f,215/255f,1f);
                            break;
                        case 1:
                            objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(129/255f,1, 200/255f);
                            break;
                    }
                }
                else
                {
                    Debug.Log("待定名字");
                }
                ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sprite_icon"], gtgf._gt,true);
            }
            
            // An entry not yet obtained gets a new gray-shader material shared by its background
            // and icon. An obtained entry has its materials reset to null.
            if (!gtgf.isGot)
            {
                var material = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_itemBg_small"].GetComponent<UISprite>().material = material;
                objDic["obj_sprite_icon"].GetComponent<UISprite>().material = material;
            }
            else
            {
                objDic["obj_itemBg_small"].GetComponent<UISprite>().material = null;
                objDic["obj_sprite_icon"].GetComponent<UISprite>().material = null;

            }
        }

        /// <summary>
        /// 显示红点（重写父类方法）
        /// </summary>
        protected override void ShowRedPoint()
        {
            // Every red point key is scanned, and any single match lights the dot.
            foreach (var key in _redPointModel.CurRedPointDatas)//字典遍历
            {
                if(key.Key.StartsWith(RedPointType.FD.ToString()))
                {
                    // The key must split into at least four parts: prefix, type, tier and level,
                    // then id. For example, type 1, gtOrgf 2, lv 3 and id 15 match "FD_1_23_15".
                    var keys = key.Key.Split('_');
                    if (keys.Length >= 4)
                    {
                        var type = keys[1];
                        var lv = keys[2];
                        var id = keys[3];
                        if (type == gtgf.type.ToString() && id == gtgf.id.ToString() && lv == $"{gtgf.gtOrgf}{gtgf.lv}")
                        {
                            // This only turns the dot on; nothing here turns it back off.
                            objDic["obj_redPoint"].SetActive(true);
                        }
                    }
                }
            }
        }
    }

    public class GtGfData
    {
        public int gtOrgf;//功体
        public int type;//1神功2身法
        public int lv;//灵阶
        public int id;

        public gt _gt;
        public skill _skill;
        public bool isGot;//是否已经获得
        public bool isLearn;//是否已经学习
    }
}
