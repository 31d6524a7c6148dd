/*
 * Shows a scenario menu with Unity's immediate-mode GUI and switches scene when a button is
 * clicked. Each button pairs a label with a scene name passed to Application.LoadLevel, and no
 * state is kept, so the whole layout is rebuilt on every OnGUI call.
 */
using UnityEngine;

[System.Serializable]
public class Start : MonoBehaviour {

	/// <summary>
	/// Unity may call this several times per frame, but GUI.Button returns true only for the click,
	/// so each load runs once.
	/// </summary>
	void OnGUI () {
		GUI.Box (new Rect ((0),0,640,25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box (new Rect ((0),30,640,350), "Choose a scenario :");

		// Three columns at x 50, 256 and 462; rows step 40 pixels down from y 70.
		if (GUI.Button (new Rect ((50),70,128,30), "Ar-Wing Pilot")) {
			Application.LoadLevel("ArWingPilot");
		}
		if (GUI.Button (new Rect ((50),110,128,30), "Dio")) {
			Application.LoadLevel("Dio");
		}
		if (GUI.Button (new Rect ((50),150,128,30), "Ein")) {
			Application.LoadLevel("Ein");
		}
		if (GUI.Button (new Rect ((50),190,128,30), "Lux Aeterna")) {
			// The scene name differs from the label here, so it must match the scene's own name in
			// the build.
			Application.LoadLevel("Lux");
		}
		if (GUI.Button (new Rect ((50),230,128,30), "Marthur")) {
			Application.LoadLevel("Marthur");
		}
		if (GUI.Button (new Rect ((50),270,128,30), "Musashi")) {
			Application.LoadLevel("Musashi");
		}

		if (GUI.Button (new Rect ((256),70,128,30), "Chalis")) {
			Application.LoadLevel("Chalis");
		}
		if (GUI.Button (new Rect ((256),110,128,30), "Fia")) {
			Application.LoadLevel("Fia");
		}
		if (GUI.Button (new Rect ((256),150,128,30), "Hatari")) {
			Application.LoadLevel("Hatari");
		}
		if (GUI.Button (new Rect ((256),190,128,30), "NTG")) {
			Application.LoadLevel("NTG");
		}
		if (GUI.Button (new Rect ((256),230,128,30), "Soluna")) {
			Application.LoadLevel("Soluna");
		}

		if (GUI.Button (new Rect ((462),70,128,30), "Ninji")) {
			Application.LoadLevel("Ninji");
		}
		if (GUI.Button (new Rect ((462),110,128,30), "Rei Rei")) {
			Application.LoadLevel("ReiRei");
		}
		if (GUI.Button (new Rect ((462),150,128,30), "Roxas")) {
			Application.LoadLevel("Roxas");
		}
		if (GUI.Button (new Rect ((462),190,128,30), "Shadow of Chaos")) {
			Application.LoadLevel("ShadowOfChaos");
		}
		if (GUI.Button (new Rect ((462),230,128,30), "Sirius")) {
			Application.LoadLevel("Sirius");
		}
		if (GUI.Button (new Rect ((462),270,128,30), "TheEnd")) {
			Application.LoadLevel("TheEnd");
		}
	}
}
