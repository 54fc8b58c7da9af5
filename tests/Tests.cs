/*
 * xUnit checks of ad rotation, pause handling, quitting and the end-of-level panel, read from
 * captured Console output. Each constructor run takes a fresh StringWriter and disables and clears
 * the previous AdsManager, since GameObject.Step still walks every object ever made. Show gives
 * one ShowInterstitial and one frame per call and joins each call's lines with "|", so an empty
 * segment is a call that printed nothing.
 */
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

// One class, as the tests share static state.
public class Tests
{
    private readonly StringWriter output = new StringWriter();
    private readonly MApplication app = new GameObject().AddComponent<MApplication>();

    public Tests()
    {
        Console.SetOut(output);
        Application.isEditor = false;
        AdsManager.Instance?.enabled = false;
        AdsManager.Instance = null;
    }

    private static AdsManager StartAds(string unityAdsId)
    {
        var ads = Example.CreateAds(unityAdsId);
        GameObject.Step(1);
        Chartboost.cacheInterstitial(CBLocation.Default);
        return ads;
    }

    private string Show(AdsManager ads, int calls)
    {
        return string.Join("|", Enumerable.Range(0, calls).Select(i =>
        {
            output.GetStringBuilder().Clear();
            ads.ShowInterstitial();
            GameObject.Step(1);
            return output.ToString().Trim();
        }));
    }

    [Fact]
    public void Job1_OneAdsManagerAndNoAdsInTheEditor()
    {
        var first = new GameObject().AddComponent<AdsManager>();
        var copy = new GameObject();
        copy.AddComponent<AdsManager>();
        Assert.Same(first, AdsManager.Instance);
        Assert.Null(copy.GetComponent<AdsManager>());

        AdsManager.Instance = null;
        Application.isEditor = true;
        var ads = Example.CreateAds("game");
        GameObject.Step(1);
        Assert.False(ads.showAds || ads.enabled);
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void Job2_StartShowsTheBannerAndSkipsANetworkWithNoId()
    {
        var ads = StartAds("");
        Assert.Equal("AdMob banner at the Bottom", output.ToString().Trim());
        // With an empty Unity Ads id the three calls give Chartboost, a silent call, then
        // AdBuddiz, the Unity Ads turn being passed over.
        Assert.Equal("Chartboost ad||AdBuddiz ad", Show(ads, 3));
    }

    [Fact]
    public void Job3_NetworksTakeTurnsAfterTheCooldown()
    {
        var ads = StartAds("game");
        // Every second call is silent; the AdMob turn prints its ad and its destruction before
        // Unity Ads comes round again.
        Assert.Equal("Chartboost ad||Unity Ads ad||AdBuddiz ad||AdMob ad\nAdMob ad gone||Unity Ads ad", Show(ads, 9));
        ads.showAds = false;
        Assert.Equal("||", Show(ads, 3));
    }

    [Fact]
    public void Job4_OneInterstitialEachPause()
    {
        StartAds("game");
        // Only the first true and the true after a false produce an ad: Chartboost, then Unity
        // Ads.
        foreach (var pause in new[] { true, true, true, false, true })
        {
            app.SendMessage("OnApplicationPause", pause);
            GameObject.Step(1);
        }
        Assert.EndsWith("Bottom\nChartboost ad\nUnity Ads ad", output.ToString().Trim());
    }

    [Fact]
    public void Job5_ClosingAnInterstitialQuitsOnlyWithExitAds()
    {
        var ads = StartAds("game");
        Assert.Equal("Chartboost ad", Show(ads, 1));
        ads.exitAds = true;
        var shown = Show(ads, 6);
        ads.exitAds = false;
        // No quit line follows Unity Ads, whose stub raises no close event; AdBuddiz and AdMob
        // raise theirs and each is followed by one.
        Assert.Equal("|Unity Ads ad||AdBuddiz ad\nThe application quits||AdMob ad\nAdMob ad gone\nThe application quits", shown);
    }

    [Fact]
    public void Job6_EndOfLevelPanel()
    {
        var menu = new GameObject().AddComponent<GameMenu>();
        LevelsInfo.HasLevels = true;
        var info = Example.CreatePanel();
        menu.Won = true;
        menu.Scores = 120;
        Assert.Equal("You won! 120, row True, next level True", Example.ShowPanel(info));
        menu.Won = false;
        menu.Scores = -5;
        Assert.Equal("You lose! -5, row False, next level False", Example.ShowPanel(info));
        // A score of -5 hides the row while 0 keeps it shown; the next level button follows Won.
        menu.Scores = 0;
        Assert.Equal("You lose! 0, row True, next level False", Example.ShowPanel(info));
    }
}
