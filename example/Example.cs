// Plays the Unity player's part: builds the objects as a scene would and runs frames of a second.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    public static void Main()
    {
        var app = new GameObject().AddComponent<MApplication>();
        var ads = CreateAds("unity-game");
        for (var frame = 1; frame <= 10; frame++)
        {
            // The first Step sends Start to the new components, after CreateAds has set the ids
            // and before the first ShowInterstitial.
            GameObject.Step(1);
            Console.WriteLine("Frame " + frame);
            ads.ShowInterstitial();
        }
        Console.WriteLine("Pause");
        // Reflection calls the private OnApplicationPause on that component alone, setting pause;
        // the next two Steps run while it is true.
        app.SendMessage("OnApplicationPause", true);
        GameObject.Step(1);
        GameObject.Step(1);
        var menu = new GameObject().AddComponent<GameMenu>();
        LevelsInfo.HasLevels = true;
        var info = CreatePanel();
        menu.Won = true;
        menu.Scores = 120;
        Console.WriteLine(ShowPanel(info));
        menu.Won = false;
        menu.Scores = -1;
        Console.WriteLine(ShowPanel(info));
        Console.WriteLine("Exit");
        ads.exitAds = true;
        GameObject.Step(1);
        ads.ShowInterstitial();
    }

    /// <summary>
    /// AddComponent runs Awake and OnEnable before these ids are assigned; Start, on the next
    /// GameObject.Step, is the first message that can see them.
    /// </summary>
    public static AdsManager CreateAds(string unityAdsId)
    {
        var ads = new GameObject().AddComponent<AdsManager>();
        ads.AdbuddizID = "adbuddiz";
        ads.BannerAndroidID = "banner";
        ads.InterstitialAndroidID = "interstitial";
        ads.UnityAdsId = unityAdsId;
        return ads;
    }

    // Inactive, with the score label under a row.
    public static FinalInfo CreatePanel()
    {
        var panel = new GameObject();
        // Starting inactive keeps AddComponent from sending OnEnable to FinalInfo before its
        // labels and button are assigned; Awake still runs.
        panel.SetActive(false);
        var info = panel.AddComponent<FinalInfo>();
        info.nextLevelButton = new GameObject();
        info.finalLabel = new GameObject().AddComponent<Text>();
        info.scoresLabel = new GameObject().AddComponent<Text>();
        info.scoresLabel.transform.parent = new GameObject().transform;
        return info;
    }

    public static string ShowPanel(FinalInfo info)
    {
        // SetActive sends messages only on a change, so switching off first makes the true call
        // always deliver OnEnable, even to a panel left active.
        info.gameObject.SetActive(false);
        info.gameObject.SetActive(true);
        var row = info.scoresLabel.transform.parent.gameObject;
        return $"{info.finalLabel.text} {info.scoresLabel.text}, row {row.activeSelf}, next level {info.nextLevelButton.activeSelf}";
    }
}
