/*
 * Loads the game's configuration text at startup, fills shared model objects with it, and then
 * hands over to the start screen. When the framework calls init, the view looks up ConfigModel,
 * TaskModel, EscortTaskModel and ConfigService, registers five file paths with the service, and
 * asks the service to start with loadComplete as the final callback. Each registered path is
 * paired with a parsing method. That method receives the file's text and turns it into value
 * objects stored in dictionaries on the models, most often by treating each child of an XML root
 * as one row of attributes. The many parsers share one pattern: parse with XmlDocument, walk the
 * root's children, and write one value object per row under an integer or string key. Required
 * numbers go through int.Parse, so a missing required attribute stops that file with
 * FormatException. loadComplete requests the start UI and destroys this view's GameObject, so the
 * view does not outlive the loading step.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;
using CoolFramework;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// An MVCSView that exists only to drive the config load. The framework creates it through
    /// addComponent and calls init. All of its work happens in the parsing callbacks, and its life
    /// ends in loadComplete when it destroys its own GameObject.
    /// </summary>
    public class LoadConfigUIView : MVCSView
    {
        /// <summary>
        /// The target of almost every parser below. init assigns it before any file is queued, so
        /// the callbacks can write to its dictionaries. If it were still null when a callback ran,
        /// the first dictionary access would throw NullReferenceException.
        /// </summary>
        private ConfigModel configModel;
        /// <summary>
        /// Receives the per-NPC task lists built by LoadTaskConfigComplete. It is the only parser
        /// here that touches this model.
        /// </summary>
        private TaskModel _taskModel;
        /// <summary>
        /// The loader that keeps the queued paths and their callbacks. addXml fills it, and init
        /// starts it.
        /// </summary>
        private ConfigService configService;
        /// <summary>
        /// Receives NPC descriptions and per-level task lists from EscortTaskConfigComplete. It is
        /// looked up by the literal name EscortTaskModel rather than through a NAME constant like
        /// the other models.
        /// </summary>
        private EscortTaskModel _escortTaskModel;

        /// <summary>
        /// Framework hook that attaches this view type as a component to the given GameObject. The
        /// framework decides when it runs; nothing in this class calls it.
        /// </summary>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<LoadConfigUIView>();
        }

        /// <summary>
        /// Resolves collaborators, queues files, then starts loading. The model and service fields
        /// are assigned first because addXml and every callback read them. The service is given its
        /// files before it is told to start.
        /// </summary>
        public override void init()
        {
            _taskModel = (TaskModel) getModel(TaskModel.NAME);
            configModel = (ConfigModel) getModel(ConfigModel.NAME);
            configService = (ConfigService) getService(ConfigService.NAME);
            _escortTaskModel = (EscortTaskModel) getModel("EscortTaskModel");
            // getFileHead picks the folder once. Each queued path is that folder plus a bare file
            // name.
            addXml(getFileHead());
            // loadComplete is passed as the callback for the end of loading. It creates the start
            // UI and destroys this view.
            configService.loadStart(loadComplete);
        }

        /// <summary>
        /// Registration name for this view. It matches the class name so other code can refer to
        /// the view without a type reference.
        /// </summary>
        public static string NAME = "LoadConfigUIView";

        /// <summary>
        /// Chooses the folder config files are read from. With Main.UseLocalRes set, the Windows
        /// editor reads a config folder beside the project's Assets folder (in the editor,
        /// Application.dataPath points at Assets), and any other platform reads
        /// StreamingAssets/config. Without local resources, the folder under
        /// HotLoadManager.localPath is used; "config/" is appended with no separator, so localPath
        /// must already end in a slash. Every branch ends the result with a slash, so file names
        /// can be concatenated directly.
        /// </summary>
        private string getFileHead()
        {
            // Starts empty, but every branch below assigns it, so the empty value is never
            // returned.
            var path = "";
            if (Main.UseLocalRes)
            {
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    path = Application.dataPath + "/../config/";
                }
                else
                {
                    path = Application.streamingAssetsPath + "/config/";
                }  
            }
            else
            {
                path = HotLoadManager.localPath + "config/";
            }
            return path;
        }
        
     
        
        /// <summary>
        /// Queues the files this view loads, each paired with the method that parses its text. For
        /// example, with a head of .../config/ the second entry becomes .../config/close.txt,
        /// handled by closeComplete. Five files are queued: one XML language file and four
        /// plain-text lists in the formats their handlers expect.
        /// </summary>
        private void addXml(string fileHead)
        {
            configService.add(fileHead + "UILanguage.xml", loadLauComplete);
            configService.add(fileHead + "close.txt", closeComplete);
            configService.add(fileHead + "surname.txt", loadSurnameComplete);
            configService.add(fileHead + "name_man.txt", loadName_manComplete);
            configService.add(fileHead + "name_woman.txt", loadName_womanComplete);
        }

        /// <summary>
        /// Asks the service to start again with loadComplete as the final callback. The object
        /// parameter gives it the shape of an event handler and is not read.
        /// </summary>
        private void loadDoStart(object obj)
        {            
            configService.loadStart(loadComplete);
        }

        /// <summary>
        /// close.txt is a comma-separated list stored whole in CloseArr. Split keeps empty entries,
        /// so "a,,b" gives three items with an empty middle one, and an empty file gives a
        /// one-element array holding an empty string. Line breaks are not stripped, so a trailing
        /// newline stays on the last item.
        /// </summary>
        private void closeComplete(string str)
        {
            configModel.CloseArr = str.Split(',');
        }

        /// <summary>
        /// Parses rows with an integer Key and a msg attribute into XsydVODic. The indexer
        /// assignment means a repeated Key replaces the earlier row instead of throwing. LoadXml
        /// throws XmlException on malformed text. The foreach casts each root child to XmlElement,
        /// so the root may hold only elements; an XML comment there would throw
        /// InvalidCastException.
        /// </summary>
        private void xsydConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
            foreach (XmlElement xe1 in rootElement)
            {
                // GetAttribute returns an empty string for a missing attribute, and int.Parse
                // throws FormatException on it, so every row needs a numeric Key.
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.XsydVODic[key] = new XsydVO();
                configModel.XsydVODic[key].Key = key;
                configModel.XsydVODic[key].msg = xe1.GetAttribute("msg");
            }
        }
        
        
        /// <summary>
        /// Builds EscortTaskVo rows plus two lookups on EscortTaskModel: the first description seen
        /// for each receiving NPC, and a task list for each level. Dictionary.Add is used, so a
        /// repeated Key throws ArgumentException and stops the parse part-way. The rows read before
        /// the failure stay stored.
        /// </summary>
        private void EscortTaskConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            foreach (XmlElement xe1 in rootElement)
            {
                // Key and ReceiveNpc must parse as integers. Lvs comes from the xmlToIntArr1
                // helper and lists the levels the task belongs to; it feeds the per-level lists
                // below.
                var model = new EscortTaskVo()
                {
                    Key = int.Parse(xe1.GetAttribute("Key")),
                    Award = xe1.GetAttribute("Award"),
                    ReceiveDescription = xe1.GetAttribute("ReceiveDescription"),
                    ReceiveNpc = int.Parse(xe1.GetAttribute("ReceiveNpc")),
                    Lvs = xe1.GetAttribute("Lvs").xmlToIntArr1(),
                };
                configModel.EscortTaskVoDic.Add(model.Key, model);
                string sd;
                // Only the first task for an NPC sets its description. For example, rows for NPC 4
                // with descriptions A and then B leave A stored, and B is ignored for the NPC
                // lookup.
                if (!_escortTaskModel.ReceiveNpc.TryGetValue(model.ReceiveNpc, out sd))
                {
                    _escortTaskModel.ReceiveNpc.Add(model.ReceiveNpc, model.ReceiveDescription);
                }

                // Each level number is cast to the Lv enum and used as the key, so a task listed
                // under levels 1 and 3 is appended to both lists. The cast accepts any integer,
                // including numbers with no named Lv member.
                foreach (var d in model.Lvs)
                {
                    var lv = (Lv) d;
                    _escortTaskModel.EscortTaskVoDicByLv[lv].Add(model);
                }
            }
        }
        
        
        
        /// <summary>
        /// Maps each row's string Key to a RedPointVo in RedPointVoDic. A repeated Key replaces the
        /// earlier entry. Since the key is a string, no numeric parsing can fail for it.
        /// </summary>
        private void RedPointConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement;//获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
        

            foreach (XmlElement xe1 in rootElement)
            {
                string key = xe1.GetAttribute("Key");
               
                // Rank is the number of dot-separated parts in Path; for example, a.b.c gives 3.
                // An empty or missing Path still gives 1, because Split returns one empty element.
                // NoShowParentIds is split on '*' the same way, so an empty attribute yields an
                // array holding one empty string rather than an empty array.
                configModel.RedPointVoDic[key] = new RedPointVo()
                {
                    Key =  key,
                    Name = xe1.GetAttribute("Name"),
                    Path = xe1.GetAttribute("Path"),
		            NoShowParentIds = xe1.GetAttribute("NoShowParentIds").Split('*'),
                    Rank = xe1.GetAttribute("Path").Split('.').Length,

                };
            }
        }
        
        
        /// <summary>
        /// Fills LotDrawVoDic by Key, replacing duplicates. type and lv are required integers.
        /// probability, effecttype and value fall back to 0 when the attribute is blank or absent.
        /// word and description are copied as they are.
        /// </summary>
        private void LotConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
        

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.LotDrawVoDic[key] = new LotDrawVo();
                configModel.LotDrawVoDic[key].Key = key;
                // Convert.ToInt32 on the empty string from a missing attribute throws
                // FormatException, so type and lv have no default, unlike the three fields guarded
                // below.
                configModel.LotDrawVoDic[key].type = Convert.ToInt32(xe1.GetAttribute("type"));
                configModel.LotDrawVoDic[key].lv = Convert.ToInt32(xe1.GetAttribute("lv"));
                // IsNullOrEmpty catches a missing attribute because GetAttribute returns an empty
                // string then. A present value is parsed with the invariant culture, so 0.25 reads
                // as a quarter whatever the device locale.
                if (string.IsNullOrEmpty(xe1.GetAttribute("probability")))
                {
                    configModel.LotDrawVoDic[key].probability = 0;
                }
                else
                {
                    configModel.LotDrawVoDic[key].probability = Convert.ToSingle(xe1.GetAttribute("probability"), CultureInfo.InvariantCulture);
                }
                configModel.LotDrawVoDic[key].word = xe1.GetAttribute("word");
                if (string.IsNullOrEmpty(xe1.GetAttribute("effecttype")))
                {
                    configModel.LotDrawVoDic[key].effecttype = 0;
                }
                else
                {
                    configModel.LotDrawVoDic[key].effecttype = Convert.ToInt32(xe1.GetAttribute("effecttype"));
                }
                if (string.IsNullOrEmpty(xe1.GetAttribute("value")))
                {
                    configModel.LotDrawVoDic[key].value = 0;
                }
                else
                {
                    configModel.LotDrawVoDic[key].value = Convert.ToSingle(xe1.GetAttribute("value"), CultureInfo.InvariantCulture);
                }
                configModel.LotDrawVoDic[key].description = xe1.GetAttribute("description");


            }
        }

        /// <summary>
        /// Builds one AdventureVo per row and stores it with Dictionary.Add, so a repeated Key
        /// throws ArgumentException. Several fields are kept as split string lists: Contents on
        /// '_', and TriggerTypeCondition and Addresses on ','. TriggerType, TriggerTypeId and
        /// Children go through xmlToIntArr1. Key, DurationTime, RefreshCycle and EventRank must be
        /// integers.
        /// </summary>
        private void AdventureConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                AdventureVo adventureVo = new AdventureVo();
                adventureVo.Key = int.Parse(xe1.GetAttribute("Key"));
                adventureVo.Title = xe1.GetAttribute("Title");
                // Splitting an empty Contents gives one empty string, so readers see a one-element
                // array, not zero elements.
                adventureVo.Contents = xe1.GetAttribute("Contents").Split('_');
                adventureVo.DurationTime = int.Parse(xe1.GetAttribute("DurationTime"));
                adventureVo.RefreshCycle = int.Parse(xe1.GetAttribute("RefreshCycle"));
                adventureVo.Condition = xe1.GetAttribute("Condition");
                adventureVo.TriggerTypeCondition = xe1.GetAttribute("TriggerTypeCondition").Split(',');
                adventureVo.TriggerType = xe1.GetAttribute("TriggerType").xmlToIntArr1();
                adventureVo.TriggerTypeId = xe1.GetAttribute("TriggerTypeId").xmlToIntArr1();
                // IsShow and IsCounter are true exactly when the attribute is missing, empty or
                // whitespace. Any text at all, including 0, makes them false.
                adventureVo.IsShow = string.IsNullOrWhiteSpace(xe1.GetAttribute("IsShow"));
                adventureVo.IsCounter = string.IsNullOrWhiteSpace(xe1.GetAttribute("IsCounter"));
                adventureVo.Children = xe1.GetAttribute("Children").xmlToIntArr1();
                adventureVo.Addresses = xe1.GetAttribute("Addresses").Split(',');
                adventureVo.MapEventId = xe1.GetAttribute("MapEventId");
                adventureVo.EventRank = int.Parse(xe1.GetAttribute("EventRank"));
              
                configModel.AdventureVoDic.Add(adventureVo.Key,adventureVo);
            }
        }

        /// <summary>
        /// Fills AdvEnemyCfgDic by Key, replacing duplicates. enemyNum, totalJJDiff, jjUpper and
        /// jjLower must all be integers, and kuArr goes through xmlToIntArr1. A row missing any of
        /// the four numbers stops the whole file with FormatException.
        /// </summary>
        private void loadAdvEnemyCfgComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.AdvEnemyCfgDic[key] = new AdvEnemyCfg()
                {
                    Key = key,
                    enemyNum = int.Parse(xe1.GetAttribute("enemyNum")),
                    totalJJDiff = int.Parse(xe1.GetAttribute("totalJJDiff")),
                    jjUpper = int.Parse(xe1.GetAttribute("jjUpper")),
                    jjLower = int.Parse(xe1.GetAttribute("jjLower")),
                    kuArr = xe1.GetAttribute("kuArr").xmlToIntArr1(),
                };
            }
        }
        
        /// <summary>
        /// Stores adventure fight drop settings by Key. eventId is required. eType and the three
        /// a1/a2/a3 groups of Type, Gl and Num substitute "0" for an empty attribute before
        /// parsing, so a row can leave out whole reward groups. eJJKu and eNumKu go through
        /// xmlToIntArr1.
        /// </summary>
        private void loadAdvFightDropComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                // The ternary only covers the empty case. A value such as a single space or a word
                // still reaches int.Parse and throws FormatException.
                configModel.AdvFightDropDic[key] = new AdvFightDrop() 
                { 
                    Key = key,
				    eventId = int.Parse(xe1.GetAttribute("eventId")), 
				    des = xe1.GetAttribute("des"),
                    eType = int.Parse(xe1.GetAttribute("eType") == "" ? "0" : xe1.GetAttribute("eType")),
                    eJJKu = xe1.GetAttribute("eJJKu").xmlToIntArr1(),
                    eNumKu = xe1.GetAttribute("eNumKu").xmlToIntArr1(),
                    a1Type = int.Parse(xe1.GetAttribute("a1Type") == "" ? "0" : xe1.GetAttribute("a1Type")),
                    a1Gl = int.Parse(xe1.GetAttribute("a1Gl") == "" ? "0" : xe1.GetAttribute("a1Gl")),
                    a1Num = int.Parse(xe1.GetAttribute("a1Num") == "" ? "0" : xe1.GetAttribute("a1Num")),
                    a2Type = int.Parse(xe1.GetAttribute("a2Type") == "" ? "0" : xe1.GetAttribute("a2Type")),
                    a2Gl = int.Parse(xe1.GetAttribute("a2Gl") == "" ? "0" : xe1.GetAttribute("a2Gl")),
                    a2Num = int.Parse(xe1.GetAttribute("a2Num") == "" ? "0" : xe1.GetAttribute("a2Num")),
                    a3Type = int.Parse(xe1.GetAttribute("a3Type") == "" ? "0" : xe1.GetAttribute("a3Type")),
                    a3Gl = int.Parse(xe1.GetAttribute("a3Gl") == "" ? "0" : xe1.GetAttribute("a3Gl")),
                    a3Num = int.Parse(xe1.GetAttribute("a3Num") == "" ? "0" : xe1.GetAttribute("a3Num")),

                };
            }
        }
        
        /// <summary>
        /// Fills AdventureAwardDic by Key with overwrite. lsXs, lsBase, xyXs, xyBase and gfExpBase
        /// are required integers. The three range fields come from xmlToFloatArr1, and the *GlArr
        /// fields from xmlToIntArr1. A missing required integer throws FormatException and leaves
        /// earlier rows stored.
        /// </summary>
        private void loadAdventureAwardComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.AdventureAwardDic[key] = new AdventureAward()
                {
                    Key = key,
                    lsXs = int.Parse(xe1.GetAttribute("lsXs")),
    			    lsBase = int.Parse(xe1.GetAttribute("lsBase")),
				    lsRange = xe1.GetAttribute("lsRange").xmlToFloatArr1(),
				    xyXs = int.Parse(xe1.GetAttribute("xyXs")),
    			    xyBase = int.Parse(xe1.GetAttribute("xyBase")),
    			    xyRange = xe1.GetAttribute("xyRange").xmlToFloatArr1(),
    			    clGlArr = xe1.GetAttribute("clGlArr").xmlToIntArr1(),
    			    dyGlArr = xe1.GetAttribute("dyGlArr").xmlToIntArr1(),
    			    zbGlArr = xe1.GetAttribute("zbGlArr").xmlToIntArr1(),
    			    gtGlArr = xe1.GetAttribute("gtGlArr").xmlToIntArr1(),
    			    gfGlArr = xe1.GetAttribute("gfGlArr").xmlToIntArr1(),
    			    itemGlArr = xe1.GetAttribute("itemGlArr").xmlToIntArr1(),
    			    gfExpBase = int.Parse(xe1.GetAttribute("gfExpBase")),
    			    gfExpRange = xe1.GetAttribute("gfExpRange").xmlToFloatArr1(),
                };
            }
        }
        
        /// <summary>
        /// Builds MapEventVo rows keyed by the string Id. Unlike most parsers here, a repeated Id
        /// is reported through DebugTest.Print and skipped rather than overwriting or throwing. The
        /// first row with a given Id wins, and loading continues.
        /// </summary>
        private void MapEventActConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                MapEventVo mapEventVo = new MapEventVo();
                mapEventVo.Id = xe1.GetAttribute("Id");
                // ActTargetType, ActEventType, ActEventId, IsAutoNext, HasNextImg, MutexGroup and
                // ProbType are required integers. ActTarget, Condition, Content and MutexProb stay
                // as raw strings.
                mapEventVo.ActTargetType =  int.Parse(xe1.GetAttribute("ActTargetType"));
                mapEventVo.ActTarget = xe1.GetAttribute("ActTarget");
                mapEventVo.ActEventType = int.Parse(xe1.GetAttribute("ActEventType"));
                mapEventVo.ActEventId = int.Parse(xe1.GetAttribute("ActEventId"));
                // ActEventNum is the only float in the row. It is read with the invariant culture,
                // so decimals must use a dot.
                mapEventVo.ActEventNum = float.Parse(xe1.GetAttribute("ActEventNum"), CultureInfo.InvariantCulture);
                mapEventVo.ActExtraInfo = xe1.GetAttribute("ActExtraInfo");
                mapEventVo.Content = xe1.GetAttribute("Content");
                mapEventVo.Condition = xe1.GetAttribute("Condition");
                // NextIds splits on '_'. An empty attribute gives one empty string, so consumers
                // see a one-element array rather than none.
                mapEventVo.NextIds = xe1.GetAttribute("NextIds").Split('_');
                mapEventVo.IsAutoNext = int.Parse(xe1.GetAttribute("IsAutoNext"));
                mapEventVo.HasNextImg = int.Parse(xe1.GetAttribute("HasNextImg"));
                mapEventVo.MutexGroup = int.Parse(xe1.GetAttribute("MutexGroup"));
                mapEventVo.ProbType = int.Parse(xe1.GetAttribute("ProbType"));
                mapEventVo.MutexProb = xe1.GetAttribute("MutexProb");
                if (!configModel.MapEventVoDic.ContainsKey(mapEventVo.Id))
                {
                    configModel.MapEventVoDic.Add(mapEventVo.Id, mapEventVo);
                }
                else
                {
                    // The message reports the repeated Id. The entry already in MapEventVoDic is
                    // left untouched.
                    DebugTest.Print("试图添加相同的key,key为" + mapEventVo.Id);
                }
            }
        }
        
        /// <summary>
        /// Fills MapItemVoDic by Key with overwrite. ActShowType is a plain cast from the parsed
        /// integer, so numbers with no named ActShowType member are stored without complaint.
        /// startActIds splits on '_' and stays as strings.
        /// </summary>
        private void MapItemConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.MapItemVoDic[key] = new MapItemVo();
                configModel.MapItemVoDic[key].Key = key;
                configModel.MapItemVoDic[key].name = xe1.GetAttribute("name");
                configModel.MapItemVoDic[key].MaxActCount = Convert.ToInt32(xe1.GetAttribute("MaxActCount"));
                configModel.MapItemVoDic[key].ActShowType = (ActShowType) Convert.ToInt32(xe1.GetAttribute("ActShowType"));
                configModel.MapItemVoDic[key].startActIds = xe1.GetAttribute("startActIds").Split('_');
            }
        }
        
        /// <summary>
        /// Fills NPCDic by Key with overwrite. Each NPC gets two name strings, a picture string,
        /// and the integers picType and fightType. fhids is split on '_' and kept as strings, so an
        /// empty attribute gives one empty element.
        /// </summary>
        private void LoadNpcConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.NPCDic[key] = new NPC();
                configModel.NPCDic[key].Key = key;
                configModel.NPCDic[key].name1 = xe1.GetAttribute("name1");
                configModel.NPCDic[key].name2 = xe1.GetAttribute("name2");
                configModel.NPCDic[key].picType = int.Parse(xe1.GetAttribute("picType"));
                configModel.NPCDic[key].pic = xe1.GetAttribute("pic");
                configModel.NPCDic[key].fightType = int.Parse(xe1.GetAttribute("fightType"));
                configModel.NPCDic[key].fhids = xe1.GetAttribute("fhids").Split('_');
            }
        }

        /// <summary>
        /// Parses tasks in two passes. The first pass fills TaskDic, resets IsChild to false, and
        /// gathers every id named in any childid array. The second pass walks TaskDic, marks those
        /// ids as children, and files each task under its receiving NPC (recnpc) and its completing
        /// NPC (tonpc) in TaskModel. The split is needed because a child can appear in the file
        /// before its parent.
        /// </summary>
        private void LoadTaskConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            // Collects child ids from all rows. Duplicates are allowed, because only membership is
            // checked later.
            List<int> IsChildTaskList = new List<int>();

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.TaskDic[key] = new Task();
                configModel.TaskDic[key].Key = key;
                configModel.TaskDic[key].mapid = int.Parse(xe1.GetAttribute("mapid"));
                configModel.TaskDic[key].name = xe1.GetAttribute("name");
                configModel.TaskDic[key].msg1 = xe1.GetAttribute("msg1");
                configModel.TaskDic[key].msg2 = xe1.GetAttribute("msg2");
                configModel.TaskDic[key].type = int.Parse(xe1.GetAttribute("type"));
                configModel.TaskDic[key].monids = xe1.GetAttribute("monids").xmlToIntArr1();
                configModel.TaskDic[key].monnum = xe1.GetAttribute("monnum").xmlToIntArr1();
                configModel.TaskDic[key].itemids = xe1.GetAttribute("itemids").xmlToIntArr1();
                configModel.TaskDic[key].itemnum = xe1.GetAttribute("itemnum").xmlToIntArr1();
                configModel.TaskDic[key].recnpc = xe1.GetAttribute("recnpc");
                configModel.TaskDic[key].ReceiveCondition = xe1.GetAttribute("ReceiveCondition");
                configModel.TaskDic[key].CompleteCondition = xe1.GetAttribute("CompleteCondition");
                configModel.TaskDic[key].tonpc = xe1.GetAttribute("tonpc");
                configModel.TaskDic[key].childid = xe1.GetAttribute("childid").xmlToIntArr1();
                configModel.TaskDic[key].getjb = int.Parse(xe1.GetAttribute("getjb"));
                configModel.TaskDic[key].getzs = int.Parse(xe1.GetAttribute("getzs"));
                configModel.TaskDic[key].getitemids = xe1.GetAttribute("getitemids").xmlToIntArr1();
                configModel.TaskDic[key].getitemnum = xe1.GetAttribute("getitemnum").xmlToIntArr1();
                // IsShow is true only when the attribute is missing, empty or whitespace; any text
                // makes it false.
                configModel.TaskDic[key].IsShow = string.IsNullOrWhiteSpace(xe1.GetAttribute("IsShow"));
                // Cleared here so only child lists from this pass can set it; the second loop
                // turns it back on.
                configModel.TaskDic[key].IsChild = false;
                configModel.TaskDic[key].Dest = xe1.GetAttribute("Dest");
                configModel.TaskDic[key].MaxCompleteCount = int.Parse(xe1.GetAttribute("MaxCompleteCount"));
                configModel.TaskDic[key].TaskCoolDown = int.Parse(xe1.GetAttribute("TaskCoolDown"));
                configModel.TaskDic[key].Msg1Cd = xe1.GetAttribute("Msg1Cd");
                configModel.TaskDic[key].Msg2Cd = xe1.GetAttribute("Msg2Cd");
                IsChildTaskList.AddRange(configModel.TaskDic[key].childid);
            }

            // This pass walks all of TaskDic, including entries that were already present before
            // this file was parsed. For example, task 5 whose childid array is {7, 8} makes tasks
            // 7 and 8 IsChild.
            foreach (var kv in configModel.TaskDic)
            {
                // List.Contains scans linearly, so each task costs one pass over the collected
                // child ids.
                if (IsChildTaskList.Contains(kv.Key))
                {
                    kv.Value.IsChild = true;
                }
                List<Task> list;
                // Blank values and the literal "1_0" are left out of the NPC lookup. Any other
                // string becomes a key, and tasks sharing a key are appended in TaskDic
                // enumeration order.
                if (!string.IsNullOrWhiteSpace(kv.Value.recnpc) && kv.Value.recnpc != "1_0")
                {
             
                    // The list is created only the first time a key is seen. The out value is then
                    // re-read through the indexer for the append.
                    if (!_taskModel.ReceiveTaskVoArr.TryGetValue(kv.Value.recnpc, out list))
                    {
                        _taskModel.ReceiveTaskVoArr.Add(kv.Value.recnpc,new List<Task>());
                    }
                    _taskModel.ReceiveTaskVoArr[kv.Value.recnpc].Add(kv.Value);
                }

                // Same rule as the receiving side: blank and "1_0" are skipped, and every other
                // tonpc string gets its own list in CompleteTaskVoArr.
                if (!string.IsNullOrWhiteSpace(kv.Value.tonpc) && kv.Value.tonpc != "1_0")
                {
                    if (!_taskModel.CompleteTaskVoArr.TryGetValue(kv.Value.tonpc, out list))
                    {
                        _taskModel.CompleteTaskVoArr.Add(kv.Value.tonpc,new List<Task>());
                    }
                    _taskModel.CompleteTaskVoArr[kv.Value.tonpc].Add(kv.Value);
                }
            }
        }
        
                 /// <summary>
                 /// Fills AchievementDic by Key with overwrite. m_type and m_negative are required
                 /// integers. m_achievementStage and m_award go through xmlToIntArr1. The name and
                 /// description are copied as they are.
                 /// </summary>
                 private void LoadCjConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.AchievementDic[key] = new Achievement();
                configModel.AchievementDic[key].Key = key;
                configModel.AchievementDic[key].m_type = (int.Parse(xe1.GetAttribute("m_type")));
                configModel.AchievementDic[key].m_negative = (int.Parse(xe1.GetAttribute("m_negative")));
                configModel.AchievementDic[key].m_achievementStage =(xe1.GetAttribute("m_achievementStage").xmlToIntArr1());
                configModel.AchievementDic[key].m_award =(xe1.GetAttribute("m_award").xmlToIntArr1());
                configModel.AchievementDic[key].m_des = (xe1.GetAttribute("m_des"));
                configModel.AchievementDic[key].m_name = (xe1.GetAttribute("m_name"));
            }
        }
        
                /// <summary>
                /// Fills DailyTaskDic by Key. m_finashTaskNum, m_livenessNum and m_targetBuild must
                /// be integers. m_awardType and m_awardCount stay raw strings, so any splitting is
                /// left to the code that reads them.
                /// </summary>
                private void LoadDayTaskConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.DailyTaskDic[key] = new DailyTask();
                configModel.DailyTaskDic[key].Key = key;
                configModel.DailyTaskDic[key].m_des = (xe1.GetAttribute("m_des"));
                configModel.DailyTaskDic[key].m_finashTaskNum = (int.Parse(xe1.GetAttribute("m_finashTaskNum")));
                configModel.DailyTaskDic[key].m_livenessNum = (int.Parse(xe1.GetAttribute("m_livenessNum")));
                configModel.DailyTaskDic[key].m_awardType = (xe1.GetAttribute("m_awardType"));
                configModel.DailyTaskDic[key].m_awardCount = (xe1.GetAttribute("m_awardCount"));
                configModel.DailyTaskDic[key].m_targetBuild = (int.Parse(xe1.GetAttribute("m_targetBuild")));
            }
        }
        
                private void LoadDayTaskAwardsConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
            }
        }
        
        
                       
                /// <summary>
                /// Fills WeekTaskAwardDic by Key with overwrite. Each row carries only an xyCount
                /// integer, which must be present.
                /// </summary>
                private void LoadWeekTaskAwardsConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.WeekTaskAwardDic[key] = new WeekTaskAward();
                configModel.WeekTaskAwardDic[key].Key = key;
                configModel.WeekTaskAwardDic[key].xyCount = (int.Parse(xe1.GetAttribute("xyCount")));
            }
        }
        
        
                /// <summary>
                /// Fills ActivityDic by Key. m_awardCount and m_awardType are both split on '_' and
                /// kept as strings; for example, "10_20" and "1_2" give two entries each.
                /// m_activity and xishu are required integers.
                /// </summary>
                private void LoadActivityConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.ActivityDic[key] = new Activity();
                configModel.ActivityDic[key].Key = key;
                configModel.ActivityDic[key].m_activity =  (int.Parse(xe1.GetAttribute("m_activity")));
                configModel.ActivityDic[key].m_awardCount = (xe1.GetAttribute("m_awardCount").Split('_'));
                configModel.ActivityDic[key].m_awardType =  (xe1.GetAttribute("m_awardType").Split('_'));
                configModel.ActivityDic[key].xishu =  (int.Parse(xe1.GetAttribute("xishu")));
            }
        }
        
        
                        /// <summary>
                        /// Fills WeekActivityAwardDic by Key with overwrite. lsCount, xygzd and
                        /// xyCount are all required integers, so a row missing any of them throws
                        /// FormatException.
                        /// </summary>
                        private void LoadWeekActivityAwardsConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.WeekActivityAwardDic[key] = new WeekActivityAward();
                configModel.WeekActivityAwardDic[key].Key = key;
                configModel.WeekActivityAwardDic[key].lsCount = (int.Parse(xe1.GetAttribute("lsCount")));
                configModel.WeekActivityAwardDic[key].xygzd = (int.Parse(xe1.GetAttribute("xygzd")));
                configModel.WeekActivityAwardDic[key].xyCount = (int.Parse(xe1.GetAttribute("xyCount")));
            }
        }
        
                       /// <summary>
                       /// Fills DayActivityAwardDic by Key with overwrite. lsCount, xyCount, cxd,
                       /// xsd and hyp are all required integers; none has a default.
                       /// </summary>
                       private void LoadDayActivityAwardsConfigComplete(string str)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(str);
            XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
            XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

            foreach (XmlElement xe1 in rootElement)
            {
                int key = int.Parse(xe1.GetAttribute("Key"));
                configModel.DayActivityAwardDic[key] = new DayActivityAward();
                configModel.DayActivityAwardDic[key].Key = key;
                configModel.DayActivityAwardDic[key].lsCount = (int.Parse(xe1.GetAttribute("lsCount")));
                configModel.DayActivityAwardDic[key].xyCount = (int.Parse(xe1.GetAttribute("xyCount")));

                configModel.DayActivityAwardDic[key].cxd = (int.Parse(xe1.GetAttribute("cxd")));
                configModel.DayActivityAwardDic[key].xsd = (int.Parse(xe1.GetAttribute("xsd")));
                configModel.DayActivityAwardDic[key].hyp = (int.Parse(xe1.GetAttribute("hyp")));
                
            
            
                
                
            }
        }

        /// <summary>
        /// Stores tower floors by Key in SingleTowerDic. enemyArr, itemArr and itemNum all go
        /// through xmlToIntArr1, and only Key is parsed directly.
        /// </summary>
        private void LoadSingleTowerConfigComplete(string str)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(str);
                    XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                    XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
        
                    foreach (XmlElement xe1 in rootElement)
                    {
                        int key = int.Parse(xe1.GetAttribute("Key"));
                        configModel.SingleTowerDic[key] = new TowerVO();
                        configModel.SingleTowerDic[key].Key = key;
                        configModel.SingleTowerDic[key].enemyArr =  xe1.GetAttribute("enemyArr").xmlToIntArr1();
                        configModel.SingleTowerDic[key].itemArr =  (xe1.GetAttribute("itemArr").xmlToIntArr1());
                        configModel.SingleTowerDic[key].itemNum =  (xe1.GetAttribute("itemNum").xmlToIntArr1());
                    }
                }
        
                       /// <summary>
                       /// Same row layout and TowerVO type as the single tower parser, but it
                       /// writes MultiTowerDic. The two tables stay separate even when their keys
                       /// overlap.
                       /// </summary>
                       private void LoadMultiTowerConfigComplete(string str)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(str);
                    XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                    XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
        
                    foreach (XmlElement xe1 in rootElement)
                    {
                        int key = int.Parse(xe1.GetAttribute("Key"));
                        configModel.MultiTowerDic[key] = new TowerVO();
                        configModel.MultiTowerDic[key].Key = key;
                        configModel.MultiTowerDic[key].enemyArr =  xe1.GetAttribute("enemyArr").xmlToIntArr1();
                        configModel.MultiTowerDic[key].itemArr =  (xe1.GetAttribute("itemArr").xmlToIntArr1());
                        configModel.MultiTowerDic[key].itemNum =  (xe1.GetAttribute("itemNum").xmlToIntArr1());    
                    }
                }
        
        
                /// <summary>
                /// Fills ExperienceVODic by Key. lv, extraTime, jj and minJj are required integers.
                /// msg and condition stay as strings. award and awardCount go through xmlToIntArr1
                /// as separate arrays.
                /// </summary>
                private void LoadExperienceConfigComplete(string str)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(str);
                    XmlElement rootElement = xmlDoc.DocumentElement; 
                    XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
        
                    foreach (XmlElement xe1 in rootElement)
                    {
                        int key = int.Parse(xe1.GetAttribute("Key"));
                        configModel.ExperienceVODic[key] = new ExperienceVO();
                        configModel.ExperienceVODic[key].Key = key;
                        configModel.ExperienceVODic[key].lv = int.Parse(xe1.GetAttribute("lv"));
                        configModel.ExperienceVODic[key].extraTime = int.Parse(xe1.GetAttribute("extraTime"));
                        configModel.ExperienceVODic[key].jj = int.Parse(xe1.GetAttribute("jj"));
                        configModel.ExperienceVODic[key].minJj =  int.Parse(xe1.GetAttribute("minJj")); 
                        configModel.ExperienceVODic[key].msg = xe1.GetAttribute("msg");
                        configModel.ExperienceVODic[key].condition = xe1.GetAttribute("condition");
                        configModel.ExperienceVODic[key].award = xe1.GetAttribute("award").xmlToIntArr1();
                        configModel.ExperienceVODic[key].awardCount = xe1.GetAttribute("awardCount").xmlToIntArr1();
                    }
                }
                
                      /// <summary>
                      /// Fills MapHideDic by Key with overwrite. type and hideId are required
                      /// integers, and hideExtraInfo is kept as a raw string.
                      /// </summary>
                      private void loadMapHideComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.MapHideDic[key] = new MapHide()
                       {
                           Key =  key,
                           type = int.Parse(xe1.GetAttribute("type")),
                           hideId = int.Parse(xe1.GetAttribute("hideId")),
                           hideExtraInfo = xe1.GetAttribute("hideExtraInfo"),

                       };
                   }
               } 
               
               
               /// <summary>
               /// Fills MapTransferDic by Key. curId and toId are required. direction falls back to
               /// 6, and posX and posY fall back to 0, when blank. transferPlot splits on ','.
               /// tipId stays a string.
               /// </summary>
               private void loadMapTransferComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.MapTransferDic[key] = new MapTransfer()
                       {
                           Key =  key,
                           curId = int.Parse(xe1.GetAttribute("curId")),
                           condition = xe1.GetAttribute("condition"),
                           direction = int.Parse(xe1.GetAttribute("direction") == "" ? "6" : xe1.GetAttribute("direction")),
                           transferPlot = xe1.GetAttribute("transferPlot").Split(','),
                           toId = int.Parse(xe1.GetAttribute("toId")),
                           posX = int.Parse(xe1.GetAttribute("posX") == "" ? "0" : xe1.GetAttribute("posX")),
                           posY = int.Parse(xe1.GetAttribute("posY") == "" ? "0" : xe1.GetAttribute("posY")),
                           tipId = xe1.GetAttribute("tipId"),

                       };
                   }
               }  
               
               
               
               
                      /// <summary>
                      /// Fills DungeonVODic by Key. name is copied, dropList and monList go through
                      /// xmlToIntArr1, and resetCost must be an integer.
                      /// </summary>
                      private void loadDungeonComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.DungeonVODic[key] = new DungeonVO()
                       {
                           Key =  key,
                           name = xe1.GetAttribute("name"),
                           dropList = xe1.GetAttribute("dropList").xmlToIntArr1(),
                           monList = xe1.GetAttribute("monList").xmlToIntArr1(),
                           resetCost = int.Parse(xe1.GetAttribute("resetCost")),
                       };
                   }
               } 
               
                         
                      /// <summary>
                      /// Fills DungeonBoxDic by Key with a name and a detailArr read through
                      /// xmlToIntArr1.
                      /// </summary>
                      private void loadDungeonBoxComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.DungeonBoxDic[key] = new DungeonBox()
                       {
                           Key =  key,
                           name = xe1.GetAttribute("name"),
                           detailArr = xe1.GetAttribute("detailArr").xmlToIntArr1(),
                       };
                   }
               } 
           
                      /// <summary>
                      /// Fills DungeonBoxDetailDic by Key. items and gl are read as two separate
                      /// arrays. min and max are required integers.
                      /// </summary>
                      private void loadDungeonBoxDetailComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.DungeonBoxDetailDic[key] = new DungeonBoxDetail()
                       {
                           Key =  key,
                           items = xe1.GetAttribute("items").xmlToIntArr1(),
                           gl = xe1.GetAttribute("gl").xmlToIntArr1(),
                           min = int.Parse(xe1.GetAttribute("min")),
                           max = int.Parse(xe1.GetAttribute("max")),
                       };
                   }
               } 

               /// <summary>
               /// Builds AffairTaskVo objects through their constructor and then calls AnalyzeData
               /// on each. Add is used, so a repeated Key throws ArgumentException before analysis.
               /// Chapter1, Chapter2 and ToBuilding must be integers.
               /// </summary>
               private void LoadAffairTaskComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   foreach (XmlElement xe in rootElement)
                   {
                       string Key = xe.GetAttribute("Key");
                       int n1 = int.Parse(xe.GetAttribute("Chapter1"));
                       int n2 = int.Parse(xe.GetAttribute("Chapter2"));
                       string des = xe.GetAttribute("Description");
                       string targetDes = xe.GetAttribute("TargetDescription");
                       string targetStr = xe.GetAttribute("TargetStr");
                       int toBuilding = int.Parse(xe.GetAttribute("ToBuilding"));
                       string award = xe.GetAttribute("Award");
                       string nextId = xe.GetAttribute("NextId");
                       // The entry is added before AnalyzeData runs, so if analysis fails the
                       // object is already in AffairTaskVoDic.
                       configModel.AffairTaskVoDic.Add(Key,new AffairTaskVo(Key,n1,n2,des,targetDes,targetStr,toBuilding,award ,nextId));
                       try
                       {
                           configModel.AffairTaskVoDic[Key].AnalyzeData();
                       }
                       catch (Exception e)
                       {
                           // Logs the Key followed directly by TargetStr to point at the failing
                           // row; for example, key 12 with TargetStr a_b logs 12a_b.
                           DebugTest.Error(Key + configModel.AffairTaskVoDic[Key].TargetStr);
                           // The new Exception keeps the caught message and the caught exception's
                           // own InnerException, not the caught exception itself. Loading of this
                           // file stops here.
                           throw new Exception(e.Message,e.InnerException);
                       }
                     
                   }
               }
                      /// <summary>
                      /// Fills ledMsgDic by Key with msg, desc and an integer sw. The dictionary
                      /// key is the only place this parser records the row id.
                      /// </summary>
                      private void LoadLEDDataComplete(string str)
                      {
                          XmlDocument xmlDoc = new XmlDocument();
                          xmlDoc.LoadXml(str);
                          XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                          XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
              
                          
                          foreach (XmlElement xe1 in rootElement)
                          {
                              int key = int.Parse(xe1.GetAttribute("Key"));
                              configModel.ledMsgDic[key] = new ledMsg();
                              configModel.ledMsgDic[key].msg = xe1.GetAttribute("msg");
                              configModel.ledMsgDic[key].desc = xe1.GetAttribute("desc");
                              configModel.ledMsgDic[key].sw = int.Parse(xe1.GetAttribute("sw"));
                          }
                      }
                      
                      /// <summary>
                      /// Fills LevelAwardDic by Key, taking one column from each row's four arrays.
                      /// The chosen column index is remembered in PlayerPrefs under LevelAward as
                      /// index plus one. A stored 0, which is also what GetInt returns when the key
                      /// is absent, means no choice has been made yet.
                      /// </summary>
                      private void LoadLevelAwardComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.LevelAwardDic[key] = new LevelAward();
                       int[] _item1Arr = xe1.GetAttribute("item1Arr").xmlToIntArr1();
                       int[] _item2Arr = xe1.GetAttribute("item2Arr").xmlToIntArr1();
                       int[] _num1Arr = xe1.GetAttribute("num1Arr").xmlToIntArr1();
                       int[] _num2Arr = xe1.GetAttribute("num2Arr").xmlToIntArr1();

                       // For example, a stored 3 gives k = 2, so item1 is _item1Arr[2]. With
                       // nothing stored, k becomes -1 and a new index is drawn.
                       int k = PlayerPrefs.GetInt("LevelAward");
                       k--;
                       if (k == -1)
                       {
                           // Random.Range with integer bounds excludes the upper bound, so k is 0
                           // to 5, and each array must hold at least six entries to cover every
                           // possible draw. The value is saved as k+1 before later rows are read,
                           // so the first row fixes the index for all later rows and later runs.
                           k = UnityEngine.Random.Range(0, 6);
                           PlayerPrefs.SetInt("LevelAward",k + 1);
                       }

                       configModel.LevelAwardDic[key].item1 = _item1Arr[k];
                       configModel.LevelAwardDic[key].item2 = _item2Arr[k];
                       configModel.LevelAwardDic[key].num1 = _num1Arr[k];
                       configModel.LevelAwardDic[key].num2 = _num2Arr[k];
                       configModel.LevelAwardDic[key].Key =  key;
                   }
               }
               
                      /// <summary>
                      /// Fills ActiveAwardDic by Key. itemIDs holds three pairs separated by '_',
                      /// each pair an item id and a count separated by ','. For example,
                      /// "101,2_102,5_103,1" gives itemID1 101 with num1 2, itemID2 102 with num2
                      /// 5, and itemID3 103 with num3 1. Fewer than three pairs, or a pair without
                      /// a comma, throws IndexOutOfRangeException; extra pairs are ignored.
                      /// </summary>
                      private void LoadActiveAwardComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.ActiveAwardDic[key] = new ActiveAward();
                       
                       configModel.ActiveAwardDic[key].activeNum = int.Parse(xe1.GetAttribute("activeNum"));
                       string[] itemIDs = xe1.GetAttribute("itemIDs").Split('_');
                       configModel.ActiveAwardDic[key].itemID1 = int.Parse(itemIDs[0].Split(',')[0]);
                       configModel.ActiveAwardDic[key].num1 = int.Parse(itemIDs[0].Split(',')[1]);
                       configModel.ActiveAwardDic[key].itemID2 = int.Parse(itemIDs[1].Split(',')[0]);
                       configModel.ActiveAwardDic[key].num2 = int.Parse(itemIDs[1].Split(',')[1]);
                       configModel.ActiveAwardDic[key].itemID3 = int.Parse(itemIDs[2].Split(',')[0]);
                       configModel.ActiveAwardDic[key].num3 = int.Parse(itemIDs[2].Split(',')[1]);
                   }
               }
               
               /// <summary>
               /// Fills XSLoginAwardDic by Key. itemID1, itemID2, num1 and num2 are required
               /// integers, so each row describes exactly two rewards.
               /// </summary>
               private void LoadXSLoginAwardComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.XSLoginAwardDic[key] = new XSLoginAward();

                       configModel.XSLoginAwardDic[key] .Key = key;
                       configModel.XSLoginAwardDic[key] .itemID1 = int.Parse(xe1.GetAttribute("itemID1"));
                       configModel.XSLoginAwardDic[key] .itemID2 = int.Parse(xe1.GetAttribute("itemID2"));
                       configModel.XSLoginAwardDic[key] .num1 = int.Parse(xe1.GetAttribute("num1"));
                       configModel.XSLoginAwardDic[key] .num2 = int.Parse(xe1.GetAttribute("num2"));
                   }
               }
               
               /// <summary>
               /// Fills ItemFromCfgDic by Key. fromIDs is read through xmlToIntArr1 and is the only
               /// data per row.
               /// </summary>
               private void LoadItemFromConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.ItemFromCfgDic[key] = new ItemFromCfg();
                       
                       configModel.ItemFromCfgDic[key] .Key = key;
                       configModel.ItemFromCfgDic[key] .fromIDs = xe1.GetAttribute("fromIDs").xmlToIntArr1();

                   }
               }
               
               
               
               /// <summary>
               /// Fills FromHintCfgDic by Key. fromMsg reads the attribute spelled formMsg, so data
               /// files must use that spelling. isShow and type must be integers.
               /// </summary>
               private void LoadFromHintConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.FromHintCfgDic[key] = new FromHintCfg();
                       
                       configModel.FromHintCfgDic[key] .Key = key;
                       configModel.FromHintCfgDic[key].fromMsg = xe1.GetAttribute("formMsg");
                       configModel.FromHintCfgDic[key].isShow = int.Parse(xe1.GetAttribute("isShow"));
                       configModel.FromHintCfgDic[key].type = int.Parse(xe1.GetAttribute("type"));
                   }
               }
                      
                      
                      /// <summary>
                      /// Fills EnemyDropDic by Key. baseLS is a required integer. The five array
                      /// fields (zbJJGLArr, zbGLArr0, zbGLArr1, clGLArr, clNum) go through
                      /// xmlToIntArr1.
                      /// </summary>
                      private void loadEnemyDropConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.EnemyDropDic[key] = new EnemyDrop()
                       {
                           Key= key,
                           baseLS = int.Parse(xe1.GetAttribute("baseLS")),
                           zbJJGLArr = (xe1.GetAttribute("zbJJGLArr").xmlToIntArr1()),
                           zbGLArr0 =(xe1.GetAttribute("zbGLArr0").xmlToIntArr1()),
                           zbGLArr1 =(xe1.GetAttribute("zbGLArr1").xmlToIntArr1()),
                           clGLArr =(xe1.GetAttribute("clGLArr").xmlToIntArr1()),
                           clNum =(xe1.GetAttribute("clNum").xmlToIntArr1()),
                       };
                   }
               }
                  /// <summary>
                  /// Fills FightDropDic by Key. monN stays a string. lsGL and expGl are required.
                  /// The a1 and a2 reward groups default to 0 when blank. taskDrop goes through
                  /// xmlToIntArr1.
                  /// </summary>
                  private void loadFightDropConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.FightDropDic[key] = new FightDrop()
                       {
                           Key = key,
                           monN = xe1.GetAttribute("monN"), 
                           lsGL = int.Parse(xe1.GetAttribute("lsGL")), 
                           expGl = int.Parse(xe1.GetAttribute("expGl")),
                           a1Type = int.Parse(xe1.GetAttribute("a1Type")== "" ? "0" : xe1.GetAttribute("a1Type")), 
                           a1Gl = int.Parse(xe1.GetAttribute("a1Gl")== "" ? "0" : xe1.GetAttribute("a1Gl")), 
                           a1Num = int.Parse(xe1.GetAttribute("a1Num")== "" ? "0" : xe1.GetAttribute("a1Num")),
                           a2Type = int.Parse(xe1.GetAttribute("a2Type")== "" ? "0" : xe1.GetAttribute("a2Type")), 
                           a2Gl = int.Parse(xe1.GetAttribute("a2Gl")== "" ? "0" : xe1.GetAttribute("a2Gl")), 
                           a2Num = int.Parse(xe1.GetAttribute("a2Num")== "" ? "0" : xe1.GetAttribute("a2Num")),
                           taskDrop = xe1.GetAttribute("taskDrop").xmlToIntArr1(),
                       };
                   }
               }
                  
                  /// <summary>
                  /// Same row layout and FightDrop type as loadFightDropConfigComplete, but stored
                  /// in DungeonDropDic. A change to the FightDrop fields affects both tables.
                  /// </summary>
                  private void loadDungeonDropComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.DungeonDropDic[key] = new FightDrop()
                       {
                           Key = key,
                           monN = xe1.GetAttribute("monN"), 
                           lsGL = int.Parse(xe1.GetAttribute("lsGL")), 
                           expGl = int.Parse(xe1.GetAttribute("expGl")),
                           a1Type = int.Parse(xe1.GetAttribute("a1Type")== "" ? "0" : xe1.GetAttribute("a1Type")), 
                           a1Gl = int.Parse(xe1.GetAttribute("a1Gl")== "" ? "0" : xe1.GetAttribute("a1Gl")), 
                           a1Num = int.Parse(xe1.GetAttribute("a1Num")== "" ? "0" : xe1.GetAttribute("a1Num")),
                           a2Type = int.Parse(xe1.GetAttribute("a2Type")== "" ? "0" : xe1.GetAttribute("a2Type")), 
                           a2Gl = int.Parse(xe1.GetAttribute("a2Gl")== "" ? "0" : xe1.GetAttribute("a2Gl")), 
                           a2Num = int.Parse(xe1.GetAttribute("a2Num")== "" ? "0" : xe1.GetAttribute("a2Num")),
                           taskDrop = xe1.GetAttribute("taskDrop").xmlToIntArr1(),
                       };
                   }
               } 
                  
                  /// <summary>
                  /// Fills DungeonExtraDropVODic by Key. dropItem falls back to 0 when blank.
                  /// countArr and glArr are read as separate arrays through xmlToIntArr1, and monN
                  /// stays a string.
                  /// </summary>
                  private void loadDungeonExtraDropComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.DungeonExtraDropVODic[key] = new DungeonExtraDropVO()
                       {
                           Key = key,
                           monN = xe1.GetAttribute("monN"), 
                           dropItem = int.Parse(xe1.GetAttribute("dropItem")== "" ? "0" : xe1.GetAttribute("dropItem")), 
                           countArr = xe1.GetAttribute("countArr").xmlToIntArr1(), 
                           glArr = xe1.GetAttribute("glArr").xmlToIntArr1(),
                       };
                   }
               } 
               
               /// <summary>
               /// Fills FightTaskDropDic by Key. taskC stays a raw string, and glDrop is split on
               /// ',' into strings, with empty entries kept.
               /// </summary>
               private void loadTaskDropConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.FightTaskDropDic[key] = new FightTaskDrop();
                       
                       configModel.FightTaskDropDic[key].Key = key;
                       configModel.FightTaskDropDic[key].taskC = xe1.GetAttribute("taskC");
                       configModel.FightTaskDropDic[key].glDrop = xe1.GetAttribute("glDrop").Split(',');
                   }
               }
                  
                  
                  /// <summary>
                  /// Fills MapMonsterDic by Key. name and pic are strings, type and taoPaoGl are
                  /// required integers, and the four list fields go through xmlToIntArr1.
                  /// </summary>
                  private void loadMapMonsterConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.MapMonsterDic[key] = new MapMonster();
                       
                       configModel.MapMonsterDic[key].Key = key;
                       configModel.MapMonsterDic[key].name = xe1.GetAttribute("name");
                       configModel.MapMonsterDic[key].pic = xe1.GetAttribute("pic");
                       configModel.MapMonsterDic[key].type = int.Parse(xe1.GetAttribute("type"));
                       configModel.MapMonsterDic[key].fixedList =  (xe1.GetAttribute("fixedList").xmlToIntArr1());    
                       configModel.MapMonsterDic[key].mobsNumGL =  (xe1.GetAttribute("mobsNumGL").xmlToIntArr1());    
                       configModel.MapMonsterDic[key].mobsType =  (xe1.GetAttribute("mobsType").xmlToIntArr1());    
                       configModel.MapMonsterDic[key].mobsGL =  (xe1.GetAttribute("mobsGL").xmlToIntArr1());    
                       configModel.MapMonsterDic[key].taoPaoGl = (int.Parse(xe1.GetAttribute("taoPaoGl")));
                   }
               }
                  
                  
                  
                  /// <summary>
                  /// Fills MapConfigDic by Key. related goes through xmlToIntArr1, and flyDropPos
                  /// stays a string. canScale, canFly, fogId, CanTriggerMonster and ssCost are
                  /// required integers.
                  /// </summary>
                  private void loadMapConfigConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.MapConfigDic[key] = new MapConfig();
                       
                       configModel.MapConfigDic[key].Key = key;
                       configModel.MapConfigDic[key].mapName = xe1.GetAttribute("mapName");
                       configModel.MapConfigDic[key].related =  (xe1.GetAttribute("related").xmlToIntArr1());    
                       configModel.MapConfigDic[key].canScale =  (int.Parse(xe1.GetAttribute("canScale")));    
                       configModel.MapConfigDic[key].canFly =  (int.Parse(xe1.GetAttribute("canFly")));    
                       configModel.MapConfigDic[key].fogId =  (int.Parse(xe1.GetAttribute("fogId")));    
                       configModel.MapConfigDic[key].flyDropPos = (xe1.GetAttribute("flyDropPos"));
                       configModel.MapConfigDic[key].CanTriggerMonster =  (int.Parse(xe1.GetAttribute("CanTriggerMonster")));    

                       configModel.MapConfigDic[key].ssCost =  (int.Parse(xe1.GetAttribute("ssCost")));    
                   }
               }
                  
                  
                              /// <summary>
                              /// Fills MapResDic by Key. propId is required. mapId becomes 0 when
                              /// the attribute is empty. numArr goes through xmlToIntArr1.
                              /// </summary>
                              private void loadMapResConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.MapResDic[key] = new MapRes();
                       
                       configModel.MapResDic[key].Key = key;
                       configModel.MapResDic[key].name = xe1.GetAttribute("name");
                       configModel.MapResDic[key].propId =  (int.Parse(xe1.GetAttribute("propId")));    
                       configModel.MapResDic[key].mapId = xe1.GetAttribute("mapId") == "" ? 0 :(int.Parse(xe1.GetAttribute("mapId")));    
                       configModel.MapResDic[key].numArr = xe1.GetAttribute("numArr").xmlToIntArr1();
                   }
               }
                  
                  
                  
                               /// <summary>
                               /// Fills TupoVODic by Key. time, realGLUp and yaoPJ are required
                               /// integers. baseGLArr, tpRangeArr and yaoTsArr go through
                               /// xmlToIntArr1.
                               /// </summary>
                               private void loadTupoConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.TupoVODic[key] = new TupoVO();
                       
                       configModel.TupoVODic[key].Key = key;
                       configModel.TupoVODic[key].time =  (int.Parse(xe1.GetAttribute("time")));    
                       configModel.TupoVODic[key].realGLUp =  (int.Parse(xe1.GetAttribute("realGLUp")));    
                       configModel.TupoVODic[key].yaoPJ =  (int.Parse(xe1.GetAttribute("yaoPJ")));    
                       configModel.TupoVODic[key].baseGLArr = xe1.GetAttribute("baseGLArr").xmlToIntArr1();
                       configModel.TupoVODic[key].tpRangeArr = xe1.GetAttribute("tpRangeArr").xmlToIntArr1();
                       configModel.TupoVODic[key].yaoTsArr = xe1.GetAttribute("yaoTsArr").xmlToIntArr1();
                   }
               }
                  
                  
                               /// <summary>
                               /// Fills MenPaiVODic by Key. curRs is initialised from the same
                               /// oriRs attribute, so both start equal. The r1 to r5 fields and the
                               /// four arrays are read as they are.
                               /// </summary>
                               private void loadMPConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.MenPaiVODic[key] = new MenPaiVO();
                       
                       configModel.MenPaiVODic[key].Key = key;
                       configModel.MenPaiVODic[key].mpName =  xe1.GetAttribute("mpName");    
                       configModel.MenPaiVODic[key].mpDes =  xe1.GetAttribute("mpDes");    
                       configModel.MenPaiVODic[key].resArr = xe1.GetAttribute("resArr").xmlToIntArr1();
                       configModel.MenPaiVODic[key].resXSArr = xe1.GetAttribute("resXSArr").xmlToIntArr1();
                       configModel.MenPaiVODic[key].gtArr = xe1.GetAttribute("gtArr").xmlToIntArr1();
                       configModel.MenPaiVODic[key].gfArr = xe1.GetAttribute("gfArr").xmlToIntArr1();
                       configModel.MenPaiVODic[key].oriRs =  (int.Parse(xe1.GetAttribute("oriRs")));    
                       configModel.MenPaiVODic[key].curRs =  (int.Parse(xe1.GetAttribute("oriRs")));    
                       configModel.MenPaiVODic[key].r1 =  (int.Parse(xe1.GetAttribute("r1")));    
                       configModel.MenPaiVODic[key].r2 =  (int.Parse(xe1.GetAttribute("r2")));    
                       configModel.MenPaiVODic[key].r3 =  (int.Parse(xe1.GetAttribute("r3")));    
                       configModel.MenPaiVODic[key].r4 =  (int.Parse(xe1.GetAttribute("r4")));    
                       configModel.MenPaiVODic[key].r5 =  (int.Parse(xe1.GetAttribute("r5")));    
                   }
               }
                  
                  
                               /// <summary>
                               /// Fills MPRolesDic by Key. zw stays a string, five limits are
                               /// required integers, and gfLvNum, gtGL, gfGL and zbGL go through
                               /// xmlToIntArr1.
                               /// </summary>
                               private void loadMPRolesConfigComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.MPRolesDic[key] = new MPRoles();
                       
                       configModel.MPRolesDic[key].Key = key;
                       configModel.MPRolesDic[key].zw =  xe1.GetAttribute("zw");    
                       configModel.MPRolesDic[key].maxGTChong =  (int.Parse(xe1.GetAttribute("maxGTChong")));    
                       configModel.MPRolesDic[key].minGFNum =  (int.Parse(xe1.GetAttribute("minGFNum")));    
                       configModel.MPRolesDic[key].maxGFNum =  (int.Parse(xe1.GetAttribute("maxGFNum")));    
                       configModel.MPRolesDic[key].maxGFLv =  (int.Parse(xe1.GetAttribute("maxGFLv")));    
                       configModel.MPRolesDic[key].gfXh =  (int.Parse(xe1.GetAttribute("gfXh")));    
                       configModel.MPRolesDic[key].gfLvNum =  (xe1.GetAttribute("gfLvNum").xmlToIntArr1());    
                       configModel.MPRolesDic[key].gtGL =  (xe1.GetAttribute("gtGL").xmlToIntArr1());    
                       configModel.MPRolesDic[key].gfGL =  (xe1.GetAttribute("gfGL").xmlToIntArr1());    
                       configModel.MPRolesDic[key].zbGL =  (xe1.GetAttribute("zbGL").xmlToIntArr1());    
                   }
               }
                  
                  
                  
                                                /// <summary>
                                                /// Fills TianfuDic by Key with a name and msg string.
                                                /// Only the Key needs to parse as a number.
                                                /// </summary>
                                                private void loadTFAddComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.TianfuDic[key] = new Tianfu();
                                  
                                  configModel.TianfuDic[key].Key = key;
                                  configModel.TianfuDic[key].msg = xe1.GetAttribute("msg");
                                  configModel.TianfuDic[key].name = xe1.GetAttribute("name");
                                  
                              }
                          }
                  
                                /// <summary>
                                /// Fills TianfuCollectVODic by Key. tfid, moneyType, moneyCount,
                                /// item and itemCount are all required integers.
                                /// </summary>
                                private void loadTFCollectComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.TianfuCollectVODic[key] = new TianfuCollectVO();
                                  
                                  configModel.TianfuCollectVODic[key].Key = key;
                                  configModel.TianfuCollectVODic[key].tfid = int.Parse(xe1.GetAttribute("tfid"));
                                  configModel.TianfuCollectVODic[key].moneyType = int.Parse(xe1.GetAttribute("moneyType"));
                                  configModel.TianfuCollectVODic[key].moneyCount = int.Parse(xe1.GetAttribute("moneyCount"));
                                  configModel.TianfuCollectVODic[key].item = int.Parse(xe1.GetAttribute("item"));
                                  configModel.TianfuCollectVODic[key].itemCount = int.Parse(xe1.GetAttribute("itemCount"));
                              }
                          }
                  
                               /// <summary>
                               /// Fills gongfaAddDic by Key with the integers num and add.
                               /// </summary>
                               private void loadGfAddComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.gongfaAddDic[key] = new gongfaAdd();
                                  
                                  configModel.gongfaAddDic[key].Key = key;
                                  configModel.gongfaAddDic[key].num =  (int.Parse(xe1.GetAttribute("num")));    
                                  configModel.gongfaAddDic[key].add =  (int.Parse(xe1.GetAttribute("add")));    
                                  
                              }
                          }
                  
                                  /// <summary>
                                  /// Fills gtLvUpDic by Key. mijiNum, read through xmlToIntArr1, is
                                  /// the only payload.
                                  /// </summary>
                                  private void loadGtLvUpComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.gtLvUpDic[key] = new gtLvUp();
                                  
                                  configModel.gtLvUpDic[key].Key = key;
                                  configModel.gtLvUpDic[key].mijiNum =  (xe1.GetAttribute("mijiNum").xmlToIntArr1());    
                                  
                              }
                          }
                  
                               
                                  /// <summary>
                                  /// Fills skillLvUpDic by Key. exp, read through xmlToIntArr1, is
                                  /// the only payload.
                                  /// </summary>
                                  private void loadGfLvUpComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.skillLvUpDic[key] = new skillLvUp();
                                  
                                  configModel.skillLvUpDic[key].Key = key;
                                  configModel.skillLvUpDic[key].exp =  (xe1.GetAttribute("exp").xmlToIntArr1());    
                                  
                              }
                          }
                  
                  
                                  
                                     /// <summary>
                                     /// Fills danyaoDataDic by Key. addNum is a required integer,
                                     /// and fyjj goes through xmlToIntArr1.
                                     /// </summary>
                                     private void loadDanyaoDataComplete(string str)
                            {
                                XmlDocument xmlDoc = new XmlDocument();
                                xmlDoc.LoadXml(str);
                                XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                                XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                    
                                foreach (XmlElement xe1 in rootElement)
                                {
                                    int key = int.Parse(xe1.GetAttribute("Key"));
                                    configModel.danyaoDataDic[key] = new danyaoData();
                                    
                                    configModel.danyaoDataDic[key].Key = key;
                                    configModel.danyaoDataDic[key].addNum =  (int.Parse(xe1.GetAttribute("addNum")));    
                                    configModel.danyaoDataDic[key].fyjj =  (xe1.GetAttribute("fyjj").xmlToIntArr1());    
                                    
                                }
                            }
                  
                  
                  
                  
                  
                  
                                 /// <summary>
                                 /// Fills newskillLvUpDic by Key. ceng and jj are read from
                                 /// attributes, while LV, hurttype and studysum are derived from
                                 /// the digits of the key itself.
                                 /// </summary>
                                 private void loadNewSkillLvUp(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.newskillLvUpDic[key] = new newskillLvUp();
                                  
                                  configModel.newskillLvUpDic[key].Key = key;
                                  configModel.newskillLvUpDic[key].ceng =  (int.Parse(xe1.GetAttribute("ceng")));    
                                  configModel.newskillLvUpDic[key].jj =  (int.Parse(xe1.GetAttribute("jj")));    
                                  configModel.newskillLvUpDic[key].CL1 =  (xe1.GetAttribute("CL1").xmlToIntArr1());    
                                  configModel.newskillLvUpDic[key].CL2 =  (xe1.GetAttribute("CL2").xmlToIntArr1());    
                                
                                  
                                  // For example, key 1234 gives LV 12, hurttype 3 and studysum 4.
                                  // A three-digit key such as 205 gives LV 2, hurttype 0 and
                                  // studysum 5.
                                  configModel.newskillLvUpDic[key].LV = key / 100;
                                  configModel.newskillLvUpDic[key].hurttype = key / 10 % 10;
                                  configModel.newskillLvUpDic[key].studysum = key % 10;
                                  
                              }
                          }
                  
                  
                               /// <summary>
                               /// Fills FuhuoVODic by Key. jj, yaoLv, time, jy and tpGL are all
                               /// required integers.
                               /// </summary>
                               private void loadWodiFuhuoComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.FuhuoVODic[key] = new FuhuoVO();
                                  
                                  configModel.FuhuoVODic[key].Key = key;
                                  configModel.FuhuoVODic[key].jj =  (int.Parse(xe1.GetAttribute("jj")));    
                                  configModel.FuhuoVODic[key].yaoLv =  (int.Parse(xe1.GetAttribute("yaoLv")));    
                                  configModel.FuhuoVODic[key].time =  (int.Parse(xe1.GetAttribute("time")));    
                                  configModel.FuhuoVODic[key].jy =  (int.Parse(xe1.GetAttribute("jy")));    
                                  configModel.FuhuoVODic[key].tpGL =  (int.Parse(xe1.GetAttribute("tpGL")));    
                                  
                              }
                          }
                  
                               /// <summary>
                               /// Fills WodiQianliDic by Key. randomArr, read through xmlToIntArr1,
                               /// is the only payload.
                               /// </summary>
                               private void loadWodiQianliComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.WodiQianliDic[key] = new WodiQianli();
                                  
                                  configModel.WodiQianliDic[key].Key = key;
                                  configModel.WodiQianliDic[key].randomArr =  (xe1.GetAttribute("randomArr").xmlToIntArr1());    
                                  
                              }
                          }
                  
                               /// <summary>
                               /// Fills WodiShuhuiVODic by Key with the required integers dj and
                               /// money.
                               /// </summary>
                               private void loadWodiShuhuiComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.WodiShuhuiVODic[key] = new WodiShuhuiVO();
                                  
                                  configModel.WodiShuhuiVODic[key].Key = key;
                                  configModel.WodiShuhuiVODic[key].dj =  (int.Parse(xe1.GetAttribute("dj")));    
                                  configModel.WodiShuhuiVODic[key].money =  (int.Parse(xe1.GetAttribute("money")));    
                                  
                              }
                          }
                  
                              
                               /// <summary>
                               /// Fills WodiZhiweiVODic by Key. jj and zhiwei are integers, and
                               /// zwName is a string. All the N, R, SR, SSR and SP fields are
                               /// floats read with the invariant culture, so each must be present
                               /// and use a dot for decimals.
                               /// </summary>
                               private void loadWodiZhiweiComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.WodiZhiweiVODic[key] = new WodiZhiweiVO();
                                  
                                  configModel.WodiZhiweiVODic[key].Key = key;
                                  configModel.WodiZhiweiVODic[key].jj =  (int.Parse(xe1.GetAttribute("jj")));    
                                  configModel.WodiZhiweiVODic[key].zhiwei =  (int.Parse(xe1.GetAttribute("zhiwei")));    
                                  configModel.WodiZhiweiVODic[key].zwName =  (xe1.GetAttribute("zwName"));    
                                  configModel.WodiZhiweiVODic[key].N_2 =  (float.Parse(xe1.GetAttribute("N_2"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].N_1 =  (float.Parse(xe1.GetAttribute("N_1"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].R_3 =  (float.Parse(xe1.GetAttribute("R_3"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].R_2 =  (float.Parse(xe1.GetAttribute("R_2"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].R_1 =  (float.Parse(xe1.GetAttribute("R_1"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SR_3 =  (float.Parse(xe1.GetAttribute("SR_3"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SR_2 =  (float.Parse(xe1.GetAttribute("SR_2"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SR_1 =  (float.Parse(xe1.GetAttribute("SR_1"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SSR_3 =  (float.Parse(xe1.GetAttribute("SSR_3"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SSR_2 =  (float.Parse(xe1.GetAttribute("SSR_2"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SSR_1 =  (float.Parse(xe1.GetAttribute("SSR_1"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SP_3 =  (float.Parse(xe1.GetAttribute("SP_3"), CultureInfo.InvariantCulture));    
                                  configModel.WodiZhiweiVODic[key].SP_2 =  (float.Parse(xe1.GetAttribute("SP_2"), CultureInfo.InvariantCulture));    
                                  
                              }
                          }
                  
                               /// <summary>
                               /// Fills WodiMenpaiVODic by Key. actionType, relationship and GLAdd
                               /// are required integers. relationValue goes through xmlToIntArr1.
                               /// </summary>
                               private void loadWodiMenpaiComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.WodiMenpaiVODic[key] = new WodiMenpaiVO();
                                  
                                  configModel.WodiMenpaiVODic[key].Key = key;
                                  configModel.WodiMenpaiVODic[key].actionType =  (int.Parse(xe1.GetAttribute("actionType")));    
                                  configModel.WodiMenpaiVODic[key].relationship =  (int.Parse(xe1.GetAttribute("relationship")));    
                                  configModel.WodiMenpaiVODic[key].GLAdd =  (int.Parse(xe1.GetAttribute("GLAdd")));    
                                  configModel.WodiMenpaiVODic[key].relationValue =  (xe1.GetAttribute("relationValue").xmlToIntArr1());    
                                  
                              }
                          }
                                  /// <summary>
                                  /// Fills WodiActionVODic by Key. Every field after Key, from op
                                  /// through guanxiFall, is a required integer with no default.
                                  /// </summary>
                                  private void loadWodiActionComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.WodiActionVODic[key] = new WodiActionVO();
                                  
                                  configModel.WodiActionVODic[key].Key = key;
                                  configModel.WodiActionVODic[key].op =  (int.Parse(xe1.GetAttribute("op")));    
                                  configModel.WodiActionVODic[key].zhiwei =  (int.Parse(xe1.GetAttribute("zhiwei")));    
                                  configModel.WodiActionVODic[key].doubleValue =  (int.Parse(xe1.GetAttribute("doubleValue")));    
                                  configModel.WodiActionVODic[key].cd =  (int.Parse(xe1.GetAttribute("cd")));    
                                  configModel.WodiActionVODic[key].extraCd =  (int.Parse(xe1.GetAttribute("extraCd")));    
                                  configModel.WodiActionVODic[key].award =  (int.Parse(xe1.GetAttribute("award")));    
                                  configModel.WodiActionVODic[key].successGL =  (int.Parse(xe1.GetAttribute("successGL")));    
                                  configModel.WodiActionVODic[key].dingGL =  (int.Parse(xe1.GetAttribute("dingGL")));    
                                  configModel.WodiActionVODic[key].kouyaGL =  (int.Parse(xe1.GetAttribute("kouyaGL")));    
                                  configModel.WodiActionVODic[key].dieGL =  (int.Parse(xe1.GetAttribute("dieGL")));    
                                  configModel.WodiActionVODic[key].panbianGL =  (int.Parse(xe1.GetAttribute("panbianGL")));    
                                  configModel.WodiActionVODic[key].dieForeverGL =  (int.Parse(xe1.GetAttribute("dieForeverGL")));    
                                  configModel.WodiActionVODic[key].guanxiFall =  (int.Parse(xe1.GetAttribute("guanxiFall")));    
                              }
                          }
                  
                                  /// <summary>
                                  /// Fills YunyouVODic by Key. time, timeGL and baseAward are
                                  /// required integers. range goes through xmlToFloatArr1.
                                  /// </summary>
                                  private void loadYunYouComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.YunyouVODic[key] = new YunyouVO();
                                  
                                  configModel.YunyouVODic[key].Key = key;
                                  configModel.YunyouVODic[key].time =  (int.Parse(xe1.GetAttribute("time")));    
                                  configModel.YunyouVODic[key].timeGL =  (int.Parse(xe1.GetAttribute("timeGL")));    
                                  configModel.YunyouVODic[key].baseAward =  (int.Parse(xe1.GetAttribute("baseAward")));    
                                  configModel.YunyouVODic[key].range =  (xe1.GetAttribute("range").xmlToFloatArr1());    
                                  
                              }
                          }
                  
                                      /// <summary>
                                      /// Fills YunyouJLVODic by Key with four arrays read through
                                      /// xmlToIntArr1: glArr, IdArr, minCountArr and maxCountArr.
                                      /// </summary>
                                      private void loadYunYouJLComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.YunyouJLVODic[key] = new YunyouJLVO();
                                  
                                  configModel.YunyouJLVODic[key].Key = key;
                                  configModel.YunyouJLVODic[key].glArr =  (xe1.GetAttribute("glArr").xmlToIntArr1());    
                                  configModel.YunyouJLVODic[key].IdArr =  (xe1.GetAttribute("IdArr").xmlToIntArr1());    
                                  configModel.YunyouJLVODic[key].minCountArr =  (xe1.GetAttribute("minCountArr").xmlToIntArr1());    
                                  configModel.YunyouJLVODic[key].maxCountArr =  (xe1.GetAttribute("maxCountArr").xmlToIntArr1());    
                                  
                              }
                          }
                  
                  
                               /// <summary>
                               /// Fills skillDic and then registers each finished skill with
                               /// ConfigModel.AddGfToDict. Optional fields come in two styles.
                               /// gfType, hurtType, useType, bjBuf and the buf and debuf slots
                               /// become 0 when the attribute is empty or missing. xxgl and subAt
                               /// become 0 only when the attribute is missing, so a present but
                               /// empty one still throws FormatException.
                               /// </summary>
                               private void loadskillComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.skillDic[key] = new skill();
                       
                       configModel.skillDic[key].Key = key;
                       configModel.skillDic[key].name =  xe1.GetAttribute("name");
                       configModel.skillDic[key].msg =  xe1.GetAttribute("msg");
                       configModel.skillDic[key].lv = int.Parse(xe1.GetAttribute("lv"));
                       if (xe1.GetAttribute("gfType") == "")
                       {
                           configModel.skillDic[key].gfType = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].gfType = int.Parse(xe1.GetAttribute("gfType"));
                       }
                       if (xe1.GetAttribute("hurtType") == "")
                       {
                           configModel.skillDic[key].hurtType = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].hurtType = int.Parse(xe1.GetAttribute("hurtType"));
                       }
                       if (xe1.GetAttribute("useType") == "")
                       {
                           configModel.skillDic[key].useType = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].useType = int.Parse(xe1.GetAttribute("useType"));
                       }
                       configModel.skillDic[key].isYD = int.Parse(xe1.GetAttribute("isYD"));
                       configModel.skillDic[key].radixNum = int.Parse(xe1.GetAttribute("radixNum"));
                       // num and the mbgj, mbfy, zsgj, zsfy and mbgg multipliers are floats read
                       // with the invariant culture; the other numeric fields are integers.
                       configModel.skillDic[key].num = float.Parse(xe1.GetAttribute("num"), CultureInfo.InvariantCulture);
                       configModel.skillDic[key].zlMax = int.Parse(xe1.GetAttribute("zlMax"));
                       configModel.skillDic[key].mbsssmz = int.Parse(xe1.GetAttribute("mbsssmz"));
                       configModel.skillDic[key].zsdqsmz = int.Parse(xe1.GetAttribute("zsdqsmz"));
                       configModel.skillDic[key].jumpNum = int.Parse(xe1.GetAttribute("jumpNum"));
                       configModel.skillDic[key].jumpSub = int.Parse(xe1.GetAttribute("jumpSub"));
                       configModel.skillDic[key].skillTo = int.Parse(xe1.GetAttribute("skillTo"));
                       configModel.skillDic[key].cd = int.Parse(xe1.GetAttribute("cd"));
                       configModel.skillDic[key].mz = int.Parse(xe1.GetAttribute("mz"));
                       configModel.skillDic[key].bj = int.Parse(xe1.GetAttribute("bj"));
                       configModel.skillDic[key].clipType = int.Parse(xe1.GetAttribute("clipType"));
                       configModel.skillDic[key].clipNum = int.Parse(xe1.GetAttribute("clipNum"));
                       configModel.skillDic[key].mbgj = float.Parse(xe1.GetAttribute("mbgj"), CultureInfo.InvariantCulture);
                       configModel.skillDic[key].mbfy = float.Parse(xe1.GetAttribute("mbfy"), CultureInfo.InvariantCulture);
                       configModel.skillDic[key].zsgj = float.Parse(xe1.GetAttribute("zsgj"), CultureInfo.InvariantCulture);
                       configModel.skillDic[key].zsfy = float.Parse(xe1.GetAttribute("zsfy"), CultureInfo.InvariantCulture);
                       configModel.skillDic[key].mbgg = float.Parse(xe1.GetAttribute("mbgg"), CultureInfo.InvariantCulture);
                       configModel.skillDic[key].fmsl = int.Parse(xe1.GetAttribute("fmsl"));
                       configModel.skillDic[key].xhsm = int.Parse(xe1.GetAttribute("xhsm"));
                       configModel.skillDic[key].qsNum = int.Parse(xe1.GetAttribute("qsNum"));
                       configModel.skillDic[key].addjl = int.Parse(xe1.GetAttribute("addjl"));
                       configModel.skillDic[key].jdjl = int.Parse(xe1.GetAttribute("jdjl"));
                       configModel.skillDic[key].lj = int.Parse(xe1.GetAttribute("lj"));
                       // HasAttribute distinguishes missing from present. An attribute written as
                       // xxgl="" counts as present and fails in int.Parse.
                       if (xe1.HasAttribute("xxgl"))
                       {
                           configModel.skillDic[key].xxgl = int.Parse(xe1.GetAttribute("xxgl"));
                       }
                       else
                       {
                           configModel.skillDic[key].xxgl = 0;
                       }

                       if (xe1.HasAttribute("subAt"))
                       {
                           configModel.skillDic[key].subAt = int.Parse(xe1.GetAttribute("subAt"));
                       }
                       else
                       {
                           configModel.skillDic[key].subAt = 0;
                       }
                      
                       configModel.skillDic[key].xx = int.Parse(xe1.GetAttribute("xx"));
                       configModel.skillDic[key].ljNum = int.Parse(xe1.GetAttribute("ljNum"));
                       configModel.skillDic[key].hpAndHurt = int.Parse(xe1.GetAttribute("hpAndHurt"));
                       configModel.skillDic[key].jlzh = int.Parse(xe1.GetAttribute("jlzh"));
                       configModel.skillDic[key].timeBack = int.Parse(xe1.GetAttribute("timeBack"));
                       if (xe1.GetAttribute("bjBuf") == "")
                       {
                           configModel.skillDic[key].bjBuf = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].bjBuf = int.Parse(xe1.GetAttribute("bjBuf"));
                       }
                       configModel.skillDic[key].ewsh = int.Parse(xe1.GetAttribute("ewsh"));
                       configModel.skillDic[key].cfdj = int.Parse(xe1.GetAttribute("cfdj"));
                       configModel.skillDic[key].msg = xe1.GetAttribute("msg");
                       // gl1 to gl5 are required integers, while their buf and debuf partners may
                       // be left blank and then read as 0.
                       configModel.skillDic[key].gl1 = int.Parse(xe1.GetAttribute("gl1"));
                       if (xe1.GetAttribute("buf1") == "")
                       {
                           configModel.skillDic[key].buf1 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].buf1 = int.Parse(xe1.GetAttribute("buf1"));
                       }
                       if (xe1.GetAttribute("debuf1") == "")
                       {
                           configModel.skillDic[key].debuf1 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].debuf1 = int.Parse(xe1.GetAttribute("debuf1"));
                       }
                       configModel.skillDic[key].gl2 = int.Parse(xe1.GetAttribute("gl2"));
                       if (xe1.GetAttribute("buf2") == "")
                       {
                           configModel.skillDic[key].buf2 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].buf2 = int.Parse(xe1.GetAttribute("buf2"));
                       }
                       if (xe1.GetAttribute("debuf2") == "")
                       {
                           configModel.skillDic[key].debuf2 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].debuf2 = int.Parse(xe1.GetAttribute("debuf2"));
                       }
                       configModel.skillDic[key].gl3 = int.Parse(xe1.GetAttribute("gl3"));
                       if (xe1.GetAttribute("buf3") == "")
                       {
                           configModel.skillDic[key].buf3 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].buf3 = int.Parse(xe1.GetAttribute("buf3"));
                       }
                       if (xe1.GetAttribute("debuf3") == "")
                       {
                           configModel.skillDic[key].debuf3 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].debuf3 = int.Parse(xe1.GetAttribute("debuf3"));
                       }
                       configModel.skillDic[key].gl4 = int.Parse(xe1.GetAttribute("gl4"));
                       if (xe1.GetAttribute("buf4") == "")
                       {
                           configModel.skillDic[key].buf4 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].buf4 = int.Parse(xe1.GetAttribute("buf4"));
                       }
                       if (xe1.GetAttribute("debuf4") == "")
                       {
                           configModel.skillDic[key].debuf4 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].debuf4 = int.Parse(xe1.GetAttribute("debuf4"));
                       }
                       configModel.skillDic[key].gl5 = int.Parse(xe1.GetAttribute("gl5"));
                       if (xe1.GetAttribute("buf5") == "")
                       {
                           configModel.skillDic[key].buf5 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].buf5 = int.Parse(xe1.GetAttribute("buf5"));
                       }
                       if (xe1.GetAttribute("debuf5") == "")
                       {
                           configModel.skillDic[key].debuf5 = 0;
                       }
                       else
                       {
                           configModel.skillDic[key].debuf5 = int.Parse(xe1.GetAttribute("debuf5"));
                       }

                       configModel.skillDic[key].issftx = int.Parse(xe1.GetAttribute("issftx"));
                       
                       // Called after the row is fully filled, so AddGfToDict sees every field.
                       // skillDic already holds the entry when the call runs.
                       configModel.AddGfToDict(configModel.skillDic[key]);
                   }
               }
               
                              /// <summary>
                              /// Fills gtDic and then hands each entry to ConfigModel.AddGtToDict.
                              /// bd1, bd5 and bd10 are assigned only when the attribute has text;
                              /// otherwise they keep whatever a new gt holds. The isadd flags,
                              /// issubHurt and tdwq are required integers.
                              /// </summary>
                              private void loadgtComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.gtDic[key] = new gt();
                       
                       configModel.gtDic[key].Key = key;
                       configModel.gtDic[key].name =  xe1.GetAttribute("name");
                       configModel.gtDic[key].showName =  xe1.GetAttribute("showName");
                       configModel.gtDic[key].msg =  xe1.GetAttribute("msg");
                       configModel.gtDic[key].lv = int.Parse(xe1.GetAttribute("lv"));
                       configModel.gtDic[key].type = int.Parse(xe1.GetAttribute("type"));
                       // GetAttribute returns an empty string rather than null for a missing
                       // attribute, so the empty-string test is the one that decides.
                       if (xe1.GetAttribute("bd1") != null && xe1.GetAttribute("bd1") != "")
                       {
                           configModel.gtDic[key].bd1 = int.Parse(xe1.GetAttribute("bd1"));
                       }
                       if (xe1.GetAttribute("bd5") != null && xe1.GetAttribute("bd5") != "")
                       {
                           configModel.gtDic[key].bd5 = int.Parse(xe1.GetAttribute("bd5"));
                       }
                       if (xe1.GetAttribute("bd10") != null && xe1.GetAttribute("bd10") != "")
                       {
                           configModel.gtDic[key].bd10 = int.Parse(xe1.GetAttribute("bd10"));
                       }
                       configModel.gtDic[key].isaddHP = (int.Parse(xe1.GetAttribute("isaddHP")));
                       configModel.gtDic[key].isaddGJ = (int.Parse(xe1.GetAttribute("isaddGJ")));
                       configModel.gtDic[key].isaddSpeed = (int.Parse(xe1.GetAttribute("isaddSpeed")));
                       configModel.gtDic[key].isaddJY = (int.Parse(xe1.GetAttribute("isaddJY")));
                       configModel.gtDic[key].isaddMZ = (int.Parse(xe1.GetAttribute("isaddMZ")));
                       configModel.gtDic[key].isaddWF = (int.Parse(xe1.GetAttribute("isaddWF")));
                       configModel.gtDic[key].isaddMF = (int.Parse(xe1.GetAttribute("isaddMF")));
                       configModel.gtDic[key].isaddBJ = (int.Parse(xe1.GetAttribute("isaddBJ")));
                       configModel.gtDic[key].isaddSB = (int.Parse(xe1.GetAttribute("isaddSB")));
                       configModel.gtDic[key].isaddRX = (int.Parse(xe1.GetAttribute("isaddRX")));
                       configModel.gtDic[key].isaddZX = (int.Parse(xe1.GetAttribute("isaddZX")));
                       configModel.gtDic[key].isaddXX = (int.Parse(xe1.GetAttribute("isaddXX")));
                       configModel.gtDic[key].isaddHF = (int.Parse(xe1.GetAttribute("isaddHF")));
                       configModel.gtDic[key].isaddJS = (int.Parse(xe1.GetAttribute("isaddJS")));
                       configModel.gtDic[key].isaddLJ = (int.Parse(xe1.GetAttribute("isaddLJ")));
                       configModel.gtDic[key].isaddFJ = (int.Parse(xe1.GetAttribute("isaddFJ")));
                       configModel.gtDic[key].isaddFS = (int.Parse(xe1.GetAttribute("isaddFS")));
                       configModel.gtDic[key].isaddDZ = (int.Parse(xe1.GetAttribute("isaddDZ")));
                       configModel.gtDic[key].isaddXTgj = (int.Parse(xe1.GetAttribute("isaddXTgj")));
                       configModel.gtDic[key].isaddBJhurt = (int.Parse(xe1.GetAttribute("isaddBJhurt")));
                       configModel.gtDic[key].isaddKB = (int.Parse(xe1.GetAttribute("isaddKB")));
                       configModel.gtDic[key].isaddZS = (int.Parse(xe1.GetAttribute("isaddZS")));
                       configModel.gtDic[key].issubHurt = (int.Parse(xe1.GetAttribute("issubHurt")));
                       configModel.gtDic[key].tdwq =  (int.Parse(xe1.GetAttribute("tdwq")));    
                       configModel.gtDic[key].msg =  (xe1.GetAttribute("msg"));    
                       // Registered after the last field is written, so AddGtToDict receives the
                       // complete gt.
                       configModel.AddGtToDict(configModel.gtDic[key]);
                   }
               }
               
               //configModel.debufDic
               private void loaddebufComplete(string str)
               {
                   // Fills debufDic by Key. res is built from the key rather than read; for
                   // example, key 12 gives d_12. msg takes the attribute named res, and pic takes
                   // pic. subHpGd is the only optional field and is 0 when absent. time, subMaxHp,
                   // subHp and fs are invariant-culture floats.
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.debufDic[key] = new debuf();
                       
                       configModel.debufDic[key].Key = key;
                       configModel.debufDic[key].name =  xe1.GetAttribute("name");
                       configModel.debufDic[key].showName =  xe1.GetAttribute("showName");
                       configModel.debufDic[key].remove = int.Parse(xe1.GetAttribute("remove"));
                       configModel.debufDic[key].isAdd = int.Parse(xe1.GetAttribute("isAdd"));
                       configModel.debufDic[key].lv = int.Parse(xe1.GetAttribute("lv"));
                       configModel.debufDic[key].time = float.Parse(xe1.GetAttribute("time"), CultureInfo.InvariantCulture);
                       configModel.debufDic[key].time_all = int.Parse(xe1.GetAttribute("time_all"));
                       configModel.debufDic[key].subMaxHp = float.Parse(xe1.GetAttribute("subMaxHp"), CultureInfo.InvariantCulture);
                       configModel.debufDic[key].subHp = float.Parse(xe1.GetAttribute("subHp"), CultureInfo.InvariantCulture);
                       if (xe1.HasAttribute("subHpGd"))
                       {
                           configModel.debufDic[key].subHpGd = int.Parse(xe1.GetAttribute("subHpGd"));
                       }
                       else
                       {
                           configModel.debufDic[key].subHpGd = 0;
                       }
                       configModel.debufDic[key].subSpeed = int.Parse(xe1.GetAttribute("subSpeed"));
                       configModel.debufDic[key].subWf = int.Parse(xe1.GetAttribute("subWf"));
                       configModel.debufDic[key].subMf = int.Parse(xe1.GetAttribute("subMf"));
                       configModel.debufDic[key].subMz = int.Parse(xe1.GetAttribute("subMz"));
                       configModel.debufDic[key].subGj = int.Parse(xe1.GetAttribute("subGj"));
                       configModel.debufDic[key].fs = float.Parse(xe1.GetAttribute("fs"), CultureInfo.InvariantCulture);
                       configModel.debufDic[key].isStop  = int.Parse(xe1.GetAttribute("isStop"));
                       configModel.debufDic[key].isStopGf  = int.Parse(xe1.GetAttribute("isStopGf"));
                       configModel.debufDic[key].subZl = int.Parse(xe1.GetAttribute("subZl"));
                       configModel.debufDic[key].subSb = int.Parse(xe1.GetAttribute("subSb"));
                       configModel.debufDic[key].subBj = int.Parse(xe1.GetAttribute("subBj"));
                       configModel.debufDic[key].myzd = int.Parse(xe1.GetAttribute("myzd"));
                       configModel.debufDic[key].cr = int.Parse(xe1.GetAttribute("cr"));
                       configModel.debufDic[key].hfsh = int.Parse(xe1.GetAttribute("hfsh"));
                       configModel.debufDic[key].fygt = int.Parse(xe1.GetAttribute("fygt"));
                       configModel.debufDic[key].isFz = int.Parse(xe1.GetAttribute("isFz"));
                       configModel.debufDic[key].isGjFd = int.Parse(xe1.GetAttribute("isGjFd"));
                       configModel.debufDic[key].subRx = int.Parse(xe1.GetAttribute("subRx"));
                       configModel.debufDic[key].sjgj = int.Parse(xe1.GetAttribute("sjgj"));
                       configModel.debufDic[key].jyzb = int.Parse(xe1.GetAttribute("jyzb"));
                       configModel.debufDic[key].wfsb = int.Parse(xe1.GetAttribute("wfsb"));
                       configModel.debufDic[key].jdjy = int.Parse(xe1.GetAttribute("jdjy"));
                       configModel.debufDic[key].res =  ("d_"+key);    
                       configModel.debufDic[key].msg =  (xe1.GetAttribute("res"));    
                       configModel.debufDic[key].pic =  (xe1.GetAttribute("pic"));    
                   }
               }
               
               //configModel.bufDic
               private void loadbufComplete(string str)
               {
                   // Fills bufDic with the same shape as the debuf parser, using a b_ prefix, so
                   // key 7 gets res b_7. sjDebuf is 0 when blank. time and hf are
                   // invariant-culture floats, and the other numbers are required integers.
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.bufDic[key] = new buf();
                       
                       configModel.bufDic[key].Key = key;
                       configModel.bufDic[key].name =  xe1.GetAttribute("name");
                       configModel.bufDic[key].showName =  xe1.GetAttribute("showName");
                       configModel.bufDic[key].lv = int.Parse(xe1.GetAttribute("lv"));
                       configModel.bufDic[key].isAdd = int.Parse(xe1.GetAttribute("isAdd"));
                       configModel.bufDic[key].addMax = int.Parse(xe1.GetAttribute("addMax"));
                       configModel.bufDic[key].remove = int.Parse(xe1.GetAttribute("remove"));
                       configModel.bufDic[key].time = float.Parse(xe1.GetAttribute("time"), CultureInfo.InvariantCulture);
                       configModel.bufDic[key].addgj = int.Parse(xe1.GetAttribute("addgj"));
                       configModel.bufDic[key].addwf = int.Parse(xe1.GetAttribute("addwf"));
                       configModel.bufDic[key].addmf = int.Parse(xe1.GetAttribute("addmf"));
                       configModel.bufDic[key].zl = int.Parse(xe1.GetAttribute("zl"));
                       configModel.bufDic[key].hf = float.Parse(xe1.GetAttribute("hf"), CultureInfo.InvariantCulture);
                       configModel.bufDic[key].chz = int.Parse(xe1.GetAttribute("chz"));
                       configModel.bufDic[key].addspeed = int.Parse(xe1.GetAttribute("addspeed"));
                       configModel.bufDic[key].addsb = int.Parse(xe1.GetAttribute("addsb"));
                       configModel.bufDic[key].addmz = int.Parse(xe1.GetAttribute("addmz"));
                       configModel.bufDic[key].xx = int.Parse(xe1.GetAttribute("xx"));
                       configModel.bufDic[key].addbj = int.Parse(xe1.GetAttribute("addbj"));
                       configModel.bufDic[key].ft = int.Parse(xe1.GetAttribute("ft"));
                       configModel.bufDic[key].addlj = int.Parse(xe1.GetAttribute("addlj"));
                       configModel.bufDic[key].addgflj = int.Parse(xe1.GetAttribute("addgflj"));
                       configModel.bufDic[key].gffj = int.Parse(xe1.GetAttribute("gffj"));
                       configModel.bufDic[key].addhd = int.Parse(xe1.GetAttribute("addhd"));
                       configModel.bufDic[key].shmy = int.Parse(xe1.GetAttribute("shmy"));
                       configModel.bufDic[key].addrx = int.Parse(xe1.GetAttribute("addrx"));
                       configModel.bufDic[key].mydebuf = int.Parse(xe1.GetAttribute("mydebuf"));
                       configModel.bufDic[key].notdeath = int.Parse(xe1.GetAttribute("notdeath"));
                       configModel.bufDic[key].ggsf = int.Parse(xe1.GetAttribute("ggsf"));
                       if (xe1.GetAttribute("sjDebuf") == "")
                       {
                           configModel.bufDic[key].sjDebuf = 0;
                       }
                       else
                       {
                           configModel.bufDic[key].sjDebuf = int.Parse(xe1.GetAttribute("sjDebuf"));
                       }
                       configModel.bufDic[key].res =  ("b_"+key);    
                       configModel.bufDic[key].msg =  (xe1.GetAttribute("res"));    
                       configModel.bufDic[key].pic =  (xe1.GetAttribute("pic"));    
                   }
               }
               
               //configModel.bdjnDic
               private void loaddbJNComplete(string str)
               {
                   // Fills bdjnDic by Key. showNum records the position of the first show field
                   // greater than zero, checked in order from one to seven. For example, showone
                   // 0, showtow 0 and showthree 4 give showNum 3. If none is positive, showNum is
                   // left unassigned and keeps the bdjn default.
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.bdjnDic[key] = new bdjn();
                       
                       configModel.bdjnDic[key].Key = key;
                       configModel.bdjnDic[key].name =  xe1.GetAttribute("name");
                       configModel.bdjnDic[key].showName =  xe1.GetAttribute("showName");
                       configModel.bdjnDic[key].type = int.Parse(xe1.GetAttribute("type"));
                       configModel.bdjnDic[key].showone = int.Parse(xe1.GetAttribute("showone"));
                       configModel.bdjnDic[key].showtow = int.Parse(xe1.GetAttribute("showtow"));
                       configModel.bdjnDic[key].showthree = int.Parse(xe1.GetAttribute("showthree"));
                       configModel.bdjnDic[key].showfour = int.Parse(xe1.GetAttribute("showfour"));
                       configModel.bdjnDic[key].showfive = int.Parse(xe1.GetAttribute("showfive"));
                       configModel.bdjnDic[key].showsix = int.Parse(xe1.GetAttribute("showsix"));
                       configModel.bdjnDic[key].showseven = int.Parse(xe1.GetAttribute("showseven"));
                       if (configModel.bdjnDic[key].showone > 0)
                       {
                           configModel.bdjnDic[key].showNum = 1;
                       }
                       else if (configModel.bdjnDic[key].showtow > 0)
                       {
                           configModel.bdjnDic[key].showNum = 2;
                       }
                       else if (configModel.bdjnDic[key].showthree > 0)
                       {
                           configModel.bdjnDic[key].showNum = 3;
                       }
                       else if (configModel.bdjnDic[key].showfour > 0)
                       {
                           configModel.bdjnDic[key].showNum = 4;
                       }
                       else if (configModel.bdjnDic[key].showfive > 0)
                       {
                           configModel.bdjnDic[key].showNum = 5;
                       }
                       else if (configModel.bdjnDic[key].showsix > 0)
                       {
                           configModel.bdjnDic[key].showNum = 6;
                       }
                       else if (configModel.bdjnDic[key].showseven > 0)
                       {
                           configModel.bdjnDic[key].showNum = 7;
                       }
                       configModel.bdjnDic[key].msg =  (xe1.GetAttribute("msg"));    
                   }
               }

               /// <summary>
               /// The text holds a leading part, a '#', and then a comma-separated list of
               /// surnames. Only the part between the first and any second '#' is used. For
               /// example, "names#Li,Wang\r" gives Li and Wang. Text with no '#' throws
               /// IndexOutOfRangeException.
               /// </summary>
               private void loadSurnameComplete(string str)
               {
                   string[] stringArr = str.Split('#');
                   // A plain \r pattern removes every carriage return, so Windows line endings do
                   // not leave \r on the last entry. Line feeds are kept.
                   stringArr[1] = Regex.Replace(stringArr[1], "\r", "");
                   configModel.surnameArr = stringArr[1].Split(',');
               }       
               /// <summary>
               /// Same format and rules as loadSurnameComplete, filling name_manArr instead.
               /// </summary>
               private void loadName_manComplete(string str)
               {
                   string[] stringArr = str.Split('#');
                   stringArr[1] = Regex.Replace(stringArr[1], "\r", "");
                   configModel.name_manArr = stringArr[1].Split(',');
               } 
               /// <summary>
               /// Same format and rules as loadSurnameComplete, filling name_womanArr instead.
               /// </summary>
               private void loadName_womanComplete(string str)
               {
                   string[] stringArr = str.Split('#');
                   stringArr[1] = Regex.Replace(stringArr[1], "\r", "");
                   configModel.name_womanArr = stringArr[1].Split(',');
               }

               /// <summary>
               /// Fills ExpVODic by Key. all_exp and exp are both required integers.
               /// </summary>
               private void loadExpComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.ExpVODic[key] = new ExpVO();
                       
                       configModel.ExpVODic[key].Key = key;
                       configModel.ExpVODic[key].all_exp =  (int.Parse(xe1.GetAttribute("all_exp")));    
                       configModel.ExpVODic[key].exp =  (int.Parse(xe1.GetAttribute("exp")));    
                       
                   }
               }
                     
               /// <summary>
               /// Fills BackpackLvupVODic by Key. rongliang and rmb are required integers. proIdArr
               /// and proNumArr are read as separate arrays through xmlToIntArr1.
               /// </summary>
               private void loadBackpackLvupComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
       
                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.BackpackLvupVODic[key] = new BackpackLvupVO();
                       
                       configModel.BackpackLvupVODic[key].Key = key;
                       configModel.BackpackLvupVODic[key].rongliang =  (int.Parse(xe1.GetAttribute("rongliang")));    
                       configModel.BackpackLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                       configModel.BackpackLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                       configModel.BackpackLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                       
                   }
               }
               
               
               /// <summary>
               /// Fills castSLDDic by Key. sldLV, needExp, djj and chenghao are required integers.
               /// </summary>
               private void loadCastSLDComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.castSLDDic[key] = new castSLD();
                       
                       configModel.castSLDDic[key].Key = key;
                       configModel.castSLDDic[key].sldLV =  (int.Parse(xe1.GetAttribute("sldLV")));    
                       configModel.castSLDDic[key].needExp =  (int.Parse(xe1.GetAttribute("needExp")));    
                       configModel.castSLDDic[key].djj =  (int.Parse(xe1.GetAttribute("djj")));    
                       configModel.castSLDDic[key].chenghao =  (int.Parse(xe1.GetAttribute("chenghao")));    
                       
                   }
               }
               
               
               /// <summary>
               /// Fills castAddDic by Key with the integers add and chenghao.
               /// </summary>
               private void loadCastADDComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.castAddDic[key] = new castAdd();
                       
                       configModel.castAddDic[key].Key = key;
                       configModel.castAddDic[key].add =  (int.Parse(xe1.GetAttribute("add")));    
                       configModel.castAddDic[key].chenghao =  (int.Parse(xe1.GetAttribute("chenghao")));    
                       
                   }
               }
               
               
               
               /// <summary>
               /// Fills FuluADDDic by Key. pj, add and chenghao are required integers.
               /// </summary>
               private void loadFuluADDComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.FuluADDDic[key] = new FuluADD();
                       
                       configModel.FuluADDDic[key].Key = key;
                       configModel.FuluADDDic[key].pj =  (int.Parse(xe1.GetAttribute("pj")));    
                       configModel.FuluADDDic[key].add =  (int.Parse(xe1.GetAttribute("add")));    
                       configModel.FuluADDDic[key].chenghao =  (int.Parse(xe1.GetAttribute("chenghao")));    
                       
                   }
               }
               
               
               
               /// <summary>
               /// Fills FabaoSuccDic by Key with two arrays read through xmlToIntArr1: sldsuc and
               /// chenghaoSuc.
               /// </summary>
               private void loadFabaoSuccComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.FabaoSuccDic[key] = new FabaoSucc();
                       
                       configModel.FabaoSuccDic[key].Key = key;
                       configModel.FabaoSuccDic[key].sldsuc =  (xe1.GetAttribute("sldsuc").xmlToIntArr1());    
                       configModel.FabaoSuccDic[key].chenghaoSuc =  (xe1.GetAttribute("chenghaoSuc").xmlToIntArr1());    
                       
                   }
               }
                     
               /// <summary>
               /// Fills fuluSLDDic by Key with the same four integer fields as the casting table:
               /// sldLV, needExp, djj and chenghao.
               /// </summary>
               private void loadFuluSLDComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.fuluSLDDic[key] = new fuluSLD();
                       
                       configModel.fuluSLDDic[key].Key = key;
                       configModel.fuluSLDDic[key].sldLV =  (int.Parse(xe1.GetAttribute("sldLV")));    
                       configModel.fuluSLDDic[key].needExp =  (int.Parse(xe1.GetAttribute("needExp")));    
                       configModel.fuluSLDDic[key].djj =  (int.Parse(xe1.GetAttribute("djj")));    
                       configModel.fuluSLDDic[key].chenghao =  (int.Parse(xe1.GetAttribute("chenghao")));    
                       
                   }
               }
               /// <summary>
               /// Fills CastingLvupVODic by Key. rmb must be an integer. UnlockFunction stays a raw
               /// string. proIdArr, proNumArr and fuluNum go through xmlToIntArr1.
               /// </summary>
               private void loadCastingLvupComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.CastingLvupVODic[key] = new CastingLvupVO();
                       
                       configModel.CastingLvupVODic[key].Key = key;
                       configModel.CastingLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                       configModel.CastingLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                       configModel.CastingLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                       configModel.CastingLvupVODic[key].UnlockFunction =  (xe1.GetAttribute("UnlockFunction"));    
                       configModel.CastingLvupVODic[key].fuluNum =  (xe1.GetAttribute("fuluNum").xmlToIntArr1());    
                       
                   }
               }
               
               /// <summary>
               /// Fills CastingMapVODic by Key. build_lv, lv and type are integers. item_id is read
               /// as an array here, unlike the Fabao and Fulu tables where it is a single integer.
               /// </summary>
               private void loadCastingMapComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.CastingMapVODic[key] = new CastingMapVO();
                       
                       configModel.CastingMapVODic[key].Key = key;
                       configModel.CastingMapVODic[key].build_lv =  (int.Parse(xe1.GetAttribute("build_lv")));    
                       configModel.CastingMapVODic[key].lv =  (int.Parse(xe1.GetAttribute("lv")));    
                       configModel.CastingMapVODic[key].itemIdArr =  (xe1.GetAttribute("itemIdArr").xmlToIntArr1());    
                       configModel.CastingMapVODic[key].itemNumArr =  (xe1.GetAttribute("itemNumArr").xmlToIntArr1());    
                       configModel.CastingMapVODic[key].item_id =  (xe1.GetAttribute("item_id").xmlToIntArr1());    
                       configModel.CastingMapVODic[key].type =  (int.Parse(xe1.GetAttribute("type")));    
                       
                   }
               }
               
               /// <summary>
               /// Fills CastVODic by Key. xpItemId and xpItemCount are required integers, and the
               /// four arrays gl, xpGl, needItemIdArr and needINumArr go through xmlToIntArr1.
               /// </summary>
               private void loadCastingComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.CastVODic[key] = new CastVO();
                       
                       configModel.CastVODic[key].Key = key;
                       configModel.CastVODic[key].gl =  (xe1.GetAttribute("gl").xmlToIntArr1());    
                       configModel.CastVODic[key].xpGl =  (xe1.GetAttribute("xpGl").xmlToIntArr1());    
                       configModel.CastVODic[key].xpItemId =  (int.Parse(xe1.GetAttribute("xpItemId")));    
                       configModel.CastVODic[key].xpItemCount =  (int.Parse(xe1.GetAttribute("xpItemCount")));    
                       configModel.CastVODic[key].needItemIdArr =  (xe1.GetAttribute("needItemIdArr").xmlToIntArr1());    
                       configModel.CastVODic[key].needINumArr =  (xe1.GetAttribute("needINumArr").xmlToIntArr1());    
                       
                   }
               }
               
               /// <summary>
               /// Keyed by item_id rather than Key, while the Key field still takes the Key
               /// attribute. Two rows with the same item_id overwrite each other even if their Keys
               /// differ. For example, Key 3 with item_id 5001 is found at FabaoVODic[5001].
               /// </summary>
               private void loadFabaoComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("item_id"));
                       configModel.FabaoVODic[key] = new FabaoVO();
                       
                       configModel.FabaoVODic[key].Key = int.Parse( xe1.GetAttribute("Key"));
                       configModel.FabaoVODic[key].build_lv =  (int.Parse(xe1.GetAttribute("build_lv")));    
                       configModel.FabaoVODic[key].lv =  (int.Parse(xe1.GetAttribute("lv")));    
                       configModel.FabaoVODic[key].itemIdArr =  (xe1.GetAttribute("itemIdArr").xmlToIntArr1());    
                       configModel.FabaoVODic[key].itemNumArr =  (xe1.GetAttribute("itemNumArr").xmlToIntArr1());    
                       configModel.FabaoVODic[key].item_id =  (int.Parse(xe1.GetAttribute("item_id")));    
                       
                   }
               }
               /// <summary>
               /// Fills FuluVODic, keyed by Key this time. item_id is a single integer field, and
               /// itemIdArr and itemNumArr go through xmlToIntArr1.
               /// </summary>
               private void loadFuluComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.FuluVODic[key] = new FuluVO();
                       
                       configModel.FuluVODic[key].Key = key;
                       configModel.FuluVODic[key].build_lv =  (int.Parse(xe1.GetAttribute("build_lv")));    
                       configModel.FuluVODic[key].lv =  (int.Parse(xe1.GetAttribute("lv")));    
                       configModel.FuluVODic[key].itemIdArr =  (xe1.GetAttribute("itemIdArr").xmlToIntArr1());    
                       configModel.FuluVODic[key].itemNumArr =  (xe1.GetAttribute("itemNumArr").xmlToIntArr1());    
                       configModel.FuluVODic[key].item_id =  (int.Parse(xe1.GetAttribute("item_id")));    
                       
                   }
               }
               /// <summary>
               /// Fills GetRoleLvupVODic by Key. randomArr, proIdArr and proNumArr go through
               /// xmlToIntArr1. rmb must be an integer.
               /// </summary>
               private void loadGetRoleLvupComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.GetRoleLvupVODic[key] = new GetRoleLvupVO();
                       
                       configModel.GetRoleLvupVODic[key].Key = key;
                       configModel.GetRoleLvupVODic[key].randomArr =  (xe1.GetAttribute("randomArr").xmlToIntArr1());    
                       configModel.GetRoleLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                       configModel.GetRoleLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                       configModel.GetRoleLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                       
                   }
               }
               
               
               /// <summary>
               /// Fills alchemySLDDic by Key. sldLv, needEXP, rolejj and chenghao are required
               /// integers.
               /// </summary>
               private void loadAlchemySLDComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.alchemySLDDic[key] = new alchemySLD();
                       
                       configModel.alchemySLDDic[key].Key = key;
                       configModel.alchemySLDDic[key].sldLv =  (int.Parse(xe1.GetAttribute("sldLv")));    
                       configModel.alchemySLDDic[key].needEXP =  (int.Parse(xe1.GetAttribute("needEXP")));    
                       configModel.alchemySLDDic[key].rolejj =  (int.Parse(xe1.GetAttribute("rolejj")));    
                       configModel.alchemySLDDic[key].chenghao =  (int.Parse(xe1.GetAttribute("chenghao")));    
                       
                   }
               }
               
               /// <summary>
               /// Fills alchemyADDDic by Key with the integers add and chenghao.
               /// </summary>
               private void loadAlchemyADDComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.alchemyADDDic[key] = new alchemyADD();
                       
                       configModel.alchemyADDDic[key].Key = key;
                       configModel.alchemyADDDic[key].add =  (int.Parse(xe1.GetAttribute("add")));    
                       configModel.alchemyADDDic[key].chenghao =  (int.Parse(xe1.GetAttribute("chenghao")));    
                       
                   }
               }
               
               /// <summary>
               /// Fills alchemySLDzhiDic by Key with a single num integer.
               /// </summary>
               private void loadAlchemySLDzhiComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.alchemySLDzhiDic[key] = new alchemySLDzhi();
                       
                       configModel.alchemySLDzhiDic[key].Key = key;
                       configModel.alchemySLDzhiDic[key].num =  (int.Parse(xe1.GetAttribute("num")));    
                       
                   }
               }
               
               /// <summary>
               /// Fills AlchemyLvupVODic by Key. succ and rmb are integers. proIdArr and proNumArr
               /// go through xmlToIntArr1.
               /// </summary>
               private void loadAlchemyLvupComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.AlchemyLvupVODic[key] = new AlchemyLvupVO();
                       
                       configModel.AlchemyLvupVODic[key].Key = key;
                       configModel.AlchemyLvupVODic[key].succ =  (int.Parse(xe1.GetAttribute("succ")));    
                       configModel.AlchemyLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                       configModel.AlchemyLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                       configModel.AlchemyLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                       
                   }
               }
               
               
               
               
               /// <summary>
               /// Fills shengchanSLDDic by Key. The attribute name is neeExp, and djj must also be
               /// an integer.
               /// </summary>
               private void loadShengChanSLDComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.shengchanSLDDic[key] = new shengchanSLD();
                       
                       configModel.shengchanSLDDic[key].Key = key;
                       configModel.shengchanSLDDic[key].neeExp =  (int.Parse(xe1.GetAttribute("neeExp")));    
                       configModel.shengchanSLDDic[key].djj =  (int.Parse(xe1.GetAttribute("djj")));    
                       
                   }
               }
               
               /// <summary>
               /// Fills YaoyuanProductsVODic by Key. name and pic are strings, and build_lv and
               /// item_id are required integers.
               /// </summary>
               private void loadYaoyuanProductsComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.YaoyuanProductsVODic[key] = new YaoyuanProductsVO();
                       
                       configModel.YaoyuanProductsVODic[key].Key = key;
                       configModel.YaoyuanProductsVODic[key].name =  (xe1.GetAttribute("name"));    
                       configModel.YaoyuanProductsVODic[key].pic =  (xe1.GetAttribute("pic"));    
                       configModel.YaoyuanProductsVODic[key].build_lv =  (int.Parse(xe1.GetAttribute("build_lv")));    
                       configModel.YaoyuanProductsVODic[key].item_id =  (int.Parse(xe1.GetAttribute("item_id")));    
                       
                   }
               }
               /// <summary>
               /// Fills YaoyuanLvupVODic by Key. pro_pow and rmb are integers, and the two product
               /// arrays go through xmlToIntArr1.
               /// </summary>
               private void loadYaoyuanLvupComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.YaoyuanLvupVODic[key] = new YaoyuanLvupVO();
                       
                       configModel.YaoyuanLvupVODic[key].Key = key;
                       configModel.YaoyuanLvupVODic[key].pro_pow =  (int.Parse(xe1.GetAttribute("pro_pow")));    
                       configModel.YaoyuanLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                       configModel.YaoyuanLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                       configModel.YaoyuanLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                       
                   }
               }

               /// <summary>
               /// Builds a two-level table with lineId as the outer key and pro_lv as the inner
               /// key. The inner dictionary is created the first time a lineId appears. For
               /// example, rows (1,1), (1,2) and (2,1) give two outer entries, the first holding
               /// two levels. Key holds lineId, so it repeats across the levels of one line. A
               /// repeated (lineId, pro_lv) pair overwrites.
               /// </summary>
               private void loadYaoyuanWhLvupComplete(string str)
                      {
                          XmlDocument xmlDoc = new XmlDocument();
                          xmlDoc.LoadXml(str);
                          XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                          XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
              
                          foreach (XmlElement xe1 in rootElement)
                          {
                              int IntKey1 = int.Parse(xe1.GetAttribute("lineId")); //key1 = lineId
                              if (!configModel.YaoyuanWhLvupVODicDic.ContainsKey(IntKey1))
                              {
                                  configModel.YaoyuanWhLvupVODicDic[IntKey1] = new Dictionary<int, YaoyuanWhLvupVO>();
                              }
                              int IntKey2 = int.Parse(xe1.GetAttribute("pro_lv"));
                              configModel.YaoyuanWhLvupVODicDic[IntKey1][IntKey2] = new YaoyuanWhLvupVO();
                              configModel.YaoyuanWhLvupVODicDic[IntKey1][IntKey2].Key = IntKey1;
                              configModel.YaoyuanWhLvupVODicDic[IntKey1][IntKey2].pro_lv = IntKey2;
                              configModel.YaoyuanWhLvupVODicDic[IntKey1][IntKey2].res = int.Parse(xe1.GetAttribute("res"));
                              configModel.YaoyuanWhLvupVODicDic[IntKey1][IntKey2].proIdArr = xe1.GetAttribute("proIdArr").xmlToIntArr1();
                              configModel.YaoyuanWhLvupVODicDic[IntKey1][IntKey2].proNumArr = xe1.GetAttribute("proNumArr").xmlToIntArr1();
                              configModel.YaoyuanWhLvupVODicDic[IntKey1][IntKey2].rmb = int.Parse(xe1.GetAttribute("rmb"));
                          }
                      }
               /// <summary>
               /// Fills jinglianDic by Key. item_id, type and classify are integers. pro_id and
               /// pro_num are read as separate arrays through xmlToIntArr1.
               /// </summary>
               private void loadJinglianComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.jinglianDic[key] = new jinglian();
                       
                       configModel.jinglianDic[key].Key = key;
                       configModel.jinglianDic[key].item_id =  (int.Parse(xe1.GetAttribute("item_id")));    
                       configModel.jinglianDic[key].pro_id =  (xe1.GetAttribute("pro_id").xmlToIntArr1());    
                       configModel.jinglianDic[key].pro_num =  (xe1.GetAttribute("pro_num").xmlToIntArr1());    
                       configModel.jinglianDic[key].type =  (int.Parse(xe1.GetAttribute("type")));    
                       configModel.jinglianDic[key].classify =  (int.Parse(xe1.GetAttribute("classify")));    
                       
                   }
               }
               /// <summary>
               /// Fills GJGProductsVODic by Key with the same layout as the Yaoyuan products table:
               /// name, pic, build_lv and item_id.
               /// </summary>
               private void loadGJGProductsComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.GJGProductsVODic[key] = new GJGProductsVO();
                       
                       configModel.GJGProductsVODic[key].Key = key;
                       configModel.GJGProductsVODic[key].name =  (xe1.GetAttribute("name"));    
                       configModel.GJGProductsVODic[key].pic =  (xe1.GetAttribute("pic"));    
                       configModel.GJGProductsVODic[key].build_lv =  (int.Parse(xe1.GetAttribute("build_lv")));    
                       configModel.GJGProductsVODic[key].item_id =  (int.Parse(xe1.GetAttribute("item_id")));    
                       
                   }
               }
               /// <summary>
               /// Fills GJGLvupVODic by Key with the same layout as YaoyuanLvupVODic: pro_pow, two
               /// product arrays and rmb.
               /// </summary>
               private void loadGJGLvupComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.GJGLvupVODic[key] = new GJGLvupVO();
                       
                       configModel.GJGLvupVODic[key].Key = key;
                       configModel.GJGLvupVODic[key].pro_pow =  (int.Parse(xe1.GetAttribute("pro_pow")));    
                       configModel.GJGLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                       configModel.GJGLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                       configModel.GJGLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                       
                   }
               }

               /// <summary>
               /// Same two-level lineId then pro_lv structure as loadYaoyuanWhLvupComplete, writing
               /// GJGWhLvupVODicDic. Key again holds lineId, and a repeated pair overwrites.
               /// </summary>
               private void loadGJGWhLvupComplete(string str)
                      {
                          XmlDocument xmlDoc = new XmlDocument();
                          xmlDoc.LoadXml(str);
                          XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                          XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
              
                          foreach (XmlElement xe1 in rootElement)
                          {
                              int IntKey1 = int.Parse(xe1.GetAttribute("lineId")); //key1 = lineId
                              if (!configModel.GJGWhLvupVODicDic.ContainsKey(IntKey1))
                              {
                                  configModel.GJGWhLvupVODicDic[IntKey1] = new Dictionary<int, GJGWhLvupVO>();
                              }
                              int IntKey2 = int.Parse(xe1.GetAttribute("pro_lv"));
                              configModel.GJGWhLvupVODicDic[IntKey1][IntKey2] = new GJGWhLvupVO();
                              configModel.GJGWhLvupVODicDic[IntKey1][IntKey2].Key = IntKey1;
                              configModel.GJGWhLvupVODicDic[IntKey1][IntKey2].pro_lv = IntKey2;
                              configModel.GJGWhLvupVODicDic[IntKey1][IntKey2].res = int.Parse(xe1.GetAttribute("res"));
                              configModel.GJGWhLvupVODicDic[IntKey1][IntKey2].proIdArr = xe1.GetAttribute("proIdArr").xmlToIntArr1();
                              configModel.GJGWhLvupVODicDic[IntKey1][IntKey2].proNumArr = xe1.GetAttribute("proNumArr").xmlToIntArr1();
                              configModel.GJGWhLvupVODicDic[IntKey1][IntKey2].rmb = int.Parse(xe1.GetAttribute("rmb"));
                          }
                      } 
               
               
               /// <summary>
               /// Fills AlchemysVODic by Key. time is multiplied by 60 on load; for example, 5 in
               /// the file is stored as 300. The other integers and the two item arrays are copied
               /// as read.
               /// </summary>
               private void loadAlchemysComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.AlchemysVODic[key] = new AlchemysVO();
                       
                       configModel.AlchemysVODic[key].Key = key;
                       configModel.AlchemysVODic[key].build_lv =  (int.Parse(xe1.GetAttribute("build_lv")));    
                       configModel.AlchemysVODic[key].dj =  (int.Parse(xe1.GetAttribute("dj")));    
                       configModel.AlchemysVODic[key].lv =  (int.Parse(xe1.GetAttribute("lv")));    
                       configModel.AlchemysVODic[key].name =  (xe1.GetAttribute("name"));    
                       configModel.AlchemysVODic[key].itemIdArr =  (xe1.GetAttribute("itemIdArr").xmlToIntArr1());    
                       configModel.AlchemysVODic[key].itemNumArr =  (xe1.GetAttribute("itemNumArr").xmlToIntArr1());    
                       configModel.AlchemysVODic[key].time =  (int.Parse(xe1.GetAttribute("time")) * 60);    
                       configModel.AlchemysVODic[key].item_id =  (int.Parse(xe1.GetAttribute("item_id")));    
                       configModel.AlchemysVODic[key].succ =  (int.Parse(xe1.GetAttribute("succ")));    
                       
                   }
               }
               
                                  /// <summary>
                                  /// Fills JlzLvupVODic by Key. expadd and rmb are integers, and
                                  /// proIdArr and proNumArr go through xmlToIntArr1.
                                  /// </summary>
                                  private void loadJlzWhLvupComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.JlzLvupVODic[key] = new JlzLvupVO();
                                  
                                  configModel.JlzLvupVODic[key].Key = key;
                                  configModel.JlzLvupVODic[key].expadd =  (int.Parse(xe1.GetAttribute("expadd")));    
                                  configModel.JlzLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                                  configModel.JlzLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                                  configModel.JlzLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                                  
                              }
                          }
               
                                /// <summary>
                                /// Fills HuShanLvupVODic by Key. pro_pow, rmb and prob are
                                /// integers. The pro and expend id/number arrays go through
                                /// xmlToIntArr1 as two parallel-named pairs.
                                /// </summary>
                                private void loadhushanLvupComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.HuShanLvupVODic[key] = new HuShanLvupVO();
                                  
                                  configModel.HuShanLvupVODic[key].Key = key;
                                  configModel.HuShanLvupVODic[key].pro_pow =  (int.Parse(xe1.GetAttribute("pro_pow")));    
                                  configModel.HuShanLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                                  configModel.HuShanLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                                  configModel.HuShanLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                                  configModel.HuShanLvupVODic[key].prob =  (int.Parse(xe1.GetAttribute("prob")));    
                                  configModel.HuShanLvupVODic[key].expendIdArr =  (xe1.GetAttribute("expendIdArr").xmlToIntArr1());    
                                  configModel.HuShanLvupVODic[key].expendNumArr =  (xe1.GetAttribute("expendNumArr").xmlToIntArr1());    
                                  
                              }
                          }
                                  /// <summary>
                                  /// Fills DaDianLvupVODic by Key. probability is divided by 100 on
                                  /// load; for example, 25 becomes 0.25. constructionName is split
                                  /// on '_' into strings. The remaining fields are required
                                  /// integers or arrays.
                                  /// </summary>
                                  private void loadDaDianLvupComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                              XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");
                  
                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  configModel.DaDianLvupVODic[key] = new DaDianLvupVO();
                                  
                                  configModel.DaDianLvupVODic[key].Key = key;
                                  configModel.DaDianLvupVODic[key].maxPersonNum =  (int.Parse(xe1.GetAttribute("maxPersonNum")));    
                                  configModel.DaDianLvupVODic[key].proIdArr =  (xe1.GetAttribute("proIdArr").xmlToIntArr1());    
                                  configModel.DaDianLvupVODic[key].proNumArr =  (xe1.GetAttribute("proNumArr").xmlToIntArr1());    
                                  configModel.DaDianLvupVODic[key].rmb =  (int.Parse(xe1.GetAttribute("rmb")));    
                                  configModel.DaDianLvupVODic[key].fame =  (int.Parse(xe1.GetAttribute("fame")));    
                                  configModel.DaDianLvupVODic[key].fate =  (int.Parse(xe1.GetAttribute("fate")));    
                                  configModel.DaDianLvupVODic[key].probability =  (int.Parse(xe1.GetAttribute("probability")) / 100f);    
                                  configModel.DaDianLvupVODic[key].constructionName=  (xe1.GetAttribute("constructionName").Split('_'));    
                                  
                              }
                          }
              
               
               
               /// <summary>
               /// Fills ItemVODic keyed by the Id attribute. itemId mirrors it, and pic is icon_
               /// plus the id, for example icon_1001. gtId and gfId fall back to 0 when blank. The
               /// other numeric fields are required integers.
               /// </summary>
               private void loadItemsComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Id"));
                       configModel.ItemVODic[key] = new ItemVO();
                       
                       configModel.ItemVODic[key].itemId = key;
                       configModel.ItemVODic[key].name =  xe1.GetAttribute("name");
                       configModel.ItemVODic[key].type = int.Parse(xe1.GetAttribute("type"));
                       configModel.ItemVODic[key].childType = int.Parse(xe1.GetAttribute("childType"));
                       configModel.ItemVODic[key].isInbag = int.Parse(xe1.GetAttribute("isInbag"));
                       configModel.ItemVODic[key].lv = int.Parse(xe1.GetAttribute("lv"));
                       configModel.ItemVODic[key].kind = int.Parse(xe1.GetAttribute("kind"));
                       configModel.ItemVODic[key].kc = int.Parse(xe1.GetAttribute("kc"));
                       configModel.ItemVODic[key].pic = ("icon_"+key);    
                       configModel.ItemVODic[key].name = xe1.GetAttribute("name");
                       configModel.ItemVODic[key].sell = int.Parse(xe1.GetAttribute("sell"));
                       configModel.ItemVODic[key].des = xe1.GetAttribute("des");
                       configModel.ItemVODic[key].is_add = int.Parse(xe1.GetAttribute("is_add"));
                       configModel.ItemVODic[key].maxAdd = int.Parse(xe1.GetAttribute("maxAdd"));
                       if (xe1.GetAttribute("gtId") == "")
                       {
                           configModel.ItemVODic[key].gtId = 0;
                       }
                       else
                       {
                           configModel.ItemVODic[key].gtId = int.Parse(xe1.GetAttribute("gtId"));
                       }
                       if (xe1.GetAttribute("gfId") == "")
                       {
                           configModel.ItemVODic[key].gfId = 0;
                       }
                       else
                       {
                           configModel.ItemVODic[key].gfId = int.Parse(xe1.GetAttribute("gfId"));
                       }
                   }
               }
               
               /// <summary>
               /// Fills ReCastingVODic by Key with three arrays read through xmlToIntArr1:
               /// ItemIdArr, itemNumArr and lingshiNumArr.
               /// </summary>
               private void loadReCastingsComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("Key"));
                       configModel.ReCastingVODic[key] = new ReCastingVO();
                       
                       configModel.ReCastingVODic[key].Key = key;
                       configModel.ReCastingVODic[key].ItemIdArr =  (xe1.GetAttribute("ItemIdArr").xmlToIntArr1());    
                       configModel.ReCastingVODic[key].itemNumArr =  (xe1.GetAttribute("itemNumArr").xmlToIntArr1());    
                       configModel.ReCastingVODic[key].lingshiNumArr =  (xe1.GetAttribute("lingshiNumArr").xmlToIntArr1());    
                       
                   }
               }
               
               /// <summary>
               /// Builds one RoleVO per _roleDataId. Base attributes are stored as a min and max
               /// pair, scaled by the two percentages in base_random. Growth per level comes from
               /// paired *_grow and *_dj_grow tables of ten levels each. The min and max
               /// BaseRoleDataVO objects are written into rather than created here, so RoleVO must
               /// already provide them.
               /// </summary>
               private void loadRolesComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("xml");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       int key = int.Parse(xe1.GetAttribute("_roleDataId"));
                       configModel.RoleVoDic[key] = new RoleVO();
                       // Every parsed role gets roleId 1. The data id lives in _roleDataId and is
                       // the dictionary key.
                       configModel.RoleVoDic[key].roleId = 1;
                       configModel.RoleVoDic[key]._roleDataId = key;
                       configModel.RoleVoDic[key].zizhi = int.Parse(xe1.GetAttribute("zizhi"));   
                       configModel.RoleVoDic[key].actType = int.Parse(xe1.GetAttribute("actType"));
                       configModel.RoleVoDic[key].isYC = int.Parse(xe1.GetAttribute("isYC"));
                       configModel.RoleVoDic[key].moneyType = int.Parse(xe1.GetAttribute("moneyType"));
                       configModel.RoleVoDic[key].money = int.Parse(xe1.GetAttribute("money"));
                       configModel.RoleVoDic[key]._height = int.Parse(xe1.GetAttribute("_height"));   
                       configModel.RoleVoDic[key].atType = int.Parse(xe1.GetAttribute("atType"));
                       // base_random holds two percentages split on '_'. Index 0 scales the
                       // minimum and index 1 the maximum, so fewer than two parts throws
                       // IndexOutOfRangeException.
                       string[] homaReserveLv = xe1.GetAttribute("base_random").Split('_');
                       int temp = int.Parse(xe1.GetAttribute("_tipo"));
                       // Scaling rounds half up by adding 0.5 before truncating. For example,
                       // _tipo 37 with base_random 80_120 gives a min of (int)(29.6 + 0.5) = 30
                       // and a max of (int)(44.4 + 0.5) = 44. For negative results, truncation
                       // goes toward zero, so the half-up rule no longer holds there.
                       configModel.RoleVoDic[key].minBaseRoleDataVO.tipo = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.tipo = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_gengu"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.gengu = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.gengu = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_speed"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.speed = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.speed = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_shenshi"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.shenshi = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.shenshi = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_jiyuan"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.jiyuan = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.jiyuan = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_meili"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.meili = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.meili = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_gjg"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.gjg = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.gjg = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_yaoyuan"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.yaoyuan = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.yaoyuan = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_casting"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.casting = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.casting = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       temp = int.Parse(xe1.GetAttribute("_alchemy"));
                       configModel.RoleVoDic[key].minBaseRoleDataVO.alchemy = (int) (temp * (int.Parse(homaReserveLv[0]) / 100f) + 0.5f);
                       configModel.RoleVoDic[key].maxBaseRoleDataVO.alchemy = (int) (temp * (int.Parse(homaReserveLv[1]) / 100f) + 0.5f);
                       // Ten growth levels are hard-coded. Each table from xmlToIntArr2 needs at
                       // least ten rows of at least two numbers, with [0] as the minimum and [1]
                       // as the maximum; otherwise the loops throw IndexOutOfRangeException.
                       int maxLv = 10;
                       configModel.RoleVoDic[key].minGrowRoleDataVOArr = new BaseRoleDataVO[maxLv];
                       configModel.RoleVoDic[key].maxGrowRoleDataVOArr = new BaseRoleDataVO[maxLv];
                       configModel.RoleVoDic[key].minDJGrowRoleDataVOArr = new BaseRoleDataVO[maxLv];
                       configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr = new BaseRoleDataVO[maxLv];
                       int[][] gLvHomaGrow = xe1.GetAttribute("tipo_grow").xmlToIntArr2();
                       int[][] gLvDJHomaGrow = xe1.GetAttribute("tipo_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           // The first loop creates the four BaseRoleDataVO objects for each
                           // level. The later loops only set fields on them, so this loop must
                           // stay first.
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i] = new BaseRoleDataVO();
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i] = new BaseRoleDataVO();
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i] = new BaseRoleDataVO();
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i] = new BaseRoleDataVO();
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].tipo = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].tipo = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].tipo = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].tipo = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("gengu_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("gengu_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].gengu = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].gengu = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].gengu = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].gengu = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("speed_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("speed_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].speed = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].speed = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].speed = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].speed = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("shenshi_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("shenshi_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].shenshi = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].shenshi = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].shenshi = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].shenshi = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("jiyuan_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("jiyuan_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].jiyuan = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].jiyuan = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].jiyuan = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].jiyuan = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("meili_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("meili_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].meili = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].meili = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].meili = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].meili = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("gjg_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("gjg_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].gjg = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].gjg = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].gjg = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].gjg = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("yaoyuan_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("yaoyuan_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].yaoyuan = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].yaoyuan = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].yaoyuan = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].yaoyuan = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("casting_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("casting_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].casting = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].casting = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].casting = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].casting = gLvDJHomaGrow[i][1];
                       }
                       gLvHomaGrow = xe1.GetAttribute("alchemy_grow").xmlToIntArr2();
                       gLvDJHomaGrow = xe1.GetAttribute("alchemy_dj_grow").xmlToIntArr2();
                       for (int i = 0; i < maxLv; i++)
                       {
                           configModel.RoleVoDic[key].minGrowRoleDataVOArr[i].alchemy = gLvHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxGrowRoleDataVOArr[i].alchemy = gLvHomaGrow[i][1];
                           configModel.RoleVoDic[key].minDJGrowRoleDataVOArr[i].alchemy = gLvDJHomaGrow[i][0];
                           configModel.RoleVoDic[key].maxDJGrowRoleDataVOArr[i].alchemy = gLvDJHomaGrow[i][1];
                       }
                       // typeid and mon_name start the monster section. Most mon_ fields after
                       // this are required integers.
                       configModel.RoleVoDic[key].typeid = int.Parse(xe1.GetAttribute("typeid"));
                       configModel.RoleVoDic[key].mon_name = (xe1.GetAttribute("mon_name"));
                       // An empty value and 0 both mean none and store 0. Any other text must be
                       // an integer.
                       if (xe1.GetAttribute("mon_tf") != "" && xe1.GetAttribute("mon_tf") != "0")
                       {
                           configModel.RoleVoDic[key].mon_tf = int.Parse(xe1.GetAttribute("mon_tf"));
                       }
                       else
                       {
                           configModel.RoleVoDic[key].mon_tf = 0;
                       }
                       if (xe1.GetAttribute("mon_gt") != "" && xe1.GetAttribute("mon_gt") != "0")
                       {
                           configModel.RoleVoDic[key].mon_gt = int.Parse(xe1.GetAttribute("mon_gt"));
                       }
                       else
                       {
                           configModel.RoleVoDic[key].mon_gt = 0;
                       }
                       configModel.RoleVoDic[key].mon_gtlv = int.Parse(xe1.GetAttribute("mon_gtlv"));
                       // An empty or 0 attribute gives an empty array instead of running the
                       // helper, so readers of these two fields can iterate them directly.
                       if (xe1.GetAttribute("mon_gfids") != "" && xe1.GetAttribute("mon_gfids") != "0")
                       {
                           configModel.RoleVoDic[key].mon_gfids = xe1.GetAttribute("mon_gfids").xmlToIntArr1();
                       }
                       else
                       {
                           configModel.RoleVoDic[key].mon_gfids = new int[0];
                       }
                       if (xe1.GetAttribute("mon_gflv") != "" && xe1.GetAttribute("mon_gflv") != "0")
                       {
                           configModel.RoleVoDic[key].mon_gflv = xe1.GetAttribute("mon_gflv").xmlToIntArr1();
                       }
                       else
                       {
                           configModel.RoleVoDic[key].mon_gflv = new int[0];
                       }
                       configModel.RoleVoDic[key].mon_hp = int.Parse(xe1.GetAttribute("mon_hp"));
                       configModel.RoleVoDic[key].mon_at = int.Parse(xe1.GetAttribute("mon_at"));
                       configModel.RoleVoDic[key].mon_speed = int.Parse(xe1.GetAttribute("mon_speed"));
                       configModel.RoleVoDic[key].mon_jy = int.Parse(xe1.GetAttribute("mon_jy"));
                       configModel.RoleVoDic[key].mon_mz = int.Parse(xe1.GetAttribute("mon_mz"));
                       configModel.RoleVoDic[key].mon_wf = int.Parse(xe1.GetAttribute("mon_wf"));
                       configModel.RoleVoDic[key].mon_ff = int.Parse(xe1.GetAttribute("mon_ff"));
                       configModel.RoleVoDic[key].mon_bj = int.Parse(xe1.GetAttribute("mon_bj"));
                       configModel.RoleVoDic[key].mon_sb = int.Parse(xe1.GetAttribute("mon_sb"));
                       configModel.RoleVoDic[key].mon_rx = int.Parse(xe1.GetAttribute("mon_rx"));
                       configModel.RoleVoDic[key].mon_xx = int.Parse(xe1.GetAttribute("mon_xx"));
                       configModel.RoleVoDic[key].mon_hf = int.Parse(xe1.GetAttribute("mon_hf"));
                       configModel.RoleVoDic[key].mon_js = int.Parse(xe1.GetAttribute("mon_js"));
                       configModel.RoleVoDic[key].mon_lj = int.Parse(xe1.GetAttribute("mon_lj"));
                       configModel.RoleVoDic[key].mon_fj = int.Parse(xe1.GetAttribute("mon_fj"));
                       configModel.RoleVoDic[key].mon_fs = int.Parse(xe1.GetAttribute("mon_fs"));
                       configModel.RoleVoDic[key].mon_dz = int.Parse(xe1.GetAttribute("mon_dz"));

                       configModel.RoleVoDic[key].mon_xtgj = int.Parse(xe1.GetAttribute("mon_xtgj"));
                       configModel.RoleVoDic[key].mon_bjhurt = int.Parse(xe1.GetAttribute("mon_bjhurt"));
                       configModel.RoleVoDic[key].mon_addhurt = int.Parse(xe1.GetAttribute("mon_addhurt"));
                 
                       configModel.RoleVoDic[key].mon_subhurt = int.Parse(xe1.GetAttribute("mon_subhurt"));
                       
                       
                       configModel.RoleVoDic[key].mon_lv = int.Parse(xe1.GetAttribute("mon_lv"));
                       configModel.RoleVoDic[key].mon_type = int.Parse(xe1.GetAttribute("mon_type"));
                   }

             
               }

               /// <summary>
               /// Reads the UI language file. Each child element's tag name becomes a key in
               /// MVCSBaseData.uiTextDic, with its cleaned inner text as the value. For example, a
               /// title element with text "  Start \n" stores Start under title. Elements with the
               /// same tag name overwrite earlier ones. This writes to a dictionary reached through
               /// the MVCSBaseData type rather than to configModel.
               /// </summary>
               private void loadLauComplete(string str)
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.LoadXml(str);
                   XmlElement rootElement = xmlDoc.DocumentElement;//获取根节点
                   XmlNodeList nodeList = rootElement.GetElementsByTagName("language");

                   foreach (XmlElement xe1 in rootElement)
                   {
                       string s = clearString(xe1.InnerText);
                       MVCSBaseData.uiTextDic[xe1.Name] = s;
                   }
               } 
               
                              /// <summary>
                              /// Builds a directed graph of guide nodes from Key and nextId. For
                              /// each node it records stepFromMain, the fewest steps from a MainUI
                              /// node, and parent, the node it was reached from. A node is created
                              /// either by its own row or when first named as a target, whichever
                              /// comes first. Distances are improved one edge at a time as rows are
                              /// read, so results depend on row order.
                              /// </summary>
                              private void loadXsydNodeComplete(string str)
                          {
                              XmlDocument xmlDoc = new XmlDocument();
                              xmlDoc.LoadXml(str);
                              XmlElement rootElement = xmlDoc.DocumentElement; //获取根节点

                              foreach (XmlElement xe1 in rootElement)
                              {
                                  int key = int.Parse(xe1.GetAttribute("Key"));
                                  if (!configModel.XsydNodeVODic.ContainsKey(key))
                                  {
                                      configModel.XsydNodeVODic.Add(key,new XsydNodeVO());
                                  }

                                  // Works on the stored object directly, so a node created earlier
                                  // as someone's target keeps the distance and parent it got then.
                                  XsydNodeVO xsydNodeVo = configModel.XsydNodeVODic[key];
                                  xsydNodeVo.Key = key;

                                  // next is rebuilt for every row, so a repeated Key keeps only
                                  // the last row's targets. stepFromMain and parent survive unless
                                  // the row is MainUI.
                                  xsydNodeVo.next = new List<int>();
                                  xsydNodeVo.building = (xe1.GetAttribute("building"));


                                  // MainUI rows are roots, with distance 0 and parent 0. Other
                                  // rows keep whatever distance they got when first named as a
                                  // target, or the default if their own row comes first.
                                  if (xsydNodeVo.building == "MainUI")
                                  {
                                      xsydNodeVo.stepFromMain = 0;
                                      xsydNodeVo.parent = 0;
                                  }

                                  // nextId splits on '_'. An empty attribute yields one empty
                                  // string and int.Parse throws, so every row needs at least one
                                  // next id.
                                  foreach (string s in xe1.GetAttribute("nextId").Split('_'))
                                  {
                                      int next = int.Parse(s);
                                      xsydNodeVo.next.Add(next);
                                      if (!configModel.XsydNodeVODic.ContainsKey(next))
                                      {
                                          // A node first seen as a target is one step further than
                                          // the current row. For example, MainUI node 1 with next
                                          // ids 2 and 3 makes nodes 2 and 3 step 1 with parent 1.
                                          configModel.XsydNodeVODic.Add(next,new XsydNodeVO());
                                          configModel.XsydNodeVODic[next].stepFromMain = xsydNodeVo.stepFromMain + 1;
                                          configModel.XsydNodeVODic[next].parent = key;
                                      }
                                      else
                                      {
                                          // A shorter route replaces the stored one, but the
                                          // change is not passed on to nodes already reached from
                                          // the target. For example, if node 3 was at step 4 and a
                                          // step-1 row points to it, node 3 becomes step 2. Its
                                          // children only improve if node 3's own row comes later.
                                          if (xsydNodeVo.stepFromMain + 1 < configModel.XsydNodeVODic[next].stepFromMain)
                                          {
                                              configModel.XsydNodeVODic[next].stepFromMain = xsydNodeVo.stepFromMain + 1;
                                              configModel.XsydNodeVODic[next].parent = key;
                                          }
                                      }
                                  }
                              }
                          } 

               /// <summary>
               /// Reports a fixed depth of 50 to the framework for this view.
               /// </summary>
               public override int depth()
               {
                   return 50;
               }

               /// <summary>
               /// Cleans a text node for display. It removes pairs of spaces and every line feed,
               /// then trims single spaces at both ends. For example, "  Hello  World \n" becomes
               /// HelloWorld. Tabs and carriage returns are left in place.
               /// </summary>
               private string clearString(string s)
               {
                   // Pairs are removed left to right without overlap, so three spaces become one
                   // and four become none.
                   Regex regex = new Regex("  ");
                   s = regex.Replace(s, "");
                   regex =new Regex("\n");
                    s = regex.Replace(s, "");

                   char[] chars = s.ToCharArray();
                   int length = chars.Length;
                   string newStr = "";
                   // If no non-space character exists, p1 and p2 both stay 0 and the copy loop
                   // keeps chars[0]. For example, three spaces shrink to one in the step above and
                   // come back as a single space. An empty string returns empty because the copy
                   // loop does not run.
                   int p1 = 0;
                   int p2 = 0;
                   for (int i = 0; i < length; i++)
                   {
                       if (chars[i] != ' ')
                       {
                           p1 = i;
                           break;
                       }
                   }

                   // Scans backward for the last non-space character. Together with p1 this gives
                   // an inclusive range to copy.
                   for (int i = length - 1; i >= 0; i--)
                   {
                       if (chars[i] != ' ')
                       {
                           p2 = i;
                           break;
                       }
                   }

                   for (int i = p1; i <= p2 && i < length; i++)
                   {
                       newStr += chars[i].ToString();
                   }
                   return newStr;
               }

               /// <summary>
               /// Parameterless constructor. All setup happens in init, which the framework calls
               /// after the component exists.
               /// </summary>
               public LoadConfigUIView()
               {
                   
               }

               /// <summary>
               /// Final step of loading. It asks, through the CREAT_GAME_OBJ event, for the prefab
               /// at ui_4/startui/startUI to be created under uiCanvas with the StartUIView name,
               /// then destroys this view's GameObject. The event is sent first because uiCanvas is
               /// read as its argument. Unity's Destroy takes effect at the end of the frame, so
               /// this object is still valid for the rest of the call.
               /// </summary>
               private void loadComplete()
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/startui/startUI",uiCanvas.transform,StartUIView.NAME));
            UnityEngine.Object.Destroy(gameObject);



        }

        /// <summary>
        /// Destroys this view's GameObject. The object parameter lets it be used as an event
        /// handler and is not read.
        /// </summary>
        private void deleteThis(object obj)
        {
           UnityEngine.Object.Destroy(gameObject);
        }
    }
}
