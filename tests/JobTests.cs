/*
 * Drives the ad and revive scripts through the stub engine and checks the static ad counters and
 * the game's state. Each test builds fresh objects and then advances the shared clock with
 * Time.Run. StartGame adds a new GameManager, so each test reads its own GameManager.instance. The
 * clock and the interstitial count are never reset, so timings and counts are checked relative to
 * where the test began.
 */
using System;
using Heyzap;
using TMPro;
using UnityEngine;
using Xunit;

// The stand-ins' clock and ad state are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static AdManager StartGame()
    {
        // These statics keep their values from earlier tests; clearing them means the first
        // asserts pass only if starting this AdManager sets them again.
        HZBannerAd.position = null;
        HZIncentivizedAd.available = false;
        new GameObject().AddComponent<GameManager>();
        return new GameObject().AddComponent<AdManager>();
    }

    [Fact]
    public void StartShowsBannerAndKeepsInterstitialsThirtySecondsApart()
    {
        AdManager ads = StartGame();
        Assert.Equal("bottom", HZBannerAd.position);
        Assert.True(ads.isIncentivizedAvailable());
        // The shown count carries over from earlier tests, so it is read here and later checks
        // compare against it.
        int shown = HZInterstitialAd.shown;
        // 29.9 s is 1495 frames, just short of 30 s. The next 0.2 s adds 10 frames, which makes
        // 30.1 s.
        Time.Run(29.9f);
        ads.showAd();
        Assert.Equal(shown, HZInterstitialAd.shown);
        Time.Run(0.2f);
        ads.showAd();
        Assert.Equal(shown + 1, HZInterstitialAd.shown);
        Time.Run(29.9f);
        ads.showAd();
        Assert.Equal(shown + 1, HZInterstitialAd.shown);
    }

    [Fact]
    public void CompleteVideoGivesOneBonusAndEarlyCloseGivesNothing()
    {
        AdManager ads = StartGame();
        ads.showIncentivizedAd();
        Assert.Equal(1, GameManager.instance.bonus);
        Assert.True(ads.isIncentivizedAvailable());
        // With the flag set, the stub's Show reports an incomplete result for this one video only.
        HZIncentivizedAd.closeEarly = true;
        ads.showIncentivizedAd();
        Assert.Equal(1, GameManager.instance.bonus);
    }

    [Fact]
    public void ContinueRevivesOnceThenVideosGiveBonus()
    {
        AdManager ads = StartGame();
        GameManager game = GameManager.instance;
        game.state = GameState.end;
        ads.ShowIncentivizedAdForContinue();
        Assert.Equal(GameState.ingame, game.state);
        Assert.NotEqual(DateTime.MaxValue, ads.lastAdWatchDateTime);
        Assert.Equal(0, game.bonus);
        game.state = GameState.end;
        ads.showIncentivizedAd();
        Assert.Equal(GameState.end, game.state);
        Assert.Equal(1, game.bonus);
        // Show clears closeEarly, so the flag spoils only one video per pass. The final count of 3
        // therefore expects one bonus from each pass and no revive in either.
        foreach (bool loaded in new[] { false, true })
        {
            HZIncentivizedAd.available = loaded;
            HZIncentivizedAd.closeEarly = loaded;
            ads.ShowIncentivizedAdForContinue();
            ads.fetchIncentivizedAd();
            ads.showIncentivizedAd();
        }
        Assert.Equal(GameState.end, game.state);
        Assert.Equal(3, game.bonus);
    }

    [Fact]
    public void ReviveButtonCountsDownThenHides()
    {
        GameObject button = new GameObject();
        button.SetActive(false);
        TextMeshProUGUI label = new GameObject().AddComponent<TextMeshProUGUI>();
        button.AddComponent<ReviveButtonScript>().text = label.gameObject;
        button.SetActive(true);
        Assert.Equal("5", label.text);
        // 1.1 s is 55 frames. After the next 5 s the total is 6.1 s, and the last 0.5 s brings it
        // to 6.6 s, by which time the button is expected to be hidden.
        Time.Run(1.1f);
        Assert.Equal("4", label.text);
        Time.Run(5f);
        Assert.Equal("0", label.text);
        Assert.True(button.activeSelf);
        Time.Run(0.5f);
        Assert.False(button.activeSelf);
    }
}
