/*
 * Shared helpers drive PlayerLoop for the tests. MainScene resets the loop and loads the main
 * scene. Click, Back and Swipe feed input and step frames, and Pump steps until a condition holds.
 * Url, Server and Answer point the game's server_url preference at a local HTTP endpoint.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public static class World
{
    public static void MainScene()
    {
        PlayerLoop.Reset();
        ArchiveInfoManager.Init();
        PlayerLoop.SceneBuilder = SceneBuilder.Build;
        Application.LoadLevel("MainScene");
        PlayerLoop.Step();
    }

    /// <summary>
    /// This calls the onClick handler directly, so it throws if the object has no click handler.
    /// </summary>
    public static void Click(Component c) => UIEventListener.Get(c.gameObject).onClick(c.gameObject);

    public static void Back()
    {
        // Escape is the key the screens treat as back.
        PlayerLoop.Key(KeyCode.Escape);
        PlayerLoop.Step();
    }

    /// <summary>
    /// Both points use y = 100. A frame is stepped between press and release so the start and end
    /// of the swipe arrive in separate frames.
    /// </summary>
    public static void Swipe(float x0, float x1, bool mouse = false)
    {
        if (mouse)
            PlayerLoop.Mouse(new Vector3(x0, 100, 0), true, true, false);
        else
            PlayerLoop.Touch(new Vector2(x0, 100), TouchPhase.Began);
        PlayerLoop.Step();
        if (mouse)
            PlayerLoop.Mouse(new Vector3(x1, 100, 0), false, false, true);
        else
            PlayerLoop.Touch(new Vector2(x1, 100), TouchPhase.Ended);
        PlayerLoop.Step();
    }

    public static void Pump(Func<bool> done)
    {
        // Up to 1000 steps with 10 ms sleeps give background HTTP work about ten seconds; the
        // final assert fails the test if the condition never held.
        for (int i = 0; i < 1000 && !done(); i++, Thread.Sleep(10))
            PlayerLoop.Step();
        Assert.True(done());
    }

    /// <summary>
    /// Searches the roots in order and returns the first matching component, or null when no root
    /// has one.
    /// </summary>
    public static T Find<T>() where T : Component
    {
        foreach (var root in PlayerLoop.Roots)
        {
            var c = root.GetComponentInChildren<T>();
            if (c != null)
                return c;
        }
        return null;
    }

    // A free port on this machine, set as the game's server.
    public static string Url()
    {
        // Port 0 makes the operating system choose a free port; the listener is stopped at once so
        // the game's server can bind it.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
        l.Stop();
        PlayerPrefs.SetString("server_url", url);
        return url;
    }

    public static GameServer Server() => GameServer.Start(Url());

    // A server that answers each request with the next body, and the rest not at all.
    public static HttpListener Answer(params string[] bodies)
    {
        var raw = new HttpListener();
        raw.Prefixes.Add(Url());
        raw.Start();
        Task.Run(() =>
        {
            foreach (string body in bodies)
            {
                var context = raw.GetContext();
                // Reading the request body fully before replying keeps each request and its
                // response paired.
                context.Request.InputStream.CopyTo(Stream.Null);
                context.Response.Close(Encoding.UTF8.GetBytes(body), false);
            }
        });
        return raw;
    }

    // As the player opens it: the prefab under the PanelRoot panel, then InitDialog.
    public static InputCommonView InputDialog(bool upload, UIEventListener.IntDelegate confirmed)
    {
        var go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/InputUserInfoCommon"));
        go.transform.parent = GameObject.FindGameObjectWithTag("PanelRoot").transform;
        var view = go.GetComponent<InputCommonView>();
        view.InitDialog(null, "T", "H", "", "", "", true, false, true, upload, 7, confirmed);
        PlayerLoop.Step();
        return view;
    }
}
