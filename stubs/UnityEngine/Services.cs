// Stand-in for the Unity engine's static services (UnityEngine): time, PlayerPrefs kept in a file,
// the application, the log, settings, input, yield instructions, WWW as a real HTTP GET and
// JsonUtility. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        internal static double scaled;

        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// The frame's time times timeScale.
        /// </summary>
        public static float deltaTime { get; private set; }

        public static float smoothDeltaTime => deltaTime;

        internal static float unscaledTime { get; private set; }

        internal static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            frameCount++;
            deltaTime = seconds * timeScale;
            scaled += deltaTime;
            unscaledTime += seconds;
        }

        internal static void Reset()
        {
            scaled = 0;
            timeScale = 1f;
            deltaTime = 0f;
            unscaledTime = 0f;
            frameCount = 0;
        }
    }

    /// <summary>
    /// Ints and strings, kept in a JSON file (when one is set) so that they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Every key and value, sorted by key (not Unity API: for the host's prefs command).
        /// </summary>
        public static SortedDictionary<string, object> All() => new SortedDictionary<string, object>(values, StringComparer.Ordinal);

        /// <summary>
        /// Reads the prefs from the file, or starts empty in memory when there is none (not Unity
        /// API: the host and the tests set it).
        /// </summary>
        public static void Open(string path)
        {
            file = path;
            values = new Dictionary<string, object>();
            if (path == null || !File.Exists(path))
            {
                return;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
                }
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null)
            {
                File.WriteAllText(file, JsonSerializer.Serialize(values));
            }
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int width => 1920;

        public static int height => 1080;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;

        public static bool pause { get; set; }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }

        public static Color ambientLight { get; set; }

        public static Color ambientSkyColor { get; set; }

        public static Color ambientGroundColor { get; set; }

        public static Color ambientEquatorColor { get; set; }

        public static float ambientIntensity { get; set; }

        internal static void Reset()
        {
            fog = false;
            ambientLight = ambientSkyColor = ambientGroundColor = ambientEquatorColor = new Color(0f, 0f, 0f);
            ambientIntensity = 1f;
        }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForFixedUpdate
    {
    }

    /// <summary>
    /// A real HTTP GET, started at once; text and error wait for the answer.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly Task<KeyValuePair<string, string>> answer;

        public WWW(string url)
        {
            answer = Get(url);
        }

        public string text => answer.Result.Key;

        /// <summary>
        /// null when the request succeeded.
        /// </summary>
        public string error => answer.Result.Value;

        static async Task<KeyValuePair<string, string>> Get(string url)
        {
            try
            {
                using (HttpResponseMessage r = await client.GetAsync(url))
                {
                    string body = await r.Content.ReadAsStringAsync();
                    return new KeyValuePair<string, string>(body, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                return new KeyValuePair<string, string>(string.Empty, e.Message);
            }
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Fills the public fields whose names the JSON object has; a string field takes any
        /// value's text. Text that is not JSON throws ArgumentException, as the engine's does.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            T result = Activator.CreateInstance<T>();
            JsonDocument parsed;
            try
            {
                parsed = JsonDocument.Parse(json);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
            using (JsonDocument doc = parsed)
            {
                foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (doc.RootElement.TryGetProperty(f.Name, out JsonElement v))
                    {
                        f.SetValue(result, f.FieldType != typeof(string) ? v.Deserialize(f.FieldType)
                            : v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText());
                    }
                }
            }
            return result;
        }
    }
}
