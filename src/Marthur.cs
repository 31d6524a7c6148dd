/*
 * Shows a fixed ending screen whose Replay button reloads the Main scene.
 */
using UnityEngine;

[System.Serializable]
public class Marthur : MonoBehaviour {

	public virtual void OnGUI () {
		GUI.Box(new Rect(0, 0, 640, 25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0, 30, 640, 350), "Marthur");
		GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You are forever alone.\n\nThe End");
		if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
			Application.LoadLevel("Main");
	}
	
	public virtual void Main () {
	}
}
