/*
 * Plays missions frame by frame in a small battle world. World places the player, a mothership
 * with a three-point landing way and a forward speed of 2, an outbound way and a return way, the
 * task text, the HUD and the leave behaviour. Helpers fly the player by aiming it at a point every
 * frame, take off by throttling up, land through the return way and the mothership's way, and
 * check that the win effect appears before the main menu loads. Tests cover training, army and
 * survival missions, ending by F1 or pause, win or loss on leaving, and objectives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MissionTests : Scene
{
    /// <summary>
    /// The shared world is set up by World and used by every helper in one test.
    /// </summary>
    VehShip _player;
    Mothership _skat;
    NavigationPointWay _way1, _returnWay;
    Text _tasks;
    HudSystemController _hud;

    /// <summary>
    /// Done becomes true once Activate runs on this object; the objective test reads it after
    /// activation.
    /// </summary>
    public class Activated : MonoBehaviour
    {
        public bool Done;
        void Activate() { Done = true; }
    }

    /// <summary>A mission's world: input, the player, a moving mothership (landing zone behind, deck at its centre), two ways, the task text and the way out of battle.</summary>
    void World()
    {
        Add<InputHandler>();
        _player = AddPlayer();
        _player.gameObject.AddComponent<FireableObjects>();
        _skat = AddMothership(Vector3.zero, new Vector3(0, 10, -100), new Vector3(0, 10, 0));
        // A nonzero speed shows when the mothership starts to move, since it stays at the origin
        // until the player takes off.
        _skat._forwardSpeed = 2;
        _way1 = Way(new Vector3(0, 10, 150), new Vector3(100, 10, 200));
        _returnWay = Way(new Vector3(0, 10, -200));
        _tasks = Add<Text>("Tasks");
        _hud = Add<HudSystemController>();
        _hud._winEffect = new GameObject("Win");
        _hud._loseEffect = new GameObject("Lose");
        Add<LeaveBattleBehaviour>();
        Add<bBPhotonGame>();
        // The player counts as in a room, so the end of a mission can be seen leaving it.
        PhotonNetwork.inRoom = true;
    }

    static NavigationPointWay Way(params Vector3[] points)
    {
        NavigationPointWay way = Add<NavigationPointWay>("Way");
        // Points are created first and placed afterwards, each as a child of the way, in the order
        // given.
        foreach (Vector3 p in points) way._points.Add(Add<Transform>("Point", way.gameObject));
        for (int i = 0; i < points.Length; i++) way._points[i].position = points[i];
        return way;
    }

    /// <summary>The mission, inactive until its fields are set.</summary>
    T Mission<T>() where T : MissionBase
    {
        GameObject go = new GameObject("Mission");
        go.SetActive(false);
        T mission = go.AddComponent<T>();
        // Each mission writes its tasks through this list into the shared task text.
        mission._uiTaskList = Add<UiPlayerTaskList>();
        mission._uiTaskList._taskText = _tasks;
        return mission;
    }

    static T Unit<T>(AritifitialIntelegenceTeam team) where T : AritifitialInteligence
    {
        T unit = Add<T>(team.ToString());
        // Each unit carries its team and a damage receiver, so Kill can destroy it.
        unit.gameObject.AddComponent<ArtifitialIntelegenceTeam>()._team = team;
        unit.gameObject.AddComponent<FireableObjects>();
        return unit;
    }

    static void Kill(Component unit) { unit.GetComponent<FireableObjects>().ApplyDamage(100); }

    /// <summary>Flies the player at the point, aiming again each frame, until done.</summary>
    void FlyTo(Transform point, Func<bool> done)
    {
        // Gives up after 2000 frames, so a target that is never reached fails the assertion
        // instead of looping forever.
        for (int i = 0; i < 2000 && !done(); i++)
        {
            _player.transform.LookAt(point.position);
            Step();
        }
        Assert.True(done());
    }

    /// <summary>Flies the return way, slows down and flies into the landing zone.</summary>
    void Land()
    {
        // A nav point switches off once it is reached, so the first return point going inactive
        // marks arrival; a six-frame brake then slows the player before it aims at the landing way
        // until landing begins.
        FlyTo(_returnWay._points[0], () => !_returnWay._points[0].gameObject.activeSelf);
        Input.SetAxis("Vertical", -1);
        Step(6);
        Input.SetAxis("Vertical", 0);
        FlyTo(_skat.LandingWay[0], () => _player.GetLandingProcess());
    }

    void TakeOff()
    {
        // Takeoff needs a finished landing, and two frames at full throttle must end the landing
        // process.
        Assert.True(_player.GetLandingComplete());
        Input.SetAxis("Vertical", 1);
        Step(2);
        Assert.False(_player.GetLandingProcess());
    }

    void AssertEndsInMenu(int frames)
    {
        // The win effect shows after the given frames while no level has loaded; 30 frames later
        // the main menu has loaded and the room has been left.
        Step(frames);
        Assert.True(_hud._winEffect.activeSelf);
        Assert.Empty(Application.LoadedLevels);
        Step(30);
        Assert.Equal(new[] { "MainMenu" }, Application.LoadedLevels);
        Assert.False(PhotonNetwork.inRoom);
    }

    [Fact]
    public void TrainingLeadsThroughTheWayTheShipsAndTheLanding()
    {
        World();
        BB_LodoutData lodout = Add<BB_LodoutData>();
        UiTurotial tutorial = Add<UiTurotial>("Tutorial");
        tutorial.gameObject.SetActive(false);
        for (int i = 0; i < 3; i++) tutorial._pages.Add(new GameObject("Page"));
        MissionTraining mission = Mission<MissionTraining>();
        mission._skat = _skat;
        mission._skatLandingPoint = _skat.LandingWay[1];
        mission._way1 = _way1;
        mission._returnWay = _returnWay;
        mission._tutrorial = tutorial;
        // Two training warships serve the second task.
        mission._trainingWarship = new List<BoatAritifitialInteligence> { Unit<BoatAritifitialInteligence>(0), Unit<BoatAritifitialInteligence>(0) };
        mission.gameObject.SetActive(true);
        Step();
        // Unity's == reports destroyed objects as null, so this checks that the mission removed
        // the loadout data and hid both warships on its first frame.
        Assert.True(lodout == null && mission._trainingWarship.All(b => !b.gameObject.activeSelf));
        Step(30);
        // The mothership holds still and the tutorial shows its first page until takeoff.
        Assert.Equal(Vector3.zero, _skat.transform.position);
        Assert.True(tutorial.gameObject.activeSelf && tutorial._pages[0].activeSelf);

        TakeOff();
        // The player cannot take damage during training.
        Assert.True(_player.GetComponent<FireableObjects>().Invincible);
        Assert.Equal("Task 1. Move to NAV-POINTS: In progress", _tasks.text);
        Assert.True(_way1._points[0].gameObject.activeSelf);
        Assert.NotEqual(Vector3.zero, _skat.transform.position);
        FlyTo(_way1._points[0], () => _way1._points[1].gameObject.activeSelf);
        // Reaching the last way point completes task 1 and reveals the first warship.
        FlyTo(_way1._points[1], () => mission._trainingWarship[0].gameObject.activeSelf);
        Assert.Equal("Task 1. Move to NAV-POINTS: Completed\nTask 2. Destroy all enemy ships: In progress", _tasks.text);
        // 31 frames later the tutorial is on its third page.
        Step(31);
        Assert.True(tutorial._pages[2].activeSelf && !tutorial._pages[1].activeSelf);

        // Landing stays blocked while any training warship lives and unblocks once both are
        // destroyed.
        Kill(mission._trainingWarship[0]);
        Step(2);
        Assert.True(_player.GetLandinBlock());
        Kill(mission._trainingWarship[1]);
        Step(2);
        Assert.False(_player.GetLandinBlock());
        Assert.EndsWith("Completed\nTask 3. Land your aircraft on flying fortress: In progress", _tasks.text);
        Land();
        Assert.EndsWith("fortress: Completed", _tasks.text);
        // The win effect follows the landing within 34 frames.
        AssertEndsInMenu(34);
    }

    [Fact]
    public void ArmyBattleWaitsForEveryEnemyUnitThenForTheLanding()
    {
        World();
        AritifitialInteligence enemy = Unit<AritifitialInteligence>(AritifitialIntelegenceTeam.ENEMY);
        Unit<AritifitialInteligence>(AritifitialIntelegenceTeam.ALLY);
        MissionArmyBattle mission = Mission<MissionArmyBattle>();
        mission._skat = _skat;
        mission._skatLandingPoint = _skat.LandingWay[1];
        mission._way1 = _way1;
        mission._returnWay = _returnWay;
        mission.gameObject.SetActive(true);
        Step(31);
        Assert.Equal(Vector3.zero, _skat.transform.position);
        TakeOff();
        Assert.True(_way1._points[0].gameObject.activeSelf);
        // After 120 frames the task is to help the allies, and landing stays blocked until the one
        // enemy dies; the ally never has to die.
        Step(120);
        Assert.Equal("Task 2. Help your ally army: In progress", _tasks.text);
        Assert.True(_player.GetLandinBlock());
        Kill(enemy);
        Step(2);
        Assert.False(_player.GetLandinBlock());
        // The enemy's death lights the first return point.
        Assert.True(_returnWay._points[0].gameObject.activeSelf);
        Land();
        Assert.EndsWith("Task 3. Land your aircraft on flying fortress: Completed", _tasks.text);
        AssertEndsInMenu(34);
    }

    [Fact]
    public void SurvivalSaysItsLineAndEndsWithALanding()
    {
        World();
        UW_Dialogue dialogue = Add<UW_Dialogue>();
        dialogue._dialogueText = Add<Text>("Line");
        Mission<MissionSurvival>().gameObject.SetActive(true);
        Step(30);
        // The dialogue line stays empty for 30 frames and appears two frames later.
        Assert.Equal("", dialogue._dialogueText.text);
        Step(2);
        Assert.Equal("Survive, then land on the flying fortress.", dialogue._dialogueText.text);
        // Survival has no TakeOff check: four frames of throttle lift the player off, then flying
        // at the landing way's first point ends in a finished landing.
        Input.SetAxis("Vertical", 1);
        Step(4);
        Input.SetAxis("Vertical", 0);
        FlyTo(_skat.LandingWay[0], () => _player.GetLandingComplete());
        AssertEndsInMenu(14);
    }

    [Fact]
    public void F1OrAPauseEndsAMissionOnce()
    {
        // Without a LeaveBattleBehaviour, ending a mission logs "No leave behaviour!", so counting
        // that line counts endings: two F1 presses give one.
        Add<GameMode>();
        Add<MissionSurvival>();
        Step();
        Input.PressKey(KeyCode.F1);
        Step();
        Input.PressKey(KeyCode.F1);
        Step();
        Assert.Single(Debug.Lines, l => l.Contains("No leave behaviour!"));
        MissionArmyBattle army = Add<MissionArmyBattle>();
        army._way1 = army._returnWay = Add<NavigationPointWay>();
        Step();
        // A pause with false ends nothing, while two pauses with true add only one more line, from
        // the second mission ending once.
        army.SendMessage("OnApplicationPause", false);
        Assert.Single(Debug.Lines, l => l.Contains("No leave behaviour!"));
        army.SendMessage("OnApplicationPause", true);
        army.SendMessage("OnApplicationPause", true);
        Assert.Equal(2, Debug.Lines.Count(l => l.Contains("No leave behaviour!")));
    }

    [Theory]
    [InlineData(RoundType.BB_SURVIVAL, true, false)]
    [InlineData(RoundType.BB_MISSION, true, false)]
    [InlineData(RoundType.BB_MISSION, false, true)]
    [InlineData(RoundType.BB_DEATHMATCH, true, true)]
    public void LeavingShowsTheWinOrTheLossThenEndsTheGame(RoundType round, bool dead, bool win)
    {
        World();
        Object.FindObjectOfType<bBPhotonGame>()._roundType = round;
        // 150 damage kills the player, yet a frame later the player object still exists.
        if (dead) _player.GetComponent<FireableObjects>().ApplyDamage(150);
        Step();
        Assert.True(_player != null);
        Object.FindObjectOfType<LeaveBattleBehaviour>().LeaveGame();
        // The effect shows within 3 frames; the menu has not loaded 32 frames after leaving and
        // has loaded by 34.
        Step(3);
        Assert.Equal((win, !win), (_hud._winEffect.activeSelf, _hud._loseEffect.activeSelf));
        Step(29);
        Assert.Empty(Application.LoadedLevels);
        Step(2);
        Assert.Equal(new[] { "MainMenu" }, Application.LoadedLevels);
    }

    [Fact]
    public void LeavingWithNoPlayerStillEndsTheGame()
    {
        World();
        // With no global player, leaving still shows the win and loads the menu within 35 frames.
        GameMode.instance.GlobalPlayer = null;
        Object.FindObjectOfType<LeaveBattleBehaviour>().LeaveGame();
        Step(35);
        Assert.True(_hud._winEffect.activeSelf);
        Assert.Equal(new[] { "MainMenu" }, Application.LoadedLevels);
    }

    static T Objective<T>(string name, GameObject actor) where T : BB_MissionObjectiveBase
    {
        T objective = Add<T>(name);
        // Each objective sits 100 units ahead on z, with no cinematic or actors to wake, and an
        // 8x8 texture by which its mark can be found among the drawings.
        objective.transform.position = new Vector3(0, 0, 100);
        objective.ObjectiveName = name;
        objective.Actor = actor;
        objective.CinematicName = "";
        objective.ActivateActors = new GameObject[0];
        objective.DebugDrawTexture = new Texture2D(8, 8);
        return objective;
    }

    [Fact]
    public void ObjectivesActivateCompleteAndDrawTheirMarks()
    {
        VehShip player = AddPlayer();
        Add<GUIText_Watcher>();
        Add<BB_Mission>();
        BB_Cinematic cinematic = Add<BB_Cinematic>();
        BB_Mission_MoveToPoint move = Objective<BB_Mission_MoveToPoint>("Reach", player.gameObject);
        move.Radius = 10;
        move.ActivateActors = new[] { Add<Activated>().gameObject };
        move.CinematicName = "Intro";
        move.freeOnComplete = true;
        Step();
        // Nothing is drawn before the objective is set active.
        Assert.Empty(GUI.Drawn);
        move.SetActive(true);
        Step();
        // Activation calls Activate on each listed actor, starts the named cinematic and draws the
        // objective's name.
        Assert.True(move.ActivateActors[0].GetComponent<Activated>().Done);
        Assert.Equal(("Intro", true), (cinematic._cinematicName, cinematic._bB_Cinematic));
        Assert.Equal("Reach", GUI.Drawn.Single().Text);
        Step(50);
        // After 50 frames the mark is centred at (512, 384) and the label rectangle sits at (487,
        // 402), 100 by 30.
        Assert.Equal(new Vector2(512, 384), GUI.Drawn.Single(d => d.Image == move.DebugDrawTexture).Position.center);
        Assert.Equal(new Rect(487, 402, 100, 30).ToString(), GUI.Drawn.Single(d => d.Text == "Reach").Position.ToString());
        // With a radius of 10 around z 100, z 90 is exactly 10 away and does not complete while z
        // 91 is 9 away and does, so the check is strictly inside the radius.
        player.transform.position = new Vector3(0, 0, 90);
        Step();
        Assert.False(move.IsCompleted());
        player.transform.position = new Vector3(0, 0, 91);
        Step();
        Assert.True(move.IsCompleted());
        // With freeOnComplete set, the objective still exists 49 frames after completion and is
        // destroyed two frames later.
        Step(49);
        Assert.False(move == null);
        Step(2);
        Assert.True(move == null);

        BB_Mission_DestroyObjects kill = Objective<BB_Mission_DestroyObjects>("Destroy", player.gameObject);
        kill.killActors = new[] { new GameObject("A"), new GameObject("B") };
        kill.SetActive(true);
        // With one kill actor destroyed, the other becomes the objective location; the objective
        // completes once both are gone.
        Object.Destroy(kill.killActors[0]);
        Step();
        Assert.Same(kill.killActors[1], kill.GetObjectiveLocation());
        Assert.False(kill.IsCompleted());
        Object.Destroy(kill.killActors[1]);
        Step(2);
        Assert.True(kill.IsCompleted());
    }
}
