using System.Collections;
using System.Collections.Generic;
using SWS;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(AnimationController))]
public class TrafficController : MonoBehaviour
{
    /// <summary>
    /// Set true once DieCondition runs; Start resets it to false.
    /// </summary>
    public bool isDead;
    AnimationController _AC;
    /// <summary>
    /// Assigned from outside, since Start never sets it; DieCondition calls Stop on it, so it must
    /// be set before a hit.
    /// </summary>
    public splineMove _splinMove;
    public Level mylevels;
    void Start()
    {
        isDead = false;
        _AC = GetComponent<AnimationController>();
        mylevels = FindObjectOfType<Level>();
    }
	// Update is called once per frame
	void Update()
    {
		
	}

    public void gotHit() {
        DieCondition();
    }

    /// <summary>
    /// Marks the object dead, halts its spline movement, plays the death animation, then removes
    /// any box or capsule collider so no further collisions reach it.
    /// </summary>
    public void DieCondition()
    {
        isDead = true;
        _splinMove.Stop();
        _AC.DieAnimation();
        StartCoroutine(DeActiveGameObject());

        if (gameObject.GetComponent<BoxCollider>())
        {
            Destroy(GetComponent<BoxCollider>());
        }
        if (gameObject.GetComponent<CapsuleCollider>())
        {
            Destroy(GetComponent<CapsuleCollider>());
        }

    }
    void OnTriggerEnter(Collider other)
    {

    }

    /// <summary>
    /// Waits three seconds of scaled game time after death starts, then deactivates the object.
    /// </summary>
    IEnumerator DeActiveGameObject()
    {
        yield return new WaitForSeconds(3f);
        gameObject.SetActive(false);
    }

}
