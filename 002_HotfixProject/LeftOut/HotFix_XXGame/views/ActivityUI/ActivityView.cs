/*
 * Sets up the seven-day sign-in panel. On init it fetches the activity model and service and
 * requests sign-in data. For each day it hands the day's three child objects to the matching model
 * entry and resets that entry's state.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.ActivityUI
{
    public class ActivityView : MVCSView
    {
        public static string NAME = "ActivityView";

        Transform[] days;
        private ActivityModel activityModel;
        private ActivityService activitySevice;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ActivityView>();
        }

        public override void init()
        {
            days = new Transform[ 7 ];
            activityModel = getModel(ActivityModel.NAME) as ActivityModel;
            activitySevice = getService(ActivityService.NAME) as ActivityService;
            activitySevice.GetSignInData();

            for ( int i = 0; i < days.Length; i++ )
            {
                // Day ids start at 1, so days[0] maps to "obj_day1" and daysData[1].
                int id = i + 1;
                days[ i ] = objDic[ "obj_day" + id ].transform;
                
                // Children are located by name; if Find returns null, reading .gameObject throws.
                activityModel.daysData[id].SetData( days[ i ].Find( "obj_had" ).gameObject, days[ i ].Find( "obj_nolive" ).gameObject, days[ i ].Find( "obj_btn_get" ).gameObject);
                activityModel.daysData[id].ResetState();
            }
        }


        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {

        }
    }
}
