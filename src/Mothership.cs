using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The flying fortress: it flies along its heading and takes vehicles on its deck at the end of its
/// landing way.
/// </summary>
public class Mothership : MonoBehaviour
{
    public string _mothershipName = "Mothership";

    [Header("Landing way, the last point is the deck")]
    public List<Transform> LandingWay = new List<Transform>();
    public float _landingZoneRadius = 30f;

    [Header("Flight")]
    public float _orientSpeed;
    public float _forwardSpeed;
    public bool _dontChangeAltitude;

    private VehShip _parkingShip;
    private bool _landingDetected;

    void Update()
    {
        transform.Rotate(0f, _orientSpeed * Time.deltaTime, 0f);
        Vector3 move = transform.forward * _forwardSpeed * Time.deltaTime;
        if (_dontChangeAltitude)
        {
            move.y = 0f;
        }
        transform.position = transform.position + move;

        DetectLanding();
    }

    /// <summary>
    /// A vehicle free to land within the zone of the first landing point is detected; at or below its
    /// optimal landing speed, and with the deck free, it starts its approach.
    /// </summary>
    private void DetectLanding()
    {
        _landingDetected = false;
        if (LandingWay.Count == 0)
        {
            return;
        }

        foreach (VehShip ship in FindObjectsOfType<VehShip>())
        {
            if (ship.GetLandingProcess() || ship.GetLandinBlock())
            {
                continue;
            }
            if (Vector3.Distance(ship.transform.position, LandingWay[0].position) > _landingZoneRadius)
            {
                continue;
            }

            _landingDetected = true;
            if (EmptyLanding() && ship.GetSpeed() <= ship.GetLandingSpeedOptimal())
            {
                ship.FastLandingToMothership(this, LandingWay[LandingWay.Count - 1], false);
            }
        }
    }

    public string GetMothrshipName()
    {
        return _mothershipName;
    }

    public List<MothershipTurret> GetWeapons()
    {
        return new List<MothershipTurret>(GetComponentsInChildren<MothershipTurret>(true));
    }

    /// <summary>
    /// The deck is held by a vehicle from the start of its approach until it takes off.
    /// </summary>
    public void SetParkingShip(VehShip ship)
    {
        _parkingShip = ship;
    }

    public bool EmptyLanding()
    {
        return _parkingShip == null;
    }

    public VehShip GetParkingShip()
    {
        return _parkingShip;
    }

    /// <summary>
    /// True while a vehicle is on its approach to the deck.
    /// </summary>
    public bool GetLandingStage()
    {
        return _parkingShip != null && !_parkingShip.GetLandingComplete();
    }

    public List<Transform> GetLandingWaypointList()
    {
        return LandingWay;
    }

    public bool GetLandingDetected()
    {
        return _landingDetected;
    }
}
