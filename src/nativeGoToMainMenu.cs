/*
 * On click, resets the shared navigation status to other, the state the main menu uses.
 */
using UnityEngine;

public class nativeGoToMainMenu : MonoBehaviour {

	void OnClick () {
		globalVar.stGame = statusGame.other;
	}
}
