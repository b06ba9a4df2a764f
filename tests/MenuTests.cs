using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void EscapePausesTheRaceAndRestartReloadsIt()
    {
        Race race = LoadRace();
        // Held before the pause, so the assert below shows that pausing releases it.
        CrossPlatformInputManager.SetButtonDown("Accelerate");
        Host.Press(KeyCode.Escape);
        Scenes.Play(0.02f);
        Assert.False(CrossPlatformInputManager.GetButton("Accelerate"));
        Assert.True(race.quitMenu.activeInHierarchy);
        Assert.False(race.controls.activeInHierarchy);
        Assert.False(race.pauseButton.activeInHierarchy);
        Assert.False(race.timePanel.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);

        race.menu.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(race.controls.activeInHierarchy);
        Assert.True(race.timePanel.activeInHierarchy);

        // Zero lives, to show that restart gives two back.
        PlayerPrefs.SetInt("lifesremaining", 0);
        race.menu.restart();
        // One step is not enough here, since the new race appears only within the next 0.04 s.
        Host.Step(0.02f);
        Assert.Same(race, Race.current);
        Scenes.Play(0.04f);
        Assert.NotSame(race, Race.current);
        Assert.Equal(2, PlayerPrefs.GetInt("lifesremaining"));
    }

    [Fact]
    public void ResumeKeepsTheControlsOffWhileAnEndPanelShows()
    {
        Race race = LoadRace();
        Host.Press(KeyCode.Escape);
        Scenes.Play(0.02f);
        // An end panel open behind the pause menu keeps the controls hidden after Resume.
        race.gameOver.SetActive(true);
        race.menu.Resume();
        Assert.True(race.lifePanel.activeInHierarchy);
        Assert.False(race.controls.activeInHierarchy);
    }

    [Fact]
    public void PauseMenuButtons()
    {
        Race race = LoadRace();
        race.menu.ShowUnityAd();
        // Showing the ad stores 2 and declining stores 1.
        Assert.Equal(2, PlayerPrefs.GetInt("UnityAd"));
        race.menu.NoUnityAd();
        Assert.Equal(1, PlayerPrefs.GetInt("UnityAd"));
        race.menu.pause();
        Assert.Equal(0, Time.timeScale);
        race.menu.Quit();
        Assert.True(Application.quitRequested);

        // Time scale is back to 1 at once, and the menu scene follows within 0.04 s.
        race.menu.fadingmenu();
        Assert.Equal(1, Time.timeScale);
        Scenes.Play(0.04f);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelButtons()
    {
        Race race = LoadRace(1);
        // Goes from level 1 to 2, so the restart below shows levels[2].
        race.levelManager.nextlevel();
        Assert.Equal(2, PlayerPrefs.GetInt("Level Selected"));
        race.levelManager.pause();
        Assert.Equal(0, Time.timeScale);
        race.levelManager.Resume();
        Assert.Equal(1, Time.timeScale);
        race.levelManager.quit();
        Assert.True(Application.quitRequested);

        race.levelManager.restartScene();
        Host.Step(0.02f);
        Assert.NotSame(race, Race.current);
        Assert.True(Race.current.levels[2].activeInHierarchy);

        Scenes.Play(0.02f);
        Race.current.levelManager.pause();
        Race.current.levelManager.home();
        // Even from the pause, home loads the menu between 2.9 and 3.1 s later.
        Scenes.Play(2.9f);
        Assert.Equal("scene2", SceneManager.GetActiveScene().name);
        Scenes.Play(0.2f);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RaceMenuQuitsOnlyWithEscapeAndResumes()
    {
        LoadRace();
        game_manager menu = GameObject.Find("game manager").GetComponent<game_manager>();
        // Ignored until Escape has been pressed.
        menu.quit();
        Assert.False(Application.quitRequested);
        Host.Press(KeyCode.Escape);
        Host.Step(0.02f);
        menu.quit();
        Assert.True(Application.quitRequested);

        Time.timeScale = 0;
        menu.RESUME();
        Assert.Equal(1, Time.timeScale);
        // Cleared so that only QUITT's own request is seen.
        Application.quitRequested = false;
        menu.QUITT();
        Assert.True(Application.quitRequested);
    }
}
