// Stands in for the Unity player: loads the scenes, runs the frames, and takes a person's input as text commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    static List<AbstractController> opened = new List<AbstractController>();

    public static void Main(string[] args)
    {
        string script = null;
        for (int i = 0; i < args.Length; i++)
        {
            // -screen-width and -screen-height set the screen as in Unity's standalone player, but
            // any other argument is taken here as a file of commands, which that player does not
            // read.
            if (args[i] == "-screen-width")
                PlayerLoop.SetScreen(int.Parse(args[++i]), Screen.height);
            else if (args[i] == "-screen-height")
                PlayerLoop.SetScreen(Screen.width, int.Parse(args[++i]));
            else
                script = args[i];
        }
        PlayerLoop.PrefsFile("playerprefs.txt");
        string url = OnlineSettings.ServerUrl;
        GameServer server = null;
        try
        {
            server = GameServer.Start(url);
            Console.WriteLine("server: " + url);
        }
        catch (Exception e)
        {
            Console.WriteLine("server: could not start at " + url + " (" + e.Message + "), going on without it");
        }
        PlayerLoop.SceneBuilder = name =>
        {
            Console.WriteLine("level: " + name);
            SceneBuilder.Build(name);
            Said(name);
        };
        Application.LoadLevel("Welcome");
        PlayerLoop.Step();
        Play(0.5f);

        TextReader input = script != null ? new StreamReader(script) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            if (script != null)
                Console.WriteLine("> " + line);
            if (line == "quit")
                break;
            try
            {
                Console.WriteLine(Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetBaseException().Message);
            }
        }
        Console.WriteLine("quit");
        if (server != null)
            server.Stop();
    }

    // Frames at the player's pace of 50 a second, so that answers from the server come in while a person waits.
    static void Play(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 50); i++)
        {
            PlayerLoop.Step();
            Thread.Sleep(20);
        }
    }

    // What the start did, as a person would see it.
    static void Said(string level)
    {
        if (level == "Welcome")
        {
            Welcome w = GameObject.Find("Welcome").GetComponent<Welcome>();
            Console.WriteLine("  frame rate " + Application.targetFrameRate + ", label \"" + w.labelComp.text + "\", sound " +
                (w.sound.enabled ? "on" : "off") + ", " + (w.imageMore.material.mainTexture == w.imageMoreEn ? "English" : "default") + " image");
        }
        else if (level == "PreloadScene")
            Console.WriteLine("  screen " + Screen.width + "x" + Screen.height + ": ratio width " + Constant.ratioWidth + ", height " +
                Constant.ratioHeight + ", changed " + Constant.ratioChanged);
        else
            Console.WriteLine("  skill points " + ArchiveInfoManager.SkillPoint);
    }

    static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 2 ? string.Join(" ", words, 2, words.Length - 2) : "";
        string said;
        switch (words[0])
        {
            case "wait":
                Play(float.Parse(words[1]));
                return "waited " + words[1] + " s";
            case "exam":
                ExamController.Create(CommonController.instance);
                Opened(Find<ExamController>());
                said = "exam screen opened";
                break;
            case "awardrank":
                AwardRankController.Create(CommonController.instance);
                Opened(Find<AwardRankController>());
                said = "award rank screen opened";
                break;
            case "dialog":
                said = Dialog(words[1], rest);
                break;
            case "click":
                GameObject go = At(words[1]);
                UIEventListener listener = go.GetComponent<UIEventListener>();
                if (listener == null || listener.onClick == null)
                    return words[1] + " has no click handler";
                listener.onClick(go);
                said = "clicked " + words[1];
                break;
            case "drag":
                PlayerLoop.Touch(new Vector2(float.Parse(words[1]), 100), TouchPhase.Began);
                PlayerLoop.Step();
                PlayerLoop.Touch(new Vector2(float.Parse(words[2]), 100), TouchPhase.Ended);
                PlayerLoop.Step();
                said = "dragged from " + words[1] + " to " + words[2];
                break;
            case "back":
                PlayerLoop.Key(KeyCode.Escape);
                PlayerLoop.Step();
                said = "pressed back";
                break;
            case "type":
                UILabel typed = At(words[1]).GetComponent<UILabel>();
                if (typed == null)
                    return words[1] + " has no label";
                typed.text = rest;
                said = "typed \"" + rest + "\" into " + words[1];
                break;
            case "set":
                int number;
                if (int.TryParse(words[2], out number))
                    PlayerPrefs.SetInt(words[1], number);
                else
                    PlayerPrefs.SetString(words[1], rest);
                said = "set " + words[1] + " = " + rest;
                break;
            case "tree":
                foreach (GameObject root in PlayerLoop.Roots)
                    Tree(root.transform, root.name);
                return "level " + Application.loadedLevelName;
            case "prefs":
                return File.Exists("playerprefs.txt") ? File.ReadAllText("playerprefs.txt").TrimEnd() : "no prefs";
            default:
                return "unknown command: " + words[0];
        }
        Play(0.5f);
        return said;
    }

    static string Dialog(string kind, string args)
    {
        CommonController cc = CommonController.instance;
        AbstractController parent = null;
        opened.RemoveAll(v => v == null || !v.gameObject.activeInHierarchy);
        if (opened.Count > 0)
            parent = opened[opened.Count - 1];
        AbstractController dialog = null;
        // A close callback also closes its dialog, as the game's own callers do.
        UIEventListener.VoidDelegate close = go =>
        {
            Console.WriteLine("callback: close");
            dialog.Remove();
        };
        string[] a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (kind)
        {
            case "common":
                dialog = ComponentConstant.CreateDialog(cc, parent, "Title", args, Say("confirm"), Say("cancel"));
                break;
            case "alert":
                dialog = ComponentConstant.CreateAlert(cc, parent, "Title", args, Say("confirm"), Say("cancel"));
                break;
            case "rate":
                dialog = ComponentConstant.CreateRateDialog(cc, null, parent, args, Say("confirm"), Say("cancel"));
                break;
            case "loading":
                dialog = ComponentConstant.CreateDialogLoading(cc, null, parent, args);
                break;
            case "archive":
                dialog = ComponentConstant.CreateArchiveDialog(null, parent, close);
                break;
            case "gift":
                dialog = ComponentConstant.CreateGiftDialog(a.Length > 0 ? int.Parse(a[0]) : 73, null, parent, close);
                break;
            case "biggift":
                dialog = ComponentConstant.CreateBigGiftDialog(a.Length > 0 ? int.Parse(a[0]) : 74, null, parent, close);
                break;
            case "buy":
                dialog = ComponentConstant.CreateBuyDialog(cc, null, parent, "Title", a.Length > 0 ? int.Parse(a[0]) : 1000,
                    ShopInfoData.datas[0], Say("confirm"), Say("cancel"));
                break;
            case "coinstore":
                dialog = ComponentConstant.CreateCoinsStore(cc, null, parent);
                break;
            case "nitrostore":
                dialog = ComponentConstant.CreateNitroStore(cc, null, parent);
                break;
            case "input":
                GameObject input = Place("Prefab/Component/InputUserInfoCommon");
                List<string> need = new List<string>(a);
                input.GetComponent<InputCommonView>().InitDialog(cc, "Title", "Hint", GameSettings.HeroName, GameSettings.RealName,
                    GameSettings.PhoneNumber, need.Contains("nick"), need.Contains("name"), need.Contains("phone"), need.Contains("upload"),
                    ComponentConstant.UPDATE_INFO_TYPE_AFTER_GAME, (go, error, ok) => Console.WriteLine("callback: confirm " + error + " " + ok));
                dialog = input.GetComponent<InputCommonController>();
                if (parent != null)
                    parent.PushView(dialog);
                break;
            case "hint":
                GameObject hint = Place("Prefab/Component/DialogNewHint");
                dialog = hint.GetComponent<NewDialogHintController>();
                hint.GetComponent<NewDialogHintView>().InitDialog(cc, close, args);
                if (parent != null)
                    parent.PushView(dialog);
                break;
            default:
                return "unknown dialog: " + kind;
        }
        Opened(dialog);
        return "dialog " + kind + " opened";
    }

    // As ComponentConstant places the input dialog: under the PanelRoot panel.
    static GameObject Place(string path)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
        go.transform.parent = GameObject.FindGameObjectWithTag("PanelRoot").transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }

    static UIEventListener.VoidDelegate Say(string name)
    {
        return go => Console.WriteLine("callback: " + name);
    }

    static void Opened(AbstractController view)
    {
        if (view != null)
            opened.Add(view);
    }

    static T Find<T>() where T : Component
    {
        foreach (GameObject root in PlayerLoop.Roots)
        {
            T found = root.GetComponentInChildren<T>();
            if (found != null)
                return found;
        }
        return null;
    }

    static GameObject At(string path)
    {
        string[] names = path.Split('/');
        foreach (GameObject root in PlayerLoop.Roots)
        {
            if (root.name != names[0] || !root.activeSelf)
                continue;
            Transform t = root.transform;
            for (int i = 1; t != null && i < names.Length; i++)
                t = Child(t, names[i]);
            if (t != null)
                return t.gameObject;
        }
        throw new Exception("no active object at " + path);
    }

    static Transform Child(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform c = parent.GetChild(i);
            if (c.name == name && c.gameObject.activeSelf)
                return c;
        }
        return null;
    }

    static void Tree(Transform t, string path)
    {
        if (!t.gameObject.activeSelf)
            return;
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        UIAnchor anchor = t.GetComponent<UIAnchor>();
        Console.WriteLine(path + (label != null ? " \"" + label.text + "\"" : "") + (sprite != null ? " [" + sprite.spriteName + "]" : "") +
            (anchor != null ? " at " + anchor.pixelOffset.x + "," + anchor.pixelOffset.y : ""));
        for (int i = 0; i < t.childCount; i++)
            Tree(t.GetChild(i), path + "/" + t.GetChild(i).name);
    }
}
