/*
 * Runs timed experience tasks for a role and passes their progress to registered UI handlers.
 * StartRenWu marks the role busy with workType 600, a start time and a duration. The
 * RENWU_WEIPAI_STATUS_CHANGE listener added in register calls EndRenWu once that time has passed.
 * EndRenWu rolls success against the gap between the role's jj and the task's Jj. Each start and
 * end notifies the handlers in iList and saves the ExperienceModel as JSON under the key
 * "Experience".
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;
using System.Collections.Generic;

namespace HotFix_XXGame.services
{
    public class ExperienceService : MVCSService
    {
        public static string NAME = "ExperienceService";
        /// <summary>
        /// Cached size of iList, updated on each register and logout, and used as the bound of the
        /// notify loops.
        /// </summary>
        private  int iListLen;
        private ConfigModel _configmodel;
        private GameModel _gamemodel;
        private ExperienceModel _model;
        public RoleVO m_roleVO;
        private List<object> iList = new List<object>();

        public int money=0;

        /// <summary>
        /// Looked up by name on every access instead of being stored in init.
        /// </summary>
        private KeyValueSaveLoadService _keyValueSaveLoadService => (KeyValueSaveLoadService)getService(KeyValueSaveLoadService.NAME);



        protected override void init()
        {
            _model = (ExperienceModel)getModel(ExperienceModel.NAME);
            _configmodel = (ConfigModel)getModel(ConfigModel.NAME);
            _gamemodel = (GameModel)getModel(GameModel.NAME);
        }
        /// <summary>
        /// Reloads the model through GetData, then tells each registered handler to refresh, and
        /// returns true in every case.
        /// </summary>
        public bool Refresh(int type = 2)
        {
            _model.GetData();
            refreshHandler();

            return true;
        }

        /// <summary>
        /// UI层 - 注册 1
        /// </summary>
        /// <param name="iExperienceHandler"></param>
        public void register(IExperienceHandler iExperienceHandler)
        {
            // Registering also starts listening for role status changes, which is how WeipaiTime
            // learns that a timed task is due.
            addEventListener(GlobalEvent.RENWU_WEIPAI_STATUS_CHANGE, WeipaiTime);
            iList.Add(iExperienceHandler);
            iListLen = iList.Count;
        }

        /// <summary>
        /// UI层 - 注销 1
        /// </summary>
        /// <param name="iExperienceHandler"></param>
        public void logout(IExperienceHandler iExperienceHandler)
        {
            iList.Remove(iExperienceHandler);
            iListLen = iList.Count;
        }
        /// <summary>
        /// Assigns task _model.RenWuNum to the role. workChildType keeps the task number for
        /// EndRenWu. The needed time is the task's EndTime times 60, so an EndTime of 5 gives 300.
        /// Handlers are then notified and the model saved.
        /// </summary>
        public void StartRenWu(RoleVO tdata)
        {
            tdata.workType = 600;
            //切换到指定的人物状态
            tdata.workChildType = _model.RenWuNum;
            _model.ExperienceDataDic[_model.RenWuNum].Status = 0;
            tdata.weipaiStartTime = _gamemodel.CurrentServerTime;
            tdata.weipaiNeedTime = _model.ExperienceDataDic[_model.RenWuNum].EndTime * 60;
            StartHandler();
            SendMsg();
        }

        /// <summary>
        /// Ends the task once start plus needed time is at or before the server time. With start
        /// 1000, need 300 and now 1300 the difference is 0, so EndRenWu runs. Events with a zero
        /// start or need are ignored.
        /// </summary>
        public void WeipaiTime(ILRuntimeMVCS.GEvent gEvent)
        {
            RoleVO data = gEvent.data as RoleVO;
            if (data != null &&
                data.workType == 600 &&
                data.weipaiStartTime != 0 &&
                data.weipaiNeedTime != 0 &&
                data.weipaiStartTime + data.weipaiNeedTime - _gamemodel.CurrentServerTime <= 0)
            {
                Debug.Log("--------------------监听成功weippai");
                EndRenWu(data, data.workChildType);
            }
        }
        /// <summary>
        /// 结束任务
        /// </summary>
        public void EndRenWu(RoleVO m_roleVO,  int num)
        {

            if (m_roleVO != null)
            {
                // The role's jj minus the task's Jj selects the success chance. randNum runs from
                // 1 to 100, because Unity's integer Range excludes its upper bound.
                var subjj = m_roleVO.jj - _model.ExperienceDataDic[num].Jj;
                int randNum = UnityEngine.Random.Range(1, 100 + 1);
                Debug.Log("oooooooooooo" + randNum + "==================");
                // Success chance by difference: +2 gives 98%, +1 gives 90%, 0 gives 80%, -1 gives
                // 50% and -2 gives 10%. At a difference of 0, a roll of 81 fails. Any other
                // difference leaves Status unchanged.
                switch (subjj)
                {
                    case 2:
                        if (randNum > 98)
                        {
                            //任务失败
                            _model.ExperienceDataDic[num].Status = 1;
                        }
                        else
                        {
                            //任务成功
                            _model.ExperienceDataDic[num].Status = 2;
                        }
                        break;
                    case 1:
                        if (randNum > 90)
                        {
                            //任务失败
                            _model.ExperienceDataDic[num].Status = 1;
                        }
                        else
                        {
                            //任务成功
                            _model.ExperienceDataDic[num].Status = 2;
                        }
                        break;
                    case 0:
                        if (randNum > 80)
                        {
                            //任务失败
                            _model.ExperienceDataDic[num].Status = 1;
                        }
                        else
                        {
                            //任务成功
                            _model.ExperienceDataDic[num].Status = 2;
                        }
                        break;
                    case -1:
                        if (randNum > 50)
                        {
                            //任务失败
                            _model.ExperienceDataDic[num].Status = 1;
                        }
                        else
                        {
                            //任务成功
                            _model.ExperienceDataDic[num].Status = 2;
                        }
                        break;
                    case -2:
                        if (randNum > 10)
                        {
                            //任务失败
                            _model.ExperienceDataDic[num].Status = 1;
                        }
                        else
                        {
                            //任务成功
                            _model.ExperienceDataDic[num].Status = 2;
                        }
                        break;
                }
            }
            // The timer fields are cleared in every outcome, so later status events no longer
            // match in WeipaiTime. Only a failure releases the role from its work and announces
            // its state change.
            m_roleVO.weipaiNeedTime = 0;
            m_roleVO.weipaiStartTime = 0;
            if (_model.ExperienceDataDic[num].Status == 1)
            {
                //清除弟子状态
                m_roleVO.workChildType = 0;
                m_roleVO.workType = 0;
                //更新状态
                dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, m_roleVO);
            }
            EndHandler();
            SendMsg();

        }
        /// <summary>
        /// The notify loops skip null entries and call handlers in registration order.
        /// </summary>
        private void refreshHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IExperienceHandler)iList[i]).refreshHandler();
                }
            }
        }
        private void StartHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IExperienceHandler)iList[i]).startHandler();
                }
            }
        }
        private void EndHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IExperienceHandler)iList[i]).endHandler();
                }
            }
        }

        /// <summary>
        /// 历练灵力领取
        /// </summary>
        /// <param name="j"></param>
        public void SendLingQu(int j)
        {
            dispatchEvent(GlobalEvent.RENWU_WEIPAI_JIANGLI_LINGQU, j);
        }

        /// <summary>
        /// The JSON is logged through DebugTest.Error and then saved under "Experience".
        /// </summary>
        public void SendMsg()
        {
            string json = _model.DataToJson();
            DebugTest.Error(json);
            //给服务器发送数据
            _keyValueSaveLoadService.Save("Experience", json);
        }

        public bool IsValid(string condition)
        {
            MapEventModel mapEventModel = (MapEventModel)getModel(MapEventModel.NAME);
            return mapEventModel.IsValidCondition(condition);
        }
    }
}
