/*
 * Shows rewarded video ads through Unity's Advertisement API and reacts to how they end.
 * ShowRewardedVideo, also reached through adLifes, rewards through the tagged BodyTrigger on
 * completion. ShowRewardedVideo2 reloads the active scene on completion. When a video fails, both
 * paths show a notice for two real-time seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections;

public class UnityAds : MonoBehaviour
{

    public string unityId;
    public GameObject AdnotText;
    public GameObject loadPnl;
    public GameObject unityAdPnl;
    public GameObject pausePnl;
    public BodyTrigger bodyTrigger;

    // Use this for initialization
    void Awake()
    {
        if (unityId == string.Empty) {
            Debug.LogError("Unity Id Not Set");
        }
    }
    void Start()
    {
        // Time.timeScale is global and carries over when a scene loads, so it is set back to 1
        // here after HandleShowResult2's failure path set it to 0.
        Time.timeScale = 1;
        AdnotText.SetActive(false);
        // The scene needs an object tagged "bodytrigger" with a BodyTrigger component, or this
        // line throws.
        bodyTrigger = GameObject.FindGameObjectWithTag("bodytrigger").GetComponent<BodyTrigger>();
    }

    void Update()
    {
    }


    public void ShowRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    public void ShowRewardedVideo2()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult2;
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result)
    {
        // The loading panel is switched on first, then switched off again in each of the three
        // handled outcomes.
        loadPnl.SetActive(true);
        if (result == ShowResult.Finished)
        {
            unityAdPnl.SetActive(false);
            bodyTrigger.AdCalled();
            if (AdmobAds_Custom.instance) {AdmobAds_Custom.instance.RequestInterstitial (false);}

            loadPnl.SetActive(false);
            Debug.Log("Video completed - Offer a reward to the player");

            // Reward the user for watching the ad to completion.
        }
        else if (result == ShowResult.Skipped)
        {
            loadPnl.SetActive(false);
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

            // Do not reward the user for skipping the ad.
        }
        else if (result == ShowResult.Failed)
        {
            loadPnl.SetActive(false);
            AdnotText.SetActive(true);
            StartCoroutine(AdNotAvailable());
            Debug.LogError("Video failed to show");
            // After a failure, the service is initialized again with unityId if it is not yet
            // initialized.
            if (!Advertisement.isInitialized)
            {
                Advertisement.Initialize(unityId);
            }
        }
    }

    void HandleShowResult2(ShowResult result)
    {

        if (result == ShowResult.Finished)
        {
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			
            Debug.Log("Video completed - Offer a reward to the player");

            // Reward the user for watching the ad to completion.
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

            // Do not reward the user for skipping the ad.
        }
        else if (result == ShowResult.Failed)
        {
            // Unlike HandleShowResult, this failure path freezes game time.
            Time.timeScale = 0;
            loadPnl.SetActive(false);
            AdnotText.SetActive(true);
            StartCoroutine(AdNotAvailable());
            Debug.LogError("Video failed to show");
        }
    }

    private IEnumerator AdNotAvailable()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the notice still hides after two
        // seconds even when the scale is 0.
        yield return new WaitForSecondsRealtime(2f);
        AdnotText.SetActive(false);
    }

    public void adLifes()
    {
        ShowRewardedVideo();
    }

    public void noUnityAd()
    {
        bodyTrigger.adSkipped();
    }
}
