// The start: does the Unity player's part. It builds the scene, then reads commands from standard input, one a line.
using System;
using System.Globalization;
using Heyzap;
using TMPro;
using UnityEngine;

// Components added to an active object get Awake, OnEnable and Start inside AddComponent, so
// GameManager.instance is set before the loop reads it.
new GameObject().AddComponent<GameManager>();
new GameObject().AddComponent<AdManager>();
GameObject button = new GameObject();
// The button is made inactive before its script is added, so the script gets no message until
// "lose" activates it, by which time its text field already holds the label.
button.SetActive(false);
TextMeshProUGUI label = new GameObject().AddComponent<TextMeshProUGUI>();
button.AddComponent<ReviveButtonScript>().text = label.gameObject;

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    AdManager ads = AdManager.current;
    switch (words[0])
    {
        // A wait needs a number in invariant format; "wait 1.5" runs Math.Round(1.5 * 50) = 75
        // frames, and a bad or missing number drops to the help text.
        case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
            Time.Run(seconds);
            break;
        case "interstitial": ads.showAd(); break;
        case "fetch": ads.fetchIncentivizedAd(); break;
        case "reward": ads.showIncentivizedAd(); break;
        case "continue": ads.ShowIncentivizedAdForContinue(); break;
        // Only the next video shown is closed early, because Show clears this flag when it reads
        // it.
        case "skip": HZIncentivizedAd.closeEarly = true; break;
        case "lose":
            GameManager.instance.state = GameState.end;
            button.SetActive(true);
            break;
        case "testsuite": ads.TestHeyzap(); break;
        default:
            Console.WriteLine("commands: wait SECONDS, interstitial, fetch, reward, continue, skip, lose, testsuite");
            // Unknown commands skip the status line.
            continue;
    }
    Console.WriteLine(FormattableString.Invariant($"time={Time.time:0.0} interstitials={HZInterstitialAd.shown} video={ads.isIncentivizedAvailable()} state={GameManager.instance.state} bonus={GameManager.instance.bonus} banner={HZBannerAd.position} button={(button.activeSelf ? label.text : "hidden")}"));
}
