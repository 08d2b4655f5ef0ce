using UnityEngine;

/// <summary>
/// The menu canvas: its panels by index and the two back buttons that the shop screens show and
/// hide.
/// </summary>
public class UIController_UI : MonoBehaviour {

	public GameObject[] UIPanelsList;
	public GameObject backMenuBtn;
	public GameObject backGunStoreCashStoreBtn;
}
