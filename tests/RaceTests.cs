using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : Game
{
    [Fact]
    public void RaceStartShowsOnlyTheSelectedLevelAndBikeWithResetLives()
    {
        PlayerPrefs.SetInt("characterselected", 1);
        PlayerPrefs.SetInt("lifesremaining", 5);
        Race race = LoadRace(2);

        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(race.levels, l => l.activeInHierarchy));
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(race.bikes, b => b.activeInHierarchy));
        // Lives are reset to two at every start, whatever was saved, while the label reads 1.
        Assert.Equal(2, PlayerPrefs.GetInt("lifesremaining"));
        Assert.Equal("1", race.lives.text);
    }

    [Fact]
    public void CountdownRunsOutIntoGameOver()
    {
        Race race = LoadRace();
        // 0.3 s into the race the countdown reads 1:59.
        Assert.Equal("1:59", race.countdown.text);
        race.timer.timeLeft = 61f;
        Scenes.Play(0.02f);
        // 60.98 s left shows as 1:00, so seconds are rounded down.
        Assert.Equal("1:00", race.countdown.text);

        race.timer.timeLeft = 0.5f;
        // The interstitial shows once, not on every frame past zero.
        int shown = Logged("interstitial shown", () => Scenes.Play(1f));
        Assert.Equal(1, shown);
        Assert.Equal("0:00", race.countdown.text);
        Assert.False(race.controls.activeInHierarchy);
        Assert.True(race.gameOver.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CrashCostsALifeRespawnsAndTheLastOneEndsTheGame()
    {
        Race race = LoadRace();
        PassCheckpoint(race);
        // The first crash takes the stored lives from 2 to 1, and the label stays at 1.
        Hit(race, race.ground);
        Assert.Equal("1", race.lives.text);
        Assert.Equal(1, PlayerPrefs.GetInt("lifesremaining"));
        Assert.False(race.timer.once);
        Scenes.Play(0.02f);
        // The respawn, one frame later, puts the bike back at the checkpoint, x = 50.
        Assert.Equal(50, race.bike.transform.position.x);

        Hit(race, race.ground);
        Assert.Equal("0", race.lives.text);
        Assert.True(race.adOffer.activeInHierarchy);
        Assert.False(race.controls.activeInHierarchy);
        // The last crash plays at 0.4 time scale and offers the ad.
        Assert.Equal(0.4f, Time.timeScale);
        // The game over panel comes between 3.7 and 3.8 s later, and time is back to 1 by 9 s.
        Scenes.Play(3.7f);
        Assert.False(race.gameOver.activeInHierarchy);
        Scenes.Play(0.1f);
        Assert.True(race.gameOver.activeInHierarchy);
        Scenes.Play(5.1f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OnlyCountedCrashesCostLivesAndOnlyZeroEndsTheGame()
    {
        Race race = LoadRace();
        // Touching the checkpoint costs nothing, so the count stays at its starting 2.
        Hit(race, race.checkpoint);
        Assert.Equal(2, race.trigger.CrashedNumberOfTimes);
        Hit(race, race.ground);
        // A second hit in the same frame is not counted.
        Hit(race, race.ground);
        Assert.Equal(1, race.trigger.CrashedNumberOfTimes);

        Scenes.Play(0.02f);
        // From 0 a crash goes to -1, so only reaching exactly 0 ends the game.
        race.trigger.CrashedNumberOfTimes = 0;
        Hit(race, race.ground);
        Assert.Equal(-1, race.trigger.CrashedNumberOfTimes);
        Assert.False(race.adOffer.activeInHierarchy);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FinishCompletesTheLevelWithStarsAndPrize()
    {
        PlayerPrefs.SetInt("LevelReached", 19);
        PlayerPrefs.SetInt("MoneyPrize", 300);
        Race race = LoadRace(19);
        // Index 19 is level 20. Finishing unlocks 20, saves three stars and adds the 2000 prize to
        // the 300 held.
        Hit(race, race.finish);
        Assert.True(race.bike.rearWheel.freezeRotation);
        // The complete panel waits between 1.9 and 2.1 s.
        Scenes.Play(1.9f);
        Assert.False(race.levelComplete.activeInHierarchy);
        Scenes.Play(0.2f);

        Assert.True(race.levelComplete.activeInHierarchy);
        Assert.Equal(20, PlayerPrefs.GetInt("LevelReached"));
        Assert.Equal(3, PlayerPrefs.GetInt("Star20"));
        Assert.Equal(20, PlayerPrefs.GetInt("SavedLevel20"));
        Assert.Equal(1f, race.star.fillAmount);
        Assert.Equal("2000", race.prize.text);
        Assert.Equal("20", race.levelNumber.text);
        Assert.Equal(2300, PlayerPrefs.GetInt("MoneyPrize"));
    }

    [Fact]
    public void StarBandsGiveTheHigherRatingOnTheirEdges()
    {
        Race race = LoadRace();
        // With a 100 s start, 34 s left gives one star (fill 0.32), 35 s gives two (0.66), and 70
        // s and up give three.
        race.trigger.StartTime = 100;
        int[] ratings = new int[4];
        float[] fills = new float[4];
        float[] left = { 34, 35, 70, 100 };
        for (int i = 0; i < left.Length; i++)
        {
            race.timer.timeLeft = left[i];
            race.trigger.starearned();
            Scenes.Play(0.02f);
            ratings[i] = race.trigger.Ratingint;
            fills[i] = race.star.fillAmount;
        }
        Assert.Equal(new[] { 1, 2, 3, 3 }, ratings);
        Assert.Equal(new[] { 0.32f, 0.66f, 1f, 1f }, fills);
    }

    [Fact]
    public void PrizeGrowsByFifthsOfTheTimeLeft()
    {
        Race race = LoadRace();
        // With once off and firstTime re-armed each round, every pass pays a prize.
        race.timer.once = false;
        race.levelComplete.SetActive(true);
        int[] prizes = new int[5];
        float[] left = { 10, 30, 50, 80, 110 };
        for (int i = 0; i < left.Length; i++)
        {
            race.timer.timeLeft = left[i];
            race.timer.firstTime = true;
            Scenes.Play(0.02f);
            prizes[i] = race.timer.PrizeShow;
        }
        // 10 s left pays 1200, and each later case adds 200 up to 2000. The five together sum to
        // 8000.
        Assert.Equal(new[] { 1200, 1400, 1600, 1800, 2000 }, prizes);
        Assert.Equal(8000, PlayerPrefs.GetInt("MoneyPrize"));
    }

    [Fact]
    public void ReplayingAnEarlierLevelLeavesLevelReached()
    {
        PlayerPrefs.SetInt("LevelReached", 2);
        // Level index 0 saves as SavedLevel1 but cannot lower LevelReached.
        Race race = LoadRace(0);
        Hit(race, race.finish);
        Scenes.Play(2.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelReached"));
        Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel1"));
    }

    [Fact]
    public void WatchingTheAdGivesTwoLivesBackAtTheCheckpoint()
    {
        Race race = LoadRace();
        PassCheckpoint(race);
        CrashTwice(race);
        Scenes.Play(4f);

        // The first try finds ads not initialized, so it says so, initializes them and keeps the
        // offer open.
        race.ads.adLifes();
        Assert.True(race.adNotAvailable.activeInHierarchy);
        Assert.True(Advertisement.isInitialized);
        Assert.True(race.adOffer.activeInHierarchy);
        // On the second try two lives come back at the checkpoint, x = 50, and the crash flag is
        // cleared.
        race.ads.adLifes();
        Assert.False(race.adOffer.activeInHierarchy);
        Assert.False(race.gameOver.activeInHierarchy);
        Assert.True(race.controls.activeInHierarchy);
        Assert.Equal(2, PlayerPrefs.GetInt("lifesremaining"));
        Assert.Equal(50, race.bike.transform.position.x);
        Assert.False(Motorcycle_Controller.crash);
    }

    [Fact]
    public void AdThatFailsOrIsSkippedGivesNothing()
    {
        Race race = LoadRace();
        CrashTwice(race);
        // A skipped ad neither shows the load panel nor gives lives.
        race.ads.gameObject.SendMessage("HandleShowResult", ShowResult.Skipped);
        Assert.False(race.loadPanel.activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("lifesremaining"));
        Assert.True(race.adOffer.activeInHierarchy);

        // Without initialized ads, the restart ad stops time, and its notice hides after about 2 s
        // with no reload.
        race.ads.ShowRewardedVideo2();
        Assert.Equal(0, Time.timeScale);
        Assert.True(race.adNotAvailable.activeInHierarchy);
        Scenes.Play(1.9f);
        Assert.True(race.adNotAvailable.activeInHierarchy);
        Scenes.Play(0.2f);
        Assert.False(race.adNotAvailable.activeInHierarchy);
        Assert.Equal("scene2", SceneManager.GetActiveScene().name);
        Assert.Same(race, Race.current);
    }

    [Fact]
    public void WatchingTheRestartAdReloadsTheRace()
    {
        Race race = LoadRace();
        // Initialized first, so the restart ad reloads the race on the next frame.
        Advertisement.Initialize("example-game");
        race.ads.ShowRewardedVideo2();
        Host.Step(0.02f);
        Assert.NotSame(race, Race.current);
        // The old scene's trigger is destroyed, so it tests false.
        Assert.False(race.trigger);
        Assert.Equal("scene2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DecliningTheAdPlaysTheCrashAndEndsTheGame()
    {
        Race race = LoadRace();
        // On mobile, declining plays the crash sound, drops touch input and slows time.
        race.bike.forMobile = true;
        PassCheckpoint(race);
        CrashTwice(race);
        // 9 s after the crash, time is back to 1 before the decline.
        Scenes.Play(9f);
        Assert.Equal(1, Time.timeScale);

        race.ads.noUnityAd();
        Assert.True(race.trigger.GetComponent<AudioSource>().isPlaying);
        Assert.False(race.bike.acceptTouch);
        Assert.Equal(0.4f, Time.timeScale);
    }

    [Fact]
    public void DecliningOffMobileEndsTheGameOnlyBeforeTheCheckpoint()
    {
        Race race = LoadRace();
        PassCheckpoint(race);
        CrashTwice(race);
        Scenes.Play(9f);
        // Off mobile and after the checkpoint, declining leaves time at 1.
        race.ads.noUnityAd();
        Assert.Equal(1, Time.timeScale);

        race = LoadRace();
        CrashTwice(race);
        Scenes.Play(9f);
        // Blanked so that the decline's own write of "0" shows.
        race.lives.text = "";
        race.ads.noUnityAd();
        Assert.Equal("0", race.lives.text);
        Assert.Equal(0.4f, Time.timeScale);
    }
}
