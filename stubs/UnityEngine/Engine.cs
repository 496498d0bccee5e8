// A stand-in for Unity, which is not on these machines: animation, sound, time, logging, the
// system language and resources, with only the members the game's scripts and the host side use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private readonly HashSet<string> playing = new HashSet<string>();

        public void Play(string animation)
        {
            playing.Add(animation);
        }

        public void Stop(string name)
        {
            playing.Remove(name);
        }

        public bool IsPlaying(string name)
        {
            return playing.Contains(name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum SystemLanguage
    {
        English,
        Spanish,
        Unknown
    }

    public static class Application
    {
        /// <summary>The language of the machine's UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; set; }
    }

    public static class Resources
    {
        /// <summary>The file of that name, whatever its extension, under Resources/ beside the built assemblies.</summary>
        public static T Load<T>(string path) where T : TextAsset
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.GetFiles(folder, path + ".*");
            return files.Length == 0 ? null : (T)new TextAsset { name = path, text = File.ReadAllText(files[0]) };
        }
    }

    /// <summary>
    /// Saved progress: a UTF-8 text file, one key=value a line, at the path in the environment
    /// variable PLAYERPREFS, else playerprefs.txt in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string file;
        private static SortedDictionary<string, int> values;

        private static SortedDictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
                    values = new SortedDictionary<string, int>(StringComparer.Ordinal);
                    foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        int equals = line.LastIndexOf('=');
                        values[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
