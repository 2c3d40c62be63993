/*
 * Ties a ship model to its VehShip vehicle and to optional sub-controllers for the main gun,
 * special weapon, chassis and fuel. Awake caches BB_Item, and Start resolves the nation, finds the
 * Animator and initializes each sub-controller. Vehicle is assigned from outside through
 * SetVehicle. Until it is set, FixedUpdate does nothing; after that it tilts the rotatable engines
 * and feeds the vehicle's speed and steering into Animator parameters. Other code calls the public
 * hooks to forward weapon and respawn events, apply upgrades, and remove trails or push points.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ShipPilos
{
    public Transform Pilon;
}

public class Ship : MonoBehaviour
{
    /// <summary>
    /// Not serialized, so it stays null until SetVehicle runs. If it is still null in Start, the
    /// gun fire points, the special-weapon reload time and the fuel setup are skipped.
    /// </summary>
    [System.NonSerializedAttribute]
    public VehShip Vehicle;
    public bool SpecialWeaponCamera = true;

    [Header("Main Gun place overrider Group (Link if needed)")]
    public ShipMainGun MainGun;

    [Header("Special Weapon Controller (Link if needed)")] 
    public ShipSpecialWeapon SpecialWeapon;

    [Header("Chassing Group (Link if needed)")] 
    public ShipChassing Chassing;

    [Header("Fuel Control (Link it)")]
    public AircraftFuelBehaviour Fuel;

    public List<ShipPilos> PilonsPoints; 

    [Header("Text")]
    public string _shipDisplayName;

    [Header("Nation")]
    public NationType _shipNation;
    /// <summary>
    /// Resolved in Start from _shipNation through a BB_NationBehaviour found in the scene; it stays
    /// null if the scene has none.
    /// </summary>
    private Nation _nation;

    [Header("Ship icon")]
    public Sprite _shipIcon;

    [Header("Ship Generation")] 
    public int Generation = 1;

    [Header("Ship Properties")]
    public float prop_firepower = 0.5f;
    public float prop_forwardMax = 20f;
    public float prop_forsageMax = 40f;
    public float prop_forwardMin = 1f;
    public float prop_forwardMed = 1f;
    public float prop_angleZMax = 20f;
    public float prop_angleZSmooth = 30f;
    public float prop_orientSMax = 20f;
    public float prop_rlStrailMax = 5f;
    public float prop_rlStrailSmooth = 30f;
    public float prop_hpMax = 350f;
    public float prop_hpRegen;
    public bool prop_UseFastback;

    public GameObject ShipRoot;
    public GameObject RotableEngines;
    public GameObject AnimationRoot;
    public GameObject Chunk;
    public GameObject PushSfx;
    public Distruction_Aircraft DistructionModel;

    public Transform[] PushPoint;
    public Transform[] Trais;
    public GameObject _shipAbility;
    public AudioClip[] _SpecSwitchSound;
    public int _shipAbilityUseCnt;
    public float _shipAbilityDelayClose;
    public float _shipAbilityDelayMax;

    [Header("Metrics")]
    public float _shipMetricsSpeedMax = 2410f;

    private BB_Item _item;
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool Allowed = true;
    private Animator shipAnimControl;


    void Awake()
    {
        _item = GetComponent<BB_Item>();
    }

    void Start()
    {
        // For the vehicle-dependent setup below to take effect, SetVehicle must be called before
        // Start runs.
        LoadNation();
        InitialAnimControl();
        InitializeChassing();
        InitializeMainGun();
        InitializeSpecialWeapon();
        InitializeFuel();
    }

    private void LoadNation()
    {
        var nationBehaviour = FindObjectOfType<BB_NationBehaviour>();
        if (nationBehaviour != null)
        {
            _nation = nationBehaviour.GetNation(_shipNation);
        }
    }

    public Nation GetShipNation()
    {
        return _nation;
    }

    public void OnShipWeaponPrimaryChanged()
    {
        if (MainGun != null)
        {
            // Re-applies the hide behaviour so newly equipped primary weapons also get their
            // meshes hidden.
            MainGun.SetupBehaviour();
        }
    }

    public void OnShipWeaponSecondaryChanged()
    {
    }

    public void OnSpecialWeaponFired(int count = 1)
    {
        if (SpecialWeapon != null)
        {
            // ShipSpecialWeapon ignores count and advances exactly one fire part per call.
            SpecialWeapon.OnSpecialWeaponFire(count);
        }
    }

    public void OnVehicleRespawn()
    {
        if (SpecialWeapon != null)
        {
            SpecialWeapon.OnRespawn();
        }
    }


    void FixedUpdate()
    {
        if (Vehicle == null)
        {
            return;
        }

        if (RotableEngines != null)
        {
            // Example: _forsageSpeed 0 gives -90 degrees about X, 0.5 gives -45 and 1 gives 0.
            RotableEngines.transform.localRotation = Quaternion.Euler(-90f * (1f - Vehicle._forsageSpeed), 0f, 0f);
        }

        UpdateAnimations();
    }

    public void Free()
    {
        // Removes the whole ship object, sub-controllers included.
        Destroy(transform.gameObject);
    }

    public void SetVehicle(VehShip v)
    {
        Vehicle = v;
    }

    public GameObject GetShipRoot()
    {
        return ShipRoot;
    }

    public bool GetFastback()
    {
        return prop_UseFastback;
    }

    public void UsePushPoint()
    {
        if (PushSfx != null)
        {
            for (int i = 0; i < PushPoint.Length; i++)
            {
                // One PushSfx instance per push point, parented to the ship so it moves with it.
                var sfx = Instantiate(PushSfx, PushPoint[i].transform.position, PushPoint[i].transform.rotation) as GameObject;
                sfx.transform.parent = transform;
            }
        }
    }

    public void DisableTrails()
    {
        if (Trais.Length > 0)
        {
            for (int i = 0; i < Trais.Length; i++)
            {
                Destroy(Trais[i].gameObject);
            }
        }
    }


    public void DisablePushPoint()
    {
        if (PushPoint.Length > 0)
        {
            for (int i = 0; i < PushPoint.Length; i++)
            {
                var pushPoint = PushPoint[i];
                if (pushPoint != null)
                {
                    Destroy(pushPoint.gameObject);
                }

            }
        }
    }

    public void UseUpgradeLevel(int upgrade)
    {
        // Upgrade levels are 1-based. Level n reads index n-1 of each BB_Modifications array, and
        // 0 or below keeps the Inspector values. Example: upgrade 2 takes prop_hpMax from
        // params_hp_dmg[1].
        if (upgrade > 0)
        {
            var modifiScript = GetComponent<BB_Modifications>();
            if (modifiScript != null)
            {
                prop_hpMax = modifiScript.params_hp_dmg[upgrade - 1];
                prop_hpRegen = modifiScript.params_regen_dmg[upgrade - 1];
                prop_forsageMax = modifiScript.params_spd_ammo[upgrade - 1];
                prop_orientSMax = modifiScript.params_orient_ops[upgrade - 1];
                Debug.Log("Used HP: " + prop_hpMax + " Level: " + upgrade);
            }
        }
    }

    public void UseDistructionModel_SetDamage(float dmg, bool explode = false)
    {
        if (DistructionModel != null)
        {
            DistructionModel.SetDistruction(dmg, explode);
        }
    }


    private void InitialAnimControl()
    {
        if (AnimationRoot != null)
        {
            shipAnimControl = AnimationRoot.GetComponent<Animator>();
        }
    }

    private void UpdateAnimations()
    {
        if (shipAnimControl != null)
        {
            // Example: forward 0.5 and forsage 0.25 give (-1 + 0.75) * 2 = -0.5. A sum of 0 gives
            // -1, and the result is clamped to the range -1 to 2.
            var speedLvl = Mathf.Clamp((-1.0f + Vehicle._forwardSpeed + Vehicle._forsageSpeed) * 2, -1.0f, 2.0f);
            shipAnimControl.SetFloat("Speed", speedLvl);
            shipAnimControl.SetFloat("OrientY", Vehicle._controlOrientY);
            shipAnimControl.SetFloat("OrientX", Vehicle._controlOrientX);
        }
    }

    public void ActivateSpecialWeapon(bool status)
    {
        if (shipAnimControl != null)
        {
            shipAnimControl.SetBool("WpnEnable", status);
            shipAnimControl.transform.localScale = Vector3.one;
        }
        else
        {
            Debug.LogError("No anim control!");
        }
    }

    public void PresentAnimations()
    {
        // Needs the Animator found in Start, because shipAnimControl is used here without a check.
        shipAnimControl.SetBool("WpnEnable", true);
    }

    public GameObject GetShipAbility()
    {
        return _shipAbility;
    }

    private void InitializeMainGun()
    {
        if (MainGun == null)
        {
            return;
        }

        MainGun.Initialize(this);
        MainGun.SetupBehaviour();
    }

    private void InitializeSpecialWeapon()
    {
        if (SpecialWeapon != null)
        {
            SpecialWeapon.Initialize(this);
        }
    }

    private void InitializeChassing()
    {
        if (Chassing != null)
        {
            Chassing.Initialize(this);
        }
    }

    private void InitializeFuel()
    {
        // Fuel is set up only for the global player's vehicle; other ships and ships without Fuel
        // skip it.
        if (Vehicle != null && Vehicle._isGlobalPlayer)
        {
            if (Fuel == null)
            {
                return;
            }

            Fuel.Initialize(this);
        }
    }

    public void LandingGear(bool state = true)
    {
        if (Chassing != null)
        {
            Chassing.Chassing = state;
        }
    }

    public bool GetLandingGearStatus()
    {
        // With no chassis controller the gear reports as up.
        if (Chassing == null)
        {
            return false;
        }
        return Chassing.Chassing;
    }

    public BB_Item GetBbItem()
    {
        return _item;
    }
}
