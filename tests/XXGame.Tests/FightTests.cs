/*
 * Runs the fight service mostly without the fight screen. Each test places up to four roles a side
 * in FightReadyModel, has the service take them in, sets fight stats by hand, starts the fight and
 * advances the player loop until a condition holds or a time has passed. Tests without the screen
 * call StandInForTheScreen, so the test's handler acknowledges every turn: it records the
 * attacker, syncs showHp and dispatches FIGHT_GOON so the fight goes on. The FIGHT_OVER handler
 * stores the result, and Dispose unhooks both handlers and marks the shared service's fight over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// It does not derive from ScreensSetup. It reaches the service and models through
    /// MVCSBaseData's dictionaries and takes only the event bus from the fixture.
    /// </summary>
    public class FightTests : IClassFixture<GameRun>, IDisposable
    {
        private readonly FightingRunService _fight;
        private readonly FightReadyModel _ready;
        private readonly GameEvents _events;
        /// <summary>
        /// Holds the first attacking role of each turn, in order; it is filled only once
        /// StandInForTheScreen has hooked TurnShown.
        /// </summary>
        private readonly List<RoleVO> _attackers = new List<RoleVO>();
        /// <summary>
        /// Stays at -1 until FIGHT_OVER arrives; the screen tests expect 2 when the enemy falls and
        /// the disciple lives.
        /// </summary>
        private int _overState = -1;

        public FightTests(GameRun game)
        {
            _fight = (FightingRunService)MVCSBaseData.serviceDic[FightingRunService.NAME];
            _ready = (FightReadyModel)MVCSBaseData.modelDic[FightReadyModel.NAME];
            _events = game.Events;
            // Hooked in the constructor, so every test records its result. xUnit builds a new
            // instance for each test, and Dispose unhooks it again.
            _events.On(GlobalEvent.FIGHT_OVER, Over);
        }

        /// <summary>Without the fight screen open, the test answers each turn as the screen does.</summary>
        private void StandInForTheScreen()
        {
            _events.On(GlobalEvent.FIGHT_TURN_DATA_MSG, TurnShown);
        }

        public void Dispose()
        {
            // Both handlers come off the shared bus, and isOver is set so a fight still running is
            // marked over before the next test.
            _events.Off(GlobalEvent.FIGHT_TURN_DATA_MSG, TurnShown);
            _events.Off(GlobalEvent.FIGHT_OVER, Over);
            _fight.isOver = true;
        }

        // what the fight view does once a turn's animation has played: the shown hp catches up, the fight goes on
        private void TurnShown(GEvent evt)
        {
            FightTurnDataVO turn = (FightTurnDataVO)evt.data;
            // Only the first attacker of the turn is recorded.
            _attackers.Add(turn.attRoleDataVOs[0].roleVO);
            // roleList holds nulls for empty slots when a side has fewer than four roles. showHp
            // is brought up to nowHp, as the view does after its animation.
            foreach (RoleVO role in _fight.roleList.Where(r => r != null))
            {
                role.roleFightVO.showHp = role.roleFightVO.nowHp;
            }
            _events.Dispatch(GlobalEvent.FIGHT_GOON);
        }

        private void Over(GEvent evt)
        {
            _overState = (int)evt.data;
        }

        private static RoleVO Role(int roleId, gt gongTi = null)
        {
            // A gongti passed here in gtArr[0] decides which GT class the fight sets on
            // roleFightVO.iGTFight: GT100 for Key 100, GT57 for 57, and so on, as the tests
            // assert.
            RoleVO role = new RoleVO { roleId = roleId, name = "r" + roleId, mon_name = "m" + roleId, tfid = 0 };
            role.gtArr[0] = gongTi;
            return role;
        }

        /// <summary>Sets the two teams out as the fight-ready model holds them and lets the fight service take them in.</summary>
        private void SetOut(RoleVO[] mine, RoleVO[] enemies)
        {
            _ready.FightType = FightType.NormalBoss;
            _ready.FightRoleDic.Clear();
            _ready.EnemyDic.Clear();
            // Both dictionaries always get keys 0 to 3, with null where a side is short, and only
            // the player's roles get fightPos. Example: mine of length 1 puts the role at key 0
            // and null at keys 1 to 3.
            for (int i = 0; i < 4; i++)
            {
                RoleVO role = i < mine.Length ? mine[i] : null;
                if (role != null)
                {
                    role.fightPos = i;
                }
                _ready.FightRoleDic[i] = role;
                _ready.EnemyDic[i] = i < enemies.Length ? enemies[i] : null;
            }
            // initData runs once both sides are set. roleList then holds the player's side at 0 to
            // 3 and the enemies at 4 to 7, as the summon test's index 5 shows.
            _fight.initData();
        }

        private static void Stats(RoleVO role, int hp, int at, int speed)
        {
            // Written after SetOut into the roleFightVO the service took in; hp, nowHp and showHp
            // start equal, and the other fields are fixed so roles differ only in hp, at and
            // speed.
            RoleFightVO vo = role.roleFightVO;
            vo.hp = hp;
            vo.nowHp = hp;
            vo.showHp = hp;
            vo.at = at;
            vo.acc = 100;
            vo.sb = 0;
            vo.wf = 0;
            vo.mf = 0;
            vo.speed = speed;
        }

        [Fact]
        public void DeadRoleTakesNoTurn()
        {
            StandInForTheScreen();
            RoleVO a = Role(1), x = Role(1001), dead = Role(1002);
            SetOut(new[] { a }, new[] { x, dead });
            Stats(a, 100000, 1, 100);
            Stats(x, 100000, 1, 100);
            // At speed 1000 the dead role is the fastest, so he would act first if a dead role
            // took turns; zeroed nowHp and showHp make him dead before the start.
            Stats(dead, 100, 1, 1000);
            dead.roleFightVO.nowHp = 0;
            dead.roleFightVO.showHp = 0;

            _fight.fightStart();
            // His cooldown is read just after the start and must not have moved while the others
            // acted.
            float cd = dead.roleFightVO.nowCDTime;
            // Six recorded turns give both living roles room to act; 20000 is the limit handed to
            // RunUntil.
            Assert.True(PlayerLoop.RunUntil(() => _attackers.Count >= 6, 20000));

            Assert.DoesNotContain(dead, _attackers);
            Assert.Contains(a, _attackers);
            Assert.Contains(x, _attackers);
            Assert.Equal(cd, dead.roleFightVO.nowCDTime);
        }

        [Fact]
        public void GongTi100AddsFortyPercentSpeedAndRecoveryFromFiveLayers()
        {
            // GT100: 40% speed; at five layers (nowChong) also 80 recovery (its passives two rows of the passive table)
            RoleVO a = Role(1, new gt { Key = 100, lv = 1, bd1 = 1, bd5 = 2, nowChong = 5 });
            RoleVO plain = Role(2);
            SetOut(new[] { a, plain }, new[] { Role(1001) });
            Stats(a, 1000, 1, 100);
            Stats(plain, 1000, 1, 100);

            _fight.fightStart();

            Assert.IsType<GT100>(a.roleFightVO.iGTFight);
            // 100 speed plus 40% gives 140.
            Assert.Equal(140, a.roleFightVO.speed);
            Assert.Equal(100, plain.roleFightVO.speed);
            // hf is compared with a plain role's hf, so only the 80 from the fifth-layer passive
            // counts.
            Assert.Equal(plain.roleFightVO.hf + 80, a.roleFightVO.hf);
        }

        [Fact]
        public void GongTi57FromFiveLayersPutsItsDebuffOnTheOnlyEnemyBesideEmptySlots()
        {
            // GT57 from five layers: each attack puts 涣神 (debuf 58) on a random living enemy; here one enemy and three empty slots
            StandInForTheScreen();
            RoleVO a = Role(1, new gt { Key = 57, lv = 1, bd1 = 1, bd5 = 2, nowChong = 5 });
            RoleVO x = Role(1001);
            SetOut(new[] { a }, new[] { x });
            // a at speed 1000 against x at 1 gets many attacks, and 100000 hp on both keeps anyone
            // from dying before a's six attacks.
            Stats(a, 100000, 1, 1000);
            Stats(x, 100000, 1, 1);
            int marked = 0;
            // Counts FIGHT_REMOVE_DEBUF events for x while x still holds debuf 58. A nonzero count
            // shows the debuff landed on x, the only living enemy beside three null slots.
            Action<GEvent> debuffed = e => marked += e.data == x && x.roleFightVO.debufList.Any(d => d.Key == 58) ? 1 : 0;
            _events.On(GlobalEvent.FIGHT_REMOVE_DEBUF, debuffed);

            _fight.fightStart();
            bool attacked = PlayerLoop.RunUntil(() => _attackers.Count(r => r == a) >= 6, 20000);
            // Unhooked before the asserts, so the handler never stays on the shared bus.
            _events.Off(GlobalEvent.FIGHT_REMOVE_DEBUF, debuffed);

            Assert.IsType<GT57>(a.roleFightVO.iGTFight);
            Assert.True(attacked);
            Assert.True(marked > 0);
        }

        [Fact]
        public void GongTi40ImmunityTakesOneHitEveryEightSeconds()
        {
            // GT40: after eight seconds the next hit does no harm; the hits after it harm again until eight more seconds pass
            StandInForTheScreen();
            // nowChong 0, so only the immunity itself is on, with no layer passives.
            RoleVO a = Role(1, new gt { Key = 40, lv = 1, bd1 = 1, bd5 = 2, nowChong = 0 });
            RoleVO x = Role(1001);
            SetOut(new[] { a }, new[] { x });
            // a is slow with 100000 hp, and x is fast with at 100, so a is hit often and each hit
            // shows in nowHp.
            Stats(a, 100000, 1, 1);
            Stats(x, 100000, 100, 1000);

            _fight.fightStart();
            // At 8.5 s the first immune hit has been spent, and hp is read then. Over the next 2
            // s, later hits must take hp down again.
            PlayerLoop.RunFor(8.5f);
            int hp = a.roleFightVO.nowHp;
            PlayerLoop.RunFor(2f);

            Assert.IsType<GT40>(a.roleFightVO.iGTFight);
            Assert.True(a.roleFightVO.nowHp < hp);
        }

        [Fact]
        public void RecoveryBuffHealsItsShareOfHpEachSecond()
        {
            StandInForTheScreen();
            RoleVO a = Role(1);
            SetOut(new[] { a }, new[] { Role(1001) });
            foreach (RoleVO r in _fight.roleList.Where(r => r != null))
            {
                Stats(r, 1000, 1, 1);
            }
            // Half hp leaves room for the heal. changeBufAndDebufData folds the buff list into the
            // fight values before the start.
            a.roleFightVO.nowHp = 500;
            a.roleFightVO.showHp = 500;
            a.roleFightVO.bufList.Add(new buf { Key = 2, name = "恢复", hf = 2.5f, time = 5, remove = 0 });
            a.roleFightVO.changeBufAndDebufData();

            _fight.fightStart();
            // Just over one second of loop, so exactly one tick.
            PlayerLoop.RunFor(1.05f);

            // hf 2.5 of hp 1000 is 25, so 500 becomes 525.
            Assert.Equal(500 + 25, a.roleFightVO.nowHp);
        }

        [Fact]
        public void MonstersSummonTakesAFreePlaceOnTheMonstersSide()
        {
            StandInForTheScreen();
            RoleVO a = Role(1), b = Role(2), x = Role(1112);
            x.roleDataId = 1112; // a monster's row of the roles table, as the game makes one (CreateMon)
            x.mon_speed = 100; // the summoned copy takes its own fight data from these attributes
            // Config skill 1 becomes a summon through useType 8 and goes into x's first skill
            // slot.
            skill summon = ((ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME]).creatNewSkill(1);
            summon.useType = 8;
            x.skillArr[0] = summon;
            SetOut(new[] { a, b }, new[] { x });
            Stats(a, 100000, 1, 1);
            Stats(b, 100000, 1, 1);
            // x at speed 1000 acts first, and his first action is the summon.
            Stats(x, 100000, 1, 1000);

            _fight.fightStart();
            Assert.True(PlayerLoop.RunUntil(() => _attackers.Contains(x), 20000));

            // The player's side keeps its places. The copy fills the first free enemy slot: index
            // 1 of enemyList and 4 + 1 = 5 of roleList, with POS 5 and isZH set.
            Assert.Same(a, _fight.myList[0]);
            Assert.Same(b, _fight.myList[1]);
            Assert.Same(b, _fight.roleList[1]);
            RoleVO summoned = _fight.enemyList[1];
            Assert.NotNull(summoned);
            Assert.True(summoned.roleFightVO.isZH);
            Assert.Same(summoned, _fight.roleList[5]);
            Assert.Equal(5, summoned.roleFightVO.POS);
        }

        [Fact]
        public void KillerWithGongTi7GainsItsLastingDamageBonus()
        {
            // GT7 from ten layers: each kill adds to the killer's lasting gongfa damage (2 for a monster below jj 7)
            StandInForTheScreen();
            RoleVO a = Role(1, new gt { Key = 7, lv = 4, bd1 = 1, bd5 = 2, bd10 = 3, nowChong = 10 });
            RoleVO x = Role(1001);
            SetOut(new[] { a }, new[] { x });
            // Attack 100000 against hp 10, so x dies to a's first hit.
            Stats(a, 100000, 100000, 100);
            Stats(x, 10, 1, 1);
            // addGTHurt is read from baseRoleDataVO, not the fight values, so the gain it shows
            // outlasts the fight.
            int before = a.baseRoleDataVO.addGTHurt;

            _fight.fightStart();
            Assert.True(PlayerLoop.RunUntil(() => x.roleFightVO.nowHp <= 0, 20000));

            Assert.IsType<GT7>(a.roleFightVO.iGTFight);
            Assert.Equal(before + 2, a.baseRoleDataVO.addGTHurt);
        }

        [Fact]
        public void MadnessStaysWhenAnotherDebuffFollowsIt()
        {
            ConfigModel config = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];
            RoleVO a = Role(1);
            SetOut(new[] { a }, new[] { Role(1001) });
            // 59 goes in first and 1 after it, so the order tests whether the later debuff resets
            // the earlier one's sjgj.
            a.roleFightVO.debufList.Add(config.creatNewDebuf(59)); // 疯魔: attacks at random
            a.roleFightVO.debufList.Add(config.creatNewDebuf(1));  // 中毒
            a.roleFightVO.changeBufAndDebufData();

            // After folding, sjgj must still equal debuff 59's own value.
            Assert.Equal(config.creatNewDebuf(59).sjgj, a.roleFightVO.sjgj);
            Assert.True(a.roleFightVO.sjgj > 0);
        }

        [Fact]
        public void PoisonDebuffTakesItsShareOfHpEachSecond()
        {
            StandInForTheScreen();
            RoleVO a = Role(1);
            SetOut(new[] { a }, new[] { Role(1001) });
            foreach (RoleVO r in _fight.roleList.Where(r => r != null))
            {
                Stats(r, 1000, 1, 1);
            }
            // subHp 10 and subHpGd 5 over 5 s.
            a.roleFightVO.debufList.Add(new debuf { Key = 1, name = "毒", subHp = 10, subHpGd = 5, time = 5, remove = 0 });
            a.roleFightVO.changeBufAndDebufData();

            _fight.fightStart();
            PlayerLoop.RunFor(1.05f);

            // 10 of hp 1000 is 100, plus the fixed 5: after one tick nowHp is 1000 - 105 = 895.
            Assert.Equal(1000 - (100 + 5), a.roleFightVO.nowHp);
        }

        [Fact]
        public void FightOpenedOnTheFightScreenFloatsEachHitsDamageAndRunsToItsResult()
        {
            // the screen takes the roles' fight data from their attributes (initFightData), and answers each turn itself
            RoleVO a = Role(1), x = Role(1001);
            // These set base attributes, not fight stats, and nowHp = hp starts each role full;
            // x's low tipo and at 5 make the disciple the winner.
            a.baseRoleDataVO.tipo = 100; a.baseRoleDataVO.gengu = 60; a.baseRoleDataVO.shenshi = 100; a.mon_speed = 100; a.nowHp = a.hp;
            x.baseRoleDataVO.tipo = 10; x.mon_at = 5; x.mon_mz = 100; x.mon_speed = 100; x.nowHp = x.hp;
            SetOut(new[] { a }, new[] { x });
            int resets = 0;
            Action<GEvent> reset = e => resets++;
            // Counts forced resets; each one means a turn stalled.
            _events.On(GlobalEvent.FIGHT_STOP_REBACK, reset);

            _events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/FinghtingScene", MVCSBaseData.UICanvas.transform, HotFix_XXGame.views.NewFightingUIView.NAME));
            Transform scene = GameRun.Started(MVCSBaseData.UICanvas.transform, "ui/fighting/fightingnew/FinghtingScene").transform;
            // a hit's number floats up over the role, then fades back to its pool, as does the hit effect once played
            Func<UILabel> floating = () => scene.GetComponentsInChildren<UILabel>().FirstOrDefault(l => l.text != "" && (l.transform.parent.name == "subHp(Clone)" || l.transform.parent.name == "bjSubHp(Clone)"));
            Assert.True(PlayerLoop.RunUntil(() => floating() != null, 6000));
            UILabel number = floating();
            // A damage number shows as a negative value.
            Assert.StartsWith("-", number.text);
            Func<bool> hitEffect = () => scene.GetComponentsInChildren<Transform>().Any(t => t.name == "tysj(Clone)");
            Assert.True(hitEffect());
            // The number's parent is what moves, so its y after five frames must be higher.
            float y = number.transform.parent.localPosition.y;
            PlayerLoop.RunFrames(5);
            Assert.True(number.transform.parent.localPosition.y > y);
            // Both the label and the hit effect must leave within 600 steps as they return to
            // their pools.
            Assert.True(PlayerLoop.RunUntil(() => !number.gameObject.activeInHierarchy, 600));
            Assert.True(PlayerLoop.RunUntil(() => !hitEffect(), 600));

            bool over = PlayerLoop.RunUntil(() => _overState >= 0, 20000);
            _events.Off(GlobalEvent.FIGHT_STOP_REBACK, reset);
            // The screen is destroyed and two frames run, so it is gone from the canvas before the
            // next test.
            GameObject.Destroy(MVCSBaseData.UICanvas.transform.Find("FinghtingScene(Clone)")?.gameObject);
            PlayerLoop.RunFrames(2);

            Assert.True(over);
            Assert.Equal(0, resets); // no turn stalled until the service forced it on
            Assert.Equal(2, _overState);
            Assert.True(x.roleFightVO.nowHp <= 0 && a.roleFightVO.nowHp > 0);
        }

        [Fact]
        public void DiscipleWithFuXiBenZunTuFightsToHisWinWithNoException()
        {
            // The gongti comes from config key 85, so its passives are the shipped ones.
            RoleVO a = Role(1, ((ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME]).creatNewGT(85));
            HashSet<string> seen = FightOnTheScreen(a);
            Assert.Contains("bd_1_1(Clone)", seen); // its first passive (bdjn 1) on him
        }

        [Fact]
        public void DiscipleWithYueHuaJianFaFightsToHisWinWithNoException()
        {
            RoleVO a = Role(1);
            a.skillArr[0] = ((ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME]).creatNewSkill(28);
            HashSet<string> seen = FightOnTheScreen(a);
            // Objects named after skill 28 must have appeared on the canvas during the fight.
            Assert.Contains("gj_28(Clone)", seen);
            Assert.Contains("so_at_28(Clone)", seen);
        }

        /// <summary>The disciple fights a weaker monster on the fight screen to his win and the screen goes, with no exception
        /// logged and no turn forced on (战斗卡死强制重置); the names of the objects seen meanwhile.</summary>
        private HashSet<string> FightOnTheScreen(RoleVO a)
        {
            RoleVO x = Role(1001);
            // Here x has tipo 100 like the disciple, but at 5 still leaves the win to the
            // disciple.
            a.baseRoleDataVO.tipo = 100; a.baseRoleDataVO.gengu = 60; a.baseRoleDataVO.shenshi = 100; a.mon_speed = 100; a.nowHp = a.hp;
            x.baseRoleDataVO.tipo = 100; x.mon_at = 5; x.mon_mz = 100; x.mon_speed = 100; x.nowHp = x.hp;
            SetOut(new[] { a }, new[] { x });
            int resets = 0;
            Action<GEvent> reset = e => resets++;
            _events.On(GlobalEvent.FIGHT_STOP_REBACK, reset);
            // stderr is swapped for a StringWriter to catch logged exceptions, and the finally
            // restores it even if the loop throws.
            System.IO.TextWriter stderr = Console.Error;
            System.IO.StringWriter log = new System.IO.StringWriter();
            Console.SetError(log);

            HashSet<string> seen = new HashSet<string>();
            bool over;
            try
            {
                _events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/FinghtingScene", MVCSBaseData.UICanvas.transform, HotFix_XXGame.views.NewFightingUIView.NAME));
                over = PlayerLoop.RunUntil(() =>
                {
                    // Names are gathered at every step, since effect objects may last only a few
                    // frames.
                    seen.UnionWith(MVCSBaseData.UICanvas.GetComponentsInChildren<Transform>().Select(t => t.name));
                    return _overState >= 0;
                }, 20000);
                // the screen's own teardown half a second after the end returns each pooled child to its pool
                PlayerLoop.RunUntil(() => MVCSBaseData.UICanvas.transform.Find("FinghtingScene(Clone)") == null, 120, true);
            }
            finally
            {
                Console.SetError(stderr);
                _events.Off(GlobalEvent.FIGHT_STOP_REBACK, reset);
            }

            Assert.True(over);
            Assert.Equal(2, _overState);
            Assert.Equal(0, resets);
            // Any "[Exception]" entry in the captured stderr fails the test.
            Assert.DoesNotContain("[Exception]", log.ToString());
            return seen;
        }
    }
}
