// A short host that does Unity's part for the game's scripts on the engine stand-in: it installs the
// package, builds the two scenes, taps their buttons and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The buttons of the scene by name: each one's object and what its onClick calls.</summary>
    public static readonly Dictionary<string, (GameObject obj, Action onClick)> buttons = new();

    static Host()
    {
        Engine.Register("introScene", IntroScene);
        Engine.Register("quizScene", QuizScene);
    }

    /// <summary>Installs the package, as a phone build does, starts the engine afresh and loads introScene.</summary>
    public static void Start(string persistentDataPath)
    {
        Application.persistentDataPath = Directory.CreateDirectory(persistentDataPath).FullName;
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, "game.apk");
        File.Delete(Application.dataPath);
        using (var zip = ZipFile.Open(Application.dataPath, ZipArchiveMode.Create))
            foreach (var db in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), "*.db"))
                zip.CreateEntryFromFile(db, "assets/" + Path.GetFileName(db));
        Engine.Reset();
        Application.LoadLevel("introScene");
        Run(1);
    }

    /// <summary>Runs that many seconds of frames; paced, they take as long as on a device.</summary>
    public static void Run(float seconds, bool paced = false)
    {
        for (int i = 0; i < seconds * 10; i++)
        {
            Engine.Frame(0.1f);
            if (paced) Thread.Sleep(100);
        }
    }

    public static bool Tap(string name)
    {
        if (!buttons.TryGetValue(name, out var button) || !button.obj.activeInHierarchy) return false;
        button.onClick();
        return true;
    }

    /// <summary>Each shown object by name, with its text, or its image's colour and whether it has a sprite.</summary>
    public static string Screen() => string.Join("\n", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name +
        (o.GetComponent<Text>() is Text t ? ": " + t.text : o.GetComponent<Image>() is Image i ? ": " + i.color + (i.sprite != null ? " sprite" : "") : "")));

    static GameObject Obj(string name, GameObject parent = null)
    {
        var obj = new GameObject(name);
        if (parent != null) obj.transform.parent = parent.transform;
        return obj;
    }

    static Text Txt(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    static GameObject Button(string name, GameObject parent, Action onClick)
    {
        var obj = Obj(name, parent);
        obj.AddComponent<Image>();
        buttons[name] = (obj, onClick);
        return obj;
    }

    static void IntroScene()
    {
        buttons.Clear();
        var menu = Obj("menu").AddComponent<introControl>();
        for (int i = 1; i <= 12; i++)
        {
            int level = i;
            Button("topic" + level, menu.gameObject, () => menu.Level(level));
        }
        var fb = Obj("facebook").AddComponent<FBController>();
        fb.Wait = Obj("Wait");
        fb.LoginPnl = Obj("LoginPnl");
        fb.FBAvatar = Obj("FBAvatar", fb.LoginPnl);
        fb.FBAvatar.AddComponent<Image>();
        fb.FBName = Txt("FBName", fb.LoginPnl).gameObject;
        Button("support", fb.LoginPnl, fb.Support);
        fb.NotLoginPnl = Obj("NotLoginPnl");
        Button("login", fb.NotLoginPnl, fb.FBLogin);
    }

    static void QuizScene()
    {
        buttons.Clear();
        var controller = Obj("controller");
        var all = controller.AddComponent<AllController>();
        var ans = controller.AddComponent<AnsControl>();
        var db = controller.AddComponent<ExistingDBScript>();
        controller.AddComponent<QuestionControl>();
        var score = controller.AddComponent<Score>();
        var other = controller.AddComponent<otherControl>();

        var sounds = Obj("sounds").AddComponent<SoundEffectsHelper>();
        sounds.shootSound = new AudioClip { name = "shoot" };
        sounds.hitSound = new AudioClip { name = "hit" };
        sounds.hit2Sound = new AudioClip { name = "hit2" };

        score.lifeTxt = Txt("lives");
        score.headAnimator = score.lifeTxt.gameObject.AddComponent<Animator>();
        all.coins = Txt("coins");
        db.levelID = Txt("levelID");
        db.q = Txt("q");
        ans.pnl = Obj("pnl");
        ans.pnl.AddComponent<Animator>();
        ans.a = Txt("a", Button("answer", null, () => ans.CheckRight(ans.a)));
        var row = Obj("icons");
        ans.btns = Enumerable.Range(1, 4).Select(i => Button("icon" + i, row, () => ans.Cont(buttons["icon" + i].obj))).ToArray();
        Button("hint", row, ans.SolveHelper);
        ans.cols = new[] { Color.yellow, Color.white };

        Button("next", null, all.Next);
        Button("help", null, all.helpPanel);
        all.helpObj = Obj("helpPnl");
        Button("close", all.helpObj, all.closeHelpPanel);
        Button("back", null, other.Back);
        Button("reload", null, other.other);
        other.reloadObj = Obj("reloadPnl");
        other.reloadTxt = Txt("reloadTxt", other.reloadObj);
    }

    /// <summary>
    /// Reads standard input a line at a time: a button's name taps it, esc presses Escape, and wait N
    /// lets N seconds pass; then a second of frames runs and the screen is printed.
    /// Options: --data FOLDER (persistentDataPath, ./save by default), --fb field=value,... (the Facebook account).
    /// </summary>
    public static void Main(string[] args)
    {
        string data = "save";
        for (int i = 0; i + 1 < args.Length; i += 2)
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--fb") FB.Account = args[i + 1].Split(',').Select(f => f.Split('=', 2)).ToDictionary(f => f[0], f => f[1]);
        Start(data);
        Console.WriteLine(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (line == "esc") Engine.Press(KeyCode.Escape);
            else if (line.StartsWith("wait ")) Run(float.Parse(line.Substring(5)), true);
            else if (!Tap(line)) Console.WriteLine("no button " + line + " is shown");
            Run(1, true);
            Console.WriteLine("--\n" + Screen());
        }
    }
}
