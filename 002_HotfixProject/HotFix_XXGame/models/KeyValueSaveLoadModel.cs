/*
 * Routes saved key/value entries to the models that own them, and makes sure each of those models
 * is initialized even when its entry is absent. initData checks each entry's key, passes the value
 * to the matching model's loader and records that the key was seen. After the loop, every model
 * that was not seen gets default initialization. init must run before initData so that the
 * experience model is cached; the other three models are fetched by name on every property access.
 */
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    public class KeyValueSaveLoadModel : MVCSModel
    {
        public static string NAME = "KeyValueSaveLoadModel";

        private ExperienceModel _experienceModel;

        private EscortTaskModel EscortTaskModel
        {
            get
            {
                return (EscortTaskModel)getModel("EscortTaskModel");
            }
        }

        private DungeonModel DungeonModel
        {
            get
            {
                return (DungeonModel)getModel("DungeonModel");
            }
        }

        // 单机版地图渲染
        private MapModel MapModel
        {
            get
            { 
                return (MapModel)getModel("MapModel"); 
            }
        }

        public override void init()
        {
            _experienceModel = (ExperienceModel)getModel(ExperienceModel.NAME); 
        }

        public void initData(DataDictList dataDictLists)
        {
            Google.Protobuf.Collections.RepeatedField<DataDict> data = dataDictLists.DictList;
            int len = data.Count;
            bool hasEscort = false; 
            bool hasExperience = false;
            bool hasDungeon = false;        // 单机版试炼塔扫荡
            bool hasMap = false;            // 单机版地图渲染
            // Keys not listed here are ignored, and a repeated key loads its model again with the
            // later value.
            for(int i = 0;i < len; i ++)
            { 
                if (data[i].Key == "Experience")
                { 
                    _experienceModel.InitData(data[i].Value);
                    hasExperience = true;
                }
                else if (data[i].Key == "EscortTaskData")
                {
                    EscortTaskModel.LoadData(data[i].Value);
                    hasEscort = true;
                }
                else if (data[i].Key == "DungeonData")
                {
                    DungeonModel.InitData(data[i].Value);
                    hasDungeon = true;
                }
                else if (data[i].Key == "MapModelData")
                {
                    MapModel.InitData(data[i].Value);
                    hasMap = true;
                }
            }
            // Escort data defaults through a parameterless InitData, while the other three models
            // get an empty string.
            if (hasEscort == false)
            {
                EscortTaskModel.InitData(); 
            }
            if (hasExperience == false)
            { 
                _experienceModel.InitData("");
            }
            if (hasDungeon == false)
            {
                DungeonModel.InitData("");
            }
            if (hasMap == false)
            {
                MapModel.InitData("");
            }
        } 

        public void Send() {
          
        }
    }
}
