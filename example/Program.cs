using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays one session as a player would, through the scripts as Unity joins them, and prints what
/// the screen shows at each step (lines starting with "> "; the rest is the scripts' own log).
/// </summary>
public static class Program
{
    static void Show(string what)
    {
        System.Console.WriteLine("> " + what);
    }

    public static void Main()
    {
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Main Menu");
        Host.Step(0.02f);
        Scenes.Play(0.1f);
        Shop shop = Shop.current;
        Show("shop: " + shop.wallet.text);
        shop.list.toggle_right();
        shop.list.Buy();
        Scenes.Play(0.1f);
        Show("bike 2 costs " + shop.price.text + "; Buy -> not enough cash shown: " + shop.notEnoughCash.activeInHierarchy);
        shop.list.toggle_left();
        shop.list.change_scene("Leve Selection");
        shop.loadingMenu.SetActive(true);
        Scenes.Play(1f);
        Show("loading: slider " + shop.loader.slider.value.ToString("0.00"));
        Scenes.Play(2.5f);
        Show("scene " + SceneManager.GetActiveScene().name + ": level 1 picked");
        PlayerPrefs.SetInt("Level Selected", 0);
        SceneManager.LoadScene("scene2");
        Scenes.Play(0.5f);

        Race race = Race.current;
        Show("race: level 1 active " + race.levels[0].activeInHierarchy + ", lives " + race.lives.text + ", time " + race.countdown.text);
        race.bike.transform.position = race.checkpoint.transform.position;
        race.checkpoint.gameObject.SendMessage("OnTriggerEnter", race.rider);
        race.bike.transform.position = new Vector3(80, 0, 0);
        Show("checkpoint passed at x " + Checkpoint.lastPoint.position.x);
        race.trigger.gameObject.SendMessage("OnTriggerEnter", race.ground);
        Scenes.Play(0.1f);
        Show("crash: lives " + race.lives.text + ", bike back at x " + race.bike.transform.position.x);
        race.bike.transform.position = new Vector3(90, 0, 0);
        race.trigger.gameObject.SendMessage("OnTriggerEnter", race.ground);
        Show("crash: lives " + race.lives.text + ", ad offer shown " + race.adOffer.activeInHierarchy + ", slow motion " + Time.timeScale);
        Scenes.Play(4f);
        Show("game over panel shown " + race.gameOver.activeInHierarchy);

        race.ads.adLifes();
        Show("watch the ad: ad not available shown " + race.adNotAvailable.activeInHierarchy);
        Scenes.Play(2.1f);
        race.ads.adLifes();
        Scenes.Play(0.1f);
        Show("watch the ad: lives " + PlayerPrefs.GetInt("lifesremaining") + ", offer shown " + race.adOffer.activeInHierarchy
            + ", bike back at x " + race.bike.transform.position.x);

        race.bike.transform.position = race.finish.transform.position;
        race.trigger.gameObject.SendMessage("OnTriggerEnter", race.finish);
        Scenes.Play(4f);
        Show("finish: level complete " + race.levelComplete.activeInHierarchy + ", level " + race.levelNumber.text + ", stars "
            + PlayerPrefs.GetInt("Star1") + " (fill " + race.star.fillAmount + "), prize " + race.prize.text + ", money " + PlayerPrefs.GetInt("MoneyPrize"));

        race.levelManager.home();
        Scenes.Play(3.1f);
        shop = Shop.current;
        Show("shop: " + shop.wallet.text);
        shop.list.toggle_right();
        shop.list.Buy();
        Show("Buy bike 2: bought shown " + shop.bought.activeInHierarchy + ", wallet " + shop.wallet.text + ", play shown " + shop.play.activeInHierarchy);
    }
}
