/*
 * Loads bundled configuration tables into ConfigModel's lookup dictionaries. Each InitData_ method
 * gets one named table's rows from ReadTable, copies each row's attributes onto a new value object
 * by reflection through FillRow and SetMember, and stores the object under its key, some after
 * AnalyzeData or extra indexing. InitData_global instead writes each row's value onto a public
 * member of the ConfigModel itself. ParseValue turns attribute text into the member's type, and
 * members of types it does not handle keep their current value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// InitDataEvent 中由随包配置表 (XMLDataModel.xmlDataDic) 读入的表:
    /// 每行 &lt;xml 字段="值" .../&gt; 按字段名填入 vo, 再 AnalyzeData
    /// </summary>
    public partial class ConfigModel
    {
        public void InitData_ItemVO()
        {
            foreach (XmlElement xe in ReadTable("items"))
            {
                ItemVO vo = FillRow(new ItemVO(), xe);
                // itemId is set after FillRow, so the "Id" attribute wins over any attribute that
                // also sets itemId. Non-numeric or missing Id text makes int.Parse throw.
                vo.itemId = int.Parse(xe.GetAttribute("Id"));
                // Indexer assignment means a later row with the same id replaces the earlier one.
                ItemVODic[vo.itemId] = (ItemVO)vo.AnalyzeData();
            }
        }

        public void InitData_RoleVO()
        {
            foreach (XmlElement xe in ReadTable("roles"))
            {
                RoleVO vo = FillRow(new RoleVO(), xe);
                RoleVoDic[vo._roleDataId] = (RoleVO)vo.AnalyzeData();
                // Rows with ids up to 1000 are also indexed: rolePicForZizhi groups their ids by
                // zizhi, and roleAtTypeDic maps each id to isYC, both read from the filled row.
                if (vo._roleDataId <= 1000)
                {
                    // 基础弟子一行也是它的形象(弟子形象 id <= 1000)：按资质取形象，形象的 isYC
                    if (!rolePicForZizhi.ContainsKey(vo.zizhi)) rolePicForZizhi[vo.zizhi] = new List<int>();
                    rolePicForZizhi[vo.zizhi].Add(vo._roleDataId);
                    roleAtTypeDic[vo._roleDataId] = vo.isYC;
                }
            }
        }

        public void InitData_gt()
        {
            foreach (XmlElement xe in ReadTable("gt"))
            {
                gt vo = FillRow(new gt(), xe);
                gtDic[vo.Key] = vo;
                AddGtToDict(vo);
            }
        }

        public void InitData_skill()
        {
            foreach (XmlElement xe in ReadTable("skill"))
            {
                skill vo = FillRow(new skill(), xe);
                skillDic[vo.Key] = vo;
                AddGfToDict(vo);
            }
        }

        public void InitData_buf()
        {
            foreach (XmlElement xe in ReadTable("buf"))
            {
                buf vo = FillRow(new buf(), xe);
                bufDic[vo.Key] = (buf)vo.AnalyzeData();
            }
        }

        public void InitData_ItemFromCfg()
        {
            foreach (XmlElement xe in ReadTable("ItemFrom"))
            {
                ItemFromCfg vo = FillRow(new ItemFromCfg(), xe);
                ItemFromCfgDic[vo.Key] = vo;
            }
        }

        public void InitData_MapEventVo()
        {
            foreach (XmlElement xe in ReadTable("MapItemAct"))
            {
                MapEventVo vo = FillRow(new MapEventVo(), xe);
                // Unlike the other tables, a repeated Id keeps the first row and only logs the
                // duplicate.
                if (!MapEventVoDic.ContainsKey(vo.Id))
                {
                    MapEventVoDic.Add(vo.Id, vo);
                }
                else
                {
                    DebugTest.Print("试图添加相同的key,key为" + vo.Id);
                }
            }
        }

        /// <summary>
        /// 全局数值表 global: 每行 Key 为本类字段名, value 为值
        /// </summary>
        public void InitData_global()
        {
            foreach (XmlElement xe in ReadTable("global"))
            {
                // Keys that match no public field or property of ConfigModel are silently ignored.
                // A missing value attribute arrives as an empty string, so an int member becomes
                // 0.
                SetMember(this, xe.GetAttribute("Key"), xe.GetAttribute("value"));
            }
        }

        private List<XmlElement> ReadTable(string tableName)
        {
            List<XmlElement> rows = new List<XmlElement>();
            // If the model or the table is missing, the error is logged and an empty list is
            // returned, so the caller's loop adds nothing.
            XMLDataModel xmlDataModel = (XMLDataModel)getModel(XMLDataModel.NAME);
            string data;
            if (xmlDataModel == null || !xmlDataModel.xmlDataDic.TryGetValue(tableName, out data))
            {
                DebugTest.Error("配置文件错误，" + tableName);
                return rows;
            }
            XmlDocument xmlDoc = new XmlDocument();
            // The stored text goes through ConfigService.GetStringByString before parsing.
            // Malformed XML makes LoadXml throw.
            xmlDoc.LoadXml(ConfigService.GetStringByString(data));
            // Only direct children of the root element are rows. Comments and text nodes are
            // skipped.
            foreach (XmlNode node in xmlDoc.DocumentElement)
            {
                if (node is XmlElement)
                {
                    rows.Add((XmlElement)node);
                }
            }
            return rows;
        }

        private static T FillRow<T>(T vo, XmlElement xe)
        {
            // Attributes are applied in document order. Any attribute without a matching public
            // member has no effect.
            foreach (XmlAttribute attribute in xe.Attributes)
            {
                SetMember(vo, attribute.Name, attribute.Value);
            }
            return vo;
        }

        private static void SetMember(object target, string name, string value)
        {
            // A public instance field takes precedence over a property with the same name. Fields
            // may choose their array separator through ArrSplitAttribute, while properties always
            // use '_'.
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
            if (field != null)
            {
                ArrSplitAttribute arrSplit = field.GetCustomAttribute<ArrSplitAttribute>();
                object v = ParseValue(value, field.FieldType, arrSplit != null ? arrSplit.split : '_');
                // A null result means ParseValue does not support the type, so the member is left
                // unchanged.
                if (v != null)
                {
                    field.SetValue(target, v);
                }
                return;
            }
            PropertyInfo property = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (property != null && property.CanWrite)
            {
                object v = ParseValue(value, property.PropertyType, '_');
                if (v != null)
                {
                    property.SetValue(target, v);
                }
            }
        }

        private static object ParseValue(string value, Type type, char split)
        {
            if (type == typeof(string)) return value;
            // An empty string gives 0 for int and float. Any other non-numeric text throws.
            if (type == typeof(int)) return value == "" ? 0 : int.Parse(value);
            if (type == typeof(float)) return value == "" ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
            // Only "1" or "true" in any case gives true. For example "TRUE" gives true, and "0" or
            // "" gives false.
            if (type == typeof(bool)) return value == "1" || value.ToLower() == "true";
            if (type == typeof(int[])) return value.XmlToIntArr1(split);
            // With '_', "1.5_2" gives [1.5, 2], and an empty string gives an empty array.
            if (type == typeof(float[])) return Array.ConvertAll(value == "" ? new string[0] : value.Split(split), s => float.Parse(s, CultureInfo.InvariantCulture));
            if (type == typeof(string[])) return value.XmlToStringArr1(split);
            // Jagged arrays are parsed by XmlToIntArr2, which is not passed the separator.
            if (type == typeof(int[][])) return value.XmlToIntArr2();
            if (type == typeof(List<int>)) return new List<int>(value.XmlToIntArr1(split));
            if (type == typeof(List<List<int>>)) return new List<List<int>>(Array.ConvertAll(value.XmlToIntArr2(), a => new List<int>(a)));
            if (type == typeof(Dictionary<int, float>))
            {
                // 键_值,键_值 (如 rechargeConfig: 仙玉数_价格)
                Dictionary<int, float> dic = new Dictionary<int, float>();
                // Pairs are separated by commas and each key from its value by split. For example,
                // "60_6,300_30" gives {60: 6, 300: 30}. A repeated key keeps the last value.
                foreach (string pair in value.Split(','))
                {
                    string[] kv = pair.Split(split);
                    dic[int.Parse(kv[0])] = float.Parse(kv[1], CultureInfo.InvariantCulture);
                }
                return dic;
            }
            return null;
        }
    }
}
