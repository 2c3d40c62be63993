using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A way of navigation points for the player: shown one after another, each reached when the player
/// comes within reach of it.
/// </summary>
public class NavigationPointWay : MonoBehaviour
{
    public List<Transform> _points = new List<Transform>();
    public float _reachRadius = 20f;

    /// <summary>
    /// Called when the last point is reached.
    /// </summary>
    public System.Action OnAllPathReachedEvent;

    private int _current = -1;

    public void Initialization()
    {
        HideAllWaypoints();
        _current = 0;
        _points[0].gameObject.SetActive(true);
    }

    public void HideAllWaypoints()
    {
        _current = -1;
        foreach (Transform point in _points)
        {
            point.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (_current < 0 || GameMode.instance == null || GameMode.instance.GlobalPlayer == null)
        {
            return;
        }

        Transform point = _points[_current];
        if (Vector3.Distance(GameMode.instance.GlobalPlayer.transform.position, point.position) > _reachRadius)
        {
            return;
        }

        point.gameObject.SetActive(false);
        _current++;
        if (_current < _points.Count)
        {
            _points[_current].gameObject.SetActive(true);
            return;
        }

        _current = -1;
        if (OnAllPathReachedEvent != null)
        {
            OnAllPathReachedEvent();
        }
    }
}
