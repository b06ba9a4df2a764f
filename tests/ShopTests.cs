/*
 * Drives the shop scene through the list controller that LoadShop returns, then checks the visible
 * objects, the label texts and the saved PlayerPrefs after each step. Money and the saved bike are
 * seeded before LoadShop, and the labels read right after loading already show them. Time moves
 * only through Scenes.Play and the Host calls, so each timed notice is checked before and after a
 * wait just past two seconds, and a key press is checked only after a frame has run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : Game
{
    [Fact]
    public void BuyingABikeAndStartingARace()
    {
        PlayerPrefs.SetInt("MoneyPrize", 2000);
        Shop shop = LoadShop();
        Assert.Equal("Money: $2000", shop.wallet.text);
        // Moving right goes from bike 0 to bike 1, which starts locked at a price of 1500, so buy
        // and locked show while play stays hidden.
        shop.list.toggle_right();
        Assert.Equal("1500", shop.price.text);
        Assert.True(shop.buy.activeInHierarchy);
        Assert.True(shop.locked.activeInHierarchy);
        Assert.False(shop.play.activeInHierarchy);

        // 2000 - 1500 = 500: the wallet text and the saved MoneyPrize must both drop, bike 1 must
        // unlock, and the bought notice must replace the buy button.
        shop.list.Buy();
        Assert.Equal("500", shop.wallet.text);
        Assert.Equal(500, PlayerPrefs.GetInt("MoneyPrize"));
        Assert.False(shop.list.checkifcarlocked(1));
        Assert.True(shop.play.activeInHierarchy);
        Assert.False(shop.buy.activeInHierarchy);
        Assert.True(shop.bought.activeInHierarchy);
        // 2.1 s is just past the notice's two seconds; the notice hides by itself, with no call to
        // close it.
        Scenes.Play(2.1f);
        Assert.False(shop.bought.activeInHierarchy);

        // change_scene saves the shown bike and two lives, and only sets loading.scenetoload
        // instead of switching scenes; the scene name is compared exactly as it is spelled.
        shop.list.change_scene("Leve Selection");
        Assert.Equal(1, PlayerPrefs.GetInt("characterselected"));
        Assert.Equal(2, PlayerPrefs.GetInt("lifesremaining"));
        Assert.Equal("Leve Selection", loading.scenetoload);
        shop.list.home();
        Assert.Equal("Main Menu", loading.scenetoload);
        shop.list.firstscene();
        Assert.Equal("First Scene", loading.scenetoload);
    }

    [Fact]
    public void SavedBikeShowsAndTheListWrapsBothWays()
    {
        PlayerPrefs.SetInt("characterselected", 2);
        Shop shop = LoadShop();
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(shop.bikes, b => b.activeInHierarchy));
        // Right from the last bike wraps to bike 0, which needs no purchase, so play shows and the
        // price panel hides.
        shop.list.toggle_right();
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(shop.bikes, b => b.activeInHierarchy));
        Assert.True(shop.play.activeInHierarchy);
        Assert.False(shop.pricePanel.activeInHierarchy);
        // Left from bike 0 wraps back to bike 2, whose price is 3000.
        shop.list.toggle_left();
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(shop.bikes, b => b.activeInHierarchy));
        Assert.Equal("3000", shop.price.text);
    }

    [Fact]
    public void BuyWithTooLittleMoneySaysSoForTwoSeconds()
    {
        // 1499 is one short of bike 1's price of 1500.
        PlayerPrefs.SetInt("MoneyPrize", 1499);
        Shop shop = LoadShop();
        shop.list.toggle_right();
        // A failed buy shows the warning but leaves both the saved money and the lock unchanged.
        shop.list.Buy();
        Assert.True(shop.notEnoughCash.activeInHierarchy);
        Assert.Equal(1499, PlayerPrefs.GetInt("MoneyPrize"));
        Assert.True(shop.list.checkifcarlocked(1));
        Scenes.Play(2.1f);
        Assert.False(shop.notEnoughCash.activeInHierarchy);
    }

    [Fact]
    public void EscapeOpensTheQuitMenuUnlessLoading()
    {
        Shop shop = LoadShop();
        Host.Press(KeyCode.Escape);
        Scenes.Play(0.02f);
        Assert.True(shop.quitMenu.activeInHierarchy);
        Assert.False(shop.bikes[0].activeInHierarchy);
        // The quit menu pauses the game with timeScale 0 and hides the bikes; Resumegame must
        // restore both.
        Assert.Equal(0, Time.timeScale);
        shop.list.Resumegame();
        Assert.False(shop.quitMenu.activeInHierarchy);
        Assert.True(shop.bikes[0].activeInHierarchy);
        Assert.Equal(1, Time.timeScale);
        shop.list.quit();
        Assert.True(Application.quitRequested);

        // While the loading menu is active, Escape must not open the quit menu, so the bikes stay
        // visible.
        loading.scenetoload = "Main Menu";
        shop.loadingMenu.SetActive(true);
        Host.Press(KeyCode.Escape);
        Scenes.Play(0.02f);
        Assert.True(shop.bikes[0].activeInHierarchy);
    }

    [Fact]
    public void LoadingScreenFillsInTwoSecondsAndLoadsAfterThree()
    {
        Shop shop = LoadShop();
        loading.scenetoload = "scene2";
        shop.loadingMenu.SetActive(true);
        Host.Run(1f, 0.25f);
        // Half of the bar after the first second and full after the second.
        Assert.Equal(0.5f, shop.loader.slider.value);
        Host.Run(1f, 0.25f);
        Assert.Equal(1f, shop.loader.slider.value);
        Host.Run(1f, 0.25f);
        // After three seconds the scene has not changed yet; LoadScene only sets
        // Host.pendingScene, so the switch shows one step later, and the loader clears
        // scenetoload.
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Host.Step(0.25f);
        Assert.Equal("scene2", SceneManager.GetActiveScene().name);
        Assert.Null(loading.scenetoload);
    }

    [Fact]
    public void PanelsFollowTheActiveBike()
    {
        PlayerPrefs.SetInt("MoneyPrize", 700);
        Shop shop = LoadShop();
        // This label shows the bare amount, unlike the wallet's "Money: $" text.
        Assert.Equal("700", shop.money.text);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(shop.panels, p => p.activeInHierarchy));
        shop.list.toggle_right();
        // change is called after the toggle so that the panel of bike 1 becomes the only one
        // shown.
        shop.bikePanels.change();
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(shop.panels, p => p.activeInHierarchy));
    }
}
