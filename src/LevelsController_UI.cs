using UnityEngine;

/// <summary>
/// Level select screen; SelectedGun is the gun the player takes into a level.
/// </summary>
public class LevelsController_UI : MonoBehaviour {

	public static int SelectedGun;
}
