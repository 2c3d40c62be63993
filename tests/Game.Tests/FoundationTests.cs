/*
 * Covers the shared game utilities: the prefs wrapper and its two stores, the persistent team
 * holder and the secured int, float and enum values. It also covers the word filter, the statistic
 * tracker, the speed-hack check, a message broadcaster, mouse look, walking and a HUD spawner.
 * Most tests set fields directly, Step the fake engine, and read back positions, prefs or loaded
 * levels.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FoundationTests : Scene
{
    [Theory]
    [InlineData(StatisticTackType.PREFS)]
    [InlineData(StatisticTackType.OBSCURED)]
    public void PlayerPrefsExtendedRoutesEachTypeToItsStore(StatisticTackType store)
    {
        // The store is a static setting, so each row sets it before use.
        PlayerPrefsExtended._statisticSaveType = store;
        // Missing keys read as 0, an empty string and false.
        Assert.Equal(0, PlayerPrefsExtended.GetInt("n"));
        Assert.Equal("", PlayerPrefsExtended.GetString("s"));
        Assert.False(PlayerPrefsExtended.GetBool("b"));
        PlayerPrefsExtended.SetInt("n", 7);
        PlayerPrefsExtended.SetString("s", "text");
        PlayerPrefsExtended.SetBool("b", true);
        Assert.True(PlayerPrefsExtended.HasKey("n"));
        Assert.Equal(7, PlayerPrefsExtended.GetInt("n"));
        Assert.Equal("text", PlayerPrefsExtended.GetString("s"));
        Assert.True(PlayerPrefsExtended.GetBool("b"));
        // Only the PREFS store writes through to PlayerPrefs, where a true bool is kept as 1. The
        // obscured store leaves PlayerPrefs without the key.
        Assert.Equal(store == StatisticTackType.PREFS, PlayerPrefs.HasKey("n"));
        if (store == StatisticTackType.PREFS) Assert.Equal(1, PlayerPrefs.GetInt("b"));
        PlayerPrefsExtended.DeleteKey("n");
        Assert.False(PlayerPrefsExtended.HasKey("n"));
        Assert.Equal(0, PlayerPrefsExtended.GetInt("n"));
    }

    [Fact]
    public void TeamHolderLoadsSavesAndOutlivesALevelLoad()
    {
        PlayerPrefsExtended._statisticSaveType = StatisticTackType.PREFS;
        TeamHolder first = Add<TeamHolder>();
        Assert.Equal(0, first.Team);
        // The team is saved under PLAYER_TEAM_PREFIX at once.
        first.SetTean(2);
        Assert.Equal(2, PlayerPrefs.GetInt(TeamHolder.PLAYER_TEAM_PREFIX));
        TeamHolder second = Add<TeamHolder>();
        // After a level load the second holder is destroyed and the first survives as the
        // instance.
        Application.LoadLevel("Next");
        Step();
        Assert.True(second == null);
        Assert.True(first != null);
        Assert.Same(first, TeamHolder.instance);
        // After the engine reset, a new holder reads the saved 3.
        EngineLoop.Reset();
        PlayerPrefs.SetInt(TeamHolder.PLAYER_TEAM_PREFIX, 3);
        Assert.Equal(3, Add<TeamHolder>().Team);
    }

    [Fact]
    public void SecureValuesReadBackCompareAndFormat()
    {
        // Invariant culture, so F2 formats with a dot.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SInt i = new SInt(5);
        i.Value = -3;
        Assert.Equal(-3, i.Value);
        Assert.Equal(-1, i.CompareTo(new SInt(4)));
        Assert.Equal(1, new SInt(4).CompareTo(i));
        Assert.Equal("-3", i.ToString());
        Assert.Equal("-003", i.ToString("D3"));
        SFloat f = new SFloat();
        f.Value = 2.25f;
        Assert.Equal(2.25f, f.Value);
        // SFloat comparison treats 1 and 1.000001 as equal.
        Assert.Equal(0, new SFloat(1f).CompareTo(new SFloat(1.000001f)));
        Assert.Equal(-1, new SFloat(1f).CompareTo(f));
        Assert.Equal("2.25", f.ToString("F2"));
        SEnum<RoundType> e = new SEnum<RoundType>(RoundType.BB_MISSION);
        Assert.Equal(RoundType.BB_MISSION, e.Value);
        e.Value = RoundType.BB_SURVIVAL;
        Assert.Equal("BB_SURVIVAL", e.ToString());
    }

    [Theory]
    [InlineData("a clean sentence", false)]
    [InlineData("what a poopy day", true)]
    [InlineData("the manhole", true)]
    [InlineData("crappy", true)]
    [InlineData("idiots", true)]
    [InlineData("ты КОЗЕЛ", true)]
    [InlineData("you c r-a p", true)]
    [InlineData("pooooooop", true)]
    [InlineData("Ну ты и козёл", true)]
    [InlineData("c.r.a.p", true)]
    [InlineData("id iot", true)]
    public void CensureFindsEachPatternForm(string text, bool listed)
    {
        // Rows cover plain text, case changes, letters split by spaces, dots or hyphens, and
        // repeated letters. They also cover a pattern inside a longer word and Cyrillic text with
        // ё.
        Assert.Equal(listed, Censure.IsMatches(text));
    }

    [Fact]
    public void StatisticTrackerLoadsIncrementsAndSaves()
    {
        // A saved Kills count of 4 is loaded when the tracker starts.
        PlayerPrefs.SetInt("Kills", 4);
        GameObject go = new GameObject("Statistics");
        go.SetActive(false);
        StatisticTracker tracker = go.AddComponent<StatisticTracker>();
        tracker._statisticSaveType = StatisticTackType.PREFS;
        tracker.StatsLabel = new List<StatisticLabel> { new StatisticLabel { _name = "Kills" }, new StatisticLabel { _name = "Deaths" } };
        go.SetActive(true);
        // Kills goes to 5 and Deaths to 2. A name with no label is not saved.
        tracker.AddStatisticValue(StatisticTracker.KILL_STAT);
        tracker.AddStatisticValue(StatisticTracker.DEATH_STAT, 2);
        tracker.AddStatisticValue("Unknown");
        Assert.Equal(5, PlayerPrefs.GetInt("Kills"));
        Assert.Equal(2, PlayerPrefs.GetInt("Deaths"));
        Assert.False(PlayerPrefs.HasKey("Unknown"));
        // A second tracker is destroyed after a step, and the first remains Instance.
        StatisticTracker second = Add<StatisticTracker>();
        Step();
        Assert.True(second == null);
        Assert.Same(tracker, StatisticTracker.Instance);
    }

    static void Shift(AntiSpeedHack check, string field, object value)
    {
        // Writes a private field of the check by reflection, to set its saved clock readings.
        typeof(AntiSpeedHack).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(check, value);
    }

    [Fact]
    public void AntiSpeedHackLoadsCheaterAfterSixMismatches()
    {
        AntiSpeedHack check = Add<AntiSpeedHack>();
        Step(1, 0.01f);
        for (int i = 0; i < 10; i++)
        {
            // Clocks that agree: five seconds on each.
            Shift(check, "_olddt", System.DateTime.Now.AddSeconds(-5));
            Shift(check, "_oldTick", (long)System.Environment.TickCount - 5000);
            // Ten rounds of agreeing clocks load no level.
            Step(50);
        }
        Assert.Empty(Application.LoadedLevels);
        // No level loads at any round's 49th step. The 50th step of the sixth round loads cheater
        // and cancels the repeating SpeedHack invoke.
        for (int i = 0; i < 6; i++)
        {
            // The tick counter ten seconds ahead of the clock.
            Shift(check, "_oldTick", (long)System.Environment.TickCount - 10000);
            Step(49);
            Assert.Empty(Application.LoadedLevels);
            Step();
        }
        Assert.Equal("cheater", Application.loadedLevelName);
        Assert.False(check.IsInvoking("SpeedHack"));
    }

    class Receiver : MonoBehaviour
    {
        public string Got;
        /// <summary>
        /// Private, so only a call by name can reach it.
        /// </summary>
        void Ping(string value) { Got = value; }
    }

    [Theory]
    [InlineData(-1, true)]
    [InlineData(0, false)]
    public void MessageMultiplySendsAndSetsActive(int activate, bool active)
    {
        Receiver a = Add<Receiver>(), b = Add<Receiver>();
        MessageMultiply sender = Add<MessageMultiply>();
        sender.ReciverList = new[] { a.gameObject, b.gameObject };
        sender._message = "Ping";
        sender._parametr1 = "hello";
        // Activate -1 leaves receiver b active and 0 deactivates it, in both cases after it got
        // the message.
        sender.Activate = activate;
        Step();
        Assert.Equal("hello", a.Got);
        Assert.Equal("hello", b.Got);
        Assert.Equal(active, b.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(bl_MouseLook.RotationAxes.MouseXAndY, 300f, 30f)]
    [InlineData(bl_MouseLook.RotationAxes.MouseX, 0f, 30f)]
    [InlineData(bl_MouseLook.RotationAxes.MouseY, 300f, 0f)]
    public void MouseLookTurnsAndClampsPitch(bl_MouseLook.RotationAxes axes, float pitch, float yaw)
    {
        // The Rigidbody lets the test check that mouse look freezes its rotation.
        bl_MouseLook look = Add<bl_MouseLook>();
        Rigidbody body = look.gameObject.AddComponent<Rigidbody>();
        look.axes = axes;
        Input.SetAxis("Mouse X", 1f);
        Input.SetAxis("Mouse Y", 10f);
        // Two steps of Mouse X 1 and Mouse Y 10 give a yaw of 30 and a pitch of 300, which is
        // Unity's form of -60. Each applies only on the axes the mode turns.
        Step(2);
        Assert.True(body.freezeRotation);
        Assert.Equal(pitch, look.transform.localEulerAngles.x, 2);
        Assert.Equal(yaw, look.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void MovementWalksJumpsOnlyOnGroundAndFalls()
    {
        // Each step moves 0.6 along x. Grounded without a jump, y drops 0.2, and the jump step
        // lifts it 0.6. The next airborne step, with no input, still moves 0.6 along x and rises
        // 0.4.
        bl_Movement walker = Add<bl_Movement>();
        CharacterController controller = walker.GetComponent<CharacterController>();
        controller.isGrounded = true;
        Input.SetAxis("Horizontal", 1f);
        Step();
        Near(new Vector3(0.6f, -0.2f, 0f), walker.transform.position);
        Input.SetButton("Jump", true);
        Step();
        Near(new Vector3(1.2f, 0.4f, 0f), walker.transform.position);
        controller.isGrounded = false;
        Input.SetAxis("Horizontal", 0f);
        Step();
        Near(new Vector3(1.8f, 0.8f, 0f), walker.transform.position);
    }

    [Fact]
    public void InstantiateHudPlacesAPrefabAbovePoint()
    {
        // The clone lands within a few hundred units of Point and above it: x and z from -300 to
        // 299, y from 1 to 299.
        bl_InstantiateHud spawner = Add<bl_InstantiateHud>();
        GameObject prefab = new GameObject("Marker");
        spawner.Hud = new[] { prefab };
        spawner.Point = new GameObject("Point").transform;
        spawner.Point.position = new Vector3(10, 20, 30);
        spawner.Instantiate();
        GameObject made = GameObject.Find("Marker(Clone)");
        Vector3 offset = made.transform.position - spawner.Point.position;
        Assert.InRange(offset.x, -300f, 299f);
        Assert.InRange(offset.y, 1f, 299f);
        Assert.InRange(offset.z, -300f, 299f);
    }
}
