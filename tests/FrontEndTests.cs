/*
 * Exercises the non-gameplay scenes through the Play host: each test loads a scene with fresh
 * saved ints, drives it with typed commands such as touch, click, press and wait, then checks the
 * printed output, active objects, PlayerPrefs and static fields. Play.Load resets prefs, time
 * scale, Engine.quit and a few zombie and panel flags, but not CarSelection.Counter, so tests that
 * depend on it set it before loading. The last two tests cover the multi-key dictionary on its own
 * and the host's error reporting for bad commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class FrontEndTests
{
    [Fact]
    public void SplashGoesToTheMenuOnAClickOrTwoFingersButNotOne()
    {
        Play.Load("Loading");
        // A single touch is not enough to leave the splash, so the scene must still be Loading
        // afterwards.
        Play.Run("touch 1");
        Assert.Equal("Loading", Play.Scene);
        // Two touches switch scenes within the same command, which shows up as a printed scene
        // line without any wait.
        Assert.Contains("scene: Menu", Play.Run("touch 2"));
        // The splash is reloaded so the click path is checked from a fresh start rather than after
        // the two-touch switch.
        Play.Load("Loading");
        Play.Run("click");
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void MainMenuAsksABannerResetsTheWeaponAndSwapsTheExitPanel()
    {
        // Set to a nonzero value first so the reset to 0 on loading Menu is visible; Play.Load
        // does not touch this static.
        CarSelection.Counter = 4;
        Assert.Contains("ad: small banner", Play.Load("Menu"));
        Assert.Equal(0, CarSelection.Counter);
        // Exit plays a click and asks for a general ad while swapping MenuPanel for ExitPanel; the
        // no button swaps them back with another click.
        string exit = Play.Run("press MainMenu exit");
        Assert.Contains("sound: click", exit);
        Assert.Contains("ad: general", exit);
        Assert.True(Play.Active("ExitPanel"));
        Assert.False(Play.Active("MenuPanel"));
        Assert.Contains("sound: click", Play.Run("press MainMenu no"));
        Assert.True(Play.Active("MenuPanel"));
        Assert.False(Play.Active("ExitPanel"));
        // Each navigation button leaves Menu, so the scene is reloaded before the next button is
        // pressed.
        Play.Run("press MainMenu play");
        Assert.Equal("LevelSelection", Play.Scene);
        Play.Load("Menu");
        Play.Run("press MainMenu store");
        Assert.Equal("Store", Play.Scene);
        Play.Load("Menu");
        // Yes on the exit prompt prints quit and sets Engine.quit, which the next Play.Load clears
        // again.
        Assert.Contains("quit", Play.Run("press MainMenu yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackdropPlacesPooledSceneryAtTheGeneratorEachStepReusingTheOldest()
    {
        Play.Load("Menu");
        // The generator is moved off the origin so scenery placed at the generator can be told
        // apart from scenery left at the default spot.
        GameObject.Find("EnvGenerator").transform.position = new Vector3(3f, 0f, 0f);
        Play.Run("wait 0.1");
        GameObject[] scenery = Engine.objects.Where(o => o.name == "Scenery(Clone)").ToArray();
        // Within 0.1 seconds five pieces exist, all active and all at the generator's x of 3.
        Assert.Equal(5, scenery.Length);
        Assert.All(scenery, s => Assert.True(s.activeInHierarchy && s.transform.position.x == 3f));
        // Asking the pool again hands back the first listed piece and then the second instead of
        // making new ones, so the pool reuses its oldest object.
        Assert.Same(scenery[0], ObjectPool.instance.spawnFromPool("menu_env", new Vector3(), Quaternion.identity));
        Assert.Same(scenery[1], ObjectPool.instance.spawnFromPool("menu_env", new Vector3(), Quaternion.identity));

        GameObject none = scenery[0];
        // An unknown pool tag gives null and prints a warning rather than throwing; Capture would
        // fail the test if an exception were printed.
        string output = Play.Capture(() => none = ObjectPool.instance.spawnFromPool("trees", new Vector3(), Quaternion.identity));
        Assert.Null(none);
        Assert.Contains("warning: pool with tagtreesdoesn exit", output);
    }

    [Fact]
    public void MenuZombieRunsAtThePlayerAndAttacksWithinReachOnTheGround()
    {
        Play.Load("Menu");
        GameObject zombie = GameObject.Find("MenuZombie");
        Animator animator = zombie.GetComponent<Animator>();
        // The player is raised 30 units, so after one second the zombie is at z 16 and still only
        // running, not attacking.
        GameObject.Find("MenuPlayer").transform.position = new Vector3(0f, 30f, 0f);
        Play.Run("wait 1");
        Assert.Equal(16f, zombie.transform.position.z, 3);
        Assert.True(animator.GetBool("Run1"));
        Assert.False(animator.GetBool("RunAttack1"));

        // By four seconds the zombie is within reach: the attack flag and static bitAttack are on,
        // its agent speed is 0 so it holds at about z 5, and it faces toward negative z.
        Play.Run("wait 3");
        Assert.True(animator.GetBool("RunAttack1"));
        Assert.True(MenuZombie.bitAttack);
        Assert.Equal(0f, zombie.GetComponent<NavMeshAgent>().speed);
        Assert.InRange(zombie.transform.position.z, 4.9f, 5f);
        Assert.True((zombie.transform.rotation * Vector3.forward).z < -0.1f);

        // Moving the player 40 units along z ends the attack within a single 0.02 step and
        // restores the agent speed to 4.
        GameObject.Find("MenuPlayer").transform.position = new Vector3(0f, 0f, 40f);
        Play.Run("wait 0.02");
        Assert.False(animator.GetBool("RunAttack1"));
        Assert.Equal(4f, zombie.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void StoreBuysWithEnoughCoinsAndRefusesWithTooFew()
    {
        // Starting from 600 coins, selecting the 500-coin double pistol only previews it: the coin
        // text stays 600 and Locked and Buy are shown.
        Play.Load("Store", ("TotalScore", 600));
        Play.Run("press Store double_pistol");
        Assert.Equal("600", Play.Get<Text>("Coins").text);
        Assert.True(Play.Active("Car1") && Play.Active("Locked") && Play.Active("Buy"));
        Assert.False(Play.Active("Car0") || Play.Active("Equip"));

        // Buying takes the price off the total (600 - 500 = 100), saves 1 under the weapon key,
        // shows the success panel and swaps Locked for Equip.
        Play.Run("press Store btn_buy");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("doublepistol"));
        Assert.True(Play.Active("SuccessPanel") && Play.Active("Equip"));
        Assert.False(Play.Active("Locked"));
        // The success panel hides itself within two seconds.
        Play.Run("wait 2");
        Assert.False(Play.Active("SuccessPanel"));

        // cq_16 costs 2500 and only 100 is left, so the unable panel shows and neither the total
        // nor the cq16 key changes.
        Play.Run("press Store cq_16", "press Store btn_buy");
        Assert.True(Play.Active("UnablePanel"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("cq16"));
        Play.Run("wait 2");
        Assert.False(Play.Active("UnablePanel"));

        // Buying a weapon already owned prints just the two click sounds and charges nothing.
        Assert.Equal("sound: click\nsound: click", Play.Run("press Store double_pistol", "press Store btn_buy").Trim());
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));

        // Back asks for a back-press ad and returns to Menu; next from a fresh Store goes to the
        // level picker.
        Assert.Contains("ad: back press", Play.Run("press Store back"));
        Assert.Equal("Menu", Play.Scene);
        Play.Load("Store");
        Play.Run("press Store next");
        Assert.Equal("LevelSelection", Play.Scene);
    }

    [Fact]
    public void EachWeaponHasItsOwnPriceAndUnlockKey()
    {
        (string button, string key, int price)[] weapons = {
            ("double_pistol", "doublepistol", 500), ("cq_16", "cq16", 2500), ("hmg", "hmg", 3000),
            ("mg_4c", "mg4c", 2700), ("minigun", "minigun", 3500), ("pdr", "pdr", 2300),
            ("shotgun", "shotgun2", 1700), ("shotgun2", "shotgun", 2000), ("smg", "smg", 1100),
            ("smg3", "smg3", 1400), ("thumper", "thumper", 800) };
        // Each weapon is bought with exactly its price, so the total must fall to 0; the button
        // name and unlock key do not always match, so both are listed.
        Play.Load("Store");
        foreach ((string button, string key, int price) in weapons)
        {
            // The total is set after the scene has loaded, so the purchase must read the saved
            // value when the button is pressed.
            PlayerPrefs.SetInt("TotalScore", price);
            Play.Run("press Store " + button, "press Store btn_buy");
            Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.True(Play.Active("Equip"));
        }
    }

    [Fact]
    public void LevelPickerShowsTheUnlockedLevelsAndStartsTheChosenOne()
    {
        // Counter 3 selects which gun image shows, and Lv2 to Lv5 mark levels 2 to 5 as unlocked.
        CarSelection.Counter = 3;
        Play.Load("LevelSelection", ("Lv2", 1), ("Lv3", 1), ("Lv4", 1), ("Lv5", 1));
        Play.Run("wait 0.02");
        // With level 5 the highest unlocked, Lock5 is hidden and Lock6 shown; only popup 5
        // animates and has no sprite yet, while the completed popup 4 is green and still.
        Assert.False(Play.Active("Lock5"));
        Assert.True(Play.Active("Lock6"));
        Assert.True(Play.Get<Animator>("Popup5").enabled);
        Assert.False(Play.Get<Animator>("Popup4").enabled || Play.Get<Animator>("Popup1").enabled);
        Assert.Equal("green", Play.Get<Image>("Popup4").sprite.name);
        Assert.Null(Play.Get<Image>("Popup5").sprite);
        Assert.True(Play.Active("GunImg3"));
        Assert.False(Play.Active("GunImg0") || Play.Active("GoAhead"));

        // Picking level 4 shows the GoAhead prompt; next then asks for an interstitial ad and
        // shows the loading panel.
        Play.Run("press LevelSelection Levels 4");
        Assert.True(Play.Active("GoAhead"));
        Assert.Contains("ad: interstitial", Play.Run("press LevelSelection next"));
        Assert.True(Play.Active("LoadingPanel"));
        // The GamePlay load is delayed: the scene is still LevelSelection at 1.9 seconds and
        // GamePlay by 2.0, with LevelOn set to the chosen 4.
        Play.Run("wait 1.9");
        Assert.Equal("LevelSelection", Play.Scene);
        Play.Run("wait 0.1");
        Assert.Equal("GamePlay", Play.Scene);
        Assert.Equal(4, LevelSelection.LevelOn);

        Play.Load("LevelSelection");
        Assert.Contains("ad: back press", Play.Run("press LevelSelection back"));
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void LevelPickerTurnsTheLastPopupGreenOnceLevel28IsDone()
    {
        // Unlike popup 4 in the previous test, which is green but still, popup 28 is both green
        // and animating once Lv29 marks it done.
        Play.Load("LevelSelection", ("Lv28", 1), ("Lv29", 1));
        Assert.False(Play.Active("Lock28"));
        Assert.True(Play.Get<Animator>("Popup28").enabled);
        Assert.Equal("green", Play.Get<Image>("Popup28").sprite.name);
    }

    [Fact]
    public void FreeCoinsPanelOpensOnShowAndRewardedVideosGrantNothing()
    {
        Play.Load("Store", ("TotalScore", 100));
        Play.Run("wait 0.02");
        // The panel stays hidden after a frame until the static show flag is set.
        Assert.False(Play.Active("FreeCoinsPanel"));
        FreeCoins.show = true;
        Play.Run("wait 0.02");
        Assert.True(Play.Active("FreeCoinsPanel"));
        // The ok button closes the panel by clearing the flag.
        Play.Run("press FreeCoins ok");
        Assert.False(FreeCoins.show);
        // Both video buttons print a none-available message, and the 100 coins are left untouched.
        string videos = Play.Run("press FreeCoins WatchVideo", "press FreeCoins WatchVideohealth");
        Assert.Equal(2, videos.Split("none available").Length - 1);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void MultiKeyDictionaryAddsAnOuterKeyOnReadButNotOnCheck()
    {
        MultiKeyDictionary<string, int, string> map = new MultiKeyDictionary<string, int, string>();
        Assert.False(map.ContainsKey("a", 1));
        Assert.False(map.ContainsKey("a"));
        // Writing through the indexer creates the inner map for a, so the pair is found afterwards
        // while other inner keys are not.
        map["a"][1] = "x";
        Assert.True(map.ContainsKey("a", 1));
        Assert.False(map.ContainsKey("a", 2));
        // Only reading map["b"] through the indexer already adds an empty inner map for b, whereas
        // ContainsKey only looks.
        Assert.Empty(map["b"]);
        Assert.True(map.ContainsKey("b"));
    }

    [Fact]
    public void HostReportsAnUnknownObjectOrButton()
    {
        Play.Load("Menu");
        // A press aimed at an inactive object, or at a button name the object has no receiver for,
        // prints an error and leaves the scene as it was.
        Assert.Contains("error: no active object Shop", Play.Run("press Shop play"));
        Assert.Contains("error: SendMessage jump has no receiver", Play.Run("press MainMenu jump"));
        Assert.Equal("Menu", Play.Scene);
    }
}
