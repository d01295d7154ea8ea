/*
 * Loads the fight-related XML tables into ConfigModel fields, with one InitData_ method per table.
 * Each method walks the rows from ReadTable and parses attributes with int.Parse, ParseValue,
 * FillRow or the XmlToIntArr helpers. It then writes the values into maps keyed by one or two row
 * attributes. Only InitData_jjxs clears its target first; the other methods add into existing
 * maps, so a repeated call overwrites matching keys and keeps the rest. A non-numeric key
 * attribute makes int.Parse throw and stops that load.
 */
using System.Collections.Generic;
using System.Xml;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 战斗用的配置表：境界系数 jjxs（jjxsDic[Key][境界]，FightingRunService 的命中、减伤、暴击公式取用）；
    /// 站位 fightPos（RolesPos[站位]，战斗界面摆放角色、技能飞行的起止点）；
    /// 功体数值 gtFightData（gtFightDataDic[品阶][重数]）；装备数值 itemData（itemDataDic[境界][品阶]）；
    /// 功法数值 skillNum（skillDataNum[品阶][等级]）；功法品阶 skillLv（最高等级、特殊效果概率）；
    /// 附魔 fuMoData（fuMoDataDic[已附魔次数][孔]）；商店装备价格 zbPrice（zbPriceDic[境界][品阶-1]）
    /// </summary>
    public partial class ConfigModel
    {
        public void InitData_jjxs()
        {
            jjxsDic.Clear();
            foreach (XmlElement xe in ReadTable("jjxs"))
            {
                Dictionary<int, float> xs = new Dictionary<int, float>();
                // ParseValue splits the xs attribute on '_' into floats, and each value is stored
                // under its position; 1_1.2_1.5 gives {0:1, 1:1.2, 2:1.5}.
                float[] values = (float[])ParseValue(xe.GetAttribute("xs"), typeof(float[]), '_');
                for (int jj = 0; jj < values.Length; jj++)
                {
                    xs[jj] = values[jj];
                }
                // A repeated Key replaces that Key's whole inner map.
                jjxsDic[int.Parse(xe.GetAttribute("Key"))] = xs;
            }
        }

        public void InitData_fightPos()
        {
            List<XmlElement> rows = ReadTable("fightPos");
            // A fresh array replaces any earlier one and is sized to the row count, so Keys must
            // line up with its indexes.
            RolesPos = new Vector3[rows.Count];
            foreach (XmlElement xe in rows)
            {
                RolesPos[int.Parse(xe.GetAttribute("Key"))] = new Vector3((float)ParseValue(xe.GetAttribute("x"), typeof(float), '_'), (float)ParseValue(xe.GetAttribute("y"), typeof(float), '_'), 0);
            }
        }

        public void InitData_gtFightData()
        {
            foreach (XmlElement xe in ReadTable("gtFightData"))
            {
                int lv = int.Parse(xe.GetAttribute("lv"));
                // The inner map is created the first time a lv appears; rows sharing both lv and
                // chong overwrite each other, and the later row wins.
                if (!gtFightDataDic.ContainsKey(lv)) gtFightDataDic[lv] = new Dictionary<int, FightDataGTVO>();
                gtFightDataDic[lv][int.Parse(xe.GetAttribute("chong"))] = FillRow(new FightDataGTVO(), xe);
            }
        }

        public void InitData_itemData()
        {
            foreach (XmlElement xe in ReadTable("itemData"))
            {
                int jj = int.Parse(xe.GetAttribute("jj"));
                // Same two-level fill, keyed by jj and then lv; a repeated pair keeps the last
                // row.
                if (!itemDataDic.ContainsKey(jj)) itemDataDic[jj] = new Dictionary<int, FightDataVO>();
                itemDataDic[jj][int.Parse(xe.GetAttribute("lv"))] = FillRow(new FightDataVO(), xe);
            }
        }

        public void InitData_skillNum()
        {
            foreach (XmlElement xe in ReadTable("skillNum"))
            {
                int lv = int.Parse(xe.GetAttribute("lv"));
                if (!skillDataNum.ContainsKey(lv)) skillDataNum[lv] = new Dictionary<int, SkillNumDataVO>();
                // SkillNumDataVO takes at_dt, at_qt, zl_dt and zl_qt in that order.
                skillDataNum[lv][int.Parse(xe.GetAttribute("skillLv"))] = new SkillNumDataVO(int.Parse(xe.GetAttribute("at_dt")), int.Parse(xe.GetAttribute("at_qt")), int.Parse(xe.GetAttribute("zl_dt")), int.Parse(xe.GetAttribute("zl_qt")));
            }
        }

        public void InitData_skillLv()
        {
            foreach (XmlElement xe in ReadTable("skillLv"))
            {
                int lv = int.Parse(xe.GetAttribute("Key"));
                gjzlSkillMaxLv[lv] = int.Parse(xe.GetAttribute("gjzlMaxLv"));
                fzSkillMaxLv[lv] = int.Parse(xe.GetAttribute("fzMaxLv"));
                // Each inner array from gjzlGL or fzGL must hold at least four ints, read as a[0]
                // to a[3]. Fewer throws IndexOutOfRangeException, and extra values are ignored.
                gjzlSkillGLVODic[lv] = new List<SkillGLVO>(System.Array.ConvertAll(xe.GetAttribute("gjzlGL").XmlToIntArr2(), a => new SkillGLVO(a[0], a[1], a[2], a[3])));
                fzSkillGLVODic[lv] = new List<SkillGLVO>(System.Array.ConvertAll(xe.GetAttribute("fzGL").XmlToIntArr2(), a => new SkillGLVO(a[0], a[1], a[2], a[3])));
            }
        }

        public void InitData_fuMoData()
        {
            foreach (XmlElement xe in ReadTable("fuMoData"))
            {
                int count = int.Parse(xe.GetAttribute("count"));
                if (!fuMoDataDic.ContainsKey(count)) fuMoDataDic[count] = new Dictionary<GlobalFMKey, FuMoDataVO>();
                // The int key is cast to GlobalFMKey without a range check, so any number becomes
                // a key.
                fuMoDataDic[count][(GlobalFMKey)int.Parse(xe.GetAttribute("key"))] = new FuMoDataVO(int.Parse(xe.GetAttribute("addBL")), int.Parse(xe.GetAttribute("itemId1")), int.Parse(xe.GetAttribute("itemId1Num")), int.Parse(xe.GetAttribute("itemId2")), int.Parse(xe.GetAttribute("itemId2Num")));
            }
        }

        public void InitData_zbPrice()
        {
            foreach (XmlElement xe in ReadTable("zbPrice"))
            {
                // Each row replaces the whole list stored for its Key.
                zbPriceDic[int.Parse(xe.GetAttribute("Key"))] = new List<int>(xe.GetAttribute("price").XmlToIntArr1('_'));
            }
        }
    }
}
