/*
 * Runs the game's Heyzap ads: it starts the SDK, shows a bottom banner, spaces interstitials out
 * with a timer flag and sends rewarded-video results to a pending reward. Awake stores the
 * instance in a static field so other code can call it. showAd only shows an interstitial while
 * timeCheck is true; timeCheckStart clears that flag and a delayed Invoke sets it again. Rewarded
 * flows store a callback in adSuccess before showing, and the rewarded listener runs it on
 * completion or drops it when the ad is incomplete.
 */
using System;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdManager : MonoBehaviour
{
    [HideInInspector]
    public static AdManager current;
    /// <summary>
    /// Never assigned here, so it stays 0 and the cooldown after a rewarded ad ends on the next
    /// frame.
    /// </summary>
    private int afterIncentivizedDelayForIncentivized;
    [HideInInspector]
    public bool showAds = true;


    private int gameStartCounter;
    /// <summary>
    /// Seconds after Start before the first interstitial may show.
    /// </summary>
    private int startGameDelayTime = 30;
    /// <summary>
    /// Seconds required between two interstitials.
    /// </summary>
    private int ad2adDelayTime = 30;

    public bool timeCheck;

    private void Awake()
    {
        current = this;
    }

    /// <summary>
    /// Pending reward for the rewarded ad in flight; when it is null, a completed ad grants the
    /// default bonus instead.
    /// </summary>
    private Action adSuccess;
    public DateTime lastAdWatchDateTime;

    void Start()
    {
        //Heyzap: Start Init
        HeyzapAds.Start(
            "YOUR_HEYZAP_PUBLISHER_ID",
            HeyzapAds.FLAG_NO_OPTIONS);

        //Heyzap: Time Cooldown init
        timeCheckStart(startGameDelayTime);

        //Heyzap: Listeners
        HZIncentivizedAd.AdDisplayListener listenerIncentivizedAd = (string adState, string adTag) => {
            // A completed ad runs the pending reward, while an incomplete one discards it so it
            // cannot fire after a later ad.
            if (adState.Equals("incentivized_result_complete"))
            {
                onIncentivizedAdSuccess();
        }
         if (adState.Equals("incentivized_result_incomplete"))
            {
                // The user did not watch the ad
                adSuccess = null;
            }
	            if (adState.Equals("available")) {
                
        }
        };
        HZInterstitialAd.AdDisplayListener listenerInterstitialAd = (string adState, string adTag) => {
            if (adState.Equals("show")) {
                
            }
	            if (adState.Equals("hide")) {
                
            }
	            if (adState.Equals("click")) {
                
            }
	            if (adState.Equals("failed")) {
                
            }
	            if (adState.Equals("available")) {
                
            }
	            if (adState.Equals("fetch_failed")) {
                
            }
	            if (adState.Equals("audio_starting")) {
                
            }
	            if (adState.Equals("audio_finished")) {
                
            }
	        };
        HZInterstitialAd.SetDisplayListener(listenerInterstitialAd);
        HZIncentivizedAd.SetDisplayListener(listenerIncentivizedAd);

        //Heyzap: Incentivized Ad Init
        fetchIncentivizedAd();
        
        // MaxValue marks that no continue ad has been watched yet.
        lastAdWatchDateTime = DateTime.MaxValue;

        //Heyzap: Show banner
        showBanner();
    }

    public void onGameStart()
    {
    }


    public void timeCheckStart(int delayTime)
    {
        timeCheck = false;
        // Cancelling first restarts the countdown instead of stacking timers: calls with 30 at t=0
        // and t=10 reopen interstitials at t=40, not t=30.
        CancelInvoke("timeCheckActivate");
        Invoke("timeCheckActivate", delayTime);
    }

    private void timeCheckActivate()
    {
        timeCheck = true;
    }

    private void timeCheckActivateForIncentivized()
    {
    }

    /// <summary>
    /// This function shows an interstitial ad once the cooldown has passed
    /// </summary>
    public void showAd()
    {
        if (timeCheck)
        {
            HZInterstitialAd.Show();
            // Restarting the cooldown right after showing keeps interstitials at least
            // ad2adDelayTime seconds apart.
            timeCheckStart(ad2adDelayTime);
        }
    }

    /// <summary>
    /// Any time you wish you can fetch an ad, usually when you receive a Hide or Click event
    /// </summary>
    public void fetchIncentivizedAd()
    {
        if (!HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Fetch();
        }
    }

    public bool isIncentivizedAvailable()
    {
        return HZIncentivizedAd.IsAvailable();
    }

    /// <summary>
    /// Shows Incentivized Ad
    /// </summary>
    public void showIncentivizedAd()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
        else
        {
            // With no ad to show, the pending reward is cleared so a later, unrelated ad cannot
            // grant it.
            adSuccess = null;
        }
    }

    /// <summary>
    /// This function is called when incentivized ad is finished successfuly.
    /// It runs the pending reward, or gives a bonus to the player
    /// </summary>
    public void onIncentivizedAdSuccess()
    {
        timeCheckStart(afterIncentivizedDelayForIncentivized);
        if (adSuccess != null)
        {
            adSuccess();
            // Clearing after the call limits each completed ad to one reward.
            adSuccess = null;
        }
        else
        {
            GameManager.instance.giveBonus();
        }
        // Fetching again after each completion keeps a rewarded ad ready for the next request.
        HZIncentivizedAd.Fetch();
    }

    public void ShowIncentivizedAdForContinue()
    {
        // The revive waits until the rewarded ad completes, and the timestamp records when the
        // continue was earned.
        adSuccess = () =>
        {
            lastAdWatchDateTime = DateTime.Now;
            GameManager.instance.revive();
        };
        showIncentivizedAd();
    }

    public void TestHeyzap()
    {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }

    public void showBanner() {
        Heyzap.HZBannerShowOptions options = new Heyzap.HZBannerShowOptions { Position = "bottom" };
        Heyzap.HZBannerAd.ShowWithOptions(options);
    }
}
