using System;
using System.Threading;
using GameServer;
using UnityEngine;

/// <summary>Does the engine's part for a test: a fresh stand-in, objects built as a scene would hold them, frames.</summary>
public abstract class Scene : IDisposable
{
    protected PhpServer Server;

    protected Scene()
    {
        EngineLoop.Reset();
        Debug.Echo = false;
        AdService.Reset();
        PhotonNetwork.LeaveRoom();
    }

    public void Dispose() { if (Server != null) Server.Dispose(); }

    /// <summary>Starts the game server stand-in and points the backend client at it: PhpVersionTest (with
    /// BB_PlayerInfo), SocialNetwork signing in "vk1" and BB_Customizer; Start runs on the first Step.</summary>
    protected PhpVersionTest StartBackend(string key = "key")
    {
        Server = new PhpServer(key);
        Server.Start();
        PhpVersionTest.SecureProtocol = PhpVersionTest.Protocol = "http://";
        PhpVersionTest.baseUrl = Server.BaseUrl;
        GlobalSettings.DatabaseMode = DatabaseMode.STANDART;
        SocialSignIn.SignInService.UserId = "1";
        Kostyl.profile_from_json = null;
        PhpVersionTest php = Add<PhpVersionTest>("Php");
        php.hashKey = key;
        php.gameObject.AddComponent<BB_PlayerInfo>();
        Add<SocialNetwork>();
        Add<BB_Customizer>();
        return php;
    }

    protected static T Add<T>(string name = "Object", GameObject parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    /// <summary>A vehicle with a pilot of the team, a target seen through a view of the owner.</summary>
    protected static VehShip AddVehicle(string name, int team, int owner, Vector3 at)
    {
        VehShip v = Add<VehShip>(name);
        v.transform.position = at;
        v.Pilot = v.gameObject.AddComponent<BB_Player>();
        v.Pilot._team = team;
        v.gameObject.AddComponent<Targetable>();
        v.gameObject.AddComponent<PhotonView>().ownerId = owner;
        return v;
    }

    /// <summary>A battle's main camera, GUI helper and game mode, with the player (team 1, owner 1) at the origin.</summary>
    protected static VehShip AddPlayer()
    {
        Add<Camera>("Camera").tag = "MainCamera";
        Add<BB_GUI>();
        Add<GameMode>();
        VehShip player = AddVehicle("Player", 1, 1, Vector3.zero);
        player._isGlobalPlayer = true;
        GameMode.instance.GlobalPlayer = player.Pilot;
        return player;
    }

    /// <summary>A mothership tagged as such, with its landing way at these points (the last one the deck).</summary>
    protected static Mothership AddMothership(Vector3 at, params Vector3[] way)
    {
        Mothership ship = Add<Mothership>("Skat");
        ship.tag = "Mothership";
        ship._mothershipName = "Skat";
        ship.transform.position = at;
        foreach (Vector3 point in way)
        {
            Transform t = Add<Transform>("Point", ship.gameObject);
            t.position = point;
            ship.LandingWay.Add(t);
        }
        return ship;
    }

    protected static void Step(int frames = 1, float deltaTime = 0.1f)
    {
        for (int i = 0; i < frames; i++) EngineLoop.Step(deltaTime);
    }

    /// <summary>Steps frames until the condition holds, waiting a little real time for network answers.</summary>
    protected static void StepUntil(Func<bool> condition, int maxFrames = 1000)
    {
        for (int i = 0; i < maxFrames && !condition(); i++) { EngineLoop.Step(0.1f); Thread.Sleep(5); }
        if (!condition()) throw new TimeoutException("condition not reached");
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        if (Vector3.Distance(expected, actual) > 1e-3f) throw new Xunit.Sdk.XunitException("expected " + expected + " but was " + actual);
    }

    protected static bool Logged(string text) { return Debug.Lines.Exists(l => l.Contains(text)); }
}
