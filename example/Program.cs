// The start: does Unity's part for the game's scripts. It builds the workshop and fight scenes in
// code, sends the messages Unity sends, presses the workshop's buttons and prints what shows.
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

// What an earlier game would have saved.
PlayerPrefs.SetInt("ArenaVictory", 7);
// Set before Scenes.Workshop, whose GameManager Awake loads Money and whose last step is the
// workshop's Start.
PlayerPrefs.SetInt("TourVictory", 3);
PlayerPrefs.SetInt("Money", 2000);

var shop = Scenes.Workshop();
Show("Opened");
// From the first blade, going back wraps to the last of the three.
shop.SwitchBlade(-1);
Show("SwitchBlade(-1) from the first");
shop.SwitchBlade(+1);
Show("SwitchBlade(+1) from the last");

// 90 degrees a second over one 0.1 s frame gives 9 degrees.
Time.deltaTime = 0.1f;
var top = shop.SelectedBlade.GetChild(0);
// Runs only the Top's own Update, as one frame would.
top.gameObject.SendMessage("Update");
WriteLine($"-- One frame of 0.1 s: the top has turned to {top.localEulerAngles.y} degrees");

// The workshop's children keep the order they were made in, so Buy is index 4 and its NoMoney
// notice is child 2.
var buy = shop.transform.GetChild(4).gameObject;
var notice = buy.transform.GetChild(2).gameObject;
// 2000 is short of the 3000 price, so only the notice should appear.
shop.Buy(buy);
WriteLine($"-- Buy with 2000 of 3000: notice shown {notice.activeSelf}");
// The notice should hide after about two seconds; coroutine waits here pass in real time on
// another thread, so only a real sleep lets them end.
Thread.Sleep(2500);
WriteLine($"   2.5 s later: notice shown {notice.activeSelf}");
GameManager.instance.ChangeMoney(1000);
// Money now matches the price: it should fall to 0, with the blade saved as bought and the button
// hidden.
shop.Buy(buy);
WriteLine($"-- Buy with 3000: buy button shown {buy.activeSelf}, purchased {shop.mBlades[0].purchased}, saved {PlayerPrefs.GetInt("Blade0")}");
Show("Bought");

// A new GameManager replaces GameManager.instance and reloads the saved Money.
var (camera, player) = Scenes.Fight();
WriteLine($"-- Fight: top at {player.transform.position}, 20 from the arena's centre\n   camera after Init: {camera.transform.position}");
// 300 frames of 0.02 s are 6 s; the tests expect the camera near (20, 15, -12.5), and after the
// close-up frames near (20, 7.5, -6.25).
Scenes.Frames(camera, 300);
WriteLine($"   after 300 frames: {camera.transform.position}");
player.closeup = true;
Scenes.Frames(camera, 100);
WriteLine($"   after 100 frames close up: {camera.transform.position}");

void Show(string what)
{
    var fills = "";
    for (int i = 0; i < 5; i++)
        fills += " " + shop.statList.GetChild(i).GetComponent<Image>().fillAmount;
    // InfoBar child 0 is the tournament text and child 1 the arena one.
    WriteLine($"-- {what}\n   {shop.mTitle.text}: {Scenes.Parts(shop)}; spirit {shop.spirit.name} on {shop.spirit.parent.name}\n" +
        $"   fills:{fills}; victories {shop.InfoBar.GetChild(0).GetComponent<Text>().text} tour, {shop.InfoBar.GetChild(1).GetComponent<Text>().text} arena\n" +
        $"   start fight {shop.StartFight.interactable}; money {GameManager.instance.money}");
}

// The scenes as Unity would load them, and the frames it would send.
public static class Scenes
{
    /// <summary>
    /// New objects start active unless active is false.
    /// </summary>
    static Transform Make(string name, Transform parent = null, bool active = true)
    {
        var t = new GameObject(name).transform;
        t.parent = parent;
        t.gameObject.SetActive(active);
        return t;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).gameObject.AddComponent<T>();

    /// <summary>
    /// Adding a component does not run Awake, so it is sent here; each call's manager becomes
    /// GameManager.instance.
    /// </summary>
    static GameManager Manager()
    {
        var manager = Add<GameManager>("GameManager", null);
        manager.gameObject.SendMessage("Awake");
        return manager;
    }

    // A hidden part with its stats and a child 0 on which the next part mounts.
    static Transform Part(string name, params int[] s)
    {
        // Parts start hidden and unparented; s must hold at least five values, in stat order.
        var part = Make(name, null, false);
        var stats = part.gameObject.AddComponent<PartStats>();
        (stats.Attack, stats.Stamina, stats.Defense, stats.Weight, stats.Burst) = (s[0], s[1], s[2], s[3], s[4]);
        // Child 0, where Parts looks for the next part.
        Make("Mount", part);
        return part;
    }

    public static BladeWorkshop Workshop()
    {
        // First, so GameManager.instance and money exist before Start.
        Manager();
        var canvas = Make("Canvas");
        var menu = canvas.gameObject.AddComponent<MainMenu>();
        var shop = Add<BladeWorkshop>("Workshop", canvas);
        var ui = shop.transform;
        shop.InfoBar = Make("InfoBar", ui);
        Add<Text>("Tournament", shop.InfoBar);
        Add<Text>("Arena", shop.InfoBar);
        shop.statList = Make("Stats", ui);
        foreach (var stat in new[] { "Attack", "Stamina", "Defense", "Weight", "Burst" })
            Add<Image>(stat, shop.statList);
        shop.mTitle = Add<Text>("Title", ui);
        shop.StartFight = Add<Button>("StartFight", ui);
        var buy = Make("Buy", ui);
        Make("Label", buy);
        Make("Price", buy);
        Make("NoMoney", buy, false);
        foreach (var name in new[] { "Previous", "Next", "Back", "Money", "PurchasePopUp" })
            Make(name, ui);

        var stage = Make("Stage");
        // SelectedBlade's child 0 is the spinning Top that the parts mount under.
        shop.SelectedBlade = Make("SelectedBlade", Make("Podium", stage));
        Add<SpinAnimation>("Top", shop.SelectedBlade);
        foreach (var name in new[] { "Lights", "Floor", "Backdrop", "SpiritStand" })
            Make(name, stage);

        string[] names = { "Ironclad", "Tempest", "Nightfall" }, elements = { "Fire", "Storm", "Shadow" }, spirits = { "Wolf", "Hawk", "Bear" };
        (shop.mBody, shop.mSpinner, shop.mCollider, shop.Element) = (new Transform[3], new Transform[3], new Transform[3], new Transform[3]);
        (shop.mBlades, menu.spiritList) = (new Blade[3], new Transform[3]);
        for (int i = 0; i < 3; i++)
        {
            // For i = 0 the body's stats are 2, 1, 2, 3, 1; for i = 2 they are 2, 3, 2, 1, 1.
            shop.mBody[i] = Part(names[i] + " body", 2, 1 + i, 2, 3 - i, 1);
            shop.mSpinner[i] = Part(names[i] + " spinner", 1, 2, i, 1, 2);
            shop.mCollider[i] = Part(names[i] + " ring", 3, 1, 2 + i, 2, 1);
            shop.Element[i] = Make(elements[i], null, false);
            menu.spiritList[i] = Make(spirits[i], null, false);
            shop.mBlades[i] = new Blade { name = names[i], body = i, spinner = i, collider = i };
        }
        // Run last, once every field and part is in place.
        shop.Start();
        return shop;
    }

    // The parts on the stand, from the body out.
    public static string Parts(BladeWorkshop shop)
    {
        var part = shop.SelectedBlade.GetChild(0).GetChild(0);
        var names = part.name;
        for (int i = 0; i < 3; i++)
        {
            // Each step passes through the part's Mount to the next part; three steps reach
            // spinner, ring and element.
            part = part.GetChild(0).GetChild(0);
            names += " > " + part.name;
        }
        return names;
    }

    // The player's top 20 units from the arena's centre, then the fight's set-up calls Init.
    public static (CameraController, BladeController) Fight()
    {
        // Arena and Blades sit at the origin, so the top's world position is (20, 0, 0).
        Manager()._Arena = Make("Arena");
        var player = Add<BladeController>("Top", Make("Blades"));
        player.transform.localPosition = new Vector3(20, 0, 0);
        var camera = Add<CameraController>("Camera", null);
        camera.transform.position = new Vector3(0, 30, -25);
        camera.Init();
        return (camera, player);
    }

    public static void Frames(CameraController camera, int count)
    {
        Time.deltaTime = 0.02f;
        for (int i = 0; i < count; i++)
            camera.gameObject.SendMessage("Update");
    }
}
