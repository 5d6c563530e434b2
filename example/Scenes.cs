/*
 * Builds each of the game's scenes in code and registers them with Engine in build order, so a
 * scene's index and its name lead to the same builder. Engine.Load runs a builder with
 * Engine.building set, so AddComponent and SetActive wake nothing while the wiring goes on. Load
 * then wakes the active objects and starts their scripts. Objects made inactive here stay asleep
 * until a script activates them. Templates that scripts copy at run time are taken out of the
 * scene with Engine.Prefab: the pool scenery, the zombies and the dead body. The fields that
 * scripts would get from the Inspector are assigned directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The five scenes in build order, built in code with the objects and wiring the Inspector would
/// hold; art and sounds are blank named placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing keeps a second Register call from adding the scenes twice. The order of the
        // adds is the build index, so LoadLevel(1) and LoadScene("Menu") reach the same builder.
        Engine.scenes.Clear();
        Engine.scenes.Add(("Loading", () => Make("Loading").AddComponent<Loading>()));
        Engine.scenes.Add(("Menu", Menu));
        Engine.scenes.Add(("LevelSelection", LevelPicker));
        Engine.scenes.Add(("Store", Store));
        Engine.scenes.Add(("GamePlay", GamePlay));
    }

    /// <summary>
    /// The GameObject constructor already adds the object to Engine.objects. Because builders run
    /// while Engine.building is set, SetActive here only records the flag.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    static GameObject[] Many(string name, int count, bool active)
    {
        // Names are numbered from 0: Many("Car", 12, false) gives Car0 to Car11, matching the
        // array indexes.
        return Enumerable.Range(0, count).Select(i => Make(name + i, active)).ToArray();
    }

    static T Named<T>(string name) where T : Object, new()
    {
        // Makes an asset that has only a name; sounds played and textures drawn are reported by
        // that name.
        return new T { name = name };
    }

    /// <summary>The "Click" object every button plays its sound on, and the clip it plays.</summary>
    static AudioClip Click()
    {
        Make("Click").AddComponent<AudioSource>();
        return Named<AudioClip>("click");
    }

    static void Menu()
    {
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.click = Click();
        menu.menu_panel = Make("MenuPanel");
        menu.exit_panel = Make("ExitPanel", false);
        // The scenery template is made a prefab, so only its pooled copies take part in the scene,
        // not the template itself.
        ObjectPool.Pool scenery = new ObjectPool.Pool { tag = "menu_env", prafab = Engine.Prefab(Make("Scenery")), size = 5 };
        Make("ObjectPool").AddComponent<ObjectPool>().pools = new List<ObjectPool.Pool> { scenery };
        Make("EnvGenerator").AddComponent<EnvionrmentGenerate>();
        GameObject zombie = Make("MenuZombie");
        // MenuPlayer stays at the origin, so the zombie starts 20 units from it along z.
        zombie.transform.position = new Vector3(0f, 0f, 20f);
        zombie.AddComponent<MenuZombie>().player = Make("MenuPlayer");
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<Animator>();
    }

    static void LevelPicker()
    {
        LevelSelection picker = Make("LevelSelection").AddComponent<LevelSelection>();
        picker.click = Click();
        picker.Loading = Make("LoadingPanel", false);
        picker.btn_goahead = Make("GoAhead");
        for (int i = 2; i <= 28; i++)
            typeof(LevelSelection).GetField("l" + i).SetValue(picker, Make("Lock" + i));
        // Popup1 to Popup28 sit at indexes 0 to 27.
        picker.imgpopup = Enumerable.Range(1, 28).Select(i => Make("Popup" + i)).ToArray();
        foreach (GameObject popup in picker.imgpopup)
        {
            popup.AddComponent<Image>();
            // Only Popup1's animator starts enabled.
            popup.AddComponent<Animator>().enabled = popup.name == "Popup1";
        }
        picker.green_popup = Named<Sprite>("green");
        picker.gun_img_array = Many("GunImg", 12, false);
    }

    static void Store()
    {
        CarSelection store = Make("Store").AddComponent<CarSelection>();
        store.click = Click();
        store.cars = Many("Car", 12, false);
        store.locked = Make("Locked");
        store.buy = Make("Buy");
        store.btnEquipe = Make("Equip");
        store.unAableToPurchase = Make("UnablePanel", false);
        store.purchasesccessfully = Make("SuccessPanel", false);
        store.notinternet = Make("NoInternetPanel", false);
        store.TotalCoins = Make("Coins").AddComponent<Text>();
        Make("FreeCoins").AddComponent<FreeCoins>().free_coins_panel = Make("FreeCoinsPanel", false);
    }

    static void GamePlay()
    {
        GameManger manager = Make("GameManager").AddComponent<GameManger>();
        manager.click = Click();
        manager.HealthImg = Make("Health").AddComponent<Image>();
        // Makes 29 objects, Level0 to Level28.
        manager.lvOn = Many("Level", 29, false);
        // The player starts inactive, so its scripts get no Awake or Start until something
        // activates it.
        GameObject player = manager.Player = Make("Player", false);
        player.tag = "Player";
        player.AddComponent<Collider>().radius = 0.5f;
        // 1 << 8 is 256, the bit for layer 8. Zombie puts every zombie on that layer, so queries
        // with this mask see the zombies and their copies.
        player.AddComponent<PlayerForZombieAI>().zombieLayer = new LayerMask { value = 1 << 8 };
        manager.complete_panel = Make("CompletePanel", false);
        manager.fail_panel = Make("FailPanel", false);
        manager.pause_panel = Make("PausePanel", false);
        manager.gun_warning_panel = Make("GunWarningPanel", false);
        manager.GunsArray = Many("Gun", 12, false);
        manager.Gun_Buttons = Enumerable.Range(0, 11).Select(i => Named<Sprite>("GunButton" + i)).ToArray();
        manager.warning_panel_guns = Many("GunWarning", 11, false);
        manager.btn_selected_gun = Make("SelectedGun");
        manager.btn_selected_gun.AddComponent<Image>();
        manager.btn_selected_gun.AddComponent<Animator>();
        manager.LevelCash = Make("LevelCash").AddComponent<Text>();
        manager.btn_heatlh = Make("HealthButton", false);

        RandomSpawner spawner = Make("Spawner").AddComponent<RandomSpawner>();
        spawner.positions = Ring("Spawn", new Vector3(-52.74f, 3.53f, 0.3f));
        spawner.positions5_6 = Ring("SpawnC", new Vector3(-126.6f, 3.53f, 33.7f));
        spawner.player = player;
        // The dead body is a prefab. Each zombie's ZombieDeath is given its transform, and
        // Instantiate on a component copies that component's whole object.
        GameObject dead = Engine.Prefab(Make("DeadZombie"));
        ZombieDestory body = dead.AddComponent<ZombieDestory>();
        body.audioSoure = dead.AddComponent<AudioSource>();
        body.deathClips = new[] { Named<AudioClip>("death1"), Named<AudioClip>("death2") };
        RandomHitSound hit = dead.AddComponent<RandomHitSound>();
        hit.audioSoure = dead.AddComponent<AudioSource>();
        hit.fxClips = new[] { Named<AudioClip>("hit1"), Named<AudioClip>("hit2") };
        Texture blood = Named<Texture>("blood");
        spawner.enemies = new[] {
            Zombie("Walker", ZombieAI.AIBehaviour.Walk, dead.transform, blood),
            Zombie("Runner", ZombieAI.AIBehaviour.Run, dead.transform, blood),
            Zombie("Searcher", ZombieAI.AIBehaviour.SearchLook, dead.transform, blood) };
    }

    /// <summary>Three spawn points 20 units around centre.</summary>
    static GameObject[] Ring(string name, Vector3 centre)
    {
        // Each point is the 20-unit forward vector turned 0, 120 and 240 degrees about y. For the
        // first ring, i = 0 gives (-52.74, 3.53, 20.3). For i = 1 the turn adds (17.3, 0, -10) to
        // the centre, giving (-35.4, 3.53, -9.7).
        GameObject[] points = Many(name, 3, true);
        for (int i = 0; i < 3; i++)
            points[i].transform.position = centre + Quaternion.Euler(0f, i * 120f, 0f) * new Vector3(0f, 0f, 20f);
        return points;
    }

    static GameObject Zombie(string name, ZombieAI.AIBehaviour behaviour, Transform dead, Texture blood)
    {
        GameObject zombie = Engine.Prefab(Make(name));
        // Program.Hit searches for the flesh tag, and Instantiate copies the tag and layer to each
        // clone.
        zombie.tag = "flesh";
        zombie.layer = 8;
        ZombieAI ai = zombie.AddComponent<ZombieAI>();
        ai.aiBahaviour = behaviour;
        Collider reach = zombie.AddComponent<Collider>();
        reach.isTrigger = true;
        // This is read right after AddComponent during the build, before any Awake has run, so it
        // holds ZombieAI's initial field value.
        reach.radius = ai.attackDistance;
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<Animator>();
        zombie.AddComponent<ZombieDeath>().spawnobject = dead;
        zombie.AddComponent<PlayerHealth>().blood = blood;
        RandomFXSound groan = zombie.AddComponent<RandomFXSound>();
        groan.audioSoure = zombie.AddComponent<AudioSource>();
        groan.fxClips = new[] { Named<AudioClip>("groan1"), Named<AudioClip>("groan2") };
        return zombie;
    }
}
