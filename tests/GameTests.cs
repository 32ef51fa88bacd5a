/*
 * Drives the game's static managers directly, without opening scenes: battle achievements, stage
 * progress, the save file, the enemy and wave tables, the word filter, the enemy bullet pool,
 * particle render queues and objects kept across a scene load. Each test inherits the Fresh
 * constructor, so it starts on default game data with no save file. The checks then read back
 * shared static state such as ParameterManager, AchievementSystem and EnemyBulletSpawn after
 * calling the code under test.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class GameTests : Fresh
{
    [Fact]
    public void BattleAchievementsAddUpAndAreSaved()
    {
        // levelStar is set once for both rounds. After two saves, levelValue[42] and levelValue[1]
        // are expected to be 1, while the hero and enemy counters reach 2.
        ParameterManager.levelStar = 3;
        AchievementController battle = AchievementController.GetInistance();
        for (int n = 1; n <= 2; n++)
        {
            // ValueInit starts each round. After each SaveValue the checked counters equal the
            // round number n, so saved counts add up across rounds instead of being replaced.
            battle.ValueInit();
            battle.SetKillNum(2);
            battle.SetKillNum(-1);
            battle.SetEnemyKillNum(4);
            // Round 1 passes 70 and then 40, and round 2 passes 50 and then 40. The expected 70 in
            // enemyValue[22] and [23] is the largest value seen in either round, so later lower
            // values do not replace it.
            battle.SetMaxAttack(90 - 20 * n);
            battle.SetMaxAttack(40);
            battle.SetEnemyOther(2, 2 - n);
            battle.SaveValue();
            Assert.Equal(n, AchievementSystem.heroValue[0]);
            Assert.Equal(n, AchievementSystem.heroValue[13]);
            Assert.Equal(n, AchievementSystem.enemyValue[4]);
            Assert.Equal(n, AchievementSystem.enemyValue[21]);
        }
        Assert.Equal(70, AchievementSystem.enemyValue[22]);
        Assert.Equal(70, AchievementSystem.enemyValue[23]);
        Assert.Equal(1, AchievementSystem.levelValue[42]);
        Assert.Equal(1, AchievementSystem.levelValue[1]);
        // The in-memory game is reset before the read, so the two checks that follow pass only if
        // SaveValue wrote the counters to the save file.
        GameInfoManager.GetInstance().SetDefault();
        Assert.True(JsonManager.JsonReader());
        Assert.Equal(2, AchievementSystem.heroValue[13]);
        Assert.Equal(70, AchievementSystem.enemyValue[23]);
    }

    [Fact]
    public void StageInfoKeepsTheBestAndMovesTheFrontier()
    {
        GameInfoManager game = GameInfoManager.GetInstance();
        game.SetStageInfo(0, 0, 100, 50, 3, true);
        // A worse result for the same stage (score 80, one star) keeps the stored three stars and
        // score 100, and gold stays 100.
        game.SetStageInfo(0, 0, 80, 50, 1, true);
        Assert.Equal(3, game.GetScoreStarInfo(0, 0));
        Assert.Equal(100, Info.score[0]);
        Assert.Equal(100, ParameterManager.gold);
        Assert.Equal(1, ParameterManager.stageUnlocked);
        // With the last argument false, stageUnlocked stays at 1.
        game.SetStageInfo(0, 1, 10, 0, 2, false);
        Assert.Equal(1, ParameterManager.stageUnlocked);
        Info.stageUnlocked = 11;
        // With stageUnlocked at 11, a win on stage 11 of level 0 moves the frontier to level 1,
        // stage 0.
        game.SetStageInfo(0, 11, 10, 0, 2, true);
        Assert.Equal(1, ParameterManager.levelUnlocked);
        Assert.Equal(0, ParameterManager.stageUnlocked);
        Info.levelUnlocked = 2;
        Info.stageUnlocked = 11;
        // Here levelUnlocked is already 2, so a win on stage 11 of level 2 leaves both values at 2
        // and 11.
        game.SetStageInfo(2, 11, 10, 0, 2, true);
        Assert.Equal(2, ParameterManager.levelUnlocked);
        Assert.Equal(11, ParameterManager.stageUnlocked);
    }

    [Fact]
    public void SaveRoundTripsAndPricesNeverGoBelowZero()
    {
        // The Fresh constructor deleted the save, so the first read returns false.
        Assert.False(JsonManager.JsonReader());
        // Rings start at 0, so a change of -1 is refused and a change of 5 is accepted.
        Assert.False(ParameterManager.SetRing(-1));
        Assert.True(ParameterManager.SetRing(5));
        Assert.True(ParameterManager.SetGold(50));
        // 50 minus 51 would be -1, so the change is refused and gold stays 50, as the read-back
        // shows.
        Assert.False(ParameterManager.SetGold(-51));
        ParameterManager.SetModeInfo(2, 1, 4);
        JsonManager.JsonWriter();
        GameInfoManager.GetInstance().SetDefault();
        Assert.True(JsonManager.JsonReader());
        Assert.Equal(5, Info.ring);
        Assert.Equal(50, Info.gold);
        Assert.Equal(1, Info.heroMode[2][4]);
        // heroSelect is never set in this test, so this checks that a default value survives the
        // write and the read.
        Assert.Equal("Huoqiangshou", Info.heroSelect[0]);
    }

    [Fact]
    public void EnemyTableLoadsInEachLanguage()
    {
        Assert.Equal("哥布林", EnemyJson.GetInstance().Load()[1].enemyNameCN);
        ParameterManager.language = GameInfo.Language.English;
        EnemyJson goblin = EnemyJson.GetInstance().Load()[1];
        // Chinese is selected again before the asserts, so a failing check still leaves Chinese
        // for later tests. The field named enemyNameCN holds the English text when English was
        // selected at load time.
        ParameterManager.language = GameInfo.Language.Chinese;
        Assert.Equal("Goblin", goblin.enemyNameCN);
        Assert.Equal(2.5f, goblin.speed);
        Assert.Equal(15, goblin.score);
    }

    [Fact]
    public void EnemyWavesLoadForEachStage()
    {
        // getSpawnJson takes its two keys either as ints or as strings.
        Assert.Equal(2, EnemySpawnJson.GetInstance().getSpawnJson(0, 0).Count);
        EnemySpawnJson bats = EnemySpawnJson.GetInstance().getSpawnJson("0", "1")[1];
        Assert.Equal("Bat", bats.enemyName);
        Assert.Equal(25f, bats.enemyEndTime);
        Assert.Equal(10, bats.enemyNum);
    }

    [Fact]
    public void ForbiddenWordsAreFound()
    {
        FilterSpecial.LoadWord();
        Assert.True(FilterSpecial.FindWord("我是GM"));
        Assert.True(FilterSpecial.FindWord("系统管理"));
        Assert.False(FilterSpecial.FindWord("player"));
    }

    [Fact]
    public void EnemyBulletsCarryTheirPower()
    {
        GameObject prefab = new GameObject("Bullet");
        prefab.AddComponent<EnemyBulletData>();
        PoolManager.Pools["EnemyBullet"] = new SpawnPool();
        PoolManager.Pools["EnemyBullet"].prefabs["Bullet"] = prefab.transform;
        EnemyBulletSpawn.SpwanBullet("Bullet", new Vector3(1, 2, 0), 5);
        // _Tran holds only the latest spawned bullet, so the first one is captured before the
        // second spawn replaces it.
        Transform first = EnemyBulletSpawn._Tran;
        EnemyBulletSpawn.SpwanBullet("Bullet", Vector3.zero, 9);
        Assert.Equal(5, first.GetComponent<EnemyBulletData>().power);
        Assert.Equal(2f, first.position.y);
        Assert.Equal(9, EnemyBulletSpawn.dict[EnemyBulletSpawn._Tran].power);
        // Despawning removes only that bullet's dict entry, and the second bullet stays
        // registered.
        EnemyBulletSpawn.DespawnBullet(first);
        Assert.False(EnemyBulletSpawn.dict.ContainsKey(first));
        Assert.True(EnemyBulletSpawn.dict.ContainsKey(EnemyBulletSpawn._Tran));
    }

    [Fact]
    public void ParticlesSetTheirRenderQueue()
    {
        GameObject g = new GameObject("Particle");
        Material material = g.AddComponent<Renderer>().sharedMaterial = new Material();
        ControlParticle once = g.AddComponent<ControlParticle>();
        // runOnlyOnce is expected to disable the component after one frame, while the component
        // left on its defaults stays enabled.
        once.runOnlyOnce = true;
        once.renderQueue = 3100;
        ControlParticle always = new GameObject("Particle").AddComponent<ControlParticle>();
        PlayerLoop.Frame();
        Assert.Equal(3100, material.renderQueue);
        Assert.False(once.enabled);
        Assert.True(always.enabled);
        Object.Destroy(g);
        Object.Destroy(always.gameObject);
    }

    [Fact]
    public void KeptObjectSurvivesLoadingAScene()
    {
        Host.Start();
        GameObject kept = new GameObject("Kept");
        kept.AddComponent<DontDestroyOnLoadScene>();
        GameObject other = new GameObject("Other");
        // The frame runs first so the new components get their frame callbacks before the scene
        // changes.
        PlayerLoop.Frame();
        Application.LoadLevel("Main");
        // A destroyed Unity object converts to false, so kept survived the load and other did not.
        Assert.True(kept);
        Assert.False(other);
        Object.Destroy(kept);
    }
}
