/*
 * Keeps the player's gold as the PlayerPrefs int "CashCount"; spending and earning read, adjust
 * and write it back, an absent key reading zero.
 */
using UnityEngine;

public class Constant_UI : MonoBehaviour {

	public static int GetTotalCash(){
		return PlayerPrefs.GetInt ("CashCount");
	}

	public static void ConsumeCash(int value){
		int prev = PlayerPrefs.GetInt ("CashCount");
		prev = prev - value;
		PlayerPrefs.SetInt ("CashCount",prev);
	}

	public static void IncreaseCash(int value){
		int prev = PlayerPrefs.GetInt ("CashCount");
		prev = prev + value;
		PlayerPrefs.SetInt ("CashCount",prev);
	}

}
