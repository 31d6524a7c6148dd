/*
 * Plays a guessing round: each of four identical buttons passes its own number to SiriusCalc,
 * which compares it with a random 0 to 3 and either ends the game or counts one more picture. The
 * end screen reports the count and changes its verdict at six.
 */
using UnityEngine;

[System.Serializable]
public class Sirius : MonoBehaviour {
	private bool playMode = true; //true : Play, false : Shut down
	private bool choice; //Launch choices
	private bool endGame;
	/// <summary>
	/// Starts at 1 and rises by one for each miss, so it counts pictures shown, not guesses made.
	/// </summary>
	private int bunnyCounter = 1; //Counter for bunny pictures
	private bool siriusResult;

	void OnGUI() {
		GUI.Box(new Rect(0,0,640,25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0,30,640,350), "Sirius");
		
		if(playMode) {
		
			if(choice == false) { //Normal – Obvious
				GUI.Label(new Rect(20,60,600,380), "Pemberly posted " + bunnyCounter + " bunny picture(s). Do your best to ignore her:");
				
				if(GUI.Button(new Rect(30,90,128,30), ">_>"))
					siriusResult = SiriusCalc(0);
				if(GUI.Button(new Rect(30,130,128,30), ">_>"))
					siriusResult = SiriusCalc(1);
				if(GUI.Button(new Rect(30,170,128,30), ">_>"))
					siriusResult = SiriusCalc(2);
				if(GUI.Button(new Rect(30,210,128,30), ">_>"))
					siriusResult = SiriusCalc(3);
				
			}
		} else if(endGame) {
			// Example: a match on the third guess leaves the counter at 3 and shows the first
			// message; six or more shows the second.
			if(bunnyCounter < 6)
				GUI.Label(new Rect(20,60,600,380), "Congratulations! You and Pemberly are now together.\nYou gave in after " + bunnyCounter + " bunny pictures. Try Harder.\n\nThe End");
			else
				GUI.Label(new Rect(20,60,600,380), "Congratulations! You and Pemberly are now together.\nYou gave in after " + bunnyCounter + " bunny pictures. You are truly Sirius.\n\nThe End");
			if(GUI.Button(new Rect(30,170,128,30), "Replay"))
				Application.LoadLevel("Main"); //Restart	
		}
	}
	
	public bool SiriusCalc(int number) { //Random return, if correct EndGame, else bunnyCounter+1 for new round.
		// The int overload excludes its upper bound, giving 0 to 3, so each guess matches one time
		// in four.
		int siriusRandom = Random.Range(0,4);
		if(number == siriusRandom) {
			EndGame();
			return true;
		} else {
			bunnyCounter++;
			return false;
		}
	}
	
	public void EndGame() { //Self explanatory. :)
		endGame = true;
		playMode = false;
	}
	
	public void Main() {
	}
}
