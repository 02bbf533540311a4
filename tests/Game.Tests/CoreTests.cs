using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.ConfigAd.Vo;
using Game.Data.Local;
using Game.GameCore;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public static class TestData
{
    // Prefs and the local database go to a fresh temp folder.
    [ModuleInitializer]
    public static void Init()
    {
        // A module initializer runs when the test assembly is first loaded, before any test
        // method, so the variable is already set when the code under test first looks for its data
        // folder; CreateTempSubdirectory makes a new, uniquely named folder starting with "game"
        // on each run.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Directory.CreateTempSubdirectory("game").FullName);
    }
}

public class CoreTests
{
    /// <summary>
    /// One bound field has a path that exists in the login prefab and one has a path that does not;
    /// inits counts Init calls so the test can check that Load runs Init exactly once.
    /// </summary>
    class Probe : AWindow
    {
        [TransformPath("bg/bottom_bg/btn_login")] public GameButton login;
        [TransformPath("bg/no_such_node")] public Text missing;
        public int inits;

        public Probe() : base("Windows/Word/LoginView") { }

        public override void Init() { inits++; }
    }

    /// <summary>
    /// One property for each conversion the initData test checks: long from a decimal string, int
    /// from a float, string from a number, raw JsonData, BigInteger from a string too long for
    /// long, and two typed lists.
    /// </summary>
    class Vo : BaseVo
    {
        public long id { get; set; }
        public int count { get; set; }
        public string name { get; set; }
        public JsonData list { get; set; }
        public System.Numerics.BigInteger big { get; set; }
        public List<int> ids { get; set; }
        public List<string> names { get; set; }
    }

    [Fact]
    public void Dispatch_runs_a_snapshot_in_order_past_failures_and_queues_main_thread_events()
    {
        var log = new List<string>();
        Action<object> once = null;
        // Removes itself from inside its own call, so it must fire on the first dispatch only;
        // "last" must still run on that same dispatch, which means removal during a dispatch does
        // not skip later listeners.
        once = o => { log.Add("once" + o); GameEventManager.RemoveEventListner("t", once); };
        GameEventManager.AddEventListener("t", once);
        // A throwing listener must neither stop DispatchEvent nor keep the listener after it from
        // running.
        GameEventManager.AddEventListener("t", o => throw new Exception("boom"));
        GameEventManager.AddEventListener("t", o => log.Add("last" + o));
        GameEventManager.AddMainThreadEventListener("t", o => log.Add("main" + o));
        GameEventManager.DispatchEvent("t", 1);
        // Dispatched between the two direct dispatches but expected to stay queued: the log holds
        // once1, last1, last2 and no "main" entry until UpdateMainThread runs, and the main-thread
        // listener never sees payload 1 or 2.
        GameEventManager.DispatchMainThreadEvent("t", 3);
        GameEventManager.DispatchEvent("t", 2);
        Assert.Equal(new[] {"once1", "last1", "last2"}, log);
        GameEventManager.UpdateMainThread();
        Assert.Equal("main3", log.Last());
    }

    [Fact]
    public void Load_binds_TransformPath_fields_and_leaves_a_missing_node_null()
    {
        var win = new Probe();
        // Load is expected to bind each TransformPath field from the loaded Transform and to leave
        // a field null, without throwing, when its node is not found.
        win.Load();
        Assert.Same(win.Transform.Find("bg/bottom_bg/btn_login").gameObject.GetComponent<GameButton>(), win.login);
        Assert.Null(win.missing);
        Assert.Equal(1, win.inits);
    }

    [Fact]
    public void Reloading_a_window_builds_a_fresh_one_and_runs_Init_again()
    {
        // UIManager.Inst is a process-wide singleton, so the window may already be loaded by an
        // earlier test; the unload and reload below do not depend on that.
        var ui = UIManager.Inst;
        ui.LoadWindow(WinEnum.Game_Public_ADMODAL_VIEW);
        var first = (BaseView) ui.GetWindow((int) WinEnum.Game_Public_ADMODAL_VIEW);
        ui.UnLoadWindow(WinEnum.Game_Public_ADMODAL_VIEW);
        Assert.Null(ui.GetWindow((int) WinEnum.Game_Public_ADMODAL_VIEW));
        ui.LoadWindow(WinEnum.Game_Public_ADMODAL_VIEW);
        var second = (BaseView) ui.GetWindow((int) WinEnum.Game_Public_ADMODAL_VIEW);
        Assert.NotSame(first, second);
        // The old instance is marked destroyed rather than reused, and the rebuilt window gets an
        // AutoUIResizeComponent on its Transform again.
        Assert.True(first.IsDestroy);
        Assert.NotNull(second.Transform.GetComponent<AutoUIResizeComponent>());
    }

    [Fact]
    public void Sql_builder_puts_limit_after_where_and_group_by()
    {
        var config = ExcelConfig.getInstance();
        // Where clause "id>5" with limit 3 must give ids 6, 7 and 8: the limit applies after
        // filtering, and rows come back in id order.
        var ids = config.fetch<ConfigLocalBookWords>("id>5", 3).Select(w => w.id);
        Assert.Equal(new long[] {6, 7, 8}, ids);
        // The extra "group by word" clause is passed together with a limit of 50; the limit must
        // still go after it for the query to run.
        var words = config.like<ConfigLocalBookWords>("word", "a", 50, "group by word");
        Assert.NotEmpty(words);
        Assert.Equal(3, config.like<ConfigLocalBookWords>("word", "a", 3).Count);
        Assert.Equal(2, config.likeBetween<ConfigLocalBookWords>("explain", "的", 2).Count);
        Assert.All(words, w => Assert.StartsWith("a", w.word));
        Assert.NotEqual("", config.selectOne<ConfigLocalBookWords>("word", words[0].word).explain);
        // A value containing a single quote must not break the query; finding no row gives an
        // object whose explain is empty, not null and not an exception.
        Assert.Equal("", config.selectOne<ConfigLocalBookWords>("word", "no'such").explain);
    }

    [Fact]
    public void BaseVo_initData_converts_by_property_type_and_skips_bad_values()
    {
        var vo = new Vo();
        // Trace: "12.0" becomes id 12, 3.7 becomes count 3 (truncated, not rounded), the number 5
        // becomes name "5", the array stays JsonData with 2 items, "other" has no matching
        // property and is ignored, and the 30-digit string fills the BigInteger exactly.
        vo.initData(JsonMapper.ToObject("{\"id\":\"12.0\",\"count\":3.7,\"name\":5,\"list\":[1,2],\"other\":1,\"big\":\"123456789012345678901234567890\",\"ids\":[4,5],\"names\":[\"a\",\"b\"]}"));
        Assert.Equal(12, vo.id);
        Assert.Equal(3, vo.count);
        Assert.Equal("5", vo.name);
        Assert.Equal(2, vo.list.Count);
        Assert.Equal(System.Numerics.BigInteger.Parse("123456789012345678901234567890"), vo.big);
        Assert.Equal(new[] { 4, 5 }, vo.ids);
        Assert.Equal(new[] { "a", "b" }, vo.names);
        // "x" cannot be converted to int, so count must keep its earlier value of 3 and no
        // exception may escape.
        vo.initData(JsonMapper.ToObject("{\"count\":\"x\"}"));
        Assert.Equal(3, vo.count);
    }

    [Fact]
    public void A_removed_model_listener_no_longer_fires()
    {
        int calls = 0;
        Action<JsonData> listener = o => calls++;
        ModelEventManager.AddEventListener("removed_key", listener);
        // Removal uses the same delegate instance that was added; the dispatch carries only a key
        // and must reach no listener.
        ModelEventManager.RemoveEventListner("removed_key", listener);
        ModelEventManager.DispatchEvent("removed_key");
        Assert.Equal(0, calls);
    }

    [Fact]
    public void Weighted_picks_amounts_colours_directions_and_paths()
    {
        var weights = new Dictionary<string, int> { ["never"] = 0, ["always"] = 1 };
        // A weight of 0 must never be picked; 50 draws all have to give the weight-1 key.
        Assert.All(Enumerable.Range(0, 50), _ => Assert.Equal("always", CommonsFunc.weightRound(weights)));
        // An empty dictionary yields a ConfigAdVo whose Id is null, not a null result.
        Assert.Null(ConfigAdVo.roundAdConfig(new Dictionary<string, ConfigAdVo>()).Id);
        Assert.Equal("999", CommonsFunc.userShortGoldNum(999));
        // Worked values: 999 stays as it is, 1000 becomes "1.00a" and 12345 becomes "12.3a", so
        // the short form keeps three significant digits.
        Assert.Equal("1.00a", CommonsFunc.userShortGoldNum(1000));
        Assert.Equal("12.3a", CommonsFunc.userShortGoldNum(12345));
        Assert.Equal("<color=\"#ff00ff\">x</color>", CommonsFunc.setTextColor("x"));
        // 0 and 180 degrees point as 1 and 179 do, and as Angle() measures them; -90 is 270.
        foreach (var (exact, near) in new[] { (0, 1), (180, 179) })
            Assert.Equal(Math.Sign(CommonsFunc.AngleToDirect(Vector3.zero, near).x), Math.Sign(CommonsFunc.AngleToDirect(Vector3.zero, exact).x));
        Assert.Equal(0f, CommonsFunc.Angle(new Vector2(0, 0), new Vector2(CommonsFunc.AngleToDirect(Vector3.zero, 0, "y").x, 0)));
        Assert.Equal(-1f, CommonsFunc.AngleToDirect(Vector3.zero, -90, "y").y);
        var parent = new GameObject("parent");
        // The parent is moved to x 100 so that a world-space move would show up; the child must
        // sit at the path's first point in local coordinates, and no time has been stepped yet.
        parent.transform.localPosition = new Vector3(100, 0, 0);
        var child = new GameObject("child");
        child.transform.SetParent(parent.transform);
        CommonsFunc.doTweenMovePath(child.transform, new Vector3(1, 2, 0), new Vector3(5, 5, 0), new Vector3(10, 0, 0), () => { });
        Assert.Equal(new Vector3(1, 2, 0), child.transform.localPosition);
    }

    [Fact]
    public void Scroll_layouts_end_where_they_start_without_animation_and_take_an_empty_row()
    {
        RectTransform Rect() => (RectTransform) new GameObject("r").transform;
        var rows = new List<RectTransform> { Rect(), Rect() };
        var cells = new List<RectTransform> { Rect(), Rect() };
        CalcScroll.updateScrollContext(new Vector2(100, 50), 1, 3, rows, Rect(), 20, false);
        CalcScroll.updateScaleContextRowsAndCols(new Vector2(100, 50), 1, 3, 3, cells, Rect(), 20, 5, false);
        // The y positions after the layout without animation are the reference the animated runs
        // must end on.
        var still = rows.Concat(cells).Select(r => r.anchoredPosition.y).ToArray();
        CalcScroll.updateScrollContext(new Vector2(100, 50), 1, 3, rows, Rect(), 20, true);
        CalcScroll.updateScaleContextRowsAndCols(new Vector2(100, 50), 1, 3, 3, cells, Rect(), 20, 5, true);
        for (int i = 0; i < 60; i++) StandIn.Step(1f / 60);
        Assert.Equal(still, rows.Concat(cells).Select(r => r.anchoredPosition.y));
        // An empty row list must not throw; the call is all this line checks.
        CalcScroll.updateScrollContextHorizontal(new Vector2(100, 50), 3, new List<RectTransform>(), Rect());
    }

    [Fact]
    public void Prefs_round_trip_through_the_file()
    {
        SysPlayerPrefs.Save("s", "v");
        SysPlayerPrefs.Save("b", true);
        SysPlayerPrefs.Save("i", 7);
        Assert.Equal("v", SysPlayerPrefs.GetValue("s"));
        Assert.True(SysPlayerPrefs.GetValue<bool>("b"));
        Assert.Equal(7, SysPlayerPrefs.GetValue<int>("i"));
        // A key that was never saved reads as an empty string, or as 0 through the typed getter.
        Assert.Equal("", SysPlayerPrefs.GetValue("none"));
        Assert.Equal(0, SysPlayerPrefs.GetValue<int>("none"));
        // ClearAll must remove the saved values themselves, not just cached copies in memory.
        SysPlayerPrefs.ClearAll();
        Assert.Equal("", SysPlayerPrefs.GetValue("s"));
    }
}
