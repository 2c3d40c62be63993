/*
 * Checks the battle Hud's drawing by reading the fake GUI's list of draws each step: target marks
 * by team and lock state, landing guidance toward a mothership, the red tint, hiding and line
 * drawing. It also checks that a kill reward pays only once. Battle() builds the player and an
 * inactive Hud with its textures and five UI marks, then activates it. Drawn and OnScreen turn
 * expected world points into the GUI positions the Hud draws at.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : Scene
{
    Hud _hud;
    VehShip _player;

    /// <summary>A battle with the player and a Hud with five marks.</summary>
    void Battle()
    {
        _player = AddPlayer();
        GameObject go = new GameObject("Hud");
        go.SetActive(false);
        _hud = go.AddComponent<Hud>();
        _hud.Vehicle = _player;
        _hud.theMothership = new List<Mothership>();
        // Each mark gets its own texture, so draws can be told apart per mark.
        _hud.UIMarkList = Enumerable.Range(0, 5).Select(i => new UIMark { Texture = new Texture2D(8, 8) }).ToList();
        _hud.mouseElement = new Texture2D(4, 4);
        _hud.curTargetElement = new Texture2D(4, 4);
        _hud.secTargetElement = new Texture2D(4, 4);
        _hud.ActionButton = new Texture2D(4, 4);
        _hud.defColor = Color.white;
        _hud._damagedStatus = false;
        go.SetActive(true);
    }

    /// <summary>
    /// Returns the centres of every draw that used this texture, in draw order.
    /// </summary>
    static List<Vector2> Drawn(Texture t) { return GUI.Drawn.Where(d => d.Image == t).Select(d => d.Position.center).ToList(); }

    static Vector2 OnScreen(Vector3 p)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(p);
        // GUI y runs down from the top and screen y up from the bottom, so y is flipped. Both
        // coordinates are cut to whole pixels to match the drawn centres.
        return new Vector2((int)s.x, (int)(Screen.height - s.y));
    }

    [Fact]
    public void HudMarksFoesAndAlliesByTeamLockAndPlace()
    {
        Battle();
        // Photon players 1 and 3 are on team 1, player 2 is on team 2, and player 4 has no team.
        new PhotonPlayer(1).customProperties["team"] = 1;
        new PhotonPlayer(2).customProperties["team"] = 2;
        new PhotonPlayer(3).customProperties["team"] = 1;
        new PhotonPlayer(4);
        // Pilot team, view owner, place: enemies by owner, allies by owner, then by pilot with no owner; no team yet or no pilot is a foe.
        AddVehicle("Enemy", 1, 2, new Vector3(0, 0, 100));
        VehShip locked = AddVehicle("Locked", 1, 2, new Vector3(20, 0, 100));
        VehShip locking = AddVehicle("Locking", 1, 2, new Vector3(-20, 0, 100));
        AddVehicle("Ally", 2, 3, new Vector3(0, 10, 100));
        AddVehicle("AllyByPilot", 1, 9, new Vector3(0, -10, 100));
        AddVehicle("FoeByPilot", 2, 9, new Vector3(30, 0, 100));
        AddVehicle("NoTeam", 1, 4, new Vector3(40, 0, 100));
        AddVehicle("NoPilot", 1, 9, new Vector3(-40, 0, 100)).Pilot = null;
        // A vehicle that may not be drawn and one behind the camera get no mark.
        AddVehicle("Hidden", 2, 2, new Vector3(-30, 0, 100))._canDrawHud = false;
        AddVehicle("Behind", 2, 2, new Vector3(0, 0, -100));
        Add<Targetable>("Plain").transform.position = new Vector3(0, 20, 100);
        Targetable friend = Add<Targetable>("Friend");
        friend._isAllyForLocalPlayer = true;
        friend.transform.position = new Vector3(0, -20, 100);
        // A fully locked target takes the current-target mark, while the half-locked one keeps the
        // secondary mark.
        _player.VehicleTargets.Add(new VehicelTargetibles { Target = locked.GetComponent<Targetable>(), LockProcent = 1 });
        _player.VehicleTargets.Add(new VehicelTargetibles { Target = locking.GetComponent<Targetable>(), LockProcent = 0.5f });
        Step();
        // Secondary marks come in creation order, vehicles first and then the plain targetables.
        Assert.Equal(new[] { "Enemy", "Locking", "Ally", "AllyByPilot", "FoeByPilot", "NoTeam", "NoPilot", "Plain", "Friend" }.Select(n => OnScreen(GameObject.Find(n).transform.position)), Drawn(_hud.secTargetElement));
        // Only allies are drawn green.
        Assert.Equal(new[] { "Ally", "AllyByPilot", "Friend" }.Select(n => OnScreen(GameObject.Find(n).transform.position)), GUI.Drawn.Where(d => d.Color == Color.green).Select(d => d.Position.center));
        Assert.Equal(new[] { OnScreen(locked.transform.position) }, Drawn(_hud.curTargetElement));
        Vector2 at = OnScreen(locking.transform.position), centre = new Vector2(512, 384);
        // The lead mark sits at the target's offset from screen centre plus half that offset
        // again. For example, a target at (612, 384) puts the mark at (662, 384).
        Assert.InRange(Vector2.Distance(at + (at - centre) * 0.5f, Drawn(_hud.mouseElement).Single()), 0f, 1.5f);
    }

    [Fact]
    public void HudGuidesTheLandingUntilTheVehicleIsOnDeck()
    {
        Battle();
        // Mothership at z 200 with landing-way points at 60, 120 and 180.
        Mothership skat = AddMothership(new Vector3(0, 0, 200), new Vector3(0, 0, 60), new Vector3(0, 0, 120), new Vector3(0, 0, 180));
        // Two turrets at z 190. The disabled one gets no label.
        foreach (string name in new[] { "Railgun", "Off" })
        {
            MothershipTurret gun = Add<MothershipTurret>(name, skat.gameObject);
            gun.TurretPlace = gun.gameObject;
            gun.transform.position = new Vector3(0, 0, 190);
            gun._weaponName = name;
            gun.enabled = name != "Off";
        }
        List<UIMark> m = _hud.UIMarkList;
        Step();
        // Labels come in draw order: distance and name for the mothership, then for the enabled
        // turret, then for the landing zone, and last a distance of 180 m.
        Assert.Equal(new[] { "200 m", "Skat", "190 m", "Railgun", "60 m", "Landing Zone", "180 m" }, GUI.Drawn.Where(d => d.Kind == "Label").Select(d => d.Text));
        Assert.Equal(2, Drawn(Hud.lineTex).Count);
        Assert.Equal(new[] { OnScreen(skat.LandingWay[2].position) }, Drawn(m[2].Texture));
        Assert.Empty(Drawn(_hud.ActionButton));

        // At z 45 and full speed the action button shows but landing does not start. At speed 0.25
        // it does start.
        _player.transform.position = new Vector3(0, 0, 45);
        _player._forwardSpeed = 1;
        Step();
        Assert.Single(Drawn(_hud.ActionButton));
        Assert.False(_player.GetLandingProcess());

        _player._forwardSpeed = 0.25f;
        Step();
        Assert.True(_player.GetLandingProcess());
        // During landing, marks 0, 1 and 4 are hidden, mark 2 is drawn three times and mark 3
        // once. They are white at low speed and turn red once speed is back to 1.
        Assert.Empty(Drawn(m[1].Texture).Concat(Drawn(m[0].Texture)).Concat(Drawn(m[4].Texture)));
        Assert.Equal((3, 1), (Drawn(m[2].Texture).Count, Drawn(m[3].Texture).Count));
        Assert.All(GUI.Drawn.Where(d => d.Image == m[2].Texture), d => Assert.Equal(Color.white, d.Color));
        _player._forwardSpeed = 1;
        Step();
        Assert.All(GUI.Drawn.Where(d => d.Image == m[2].Texture || d.Image == m[3].Texture), d => Assert.Equal(Color.red, d.Color));

        // Waits up to 200 steps for the landing to complete. One more step then draws nothing.
        StepUntil(() => _player.GetLandingComplete(), 200);
        Step();
        Assert.Empty(GUI.Drawn);
    }

    [Fact]
    public void HudDrawsNothingWhileDeadOrOffTintsRedWhenDamagedAndDrawsLines()
    {
        Battle();
        VehShip enemy = AddVehicle("Enemy", 2, 0, new Vector3(0, 0, 100));
        _player.VehicleTargets.Add(new VehicelTargetibles { Target = enemy.GetComponent<Targetable>(), TargetHighlight = 1 });
        Step();
        // There is exactly one draw for the highlighted enemy, in white.
        Assert.Equal(Color.white, GUI.Drawn.Single().Color);
        _hud.SetDamageStatus(true);
        Step();
        Assert.Equal((1f, 0f, 0f), (GUI.Drawn[0].Color.r, GUI.Drawn[0].Color.g, GUI.Drawn[0].Color.b));
        // A dead player draws nothing at all, and neither does a disabled Hud.
        _player._isDead = true;
        Step();
        Assert.Empty(GUI.Drawn);
        _player._isDead = false;
        _hud.SetEnableDraw(false);
        Step();
        Assert.Empty(GUI.Drawn);

        // A vertical line from (10,10) to (10,30) is drawn as a 20 by 2 rect at its start. Its
        // matrix takes the rect's far end (30,10) to (10,30).
        Hud.DrawLine(new Vector2(10, 10), new Vector2(10, 30), Color.green, 2);
        GuiDraw line = GUI.Drawn.Single();
        Assert.Equal(new Rect(10, 10, 20, 2).ToString(), line.Position.ToString());
        Assert.Equal(Color.green, line.Color);
        Near(new Vector2(10, 30), line.Matrix.MultiplyPoint(new Vector2(30, 10)));
        // The ellipse adds 21 draws, each between 49 and 51 from (100, 100).
        _hud.DrawElipse(100, 100, 50);
        Assert.Equal(22, GUI.Drawn.Count);
        Assert.All(GUI.Drawn.Skip(1), d => Assert.InRange(Vector2.Distance(new Vector2(d.Position.x, d.Position.y), new Vector2(100, 100)), 49f, 51f));
        Vector3 above = new Vector3(0, 10, 100);
        // The camera overload starts the rect at the first point's GUI y, flipped from screen y.
        Hud.DrawLine(Camera.main, above, new Vector3(0, 0, 100), Color.green, 2);
        Assert.Equal((int)(Screen.height - Camera.main.WorldToScreenPoint(above).y), GUI.Drawn.Last().Position.y);
    }

    [Fact]
    public void KillRewardPaysOnceAndOnlyWithAGlobalPlayer()
    {
        Battle();
        CurrencyBehaviour money = Add<CurrencyBehaviour>();
        GameObject go = new GameObject("Statistics");
        go.SetActive(false);
        go.AddComponent<StatisticTracker>().StatsLabel = new List<StatisticLabel> { new StatisticLabel { _name = "Kills" } };
        go.SetActive(true);
        KillReward reward = Add<KillReward>();
        // Level 3 with soft currency and experience as costs pays 3 of each and adds one kill.
        reward._level = 3;
        reward.GetRewardCosts().AddRange(new[] { CurrencyType.SOFT, CurrencyType.EXPIRIENCE });
        reward.AddReward();
        // A second call pays nothing more.
        reward.AddReward();
        Assert.Equal(new[] { 3, 3, 1 }, new int[] { money.GetCurency(CurrencyType.SOFT).Value, money.GetCurency(CurrencyType.EXPIRIENCE).Value, PlayerPrefsExtended.GetInt("Kills") });

        BB_Player player = GameMode.instance.GlobalPlayer;
        // Called with no global player, a reward pays nothing. Calling it again after the player
        // is back still pays nothing.
        GameMode.instance.GlobalPlayer = null;
        KillReward missed = Add<KillReward>();
        missed.GetRewardCosts().Add(CurrencyType.SOFT);
        missed.AddReward();
        GameMode.instance.GlobalPlayer = player;
        missed.AddReward();
        Assert.Equal(new[] { 3, 1 }, new int[] { money.GetCurency(CurrencyType.SOFT).Value, PlayerPrefsExtended.GetInt("Kills") });
    }
}
