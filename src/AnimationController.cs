/*
 * Plays clips from the legacy Animation component on the same GameObject, where clip names may be
 * lowercase or capitalised. HitnRunAnimation plays a hit clip, then Run switches to the run clip
 * after 2 s, raises hitFalse and starts a 5 s reset. Start must run first to fetch the component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    public bool hitFalse;
    Animation _animation;
    /// <summary>
    /// Handle to the latest pending ResetHitFalse, so a newer Run can stop it.
    /// </summary>
    Coroutine resetHit;

    // Start is called before the first frame update
    void Start()
    {
        _animation = GetComponent<Animation>();
    }

    public void RunAnimation()
    {
        Debug.Log("run Animation");
        if (_animation == null)
            return;
        // A missing "run" clip makes GetClip return null, which reads as false, so "Run" is
        // chosen.
        var runAnimState = _animation.GetClip("run") ? "run" : "Run";
        _animation.Play(runAnimState, PlayMode.StopAll);
    }

    public void HitAnimation()
    {
        Debug.Log("run bit");
        // Each default Play stops clips on its layer, so if several names exist, the last match
        // plays.
        if (_animation.GetClip("Bite"))
            _animation.Play("Bite");
        if (_animation.GetClip("bite"))
            _animation.Play("bite");
        if (_animation.GetClip("swing"))
            _animation.Play("swing");
    }

    public void DieAnimation()
    {
        Debug.Log("Die");
        var dieAnimState = _animation.GetClip("die") ? "die" : "Die";
        _animation.Play(dieAnimState);
    }

    public void HitnRunAnimation()
    {
        HitAnimation();
        // Every call starts its own Run coroutine, so rapid calls produce overlapping timers.
        StartCoroutine(Run());
    }

    IEnumerator Run()
    {
        yield return new WaitForSeconds(2);
        Debug.Log("run TimeUP");
        // Stays true from 2 s to 7 s after the latest HitnRunAnimation; an earlier call's reset is
        // stopped so it cannot clear the flag early.
        hitFalse = true;
        RunAnimation();
        if (resetHit != null)
            StopCoroutine(resetHit);
        resetHit = StartCoroutine(ResetHitFalse());
    }

    IEnumerator ResetHitFalse()
    {
        yield return new WaitForSeconds(5);
        hitFalse = false;
    }
}
