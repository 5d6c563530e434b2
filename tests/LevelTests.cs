/*
 * Runs the GamePlay scene for chosen values of LevelSelection.LevelOn, checking how a level is set
 * up, how waves of flesh-tagged enemies spawn, and how the level ends on a cleared last wave or on
 * the player's health running out. The health and pause tests use Play.Quiet and Play.Zombie,
 * which remove the spawner and put one zombie beside the player, so any health change comes only
 * from that zombie.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void SetupTurnsOnTheLevelAndPlacesThePlayerByItsGroup()
    {
        (int level, float x, float z, float yaw, string gun)[] levels = {
            (1, -52.74f, 0.3f, 119.3f, null), (5, -90.3f, -4.7f, 264.2f, "GunButton1"),
            (19, -126.6f, 33.7f, 121.9f, "GunButton8"), (28, -251.1f, -9.3f, 279f, "GunButton10") };
        // Each row holds a level, the player's expected x, z and yaw, and the sprite name on the
        // SelectedGun button; level 1 has no such button, so the null-conditional lookup yields
        // null.
        foreach ((int level, float x, float z, float yaw, string gun) in levels)
        {
            LevelSelection.LevelOn = level;
            // Loading per level starts each setup from cleared prefs; the Level object for that
            // number and the starting Gun0 must both be active.
            Play.Load("GamePlay");
            Assert.True(Play.Active("Level" + level) && Play.Active("Gun0"));
            Transform player = GameObject.Find("Player").transform;
            Assert.Equal(x, player.position.x, 3);
            Assert.Equal(z, player.position.z, 3);
            Assert.Equal(yaw, player.rotation.eulerAngles.y, 3);
            Assert.Equal(gun, GameObject.Find("SelectedGun")?.GetComponent<Image>().sprite.name);
        }
    }

    [Fact]
    public void WavesSpawnTheLevelsEnemiesOneAtATimeAtItsSpawnPoints()
    {
        LevelSelection.LevelOn = 1;
        Play.Load("GamePlay");
        // Level 1's three spawn points are read before the first wave so the spawned position can
        // be matched against them.
        Vector3[] spawns = Enumerable.Range(0, 3).Select(i => GameObject.Find("Spawn" + i).transform.position).ToArray();
        // One enemy appears in the first 0.02 step and a second only at the two-second mark: 1.98
        // seconds in there is still one, 2.0 seconds in there are two.
        Play.Run("wait 0.02");
        GameObject first = GameObject.FindGameObjectsWithTag("flesh").Single();
        Assert.Contains(first.transform.position, spawns);
        Play.Run("wait 1.96");
        Assert.Single(GameObject.FindGameObjectsWithTag("flesh"));
        Play.Run("wait 0.02");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("flesh").Length);
        // The completion flag turns on just after the fifth spawn: false at 8.0 seconds and true
        // at 8.1, with five enemies alive, each targeting the player.
        Play.Run("wait 6");
        Assert.False(RandomSpawner.levelcomplete_bool);
        Play.Run("wait 0.1");
        Assert.True(RandomSpawner.levelcomplete_bool);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("flesh");
        Assert.Equal(5, enemies.Length);
        Assert.All(enemies, e => Assert.Same(GameObject.Find("Player").transform, e.GetComponent<ZombieAI>().player1));

        // Level 7 spawns at the SpawnC points instead, so which spawn set is used depends on the
        // level.
        LevelSelection.LevelOn = 7;
        Play.Load("GamePlay");
        Play.Run("wait 0.02");
        Vector3 at = GameObject.FindGameObjectsWithTag("flesh").Single().transform.position;
        Assert.Contains(at, Enumerable.Range(0, 3).Select(i => GameObject.Find("SpawnC" + i).transform.position));
    }

    [Fact]
    public void ClearingTheLastWaveCompletesTheLevelPaysOnceAndUnlocksTheNext()
    {
        LevelSelection.LevelOn = 1;
        Play.Load("GamePlay", ("TotalScore", 1000));
        // Each wave's single enemy is killed with hit 100 right after it appears, two seconds
        // apart, five times in all.
        string output = Play.Run("wait 0.02", "hit 100");
        for (int i = 0; i < 4; i++)
            output += Play.Run("wait 2", "hit 100");
        Assert.True(RandomSpawner.levelcomplete_bool);
        Assert.Empty(GameObject.FindGameObjectsWithTag("flesh"));
        // The complete panel is delayed after the last kill: it is not up 1.9 seconds later but is
        // after a further 1.2 seconds.
        Play.Run("wait 1.9");
        Assert.False(Play.Active("CompletePanel"));
        output += Play.Run("wait 0.2", "wait 1");
        Assert.True(Play.Active("CompletePanel"));
        // Completion stops time, asks for exactly one general ad over the whole run, pays 250
        // (1000 + 250 = 1250) and unlocks Lv2.
        Assert.Equal(0f, Time.timeScale);
        Assert.Single(output.Split('\n'), line => line == "ad: general");
        Assert.Equal("$250", Play.Get<Text>("LevelCash").text);
        Assert.Equal(1250, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lv2"));
    }

    [Fact]
    public void AHandAttackDrainsHealthUntilTheLevelFailsWithOneAd()
    {
        Play.Quiet(1);
        Image health = Play.Get<Image>("Health");
        // A walker 3 units off is in hand reach at once; one 0.02 step draws blood and lowers the
        // fill from 1 to 0.99.
        Play.Zombie(0, new Vector3(3f, 0f, 0f));
        Assert.Contains("draw: blood", Play.Run("wait 0.02"));
        Assert.Equal(0.99f, health.fillAmount, 4);
        Assert.False(Play.Active("HealthButton"));
        // After about a second of damage the health button appears; pressing health_fill hides it
        // again.
        Play.Run("wait 1.1");
        Assert.True(Play.Active("HealthButton"));
        Play.Run("press GameManager health_fill");
        Assert.False(Play.Active("HealthButton"));

        // Three more seconds of hand attacks empty the fill, which shows the fail panel, stops
        // time and asks for one general ad.
        string output = Play.Run("wait 2", "wait 1");
        Assert.Equal(0f, health.fillAmount);
        Assert.True(Play.Active("FailPanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Single(output.Split('\n'), line => line == "ad: general");
    }

    [Fact]
    public void ABiteDrainsATenthAsFastAndOnlyWhileThePlayerIsInReach()
    {
        Play.Quiet(1);
        Image health = Play.Get<Image>("Health");
        // A runner's bite takes 0.001 per step, a tenth of the hand attack's 0.01.
        Play.Zombie(1, new Vector3(3f, 0f, 0f));
        Play.Run("wait 0.02");
        Assert.Equal(0.999f, health.fillAmount, 4);
        // With the player 100 units off, health stays at 0.999 and nothing is drawn, so the bite
        // only works in reach.
        GameObject.Find("Player").transform.position = new Vector3(0f, 0f, 100f);
        Play.Run("wait 0.1");
        Assert.Equal(0.999f, health.fillAmount, 4);
        Assert.Empty(Engine.drawn);
    }

    [Fact]
    public void PauseMenuButtons()
    {
        LevelSelection.LevelOn = 3;
        Play.Load("GamePlay");
        // Pause plays a click, asks for a general ad and stops time; resume brings time scale back
        // to 1.
        string pause = Play.Run("press GameManager pause");
        Assert.Contains("sound: click", pause);
        Assert.Contains("ad: general", pause);
        Assert.True(Play.Active("PausePanel"));
        Assert.Equal(0f, Time.timeScale);
        Play.Run("press GameManager resume");
        Assert.False(Play.Active("PausePanel"));
        Assert.Equal(1f, Time.timeScale);

        Play.Run("press GameManager pause");
        // Restart reloads GamePlay on the same level 3 with the pause panel gone and time running
        // again.
        Assert.Contains("scene: GamePlay", Play.Run("press GameManager restart"));
        Assert.True(Play.Active("Level3"));
        Assert.False(Play.Active("PausePanel"));
        Assert.Equal(1f, Time.timeScale);

        // Rateus prints an open command for a store page; nextlevel goes to the level picker and
        // home, after a click, to the Loading splash.
        Assert.Contains("open: https://play.google.com/store/apps/details?id=", Play.Run("press GameManager rateus"));
        Play.Run("press GameManager nextlevel");
        Assert.Equal("LevelSelection", Play.Scene);
        Play.Load("GamePlay");
        Assert.Contains("sound: click", Play.Run("press GameManager home"));
        Assert.Equal("Loading", Play.Scene);
    }

    [Fact]
    public void ChangeGunTakesTheLevelsGunWhenOwnedElseWarns()
    {
        LevelSelection.LevelOn = 5;
        Play.Load("GamePlay");
        Animator button = Play.Get<Animator>("SelectedGun");
        // Level 5's gun is not owned yet, so changeGun shows GunWarning1, hides Gun0 and stops
        // time; cancel undoes all three.
        Play.Run("press GameManager changeGun");
        Assert.True(Play.Active("GunWarningPanel") && Play.Active("GunWarning1"));
        Assert.False(Play.Active("Gun0") || Play.Active("Gun2"));
        Assert.Equal(0f, Time.timeScale);
        Play.Run("press GameManager cancel");
        Assert.False(Play.Active("GunWarningPanel"));
        Assert.True(Play.Active("Gun0"));
        Assert.Equal(1f, Time.timeScale);

        // Once the thumper key is saved, changeGun equips Gun2 and stops the SelectedGun animator;
        // revolvar goes back to Gun0 and starts it again.
        PlayerPrefs.SetInt("thumper", 1);
        Play.Run("press GameManager changeGun");
        Assert.True(Play.Active("Gun2"));
        Assert.False(button.enabled);
        Play.Run("press GameManager revolvar");
        Assert.True(Play.Active("Gun0"));
        Assert.False(Play.Active("Gun2"));
        Assert.True(button.enabled);
        // Ok leads to the Store scene.
        Play.Run("press GameManager ok");
        Assert.Equal("Store", Play.Scene);
    }
}
