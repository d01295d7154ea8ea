using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The fight screen's effects: asked of their pool and handed back to it once played (as FightTests runs the fight on the screen).</summary>
    public class FightScreenTests : IClassFixture<GameRun>, IDisposable
    {
        private readonly FightingRunService _fight = (FightingRunService)MVCSBaseData.serviceDic[FightingRunService.NAME];
        private readonly GameEvents _events = new GameEvents();
        private readonly HashSet<GameObject> _before = new HashSet<GameObject>();
        private int _overState = -1;

        public FightScreenTests(GameRun game)
        {
            _events.On(GlobalEvent.FIGHT_OVER, Over);
            for (int i = 0; i < MVCSBaseData.UICanvas.transform.childCount; i++)
            {
                _before.Add(MVCSBaseData.UICanvas.transform.GetChild(i).gameObject);
            }
        }

        public void Dispose()
        {
            _events.Off(GlobalEvent.FIGHT_OVER, Over);
            _fight.isOver = true;
            Transform canvas = MVCSBaseData.UICanvas.transform;
            for (int i = 0; i < canvas.childCount; i++)
            {
                GameObject screen = canvas.GetChild(i).gameObject;
                MVCSObjectData objectData = screen.GetComponent<MVCSObjectData>();
                if (!_before.Contains(screen) && (objectData == null || objectData.poolVO == null))
                {
                    GameObject.Destroy(screen);
                }
            }
            PlayerLoop.RunFrames(2);
        }

        private void Over(GEvent evt)
        {
            _overState = (int)evt.data;
        }

        [Fact]
        public void ASkillsHitEffectPlaysOnItsTargetAndGoesBackToItsPool()
        {
            // one disciple with the basic sword art (skill 1, played on the target's body) against a weak enemy
            ConfigModel config = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];
            RoleVO a = new RoleVO { roleId = 1, name = "r1", mon_name = "m1", tfid = 0 };
            RoleVO x = new RoleVO { roleId = 1001, name = "r1001", mon_name = "m1001", tfid = 0 };
            a.baseRoleDataVO.tipo = 100; a.baseRoleDataVO.gengu = 60; a.baseRoleDataVO.shenshi = 100; a.mon_speed = 100; a.nowHp = a.hp;
            x.baseRoleDataVO.tipo = 10; x.mon_at = 5; x.mon_mz = 100; x.mon_speed = 100; x.nowHp = x.hp;
            a.skillArr[0] = config.skillDic[1];
            FightReadyModel ready = (FightReadyModel)MVCSBaseData.modelDic[FightReadyModel.NAME];
            ready.FightType = FightType.Normal;
            ready.FightRoleDic.Clear();
            ready.EnemyDic.Clear();
            a.fightPos = 0;
            for (int i = 0; i < 4; i++)
            {
                ready.FightRoleDic[i] = i == 0 ? a : null;
                ready.EnemyDic[i] = i == 0 ? x : null;
            }
            _fight.initData();

            _events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/FinghtingScene", MVCSBaseData.UICanvas.transform, NewFightingUIView.NAME));
            Assert.True(PlayerLoop.RunUntil(() => _overState >= 0, 20000));
            GameObject.Destroy(MVCSBaseData.UICanvas.transform.Find("FinghtingScene(Clone)")?.gameObject);
            PlayerLoop.RunFrames(2);

            // the hit effect, once played, stands hidden in its pool, free, without its view
            GameObject effect = PlayerLoop.Roots.FirstOrDefault(r => r.name == "gj_1(Clone)");
            Assert.NotNull(effect);
            Assert.False(effect.activeSelf);
            Assert.Null(effect.GetComponent<NewSkillGJView>());
            Assert.False(effect.GetComponent<MVCSObjectData>().poolVO.isUse);
        }
    }
}
