/*
 * Plays the game's scenes through Host and the engine stub: each test taps named objects, runs
 * frames, then reads texts, colours, preferences and console lines. Each test gets its own
 * temporary data directory and captured console, and starts with no Facebook account. Expected
 * cases come from the banks shipped under StreamingAssets. Parallel runs are off because the
 * engine's objects, the preferences and the console are shared statics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the host's scenes: it taps, runs frames and reads what the scene shows.
public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh directory, deleted
    /// with its contents by Dispose.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter console = new StringWriter();

    public GameTests()
    {
        Console.SetOut(console);
        FB.Account = null;
    }

    public void Dispose() => Directory.Delete(dir, true);

    static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);
    static string Shown(string name) => Obj(name).GetComponent<Text>().text;
    static Color Colour(string name) => Obj(name).GetComponent<Image>().color;
    static string[] Icons => Enumerable.Range(1, 4).Select(i => "icon" + i).ToArray();

    static question Row(string bank, int id)
    {
        // Reads the shipped bank next to the test binaries, not the copy in dir, so edits made to
        // the copy don't change the expected row.
        using var db = new SQLite.SQLiteConnection(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", bank));
        return db.Table<question>().Where(x => x.id == id).First();
    }

    void Open(int topic, int lives)
    {
        Host.Start(dir);
        PlayerPrefs.SetInt("lifeCount", lives);
        Host.Tap("topic" + topic);
        Host.Run(1);
    }

    void Pick(string option)
    {
        // Shown is checked before each tap, so tapping stops once the option appears: with it on
        // icon3, icon4 is never tapped.
        foreach (var icon in Icons)
            if (Shown("a") != option) Host.Tap(icon);
        Assert.Equal(option, Shown("a"));
    }

    [Fact]
    public void TopicOpensItsFirstCaseFromTheCopiedBank()
    {
        var row = Row("flu.db", 1);
        Open(3, 0);
        Assert.Equal(row.questions, Shown("q"));
        Assert.Equal("Level : 1", Shown("levelID"));
        Assert.Contains(Shown("a"), new[] { row.a1, row.a2, row.a3, row.a4 });

        using (var copy = new SQLite.SQLiteConnection(Path.Combine(dir, "flu.db")))
            copy.Execute("update question set questions = ? where id = 1", "read from the copy");
        Host.Tap("back");
        Host.Run(1);
        Host.Tap("topic3");
        Host.Run(1);
        Assert.Equal("read from the copy", Shown("q"));
    }

    [Fact]
    public void IconShowsItsOptionAndHighlightsItAlone()
    {
        var row = Row("gen.db", 1);
        Open(1, 0);
        var options = new List<string>();
        foreach (var icon in Icons)
        {
            Host.Tap(icon);
            options.Add(Shown("a"));
            Assert.All(Icons, i => Assert.Equal(i == icon ? Color.yellow : Color.white, Colour(i)));
        }
        Assert.Equal(new[] { row.a1, row.a2, row.a3, row.a4 }.OrderBy(a => a), options.OrderBy(a => a));
    }

    [Fact]
    public void RightAnswerPlaysTheHitAndMovesOnInAFreshScene()
    {
        Open(9, 0);
        var scene = Obj("controller");
        Pick(Row("card.db", 1).a1);
        Host.Tap("answer");
        Assert.Contains("sound: hit\n", console.ToString());
        Host.Run(1);
        // A different controller object proves the next case was built in a new scene rather than
        // refreshed in place.
        Assert.NotSame(scene, Obj("controller"));
        Assert.Equal(Row("card.db", 2).questions, Shown("q"));
        Assert.Equal("Level : 2", Shown("levelID"));
    }

    [Fact]
    public void WrongAnswerAndHintCostLivesAndShowTheRightOne()
    {
        Open(2, 20);
        Pick(Row("end.db", 1).a2);
        Host.Tap("answer");
        // 20 lives minus 8 for the wrong answer; the hint below then takes 5 more, from 12 to 7.
        Assert.Equal(12, PlayerPrefs.GetInt("lifeCount"));
        Assert.Equal(Color.red, Colour("answer"));
        // At 0.2 s the icons are still shown; by 0.4 s all are hidden and the right answer, a1, is
        // displayed.
        Host.Run(0.2f);
        Assert.True(Obj("icon1").activeSelf);
        Host.Run(0.2f);
        Assert.All(Icons, i => Assert.False(Obj(i).activeSelf));
        Assert.Equal(Row("end.db", 1).a1, Shown("a"));
        Assert.Equal("12", Shown("lives"));

        Host.Tap("next");
        Host.Run(1);
        Pick(Row("end.db", 2).a3);
        Host.Tap("hint");
        Host.Run(0.5f);
        Assert.Equal(7, PlayerPrefs.GetInt("lifeCount"));
        Assert.Equal(Row("end.db", 2).a1, Shown("a"));
    }

    [Fact]
    public void WrongAnswerBelowZeroLivesDiesUntilTheTimerEnds()
    {
        Open(5, 0);
        Pick(Row("hiv.db", 1).a4);
        Host.Tap("answer");
        Host.Tap("next");
        Host.Run(1);
        // The first wrong answer from 0 lives does not open the reload panel; the second, made
        // once lives are below zero, starts a three-minute timer.
        Assert.False(Obj("reloadPnl").activeSelf);

        Pick(Row("hiv.db", 2).a4);
        Host.Tap("answer");
        Host.Run(0.1f);
        Assert.Equal("3:00 - Mins ", Shown("reloadTxt"));

        // The death lasts across a restart.
        Open(5, -8);
        var scene = Obj("controller");
        Assert.True(Obj("reloadPnl").activeSelf);
        // Ticks / 10,000,000 gives whole seconds, so this puts the timer's end one second in the
        // past.
        PlayerPrefs.SetString("endTime", (DateTime.Now.Ticks / 10000000 - 1).ToString());
        Host.Run(0.2f);
        Assert.Equal(0, PlayerPrefs.GetInt("isDie"));
        Assert.Equal(2, PlayerPrefs.GetInt("lifeCount"));
        Assert.NotSame(scene, Obj("controller"));
        Assert.False(Obj("reloadPnl").activeSelf);
    }

    [Fact]
    public void NextHelpBackAndEscape()
    {
        Open(4, 0);
        Host.Tap("next");
        Host.Run(1);
        Assert.Equal(Row("git.db", 2).questions, Shown("q"));
        Assert.False(Obj("helpPnl").activeSelf);
        Host.Tap("help");
        Assert.True(Obj("helpPnl").activeSelf);
        Host.Tap("close");
        Assert.False(Obj("helpPnl").activeSelf);

        Host.Tap("back");
        Host.Run(1);
        // Level 0 is the scene with the topic buttons; reopening topic 4 still shows Level : 2, so
        // the reached case is kept.
        Assert.Equal(0, Application.loadedLevel);
        Host.Tap("topic4");
        Host.Run(1);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("Level : 2", Shown("levelID"));
        Engine.Press(KeyCode.Escape);
        Host.Run(1);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void CaseHeightStepsWithTheLengthOfItsText()
    {
        using (var bank = new SQLite.SQLiteConnection(Path.Combine(dir, "neph.db")))
        {
            bank.Execute("create table question(id integer primary key autoincrement, questions text, a1 text, a2 text, a3 text, a4 text)");
            // Written into dir before Open, so topic 11 reads these two cases; 400 characters must
            // give height 250 and 249 characters height 0.
            bank.Execute("insert into question(questions, a1, a2, a3, a4) values (?, 'a', 'b', 'c', 'd'), (?, 'a', 'b', 'c', 'd')", new string('x', 400), new string('x', 249));
        }
        Open(11, 0);
        Assert.Equal(new Vector2(0, 250), Obj("q").GetComponent<RectTransform>().sizeDelta);
        Host.Tap("next");
        Host.Run(1);
        Assert.Equal(new Vector2(0, 0), Obj("q").GetComponent<RectTransform>().sizeDelta);
    }

    [Fact]
    public void FacebookLoginShowsTheAccountAndSupportPostsTheFeed()
    {
        Host.Start(dir);
        Host.Tap("login");
        Host.Run(1);
        Assert.True(Obj("NotLoginPnl").activeInHierarchy);
        Assert.False(Obj("LoginPnl").activeInHierarchy);

        FB.Account = new Dictionary<string, string> { ["first_name"] = "Ann", ["id"] = "7" };
        Host.Start(dir);
        Host.Tap("login");
        Host.Run(1);
        Assert.False(Obj("NotLoginPnl").activeInHierarchy);
        Assert.Equal("Welcome, Ann", Shown("FBName"));
        // The stub's picture query answers with a texture of the requested width, so 128 is the
        // width the game asks for.
        Assert.Equal(128, Obj("FBAvatar").GetComponent<Image>().sprite.texture.width);
        Assert.Equal(1, Time.timeScale);
        Host.Tap("support");
        Assert.Contains("feed: Medical Cases Challenge", console.ToString());
    }
}
