/*
 * Shows and hides the landing gear. Setting Chassing drives the Animator's "Chassing" bool, plays
 * the up or down clip and toggles the optional gear renderers. A true value shows the renderers at
 * once; false hides them only after a three-second coroutine, so the retract animation stays
 * visible. SetStateFast applies a state instantly, with no sound or delay. Any change through
 * Chassing, or re-enabling the object, stops a pending delayed hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class ShipChassing : MonoBehaviour
{
    public const string CHASSING_ANIM_NAME = "Chassing";

    [Header("Animations")] 
    public Animator AnimController;

    [Header("Height of landing position")]
    public Vector3 AircraftLandingGearHeight = new Vector3(0, 0.1f, 0);
    public Vector3 AircraftLandingGearOrientation = Vector3.zero;

    [Header("Use it for optimisation")]
    public List<MeshRenderer> ChassingRendersList;

    [Header("Audio Clips")]
    public AudioClip ChassingUpAudio;
    public AudioClip ChassingDownAudio;

    private Ship _ship;
    private bool _chassing;

    /// <summary>
    /// The setter has no equality check, so assigning the current value again replays the sound and
    /// the Animator bool.
    /// </summary>
    public bool Chassing
    {
        get { return _chassing; }
        set
        {
            _chassing = value;
            OnChassingStateChanged(_chassing);
        }
    }

    public void Initialize(Ship ship)
    {
        _ship = ship;
    }

    void Start()
    {
       // Applies the starting state to the renderers; it is false unless something set it before
       // Start.
       StateChassingRenders(Chassing);
    }

    void OnEnable()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Hides the renderers only; _chassing and the Animator keep their state.
    /// </summary>
    public void ResetFast()
    {
        StateChassingRenders(false);
    }

    public void OpenChassing()
    {
        // Skips the change when the gear is already down, so the sound is not replayed.
        if (Chassing) return;

        Chassing = true;
    }

    public void OpenFast()
    {
        SetStateFast(true);
    }

    private void OnChassingStateChanged(bool newState)
    {
        // Cancels a delayed hide from an earlier retraction so it cannot hide gear that was just
        // extended.
        StopAllCoroutines();

        if (AnimController != null)
        {
            AnimController.SetBool(CHASSING_ANIM_NAME, newState);
        }

        var clip = newState ? ChassingUpAudio : ChassingDownAudio;
        if (clip != null)
        {
            BB_AudioSys.instance.Play(clip, transform, 1f, 1f, true, false);
        }

        if (newState)
        {
            StateChassingRenders(Chassing);
        }
        else
        {
            StartCoroutine(WaitingEndOfAnimation());
        }
    }

    IEnumerator WaitingEndOfAnimation()
    {
        // A fixed wait, not tied to the actual length of the animation.
        yield return new WaitForSeconds(3.0f);
        StateChassingRenders(false);
    }

    public void SetStateFast(bool state)
    {
        _chassing = state;

        if (AnimController != null)
        {
            AnimController.SetBool(CHASSING_ANIM_NAME, _chassing);
        }

        if (AnimController != null)
        {
            // Jumps to "ChassingUpIdle" whichever state was requested.
            AnimController.Play("ChassingUpIdle");
        }

        StateChassingRenders(state);
    }

    private void StateChassingRenders(bool state = false)
    {
        if (ChassingRendersList == null)
        {
            return;
        }

        if(ChassingRendersList.Count==0)return;

        foreach (var item in ChassingRendersList)
        {
            if (item != null)
            {
                item.gameObject.SetActive(state);
            }
        }
    }
}
