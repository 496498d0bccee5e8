/*
 * Checks the jobs through the same Screens.Run the example uses. Each test builds a screen,
 * applies progress and static fields, clicks, and asserts on the script's fields, the saved
 * progress and the engine's globals. xUnit makes a new instance for each test, so the constructor
 * wipes saved progress and resets the statics first. Within one test, progress carries from one
 * Run to the next. Expected texts come from Localization, so they follow the machine's UI
 * language.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of ../shared/jobs.md, each on its screen as the example builds and clicks it, starting
/// from no saved progress.
/// </summary>
public class JobTests
{
    /// <summary>
    /// PlayerPrefs.DeleteAll also rewrites the saved file empty, so no test sees another's
    /// progress.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        // Time, volume and the game's static fields outlive a test, so each is set back to its
        // starting value.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        CareerMapManager.levelid = 0;
        MenuController.mode = 0;
        MainGameController.finishtuto = false;
        MainGameController.totalMoneyMade = 0;
        tutorial_script.Istutorial = false;
        heplscript.easymode = false;
    }

    /// <summary>
    /// A system language other than English or Spanish reports Unknown, which no header column
    /// names, so Localization falls back to column 1, English.
    /// </summary>
    private static string L(string key)
    {
        return Localization.GetString(Application.systemLanguage.ToString(), key);
    }

    private static bool Pulsing(GameObject product)
    {
        // A product counts as pulsing while its Animation plays scaleit.
        return product.GetComponent<Animation>().IsPlaying("scaleit");
    }

    [Fact]
    public void Job1_ShopOpensWithPricesTheNextAffordableItemPulsingAndBoughtOnesLocked()
    {
        // With 100 coins and champi bought, slot 1 at 100 is exactly affordable and pulses, while
        // slot 0 stays still and locked.
        var shop = (ShopCoins)Screens.Run("shop", "dinerototal=100", "terminado=1", "champicomprada=1", "CareerMapManager.levelid=5");

        Assert.Equal("50 $", shop.pricestext[0].text);
        Assert.Equal("150 $", shop.pricestext[7].text);
        Assert.True(Pulsing(shop.productos[1]));
        Assert.False(Pulsing(shop.productos[0]));
        Assert.False(shop.productos[0].GetComponent<Button>().interactable);
        Assert.True(shop.productos[1].GetComponent<Button>().interactable);
    }

    [Theory]
    [InlineData("terminado=1", "tutorial_script.Istutorial=true")]
    [InlineData("dinerototal=99", "champicomprada=1", "CareerMapManager.levelid=5")]
    [InlineData("dinerototal=500", "champicomprada=1", "CareerMapManager.levelid=4")]
    public void ShopOpening_NothingPulsesInTheTutorialOrWhenTheNextItemIsUnaffordableOrGated(params string[] progress)
    {
        // Each row changes one condition from Job1: the tutorial flag, one coin short at 99, or
        // level 4 instead of 5.
        var shop = (ShopCoins)Screens.Run(new[] { "shop" }.Concat(progress).ToArray());

        Assert.DoesNotContain(shop.productos, Pulsing);
    }

    [Fact]
    public void Job2_BuyingSpendsTheCoinsSavesTheItemAndShowsIt()
    {
        // 120 coins less champi's 50 leaves 70.
        var shop = (ShopCoins)Screens.Run("shop", "dinerototal=120", "terminado=1", "buychampi");

        Assert.Equal(70, PlayerPrefs.GetInt("dinerototal"));
        Assert.Equal(1, PlayerPrefs.GetInt("champicomprada"));
        Assert.True(shop.gameObjectcomprado.activeSelf);
        Assert.Equal(L("comprado_champi"), shop.textcomprado.text);
        Assert.False(shop.productos[0].GetComponent<Button>().interactable);
        Assert.False(Pulsing(shop.productos[0]));
        // The purchase also sets MainGameController.finishtuto, which the constructor cleared.
        Assert.True(MainGameController.finishtuto);
    }

    [Fact]
    public void Purchases_TheWholeChainEachAtItsOwnPriceInItsModeWindow()
    {
        // 1,950 is the sum of all eight prices, so ending at 0 shows each purchase charged its own
        // price exactly once.
        PlayerPrefs.SetInt("dinerototal", 50 + 100 + 150 + 200 + 250 + 300 + 400 + 500);
        // The Runs share the saved file, so coins and bought items carry over, while
        // mode2/niveles1 and then mode3/niveles2 open the later purchases.
        Screens.Run("shop", "terminado=1", "CareerMapManager.levelid=5", "buychampi", "buyolivas");
        Screens.Run("shop", "mode2=1", "niveles1=15", "buypiña", "buybacon", "buyonion");
        Screens.Run("shop", "mode3=1", "niveles2=15", "buyjam", "buymenta", "buyeggs");
        var shop = (ShopCoins)Screens.Run("shop");

        Assert.Equal(0, PlayerPrefs.GetInt("dinerototal"));
        // imagenno is built hidden, so this shows no refusal appeared on the final screen.
        Assert.False(shop.imagenno.activeSelf);
        Assert.All(shop.productos, product => Assert.False(product.GetComponent<Button>().interactable));
    }

    /// <summary>
    /// The 500-coin rows are refused at a gate with shop_textno; 299 and 399 fall one coin short of
    /// the 300 and 400 prices and get shop_textnomoney.
    /// </summary>
    [Theory]
    [InlineData("buychampi", "shop_textno", "dinerototal=500")]
    [InlineData("buyolivas", "shop_textno", "dinerototal=500", "CareerMapManager.levelid=5")]
    [InlineData("buyolivas", "shop_textno", "dinerototal=500", "champicomprada=1", "CareerMapManager.levelid=4")]
    [InlineData("buypiña", "shop_textno", "dinerototal=500", "olivascomprada=1")]
    [InlineData("buybacon", "shop_textno", "dinerototal=500", "piñacomprada=1", "mode2=1", "niveles1=4")]
    [InlineData("buyonion", "shop_textno", "dinerototal=500", "baconcomprada=1", "mode2=1", "niveles1=14")]
    [InlineData("buyeggs", "shop_textno", "dinerototal=500", "mentacomprada=1", "mode3=1", "mode4=1", "niveles2=15")]
    [InlineData("buyjam", "shop_textnomoney", "dinerototal=299", "cebollacomprada=1", "mode3=1", "niveles2=5")]
    [InlineData("buymenta", "shop_textnomoney", "dinerototal=399", "jamoncomprada=1", "mode3=1", "niveles2=10")]
    public void Purchases_AShutGateOrTooFewCoinsShowTheRefusalAndSpendNothing(string buy, string refusal, string coins, params string[] progress)
    {
        // Run applies every '=' before the buy, whatever the order here.
        var shop = (ShopCoins)Screens.Run(new[] { "shop", coins }.Concat(progress).Append(buy).ToArray());

        Assert.True(shop.imagenno.activeSelf);
        Assert.Equal(L(refusal), shop.textno.text);
        // Comparing the text 'dinerototal=N' with the saved value proves nothing was spent, so the
        // coins column must be written in that form.
        Assert.Equal(coins, "dinerototal=" + PlayerPrefs.GetInt("dinerototal"));
        Assert.False(shop.gameObjectcomprado.activeSelf);
    }

    [Fact]
    public void Job3_LeavingTheShopResumesTime()
    {
        // Time is stopped first, so the assert proves timegoon restores it.
        Time.timeScale = 0;
        Screens.Run("shop", "timegoon");

        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job4_ResultsBankTheRoundOnceAndCountUpToIt()
    {
        // 30 already saved plus 120 made in the round should bank as 150.
        var results = (TEXTTEXT)Screens.Run("results", "dinerototal=30", "MainGameController.totalMoneyMade=120",
            "MainGameController.clientesatendidos=7", "MainGameController.requiredCustomer=10");
        // A hundred more frames after Run has settled; a second banking would reach 270, so 150
        // shows it happened once.
        Player.Frames(results, 100);

        Assert.Equal(150, PlayerPrefs.GetInt("dinerototal"));
        Assert.Equal(120, results.moneytemp);
        // The count-up has cancelled its invoke once moneytemp reached 120.
        Assert.False(results.IsInvoking());
        Assert.Equal(L("finalwindow_totalmoney") + "120", results.textfinal.text);
        Assert.Equal(L("finalwindow_totalcustomer") + "7/10", results.textcustomer.text);
    }

    [Fact]
    public void Job5_EasyModeIsSavedAndComesBackWithTheMenu()
    {
        Screens.Run("settings", "Mitoggle", "buttonyes");
        Assert.True(heplscript.easymode);
        // A fresh Run makes new Toggles that start on, so this half alone could pass on the
        // default; the second half, where the fresh Toggle reads off, shows the state is restored.
        var settings = (heplscript)Screens.Run("settings");
        Assert.True(settings.Mitoggle.isOn);
        Assert.True(heplscript.easymode);

        Screens.Run("settings", "Mitoggle", "buttonyes");
        Assert.False(heplscript.easymode);
        settings = (heplscript)Screens.Run("settings");
        Assert.False(settings.Mitoggle.isOn);
        Assert.False(heplscript.easymode);
    }

    [Fact]
    public void Job6_MutingIsSavedAndComesBackWithTheMenu()
    {
        // toggleaudio=1 is saved before Start; the Toggle is then flipped and mute applies it,
        // silencing AudioListener.
        Screens.Run("settings", "toggleaudio=1", "Toggleaudio", "mute");
        Assert.Equal(0, AudioListener.volume);
        Assert.False(((heplscript)Screens.Run("settings")).Toggleaudio.isOn);

        // No setting this time: whatever the first mute saved carries into this Run.
        Screens.Run("settings", "Toggleaudio", "mute");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(((heplscript)Screens.Run("settings")).Toggleaudio.isOn);
    }

    [Fact]
    public void Job7_LevelMenuShowsTheHintAtThirtyStars()
    {
        // Exactly 30 stars is enough for the hint.
        var levels = (levelmenu)Screens.Run("levels", "estrellasjuegolevels=30");

        Assert.True(levels.bacadillo.activeSelf);
        Assert.Equal(L("Level_boca"), levels.textboca.text);
    }

    [Theory]
    [InlineData("estrellasjuegolevels=29", "mode2=0")]
    [InlineData("estrellasjuegolevels=30", "mode2=1")]
    public void LevelMenu_HintStaysHiddenBelowThirtyStarsOrOnceMode2IsUnlocked(string stars, string mode2)
    {
        // 29 stars is one short; at 30, an unlocked mode2 keeps it hidden instead.
        var levels = (levelmenu)Screens.Run("levels", stars, mode2);

        Assert.False(levels.bacadillo.activeSelf);
    }

    [Fact]
    public void Job8_UnlockingARestaurantSpendsTheStarsAndOpensIt()
    {
        // 40 stars against a cost of 30: the question text appears, and both yes and no show.
        var modes = (shopScript)Screens.Run("modes", "estrellasjuego=40", "modeclick:30");
        Assert.Equal(L("mainmenu_buymode1"), modes.textocompra.text);
        Assert.True(modes.yes.activeSelf && modes.no.activeSelf);

        // Clicks called directly run no frames after them, unlike clicks passed to Run.
        Screens.Click(modes, "modocliclado:3");
        Screens.Click(modes, "yesclick");

        // 40 − 30 leaves 10 stars; slot 3 is restaurante2, hence mode2.
        Assert.Equal(10, PlayerPrefs.GetInt("estrellasjuego"));
        Assert.Equal(1, PlayerPrefs.GetInt("mode2"));
        Assert.True(modes.mode[3].GetComponent<Button>().enabled);
        Assert.Same(modes.imagesdesblock[3], modes.mode[3].GetComponent<Image>().sprite);
        Assert.False(modes.buttons[3].activeSelf);
        Assert.True(modes.bocadillos[3].activeSelf);
        // Build started scaleit, so the script must have stopped it.
        Assert.False(modes.restaurantes.GetComponent<Animation>().IsPlaying("scaleit"));
    }

    [Fact]
    public void StarShop_TooFewStarsRefuseWithoutYesOrNo()
    {
        // One star short of 30.
        var modes = (shopScript)Screens.Run("modes", "estrellasjuego=29", "modeclick:30");

        Assert.Equal(L("mainmenu_buymode3"), modes.textocompra.text);
        // yes and no are built shown, so the script must have hidden them.
        Assert.False(modes.yes.activeSelf || modes.no.activeSelf);
    }

    [Fact]
    public void StarShop_AChoiceOutsideZeroToThreeKeepsThePreviousOne()
    {
        // Slot 1 costs 90 under mode4, leaving 10 of 100; choice 7 is dropped, so yesclick still
        // buys slot 1.
        var modes = (shopScript)Screens.Run("modes", "estrellasjuego=100", "modocliclado:1", "modocliclado:7", "yesclick");

        Assert.Equal(1, PlayerPrefs.GetInt("mode4"));
        Assert.Equal(10, PlayerPrefs.GetInt("estrellasjuego"));
        Assert.True(modes.mode[1].GetComponent<Button>().enabled);
    }

    [Fact]
    public void Job9_TheChosenRestaurantsMusicPlays()
    {
        var music = (sonidos)Screens.Run("music", "MenuController.mode=2");
        AudioSource audio = music.GetComponent<AudioSource>();

        // AudioSource.Play reports playing only when a clip has been set.
        Assert.True(audio.isPlaying);
        Assert.Same(music.ModesClip[2], audio.clip);
    }

    [Fact]
    public void Music_AModeOutsideZeroToFourPlaysNothing()
    {
        // The five clips cover modes 0 to 4, so mode 5 is past the end.
        var music = (sonidos)Screens.Run("music", "MenuController.mode=5");

        Assert.False(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Job10_TutorialButtonFlagsTheTutorialAndLoadsTheGame()
    {
        // The active scene is static and stays set until the next load, so the scene name is read
        // after this Run.
        Screens.Run("tutorial", "botontuto");

        Assert.True(tutorial_script.Istutorial);
        Assert.Equal("Game-c#", SceneManager.GetActiveScene().name);
    }
}
