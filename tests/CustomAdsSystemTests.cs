/*
 * Sets WWW_ROOT to the relative folder hosting so the WWW stub reads ad files from there; each
 * test runs Program.Run with an app id and checks the panel state, ad text, icon size or clicked
 * URL.
 */
using System;
using System.IO;
using Xunit;

public class CustomAdsSystemTests
{
    public CustomAdsSystemTests() => Environment.SetEnvironmentVariable("WWW_ROOT", "hosting");

    [Fact]
    public void ShowsAdWithTextAndIcon()
    {
        var ads = Program.Run("com.example.dozer");
        Assert.True(ads.SystemObject.activeSelf);
        Assert.Equal("Dozer oyununda altınları topla, ödülleri kazan!", ads.DescriptionText.text);
        Assert.Equal(64, ads.IconImage.sprite.texture.width);
        Assert.Equal(64, ads.IconImage.sprite.texture.height);
    }

    [Fact]
    public void ClickOpensTarget()
    {
        var ads = Program.Run("com.example.dozer");
        var output = new StringWriter();
        // Captures console output, since the OpenURL stub only writes the URL there.
        Console.SetOut(output);
        ads.OnClickAds();
        Assert.Contains("OpenURL: market://details?id=com.example.racer", output.ToString());
    }

    [Fact]
    public void UnknownAppLeavesPanelHidden()
    {
        Assert.False(Program.Run("com.example.unknown").SystemObject.activeSelf);
    }
}
