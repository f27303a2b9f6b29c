using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example host from scene 0 on a new engine (consent stored beforehand unless a test
/// says otherwise) and carries out a player's commands, keeping what the run prints.
/// </summary>
public abstract class Play : IDisposable
{
    protected const string Refused = "http://127.0.0.1:9/";

    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly List<HttpListener> servers = new List<HttpListener>();
    readonly List<string> files = new List<string>();
    Host host;
    string file;
    string consentUrl;
    string adSelectorUrl;
    string connectivityUrl;

    protected Play()
    {
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        servers.ForEach(s => s.Close());
        files.ForEach(File.Delete);
    }

    protected string Output => output.ToString();

    protected static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// A first launch with these prefs stored (consent 1 by default): scene 0 and 0.1 s of play.
    /// The connection check is answered locally unless a test gives its address.
    /// </summary>
    protected void Start(string prefs = "{\"Consent\":1}", string consentUrl = Refused, string adSelectorUrl = null, bool ads = true, string connectivityUrl = null)
    {
        file = Path.GetTempFileName();
        files.Add(file);
        File.WriteAllText(file, prefs);
        this.consentUrl = consentUrl;
        this.adSelectorUrl = adSelectorUrl;
        this.connectivityUrl = connectivityUrl ?? Serve("ok");
        Launch(ads);
    }

    /// <summary>
    /// The game started again on the same device: the prefs file survives.
    /// </summary>
    protected void Restart() => Launch(true);

    void Launch(bool ads)
    {
        host = new Host(file, consentUrl, adSelectorUrl, connectivityUrl);
        GoogleMobileAds.Api.AdServer.ServesAds = ads;
        host.Start();
    }

    protected void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            host.Execute(c);
        }
    }

    protected string Get(string path)
    {
        int from = output.GetStringBuilder().Length;
        host.Execute("get " + path);
        string printed = output.ToString().Substring(from);
        return printed.Substring(printed.IndexOf(" = ") + 3).Trim();
    }

    protected bool Active(string path) => Get(path + ".gameObject.activeSelf") == "True";

    protected int Count(string printed) => Output.Split(printed).Length - 1;

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// From the menu into a truck level (scene 2) through a level button, past the controls
    /// dialog.
    /// </summary>
    protected void PlayLevel(int level = 501, int timer = 120, int money = 50, int section = 11, int scene = 2, bool pickControls = true)
    {
        Do("click LevelLoader.LevelID " + level, "click LevelSelection.setTimer " + timer, "click LevelSelection.setLevelMoney " + money,
            "click LevelSelection.setMapSection " + section, "click LevelLoader.LevelSceneName " + scene, "wait 0.5");
        if (pickControls)
        {
            Do("click ControlsDialogManager.selectArrows");
        }
    }

    /// <summary>
    /// A level finished through checkpoint 1, then back to the menu by Next.
    /// </summary>
    protected void EarnInLevel(int money, int level = 501)
    {
        PlayLevel(level, money: money);
        Do("trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking", "click InGameCanvasManager.goNextLevel", "wait 0.1");
    }

    /// <summary>
    /// The key generator's own key, then three other good keys entered: the bonus truck.
    /// </summary>
    protected void UnlockBonusTruck()
    {
        Do("click KeyGeneratorManager.Generiraj");
        string[] keys = new[] { "JBJFFR", "QQKVVF", "KTIAEH", "BHPMBP" }.Where(k => k != PlayerPrefs.GetString("generiraniKey")).ToArray();
        Do("type KeyGeneratorManager.input1 " + keys[0], "type KeyGeneratorManager.input2 " + keys[1], "type KeyGeneratorManager.input3 " + keys[2], "click KeyGeneratorManager.Unos");
    }

    /// <summary>
    /// A local HTTP server on 127.0.0.1 that answers every GET with the body.
    /// </summary>
    protected string Serve(string body)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        servers.Add(server);
        Task.Run(async () =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context = await server.GetContextAsync();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
        return "http://127.0.0.1:" + port + "/";
    }
}
