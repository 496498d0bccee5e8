/*
 * Drives one game script without a scene. Build puts the script's component on a fresh object and
 * fills its inspector fields with new objects. Apply writes each setting to saved progress or to a
 * static field, and then Player.Start runs the script's Start. Click flips a Toggle or calls a
 * method, and Settle runs frames after the start and after each click. Describe and Show turn the
 * script's public fields and the engine's globals into text. Saved progress and static fields
 * belong to the whole process, so they carry from one Run to the next; only the objects are new
 * each time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the scene's part, and nothing more: builds a script's screen with the objects and
/// inspector values its scene gives it, lets the engine stand-in start it, and clicks.
/// </summary>
public static class Screens
{
    /// <summary>
    /// The screens Program accepts; Build gives canvas, and any name outside its cases, the bare
    /// canvas script.
    /// </summary>
    public static readonly string[] Names = { "shop", "modes", "results", "settings", "levels", "music", "tutorial", "recipes", "canvas" };

    /// <summary>Ingredients in the order of ShopCoins' slots.</summary>
    private static readonly string[] Ingredients = { "champi", "aceitunas", "cebolla", "jamon", "menta", "huevos", "bacon", "piña" };

    /// <summary>Restaurants in the order of shopScript's slots.</summary>
    private static readonly string[] Restaurants = { "restaurante3", "restaurante4", "restaurante5", "restaurante2" };

    /// <summary>
    /// Builds the screen, applies the ARGs with "=", starts the screen, then clicks the other ARGs
    /// in order, letting frames run after the start and after each click.
    /// </summary>
    public static MonoBehaviour Run(params string[] args)
    {
        // Settings go to saved progress and static fields, never to this script, so all of them
        // are in place before Start reads them.
        MonoBehaviour script = Build(args[0]);
        // Every ARG with '=' is applied before the start, wherever it stands among the clicks;
        // 'buychampi' placed before 'dinerototal=120' still sees 120 saved.
        foreach (string setting in args.Skip(1).Where(arg => arg.Contains('=')))
        {
            Apply(setting);
        }
        // Start is sent by reflection and is skipped if the script has none.
        Player.Start(script);
        Settle(script);
        // Clicks run in the order given, and each is followed by its own settle.
        foreach (string click in args.Skip(1).Where(arg => !arg.Contains('=')))
        {
            Click(script, click);
            Settle(script);
        }
        return script;
    }

    /// <summary>
    /// Each case fills the script's inspector fields with new objects named for what they show, so
    /// Describe's lines can be told apart; nothing is parented or shared.
    /// </summary>
    public static MonoBehaviour Build(string screen)
    {
        switch (screen)
        {
            case "shop":
                ShopCoins shop = Add<ShopCoins>("tienda");
                // The shop's own object also serves as its tienda field.
                shop.tienda = shop.gameObject;
                shop.productos = new GameObject[8];
                shop.pricestext = new Text[8];
                // Eight slots indexed like Ingredients; each product carries the Animation that
                // Show and the tests check for scaleit, and a Button whose interactable flag marks
                // it locked or open.
                for (int i = 0; i < 8; i++)
                {
                    shop.productos[i] = new GameObject(Ingredients[i]);
                    shop.productos[i].AddComponent<Animation>();
                    shop.productos[i].AddComponent<Button>();
                    shop.pricestext[i] = Add<Text>(Ingredients[i] + " price");
                }
                // Prices follow the Ingredients order, so slot 0 (champi) costs 50 and slot 7
                // (piña) costs 150, the values Job1 expects.
                shop.prices = new[] { 50, 100, 250, 300, 400, 500, 200, 150 };
                // Built hidden, so seeing them shown afterwards means the script showed them.
                shop.imagenno = Hidden("imagenno");
                shop.textno = Add<Text>("textno");
                shop.gameObjectcomprado = Hidden("comprado");
                shop.textcomprado = Add<Text>("textcomprado");
                return shop;
            case "modes":
                shopScript modes = Add<shopScript>("shop");
                // Values 30, 60, 90 and 120 for mode2 to mode5; the star-shop tests spend 30 of 40
                // on slot 3 and 90 of 100 on slot 1.
                modes.mode2 = 30;
                modes.mode3 = 60;
                modes.mode4 = 90;
                modes.mode5 = 120;
                modes.textocompra = Add<Text>("textocompra");
                // yes and no start shown, as every new GameObject does.
                modes.yes = new GameObject("yes");
                modes.no = new GameObject("no");
                modes.mode = new GameObject[4];
                modes.buttons = new GameObject[4];
                modes.imagesdesblock = new Sprite[4];
                modes.bocadillos = new GameObject[4];
                for (int i = 0; i < 4; i++)
                {
                    modes.mode[i] = new GameObject(Restaurants[i]);
                    // Each restaurant starts with its Button disabled and its locked sprite, so
                    // unlocking shows as an enabled Button and the open sprite.
                    modes.mode[i].AddComponent<Button>().enabled = false;
                    modes.mode[i].AddComponent<Image>().sprite = new Sprite { name = Restaurants[i] + " locked" };
                    modes.buttons[i] = new GameObject(Restaurants[i] + " lock");
                    modes.imagesdesblock[i] = new Sprite { name = Restaurants[i] + " open" };
                    modes.bocadillos[i] = Hidden(Restaurants[i] + " bubble");
                }
                // Slot 3 holds restaurante2, because Restaurants lists it last.
                modes.restaurante2 = modes.mode[3];
                modes.restaurantes = new GameObject("restaurantes");
                // scaleit is already playing before Start, so a test can see the script stop it.
                modes.restaurantes.AddComponent<Animation>().Play("scaleit");
                return modes;
            case "results":
                TEXTTEXT results = Add<TEXTTEXT>("results");
                results.textfinal = Add<Text>("textfinal");
                results.textcustomer = Add<Text>("textcustomer");
                return results;
            case "settings":
                heplscript settings = Add<heplscript>("settings");
                settings.Mitoggle = Add<Toggle>("Mitoggle");
                settings.Toggleaudio = Add<Toggle>("Toggleaudio");
                return settings;
            case "levels":
                levelmenu levels = Add<levelmenu>("levels");
                levels.bacadillo = Hidden("bacadillo");
                levels.textboca = Add<Text>("textboca");
                return levels;
            case "music":
                sonidos music = Add<sonidos>("music");
                music.gameObject.AddComponent<AudioSource>();
                // Five clips for indices 0 to 4, named restaurante1 to restaurante5 music; mode 2
                // picks the third.
                music.ModesClip = Enumerable.Range(1, 5).Select(i => new AudioClip { name = "restaurante" + i + " music" }).ToArray();
                return music;
            case "tutorial":
                tutorial_script tutorial = Add<tutorial_script>("tutorial");
                tutorial.loading = Add<LoadingScript>("loading");
                return tutorial;
            case "recipes":
                recetas recipes = Add<recetas>("recetas");
                recipes.libro = Add<Image>("libro");
                recipes.paso1 = Add<Image>("paso1");
                recipes.paso2 = Add<Image>("paso2");
                recipes.paso3 = Add<Image>("paso3");
                recipes.paso4 = Add<Image>("paso4");
                recipes.paso5 = Add<Image>("paso5");
                recipes.paso6 = Add<Image>("paso6");
                return recipes;
            default:
                return Add<canvas>("canvas");
        }
    }

    /// <summary>"Class.field=value" sets a game class's static field; "key=value" saves progress.</summary>
    public static void Apply(string setting)
    {
        // Splits at the first '=' only, so the value keeps any later '=' signs.
        string[] parts = setting.Split('=', 2);
        string[] target = parts[0].Split('.');
        // A key without a dot is saved progress, and its value must parse as an int; 'mode2=1'
        // saves mode2 as 1.
        if (target.Length == 1)
        {
            PlayerPrefs.SetInt(parts[0], int.Parse(parts[1]));
            return;
        }
        // The class is found by its plain name in the assembly that holds ShopCoins. The field
        // must be public and static, since it is set on no instance, as in
        // 'MainGameController.totalMoneyMade=120'.
        FieldInfo field = typeof(ShopCoins).Assembly.GetType(target[0]).GetField(target[1]);
        // Convert.ChangeType turns the text into the field's type: 'true' for a bool, '120' for an
        // int.
        field.SetValue(null, Convert.ChangeType(parts[1], field.FieldType));
    }

    /// <summary>Ticks the Toggle field of that name, else calls the public method; "name:N" passes N.</summary>
    public static void Click(MonoBehaviour script, string click)
    {
        // A part after ':' becomes one int argument, as in 'modeclick:30'.
        string[] parts = click.Split(':');
        // Flipping isOn runs none of the script's code; the script sees the change only in a later
        // call, as with 'Mitoggle' followed by 'buttonyes'.
        if (script.GetType().GetField(parts[0])?.GetValue(script) is Toggle toggle)
        {
            toggle.isOn = !toggle.isOn;
            return;
        }
        // null fits a method without parameters; ':N' fits one that takes a single int.
        object[] arguments = parts.Length > 1 ? new object[] { int.Parse(parts[1]) } : null;
        // GetMethod without binding flags finds public methods only.
        script.GetType().GetMethod(parts[0]).Invoke(script, arguments);
    }

    /// <summary>Runs frames until the script has no invoke pending, 10,000 frames at most, the last one
    /// showing the screen as the invokes left it.</summary>
    private static void Settle(MonoBehaviour script)
    {
        int frames = 0;
        // Invocations repeat until the script cancels them, so the loop ends by itself only once
        // every one is cancelled; otherwise it stops after 9,999 frames, about 167 seconds at 1/60
        // s a frame.
        while (script.IsInvoking() && ++frames < 10000)
        {
            Player.Frames(script, 1);
        }
        // One more frame after the invokes end lets Update run on the final state.
        Player.Frames(script, 1);
    }

    /// <summary>Prints the screen as the player sees it, and the saved progress.</summary>
    public static void Describe(MonoBehaviour script)
    {
        // Public instance and static fields alike; for static fields, reflection ignores the
        // script passed in.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
        {
            object value = field.GetValue(script);
            // Arrays print one line per element, such as 'pricestext[0]: "50 $"'.
            if (value is Array items)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    Console.WriteLine(field.Name + "[" + i + "]: " + Show(items.GetValue(i)));
                }
            }
            else
            {
                Console.WriteLine(field.Name + ": " + Show(value));
            }
        }
        // Build adds an AudioSource only to the music screen.
        AudioSource audio = script.GetComponent<AudioSource>();
        Console.WriteLine("Time.timeScale: " + Time.timeScale);
        Console.WriteLine("AudioListener.volume: " + AudioListener.volume);
        Console.WriteLine("music playing: " + (audio != null && audio.isPlaying ? audio.clip.name : "none"));
        // Scene is a struct whose name stays null until a scene is loaded, hence the fallback.
        Console.WriteLine("scene loaded: " + (SceneManager.GetActiveScene().name ?? "none"));
        Console.WriteLine("MainGameController.finishtuto: " + MainGameController.finishtuto);
        // This uses the same path rule as PlayerPrefs, so the saved file prints as written, or as
        // nothing when no file exists yet.
        string progress = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
        Console.WriteLine("saved progress:");
        Console.Write(File.Exists(progress) ? File.ReadAllText(progress) : string.Empty);
    }

    private static string Show(object value)
    {
        // Case order matters: Text and Toggle are Components and GameObject is an Object, so the
        // narrower cases must come first.
        switch (value)
        {
            case null:
                return "none";
            case Text text:
                return "\"" + text.text + "\"";
            case Toggle toggle:
                return toggle.isOn ? "on" : "off";
            // Any other component is shown through its object.
            case Component component:
                return Show(component.gameObject);
            case GameObject gameObject:
                Button button = gameObject.GetComponent<Button>();
                Image image = gameObject.GetComponent<Image>();
                Animation animation = gameObject.GetComponent<Animation>();
                // For example, a locked restaurant prints 'restaurante3, shown, interactable,
                // disabled, picture restaurante3 locked'.
                return gameObject.name + (gameObject.activeSelf ? ", shown" : ", hidden")
                    + (button == null ? "" : (button.interactable ? ", interactable" : ", not interactable") + (button.enabled ? ", enabled" : ", disabled"))
                    + (image == null ? "" : ", picture " + Show(image.sprite))
                    + (animation == null ? "" : animation.IsPlaying("scaleit") ? ", playing scaleit" : ", still");
            // Sprites, clips and other named objects print their name.
            case UnityEngine.Object named:
                return named.name;
            default:
                return value.ToString();
        }
    }

    private static T Add<T>(string name) where T : Component, new()
    {
        // Each call makes its own object, so no two fields share one.
        return new GameObject(name).AddComponent<T>();
    }

    private static GameObject Hidden(string name)
    {
        // New objects start active.
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }
}
