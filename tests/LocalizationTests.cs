using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, the game's static fields), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LocalizationTests
{
    [Fact]
    public void Job11_TextsComeInTheLanguageAskedForAndEnglishForOneTheFileLacks()
    {
        Assert.Equal("Not enough money!", Localization.GetString("English", "shop_textnomoney"));
        Assert.Equal("¡No tienes suficiente dinero!", Localization.GetString("Spanish", "shop_textnomoney"));
        Assert.Equal("Not enough money!", Localization.GetString(SystemLanguage.Unknown.ToString(), "shop_textnomoney"));
    }
}
