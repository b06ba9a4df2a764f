using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what Unity's scene files hold: the objects, with the tags, names, children and
/// inspector fields that the scripts look up. Each scene is built under an inactive root that is
/// then turned on, so every Awake runs after the fields are set, as when Unity loads a scene.
/// </summary>
public static class Scenes
{
    static Transform root;

    public static void Register()
    {
        Host.scenes["scene2"] = () => new Race();
        Host.scenes["Main Menu"] = () => new Shop();
    }

    internal static void Begin(string scene)
    {
        root = new GameObject(scene).transform;
        root.gameObject.SetActive(false);
    }

    internal static void End()
    {
        root.gameObject.SetActive(true);
    }

    internal static GameObject Make(string name, string tag = "Untagged", Transform parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.SetParent(parent ? parent : root);
        g.SetActive(active);
        return g;
    }

    internal static T Add<T>(string name, string tag = "Untagged", Transform parent = null) where T : Component, new()
    {
        return Make(name, tag, parent).AddComponent<T>();
    }

    /// <summary>
    /// Runs frames as the engine does; the fade clip is the host's too: while the quit menu's
    /// Animator has "fade" set, the fade image turns opaque.
    /// </summary>
    public static void Play(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
        {
            Race race = Race.current;
            if (race != null && race.fadeAnimation && race.fadeAnimation.GetBool("fade"))
            {
                race.fade.color = new Color(0, 0, 0, 1);
            }
            Host.Step(0.02f);
        }
    }
}

/// <summary>
/// "scene2", the race: three levels, three bikes under one parent (each with its rider and body
/// trigger), the countdown, the menus and panels, the ads, a checkpoint, a finish and the ground.
/// </summary>
public class Race
{
    public static Race current;
    public GameObject[] levels = new GameObject[3];
    public GameObject[] bikes = new GameObject[3];
    public Motorcycle_Controller bike;
    public Collider rider, checkpoint, finish, ground;
    public BodyTrigger trigger;
    public timer timer;
    public quit menu;
    public UnityAds ads;
    public Level_manager levelManager;
    public GameObject controls, pauseButton, lifePanel, timePanel, loadPanel, gameOver, adOffer, levelComplete, quitMenu, adNotAvailable;
    public Text lives, countdown, prize, levelNumber;
    public Image star, fade;
    public Animator fadeAnimation;

    public Race()
    {
        current = this;
        Scenes.Begin("scene2");
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = Scenes.Make("level " + (i + 1));
        }
        levelManager = Scenes.Add<Level_manager>("level manager");
        levelManager.levels = levels;
        Scenes.Add<AdmobAds_Custom>("admob");
        game_manager bikeManager = Scenes.Add<game_manager>("game manager");
        Transform garage = Scenes.Make("bikes").transform;
        for (int i = 0; i < bikes.Length; i++)
        {
            bikes[i] = Bike("bike " + (i + 1), garage);
        }
        bikeManager.characterlist = bikes;

        controls = Scenes.Make("controls", "GameController");
        pauseButton = Scenes.Make("pause button", "PauseButton");
        lifePanel = Scenes.Make("life panel", "lifetext");
        lives = Scenes.Add<Text>("lives", "lifes", lifePanel.transform);
        timePanel = Scenes.Make("time panel", "timepanel");
        countdown = Scenes.Add<Text>("countdown", parent: timePanel.transform);
        loadPanel = Scenes.Make("loading panel", parent: Scenes.Make("load", "load").transform, active: false);
        Transform over = Scenes.Make("game over", "gameover").transform;
        gameOver = Scenes.Make("game over panel", parent: over, active: false);
        adOffer = Scenes.Make("ad offer panel", parent: over, active: false);
        Transform complete = Scenes.Make("level complete", "levelcomplete").transform;
        levelComplete = Scenes.Make("level complete panel", parent: complete, active: false);
        prize = Scenes.Add<Text>("prize", parent: levelComplete.transform);
        levelNumber = Scenes.Add<Text>("level number", parent: levelComplete.transform);
        star = Scenes.Add<Image>("goldenstar", parent: complete);
        Scenes.Add<GUIText>("win text");
        Scenes.Add<GUIText>("crash text");

        timer = Scenes.Add<timer>("timer", "timer");
        timer.countdownText = countdown;
        timer.MoneyText = prize;
        timer.levelno = levelNumber;
        timer.levelcomplete = levelComplete;
        timer.GameOverMenu = gameOver;

        quitMenu = Scenes.Make("quit menu", active: false);
        fadeAnimation = Scenes.Add<Animator>("fade", "fadeanimation");
        fade = fadeAnimation.gameObject.AddComponent<Image>();
        menu = Scenes.Add<quit>("quit", "quit");
        menu.quitmenu = quitMenu;
        menu.mobileControlls = controls;
        menu.mainmenu = pauseButton;
        menu.timer = timePanel;
        menu.lifepanel = lifePanel;
        menu.levelCmplt = levelComplete;
        menu.FailPnl = gameOver;
        menu.unnityPnl = adOffer;
        menu.black = fade;

        ads = Scenes.Add<UnityAds>("unity ads");
        ads.unityId = "example-game";
        ads.AdnotText = adNotAvailable = Scenes.Make("ad not available");
        ads.loadPnl = loadPanel;
        ads.unityAdPnl = adOffer;
        ads.pausePnl = quitMenu;

        checkpoint = Scenes.Add<Collider>("checkpoint", "Checkpoint");
        checkpoint.gameObject.AddComponent<Checkpoint>();
        checkpoint.transform.position = new Vector3(50, 2, 0);
        finish = Scenes.Add<Collider>("finish", "Finish");
        finish.transform.position = new Vector3(200, 0, 0);
        ground = Scenes.Add<Collider>("ground");
        Scenes.End();

        bike = GameObject.FindGameObjectWithTag("player").GetComponent<Motorcycle_Controller>();
        rider = bike.transform.GetChild(0).GetComponent<Collider>();
        trigger = GameObject.FindGameObjectWithTag("bodytrigger").GetComponent<BodyTrigger>();
    }

    static GameObject Bike(string name, Transform garage)
    {
        GameObject bike = Scenes.Make(name, "player", garage);
        Motorcycle_Controller controller = bike.AddComponent<Motorcycle_Controller>();
        Collider rider = Scenes.Add<Collider>("rider", "Player", bike.transform);
        Collider body = Scenes.Add<Collider>("body trigger", "bodytrigger", rider.transform);
        body.gameObject.AddComponent<BodyTrigger>();
        controller.rearWheel = Scenes.Add<Rigidbody>("rear wheel", parent: bike.transform);
        return bike;
    }
}

/// <summary>
/// "Main Menu", the bike shop: three bikes (the first free), their buttons and panels, and the
/// loading screen, which is off until Play turns it on.
/// </summary>
public class Shop
{
    public static Shop current;
    public GameObject[] bikes = new GameObject[3];
    public GameObject[] panels = new GameObject[3];
    public character_list list;
    public changepanel bikePanels;
    public loading loader;
    public GameObject quitMenu, loadingMenu, play, locked, buy, bought, pricePanel, notEnoughCash;
    public Text wallet, price, money;

    public Shop()
    {
        current = this;
        Scenes.Begin("Main Menu");
        Transform garage = Scenes.Make("bikes").transform;
        for (int i = 0; i < bikes.Length; i++)
        {
            bikes[i] = Scenes.Make("bike " + (i + 1), parent: garage);
            panels[i] = Scenes.Make("panel " + (i + 1), active: false);
        }
        quitMenu = Scenes.Make("quit menu", active: false);
        loadingMenu = Scenes.Make("loading menu", active: false);
        loader = Scenes.Add<loading>("loading", parent: loadingMenu.transform);
        loader.slider = loader.gameObject.AddComponent<Slider>();
        loader.quitmenu = quitMenu;
        play = Scenes.Make("play button");
        locked = Scenes.Make("locked");
        buy = Scenes.Make("buy button");
        bought = Scenes.Make("bike bought", active: false);
        pricePanel = Scenes.Make("price panel");
        price = Scenes.Add<Text>("price", parent: pricePanel.transform);
        notEnoughCash = Scenes.Make("not enough cash", active: false);
        wallet = Scenes.Add<Text>("wallet");
        money = Scenes.Add<Text>("money");

        list = Scenes.Add<character_list>("bike list");
        list.characterlist = bikes;
        list.carPrice = new int[] { 0, 1500, 3000 };
        list.quitmenu = quitMenu;
        list.loadinggmenu = loadingMenu;
        list.playbutton = play;
        list.locked = locked;
        list.buy = buy;
        list.wallet = wallet;
        list.carvalue = price;
        list.carvBoughttext = bought;
        list.pricePanel = pricePanel;
        list.notEnoughcash = notEnoughCash;

        bikePanels = Scenes.Add<changepanel>("bike panels");
        bikePanels.bike1 = bikes[0];
        bikePanels.bike2 = bikes[1];
        bikePanels.bike3 = bikes[2];
        bikePanels.panel1 = panels[0];
        bikePanels.panel2 = panels[1];
        bikePanels.panel3 = panels[2];
        bikePanels.money = money;
        Scenes.End();
    }
}
