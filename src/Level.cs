using UnityEngine;

/// <summary>
/// The level being played; traffic characters look it up when they start.
/// </summary>
public class Level : MonoBehaviour {

}
