using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTests
{
    [Fact]
    public void SliderFillsInTwoSecondsAndTheTargetLoadsAfterThree()
    {
        Host.Reset();
        GameObject screen = new GameObject("loading");
        screen.SetActive(false);
        loading load = screen.AddComponent<loading>();
        load.slider = screen.AddComponent<Slider>();
        screen.SetActive(true);
        loading.scenetoload = "Leve Selection";

        Host.Run(1f, 0.25f);
        Assert.Equal(0.5f, load.slider.value);
        Host.Run(1f, 0.25f);
        Assert.Equal(1f, load.slider.value);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Host.Run(1.25f, 0.25f);
        Assert.Equal("Leve Selection", SceneManager.GetActiveScene().name);
        Assert.Null(loading.scenetoload);
    }
}
