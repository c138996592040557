// Does Unity's part: places CustomAdsSystem in a scene, sends Awake and Start, then clicks the ad.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static CustomAdsSystem Run(string appId)
    {
        Application.identifier = appId;
        var ads = new CustomAdsSystem { SystemObject = new GameObject(), IconImage = new Image(), DescriptionText = new Text() };
        ads.SendMessage("Awake");
        ads.SendMessage("Start");
        return ads;
    }

    static void Main(string[] args)
    {
        var ads = Run(args[0]);
        Console.WriteLine(ads.SystemObject.activeSelf ? "Ad shown" : "No ad");
        if (!ads.SystemObject.activeSelf) return;
        Texture2D icon = ads.IconImage.sprite.texture;
        Console.WriteLine($"{ads.DescriptionText.text} ({icon.width}x{icon.height})");
        ads.OnClickAds();
    }
}
