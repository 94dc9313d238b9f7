// Boots the app as the host does: the server replacement in-process on a free port (its address is the
// login server setting), a fresh data folder, the host's prefabs and scenes, then the first scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Boot
{
    static Server.ApiServer server;

    public static Server.ApiServer Server
    {
        get
        {
            // The server is created once and shared by every test in the process. The assembly
            // attribute turns off test parallelization, so only one test at a time reaches this
            // lazy start.
            if (server == null)
            {
                // Port 0 makes the OS pick a free loopback port. The probe is stopped again so
                // that the server can bind the same port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // This must be set before any boot, because the login server setting comes from
                // it.
                Environment.SetEnvironmentVariable("GAME_LOGINSERVERIP", "127.0.0.1:" + port);
                server = new Server.ApiServer(port, null);
                server.Start();
            }
            return server;
        }
    }

    /// <summary>A new world on a new data folder, booted to the first scene; the managers exist after it.</summary>
    public static void App()
    {
        Fresh(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
    }

    /// <summary>A new world on the given data folder (a restart of the app keeps its folder).</summary>
    public static void Fresh(string dataFolder)
    {
        // Touching Server starts it on first use, so the login address exists before Program.Boot
        // runs.
        Assert.NotNull(Server);
        StandIn.Reset();
        StandIn.DataFolder = dataFolder;
        ((Dictionary<string, object>)typeof(GlobalParameterDict)
            .GetField("valueDict", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // Program.Boot runs only after the static value dictionary is emptied, so the managers it
        // registers belong to this boot and none are left from the previous test. Two frames give
        // them their start-up.
        Program.Boot();
        StandIn.Frames(2);
    }

    public static T Manager<T>(string key) where T : Component
    {
        return GlobalParameterDict.getGameObjectValueNoCheck(key).GetComponent<T>();
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(typeof(T));
        // Returns null when no object of the type exists, otherwise the first one found.
        return found.Length == 0 ? null : (T)found[0];
    }

    public static StudentInfoManager Info
    {
        get { return Manager<StudentInfoManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO); }
    }

    public static void Click(GameObject root, string path)
    {
        Transform at = root.transform.Find(path);
        Assert.True(at != null, "no " + path);
        at.gameObject.SendMessage("OnClick");
    }

    public static void Type(GameObject root, string path, string text)
    {
        root.transform.Find(path).GetComponent<UIInput>().value = text;
    }

    public static string Text(GameObject root, string path)
    {
        return root.transform.Find(path).GetComponent<UILabel>().text;
    }

    public static GameObject Camera
    {
        get { return GameObject.FindGameObjectWithTag("MainCamera"); }
    }

    /// <summary>Runs frames until done, failing when it never comes.</summary>
    public static void Until(Func<bool> done, string what)
    {
        // The message carries every error logged so far, so a timeout that follows an error shows
        // it.
        Assert.True(StandIn.RunUntil(done, 3000), "timed out waiting for " + what + "; " + string.Join("; ", StandIn.Errors));
    }

    public static void NoErrors()
    {
        // Comparing against an empty list makes a failure print each logged error.
        Assert.Equal(new List<string>(), StandIn.Errors);
    }

    public static List<string> Labels(GameObject root)
    {
        List<string> texts = new List<string>();
        foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
        {
            texts.Add(label.text);
        }
        return texts;
    }
}
