/*
 * Drives the craft, aiming and scene-effect components through the fake input and step loop, then
 * checks what they leave in the scene: weapon and gear state, sounds playing, animator values,
 * upgrade figures, camouflage textures and effect lifetimes. Craft builds the vehicle with its
 * Ship child, and each test wires the parts it needs onto it. Only then does the test activate the
 * object, so the components start with those fields already set. Input set on the fake Input class
 * takes effect on the next Step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AircraftTests : Scene
{
    /// <summary>
    /// Ten-second clips, so a sound started a few steps earlier is still playing when Played counts
    /// it.
    /// </summary>
    static AudioClip Clip() { return new AudioClip { length = 10 }; }

    /// <summary>
    /// Counts the AudioSources in the scene that hold this clip and are playing now. A source that
    /// has stopped, or holds another clip, is not counted.
    /// </summary>
    static int Played(AudioClip clip) { return Object.FindObjectsOfType<AudioSource>().Count(s => s.clip == clip && s.isPlaying); }

    /// <summary>A craft as a scene holds it: a vehicle whose _ship is its Ship child (fuel, the animator on its model, no ShipRoot), inactive until the test has set it up.</summary>
    static VehShip Craft(string name)
    {
        GameObject go = new GameObject(name);
        // Deactivated first so that Unity's Awake and OnEnable on VehShip and its parts run only
        // when the caller activates the root, after the Ship, animator and fuel are assigned.
        go.SetActive(false);
        VehShip vehicle = go.AddComponent<VehShip>();
        // The Ship lives on a child named Ship and is also stored in the vehicle's _ship field.
        // The Animator sits one level deeper, on Model, and AnimationRoot holds that Model object
        // rather than the Animator.
        Ship ship = vehicle._ship = Add<Ship>("Ship", go);
        ship.AnimationRoot = Add<Animator>("Model", ship.gameObject).gameObject;
        ship.Fuel = ship.gameObject.AddComponent<AircraftFuelBehaviour>();
        return vehicle;
    }

    [Fact]
    public void ShipGunSpecialWeaponAndGearFollowTheVehicle()
    {
        // Audio and input components are added to the scene before the craft, so they are there
        // when it activates.
        Add<BB_AudioSys>();
        Add<InputHandler>();
        VehShip v = Craft("Vehicle");
        // Marks this craft as the local player's, the one the fake input drives in the steps
        // below.
        v._isGlobalPlayer = true;
        Ship ship = v._ship;
        ship._shipAbilityUseCnt = 4;
        ship._shipAbilityDelayMax = 3;
        // Two primary weapons, each with a mesh, to be paired in order with the main gun's two
        // fire points.
        for (int i = 0; i < 2; i++)
        {
            v.PrimaryWeapons.Add(Add<VehicleWeapon>("Gun", v.gameObject));
            v.PrimaryWeapons[i].WeaponMesh = new GameObject("Mesh");
        }
        ShipMainGun gun = ship.MainGun = Add<ShipMainGun>("MainGun", ship.gameObject);
        gun.AnimController = gun.gameObject.AddComponent<Animator>();
        gun.FirePoints = new List<Transform> { Add<Transform>("Fire", ship.gameObject), Add<Transform>("Fire", ship.gameObject) };
        gun.UpAudio = Clip();
        gun.DownAudio = Clip();
        ShipSpecialWeapon special = ship.SpecialWeapon = Add<ShipSpecialWeapon>("Special", ship.gameObject);
        special.SpecialWeaponFireParts = new List<GameObject> { new GameObject("Missile"), new GameObject("Missile") };
        ShipChassing gear = ship.Chassing = Add<ShipChassing>("Gear", ship.gameObject);
        gear.AnimController = gear.gameObject.AddComponent<Animator>();
        gear.ChassingRendersList = new List<MeshRenderer> { Add<MeshRenderer>("Wheel", ship.gameObject) };
        gear.ChassingUpAudio = Clip();
        gear.ChassingDownAudio = Clip();
        // Activation runs the components' start-up with everything above in place, and one Step
        // then runs their first update.
        v.gameObject.SetActive(true);
        Step();
        // After that step each weapon takes the gun fire point at its own index, the weapon meshes
        // are hidden, and fuel has begun to fall below 100.
        Assert.Equal(gun.FirePoints, v.PrimaryWeapons.Select(w => w.FirePosition));
        Assert.All(v.PrimaryWeapons, w => Assert.False(w.WeaponMesh.activeSelf));
        Assert.True(ship.Fuel._fuel < 100f);

        // Holding Fire1 for two steps raises the gun's fire animation bool and plays the up sound
        // once, with no down sound yet.
        Input.SetButton("Fire1", true);
        Step(2);
        Assert.True(gun.AnimController.Bools[ShipMainGun.FIRE_ANIM_NAME]);
        Assert.Equal((1, 0), (Played(gun.UpAudio), Played(gun.DownAudio)));
        // Releasing Fire1 plays the down sound once. The up sound is still playing, so both counts
        // are 1.
        Input.SetButton("Fire1", false);
        Step();
        Assert.Equal((1, 1), (Played(gun.UpAudio), Played(gun.DownAudio)));

        // Mouse X 0.5 with Fire3 held for ten steps turns the craft to a yaw of 10 degrees, passes
        // 0.5 to the model's OrientX float and gives a speed of 40.
        Input.SetAxis("Mouse X", 0.5f);
        Input.SetButton("Fire3", true);
        Step(10);
        Assert.Equal(10f, v.transform.eulerAngles.y, 2);
        Assert.Equal(0.5f, ship.AnimationRoot.GetComponent<Animator>().Floats["OrientX"]);
        Assert.Equal(40f, v.GetSpeed());
        Input.SetAxis("Mouse X", 0);
        Input.SetButton("Fire3", false);

        GameObject[] missiles = special.SpecialWeaponFireParts.ToArray();
        // A fired missile is hidden. It is still hidden after 26 steps and shown again two steps
        // later.
        ship.OnSpecialWeaponFired();
        Step(26);
        Assert.False(missiles[0].activeSelf);
        Step(2);
        Assert.True(missiles[0].activeSelf);
        // With the vehicle's ability count zeroed, the second missile stays hidden for 30 steps,
        // longer than the first took. Only OnVehicleRespawn shows every missile again.
        v._shipAbilityCnt = 0;
        ship.OnSpecialWeaponFired();
        Step(30);
        Assert.False(missiles[1].activeSelf);
        ship.OnVehicleRespawn();
        Assert.All(missiles, m => Assert.True(m.activeSelf));

        GameObject wheel = gear.ChassingRendersList[0].gameObject;
        // The gear starts raised, so its wheel renderer object is inactive.
        Assert.False(wheel.activeSelf);
        // Lowering the gear shows the wheel, sets the gear animation bool and reports the lowered
        // status at once, with no Step.
        ship.LandingGear(true);
        Assert.True(wheel.activeSelf && gear.AnimController.Bools[ShipChassing.CHASSING_ANIM_NAME] && ship.GetLandingGearStatus());
        // Raising the gear right after has played each gear sound once. The wheel stays visible
        // through 29 steps and is hidden two steps later.
        ship.LandingGear(false);
        Assert.Equal((1, 1), (Played(gear.ChassingUpAudio), Played(gear.ChassingDownAudio)));
        Step(29);
        Assert.True(wheel.activeSelf);
        Step(2);
        Assert.False(wheel.activeSelf);
        // SetStateFast(true) shows the wheel immediately and plays only the ChassingUpIdle state
        // on the gear animator.
        gear.SetStateFast(true);
        Assert.True(wheel.activeSelf);
        Assert.Equal(new[] { "ChassingUpIdle" }, gear.AnimController.Played);
    }

    [Fact]
    public void ShipTakesNationUpgradesAnimationsEffectsAndDamage()
    {
        // Two nations are registered. The craft asks for JAPAN and must get back the second entry
        // itself, checked with Assert.Same.
        BB_NationBehaviour nations = Add<BB_NationBehaviour>();
        nations.Nations.Add(new Nation { Type = NationType.RUSSIAN });
        nations.Nations.Add(new Nation { Type = NationType.JAPAN });
        VehShip v = Craft("Bot");
        Ship ship = v._ship;
        // Bot flight values: forward speed 1, _forsageSpeed 0.5 and orientations 0.3 and -0.2,
        // which the model's animator floats should mirror.
        v._forwardSpeed = 1;
        v._forsageSpeed = 0.5f;
        v._controlOrientX = 0.3f;
        v._controlOrientY = -0.2f;
        ship._shipNation = NationType.JAPAN;
        ship.RotableEngines = new GameObject("Engines");
        BB_Modifications mods = ship.gameObject.AddComponent<BB_Modifications>();
        // UseUpgradeLevel(2) reads index 1 of each array below, and level 0 reads none of them.
        mods.params_hp_dmg = new[] { 400f, 500f };
        mods.params_regen_dmg = new[] { 1f, 2f };
        mods.params_spd_ammo = new[] { 50f, 60f };
        mods.params_orient_ops = new[] { 25f, 30f };
        ship.PushSfx = new GameObject("Push");
        // Two push points, the second lifted to y 2, so each effect clone can be matched to its
        // point by position.
        ship.PushPoint = new[] { Add<Transform>("P", ship.gameObject), Add<Transform>("P", ship.gameObject) };
        ship.PushPoint[1].position = new Vector3(0, 2, 0);
        ship.Trais = new[] { Add<Transform>("Trail", ship.gameObject) };
        // The damage model is its own scene object, not under the craft, and starts with its wreck
        // hidden.
        Distruction_Aircraft model = ship.DistructionModel = Add<Distruction_Aircraft>("Damage");
        model.DamagedParts.Add(new GameObject("Smoke"));
        model.Wreck = new GameObject("Wreck");
        model.Wreck.SetActive(false);
        v.gameObject.SetActive(true);
        // After three steps the bot still has its full 100 fuel, and its rotable engines are
        // pitched to -45 degrees within 0.1. Its animator holds Speed, OrientX and OrientY taken
        // from the vehicle fields.
        Step(3);
        Assert.Same(nations.Nations[1], ship.GetShipNation());
        Assert.Equal(100f, ship.Fuel._fuel);
        Assert.InRange(Quaternion.Angle(Quaternion.Euler(-45, 0, 0), ship.RotableEngines.transform.localRotation), 0f, 0.1f);
        Animator anim = ship.AnimationRoot.GetComponent<Animator>();
        Assert.Equal((1f, 0.3f, -0.2f), (anim.Floats["Speed"], anim.Floats["OrientX"], anim.Floats["OrientY"]));

        // Level 0 sets hpMax to 350, a value from none of the arrays. Level 2 takes 500, 2, 60 and
        // 30.
        ship.UseUpgradeLevel(0);
        Assert.Equal(350f, ship.prop_hpMax);
        ship.UseUpgradeLevel(2);
        Assert.Equal((500f, 2f, 60f, 30f), (ship.prop_hpMax, ship.prop_hpRegen, ship.prop_forsageMax, ship.prop_orientSMax));
        // Speed is 20 plus _forsageSpeed 0.5 times prop_forsageMax 60, giving 50.
        Assert.Equal(20f + 0.5f * 60f, v.GetSpeed());

        // One clone of PushSfx, named Push(Clone), is made under the ship at each push point, in
        // point order.
        ship.UsePushPoint();
        Transform[] effects = ship.GetComponentsInChildren<Transform>().Where(t => t.name == "Push(Clone)").ToArray();
        Assert.Equal(ship.PushPoint.Select(p => p.position), effects.Select(e => e.position));
        // Both calls destroy objects, and Unity removes them at the end of the frame. A Step is
        // therefore taken before the null checks, which rely on destroyed objects comparing equal
        // to null.
        ship.DisablePushPoint();
        ship.DisableTrails();
        Step();
        Assert.True(ship.PushPoint.All(p => p == null) && ship.Trais[0] == null);

        // Damage 0.3 shows neither smoke nor wreck. Damage 0.8 with the second argument true shows
        // both.
        ship.UseDistructionModel_SetDamage(0.3f);
        Assert.False(model.DamagedParts[0].activeSelf || model.Wreck.activeSelf);
        ship.UseDistructionModel_SetDamage(0.8f, true);
        Assert.True(model.DamagedParts[0].activeSelf && model.Wreck.activeSelf);
    }

    [Fact]
    public void CamouflageGoesOnEveryCamoMaterialOnly()
    {
        // One shader carries the camo name and one does not, to tell which materials the component
        // changes.
        Shader camo = new Shader { name = ShipCamo.WEAPON_SHADER_NAME };
        GameObject craft = new GameObject("Craft");
        MeshRenderer hull = craft.AddComponent<MeshRenderer>();
        hull.sharedMaterials = new[] { new Material(camo), new Material(new Shader { name = "Plain" }) };
        MeshRenderer wing = Add<MeshRenderer>("Wing", craft);
        // The wing's second slot is empty, to check that a null material is skipped and stays
        // null.
        wing.sharedMaterials = new[] { new Material(camo), null };
        Texture2D texture = new Texture2D(2, 2);
        // Setting Camouflage on the freshly added component is enough, since the checks run with
        // no Step. The texture goes onto the per-renderer instances from materials, while the
        // shared camo material gets no _CamoTex.
        craft.AddComponent<ShipCamo>().Camouflage = new Camouflage { Texture = texture };
        // Expected order: the hull camo material gets the texture, the hull plain material gets
        // none, and the wing camo material gets it.
        Assert.Equal(new Texture[] { texture, null, texture }, hull.materials.Concat(wing.materials.Take(1)).Select(m => m.GetTexture("_CamoTex")));
        Assert.Null(wing.materials[1]);
        Assert.Null(hull.sharedMaterials[0].GetTexture("_CamoTex"));
    }

    [Fact]
    public void AimingTurnsClampsSmoothsAutoAimsAndResets()
    {
        Add<InputHandler>();
        // Built inactive so that activation sees the nodes and limits set below.
        GameObject go = new GameObject("Aiming");
        go.SetActive(false);
        AimingControl aim = go.AddComponent<AimingControl>();
        aim._azimuthNode = new GameObject("Azimuth").transform;
        // The azimuth starts at a yaw of 30 and the elevation at a pitch of 10. Activation levels
        // the elevation but keeps the yaw.
        aim._azimuthNode.rotation = Quaternion.Euler(0, 30, 0);
        aim._elevationNode = Add<Transform>("Elevation", aim._azimuthNode.gameObject);
        aim._elevationNode.localRotation = Quaternion.Euler(10, 0, 0);
        aim._elevetaionMinimumDegress = -20;
        aim._elevetaionMaximumDegress = 20;
        aim._autoAimingRadius = 0.25f;
        aim._autoAimingSpeed = 1;
        go.SetActive(true);
        Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, aim._elevationNode.localRotation), 2);
        // Mouse X 15 for one step moves the yaw from 30 to 48.75.
        Input.SetAxis("Mouse X", 15);
        Step();
        Assert.Equal(48.75f, aim._azimuthNode.eulerAngles.y, 2);
        Input.SetAxis("Mouse X", 0);
        // Mouse Y -30 drives the pitch up to the 20 degree maximum and stops there.
        Input.SetAxis("Mouse Y", -30);
        Step();
        Assert.Equal(20f, aim._elevationNode.localEulerAngles.x, 2);
        Input.SetAxis("Mouse Y", 0);
        // With smooth speed 0.5, Mouse X 10 applies only half of a 100/9 degree turn in this step,
        // about 5.56.
        aim._smoothSpeed = 0.5f;
        Input.SetAxis("Mouse X", 10);
        Step();
        Assert.Equal(48.75f + 100f / 9f / 2f, aim._azimuthNode.eulerAngles.y, 2);

        // With smoothing back at 1 and no input, the next step still applies the other half of
        // that turn, plus an auto-aim pull toward the target.
        aim._smoothSpeed = 1;
        Input.SetAxis("Mouse X", 0);
        Add<Camera>("Camera").tag = "MainCamera";
        Add<GameMode>();
        Add<Targetable>("Target").transform.position = new Vector3(10, 0, 100);
        float before = aim._azimuthNode.eulerAngles.y;
        Step();
        // This is the target's horizontal screen offset from x 512. The expected pull is that
        // offset divided by 256.
        float x = Camera.main.WorldToScreenPoint(new Vector3(10, 0, 100)).x - 512;
        Assert.Equal(before + 100f / 9f / 2f + x / 256f, aim._azimuthNode.eulerAngles.y, 2);
        // Reset levels the elevation again and leaves the azimuth where aiming took it.
        aim.Reset();
        Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, aim._elevationNode.localRotation), 2);
        Assert.Equal(before + 100f / 9f / 2f + x / 256f, aim._azimuthNode.eulerAngles.y, 2);
    }

    [Fact]
    public void SceneEffectSoundsAndShakesOnlyInRangeAndFlickersAsItsTimeRunsOut()
    {
        Add<Camera>("Camera").tag = "MainCamera";
        Add<BB_AudioSys>();
        CameraControl cam = Add<CameraControl>();
        AudioClip[] clips = { Clip(), Clip() };
        // The far effect at 100 is beyond the range of 50. No sound source appears and the camera
        // shake stays 0.
        Light far = Effect(new Vector3(0, 0, 100), clips);
        Step();
        Assert.Empty(Object.FindObjectsOfType<AudioSource>());
        Assert.Equal(0f, cam._shakeForce);
        // The near effect at 10 gives one AudioSource playing one of the two clips, a camera shake
        // of 3 and contrast values of 1.5 and 0.1.
        Light near = Effect(new Vector3(0, 0, 10), clips);
        Step();
        Assert.Contains(Object.FindObjectsOfType<AudioSource>().Single().clip, clips);
        Assert.Equal((3f, 1.5f, 0.1f), (cam._shakeForce, cam._contrastStr, cam._contrastStr2));
        List<float> flicker = new List<float>();
        // The far light's intensity changes between steps but never goes above 6.
        for (int i = 0; i < 5; i++) { Step(); flicker.Add(far.intensity); }
        Assert.True(flicker.Distinct().Count() > 1 && flicker.Max() <= 6f);
        Step(9);
        // Later in its life the near light stays at or below a quarter of 6.
        for (int i = 0; i < 5; i++) { Step(); Assert.InRange(near.intensity, 0f, 6f * 0.25f); }
        // Two more steps and the two-second timeout has destroyed the near effect, so it compares
        // equal to null.
        Step(2);
        Assert.True(near == null);
    }

    static Light Effect(Vector3 at, AudioClip[] clips)
    {
        // Builds one effect object with a two-second timeout, a sound-and-shake range of 50 and
        // the clips it can pick from. The Light is returned so tests can read its intensity and
        // whether it still exists.
        GameObject go = new GameObject("Sfx");
        go.transform.position = at;
        go.AddComponent<TimeOutDestroy>()._timeOut = 2;
        SceneSfxBase sfx = go.AddComponent<SceneSfxBase>();
        sfx._distance = 50;
        sfx._emissionSound = clips;
        return go.AddComponent<Light>();
    }
}
