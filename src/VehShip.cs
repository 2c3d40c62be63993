using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A flyable vehicle: it moves along its heading at its speed, locks targets, and lands on a
/// mothership.
/// </summary>
public class VehShip : MonoBehaviour
{
    [Header("Aim points")]
    public GameObject Frontal;
    public Transform SpecFrontal;

    public BB_Player Pilot;
    public Ship _ship;
    public bool _isGlobalPlayer;
    public bool _isDead;
    public bool _canDrawHud = true;
    public List<VehicelTargetibles> VehicleTargets = new List<VehicelTargetibles>();

    [Header("Control")]
    public float _controlOrientX;
    public float _controlOrientY;
    public bool _controlFirePrimary;
    /// <summary>
    /// Throttle and afterburner, each from 0 to 1.
    /// </summary>
    public float _forwardSpeed;
    public float _forsageSpeed;
    public float _forwardSpeedMax = 20f;
    public float _forsageSpeedMax = 20f;

    [Header("Weapons")]
    public List<VehicleWeapon> PrimaryWeapons = new List<VehicleWeapon>();
    /// <summary>
    /// Reload time of the ship's special weapon, in seconds, and its charges left.
    /// </summary>
    public float _shipAbilityDelay = 1f;
    public int _shipAbilityCnt;

    [Header("Landing")]
    public float _landingSpeedOptimal = 10f;
    /// <summary>
    /// After take-off landing is blocked: for this time while the time block is on, else until
    /// unlocked.
    /// </summary>
    public float _landingBlockTime = 10f;

    private InputHandler _input;
    private Mothership _mothership;
    private Transform _landingPoint;
    private bool _landingProcess;
    private bool _landingComplete;
    private bool _landingBlock;
    private bool _landingTimeBlock = true;
    private float _landingBlockEnd;

    /// <summary>
    /// Binds the ship before its Start and takes its special weapon's delay and charges.
    /// </summary>
    void Awake()
    {
        if (_ship != null)
        {
            _ship.SetVehicle(this);
            _shipAbilityDelay = _ship._shipAbilityDelayMax;
            _shipAbilityCnt = _ship._shipAbilityUseCnt;
        }
    }

    void Start()
    {
        _input = FindObjectOfType<InputHandler>();
    }

    void Update()
    {
        if (_isGlobalPlayer && _input != null)
        {
            Throttle(_input.Throttle);
            Steer(_input.Aiming);
            _controlFirePrimary = _input.FirePrimary;
            _forsageSpeed = _input.Forsage;
        }

        if (_landingBlock && _landingTimeBlock && Time.time >= _landingBlockEnd)
        {
            _landingBlock = false;
        }

        if (_landingProcess)
        {
            UpdateLanding();
            return;
        }

        transform.position = transform.position + transform.forward * GetSpeed() * Time.deltaTime;
    }

    /// <summary>
    /// The throttle speeds the vehicle up or down, one full throttle a second; opened on the deck it
    /// takes off.
    /// </summary>
    private void Throttle(float throttle)
    {
        if (throttle > 0f && _landingComplete)
        {
            TakeOff();
        }
        _forwardSpeed = Mathf.Clamp01(_forwardSpeed + throttle * Time.deltaTime);
    }

    /// <summary>
    /// Steering from -1 to 1 on each axis turns the vehicle, at most its ship's prop_orientSMax
    /// degrees a second.
    /// </summary>
    private void Steer(Vector2 steering)
    {
        _controlOrientX = Mathf.Clamp(steering.x, -1f, 1f);
        _controlOrientY = Mathf.Clamp(steering.y, -1f, 1f);
        if (_ship != null)
        {
            float turn = _ship.prop_orientSMax * Time.deltaTime;
            transform.Rotate(-_controlOrientY * turn, _controlOrientX * turn, 0f);
        }
    }

    private void TakeOff()
    {
        _landingProcess = false;
        _landingComplete = false;
        _mothership.SetParkingShip(null);
        _landingBlock = true;
        _landingBlockEnd = Time.time + _landingBlockTime;
    }

    public void SetLandingTimeBlock(bool block)
    {
        _landingTimeBlock = block;
    }

    public void UnlockLandingBlock()
    {
        _landingBlock = false;
    }

    /// <summary>
    /// A vehicle with a ship flies at the ship's maximum speeds.
    /// </summary>
    public float GetSpeed()
    {
        if (_ship != null)
        {
            return _forwardSpeed * _ship.prop_forwardMax + _forsageSpeed * _ship.prop_forsageMax;
        }
        return _forwardSpeed * _forwardSpeedMax + _forsageSpeed * _forsageSpeedMax;
    }

    public float GetLandingSpeedOptimal()
    {
        return _landingSpeedOptimal;
    }

    public bool Vehicle_GetDeathStatus()
    {
        return _isDead;
    }

    public List<VehicleWeapon> GetPrimaryWeapons()
    {
        return PrimaryWeapons;
    }

    /// <summary>
    /// The primary weapons fire from these points, in turn.
    /// </summary>
    public void OverridePrimaryWeaponFirePosition(List<Transform> firePoints)
    {
        if (firePoints.Count == 0)
        {
            return;
        }
        for (int i = 0; i < PrimaryWeapons.Count; i++)
        {
            PrimaryWeapons[i].FirePosition = firePoints[i % firePoints.Count];
        }
    }

    public int GetShipAbilityCnt()
    {
        return _shipAbilityCnt;
    }

    /// <summary>
    /// Whether other players' HUDs may mark this vehicle.
    /// </summary>
    public bool CanDrawHud()
    {
        return _canDrawHud;
    }

    /// <summary>
    /// Takes the mothership's deck: at once onto the landing point when instant, else by an approach
    /// flown straight to it at the optimal landing speed.
    /// </summary>
    public void FastLandingToMothership(Mothership ship, Transform landingPoint, bool instant)
    {
        _mothership = ship;
        _landingPoint = landingPoint;
        _landingProcess = true;
        _landingComplete = false;
        ship.SetParkingShip(this);
        if (instant)
        {
            Park();
        }
    }

    private void UpdateLanding()
    {
        if (!_landingComplete)
        {
            transform.position = Vector3.MoveTowards(transform.position, _landingPoint.position, _landingSpeedOptimal * Time.deltaTime);
            if (transform.position == _landingPoint.position)
            {
                Park();
            }
            return;
        }

        // Parked: the vehicle stays on the deck as the mothership flies.
        transform.position = _landingPoint.position;
        transform.rotation = _landingPoint.rotation;
    }

    private void Park()
    {
        _landingComplete = true;
        _forwardSpeed = 0f;
        _forsageSpeed = 0f;
        transform.position = _landingPoint.position;
        transform.rotation = _landingPoint.rotation;
    }

    public bool GetLandingProcess()
    {
        return _landingProcess;
    }

    public bool GetLandingComplete()
    {
        return _landingComplete;
    }

    public bool GetLandinBlock()
    {
        return _landingBlock;
    }

    /// <summary>
    /// Credits a kill made offline: each of the reward's currencies grows by the reward's level, and
    /// the kill is counted.
    /// </summary>
    public void OfflineKill(KillReward reward, string weaponName)
    {
        CurrencyBehaviour currency = FindObjectOfType<CurrencyBehaviour>();
        if (currency != null)
        {
            foreach (CurrencyType type in reward.GetRewardCosts())
            {
                currency.AddCurrency(type, reward._level);
            }
        }

        if (StatisticTracker.Instance != null)
        {
            StatisticTracker.Instance.AddStatisticValue(StatisticTracker.KILL_STAT);
        }
    }
}
