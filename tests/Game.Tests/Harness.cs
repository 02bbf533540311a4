using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using GameServer;
using Host;

/// <summary>
/// Runs a scenario (a public static method of the test class, taking strings) as a fresh program start:
/// this assembly, the program, the stand-ins and the host load anew in a collectible context, so every
/// static starts empty. xunit and the packages stay shared. Inside, Start() serves a GameServer on a free
/// port and starts the program through the host's Driver.
/// </summary>
public abstract class GameTest
{
    static readonly HashSet<string> Fresh = new HashSet<string> { "Game", "Unity", "Host", "GameServer", "Game.Tests" };
    static Server server;

    sealed class Context : AssemblyLoadContext
    {
        public Context() : base(true) { }

        protected override Assembly Load(AssemblyName name) =>
            Fresh.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
    }

    public static string NewDir() => Directory.CreateTempSubdirectory("game").FullName;

    /// <summary>Runs scenario(args) in a fresh context; its failure is rethrown as is.</summary>
    protected void Isolated(string scenario, params string[] args)
    {
        var context = new Context();
        try
        {
            var type = context.LoadFromAssemblyPath(GetType().Assembly.Location).GetType(typeof(GameTest).FullName);
            type.GetMethod(nameof(Inside), BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { GetType().FullName, scenario, args });
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        finally
        {
            context.Unload();
        }
    }

    static void Inside(string type, string scenario, string[] args)
    {
        try
        {
            typeof(GameTest).Assembly.GetType(type).GetMethod(scenario).Invoke(null, args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        finally
        {
            server?.Stop();
        }
    }

    /// <summary>The server's state (seed it before Start; it runs requests under lock(State)).</summary>
    public static State ServerState => (server ??= new Server()).State;

    /// <summary>Serves a GameServer that keeps its users in file (call before Start).</summary>
    public static void KeepUsersIn(string file) => server = new Server(stateFile: file);

    /// <summary>Starts the program as user uid with prefs and database in dir (default: a new folder), against
    /// url (default: the GameServer).</summary>
    public static Driver Start(string dir = null, string uid = "tester", bool idle = true, string url = null)
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", url ?? $"http://127.0.0.1:{(server ??= new Server()).Start()}/");
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir ?? NewDir());
        Environment.SetEnvironmentVariable("GAME_PLATFORM_UID", uid);
        var d = new Driver();
        d.Start(idle);
        return d;
    }

    /// <summary>Starts, agrees to the agreements and logs in: the home page is open.</summary>
    public static Driver LogIn(string dir = null)
    {
        var d = Start(dir);
        d.Click("AgreeWindowPageView/btn_agree");
        d.Click("LoginView/bg/bottom_bg/btn_login");
        return d;
    }
}
