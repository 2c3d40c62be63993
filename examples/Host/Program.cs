// Starts the game as the engine would start its first scene: the game server stand-in, the main menu's
// objects with their real components, then frames until the menu loads its next level.
using System;
using System.Threading;
using GameServer;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        const string key = "host-key";
        using (PhpServer server = new PhpServer(key))
        {
            server.Start();
            PhpVersionTest.SecureProtocol = PhpVersionTest.Protocol = "http://";
            PhpVersionTest.baseUrl = server.BaseUrl;

            GameObject backend = new GameObject("PhpVersionTest");
            backend.AddComponent<PhpVersionTest>().hashKey = key;
            backend.AddComponent<BB_PlayerInfo>();
            new GameObject("SocialNetwork").AddComponent<SocialNetwork>();
            new GameObject("Customizer").AddComponent<BB_Customizer>();
            new GameObject("Main Camera").AddComponent<CameraControl>();
            new GameObject("GUI").AddComponent<BB_GUI>();

            MainMenuHud hud = new GameObject("MainMenuHud").AddComponent<MainMenuHud>();
            hud._connectionWindow = new GameObject("ConnectionWindow");
            hud._registrationWindow = new GameObject("RegistrationWindow");
            hud._loadingWin = new GameObject("LoadingWindow");
            hud._loadingProc = new GameObject("LoadingText").AddComponent<UnityEngine.UI.Text>();

            while (Application.loadedLevelName != "Loduot" && Time.time < 60f)
            {
                EngineLoop.Step(1f / 30f);
                Thread.Sleep(5);
            }
            Console.WriteLine("Level: " + Application.loadedLevelName + ", loading " + hud._loadingProc.text
                + ", money " + BB_PlayerInfo.instance.GetMoney(0) + ", gold " + BB_PlayerInfo.instance.GetMoney(1));
        }
    }
}
