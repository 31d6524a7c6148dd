/*
 * Runs a timed clicking game on Unity's immediate-mode GUI: an intro screen, then a 3x3 grid of
 * buttons that appear and vanish for sixty seconds, then a result screen. Pressing Next starts
 * nine self-restarting coroutines, one per grid slot, each setting a visibility flag and rolling
 * an index into fiaLover. OnGUI draws the visible slots and passes a clicked index to FiaCheck,
 * which tallies it or, for index 0, ends the game as a loss. Update shortens the timings after 30
 * seconds, and at 60 seconds it turns the tallies into the final list and switches to the result
 * screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fia : MonoBehaviour {

	/// <summary>
	/// playMode and endGame choose which OnGUI branch draws; EndGame flips both, and nothing here
	/// sets them back.
	/// </summary>
	bool playMode = true;
	bool endGame;
	/// <summary>
	/// Indexed by values 0..9 rolled in the coroutines, so it needs at least ten entries; entry 0
	/// is the losing pick in FiaCheck.
	/// </summary>
	public string[] fiaLover;
	string fiaString;
	int fiaCount;
	/// <summary>
	/// Time.time when Next was pressed; Update measures its 30 and 60 second thresholds from it.
	/// </summary>
	float fiaTime;
	/// <summary>
	/// Keeps FiaEnd from adding the tallies to fiaCount again on every frame after 60 seconds.
	/// </summary>
	bool fiaEnd;
	bool fiaWin = true;
	bool fiaMid;
	/// <summary>
	/// Visibility flag and current fiaLover index for each slot; slot N's coroutine writes both,
	/// and a click clears the flag.
	/// </summary>
	bool fiaA1, fiaA2, fiaA3, fiaA4, fiaA5, fiaA6, fiaA7, fiaA8, fiaA9;
	int fiaI1, fiaI2, fiaI3, fiaI4, fiaI5, fiaI6, fiaI7, fiaI8, fiaI9;
	/// <summary>
	/// Click tallies per index, filled by FiaCheck; FiaEnd counts one lover for each that reaches
	/// 8.
	/// </summary>
	int fiaTheEnd, fiaMarthur, fiaDio, fiaSirius, fiaNinji, fiaMusashi, fiaNoName, fiaPilot, fiaChalis;

	/// <summary>
	/// 0 shows the intro and 1 the grid; it never returns to 0, so the Update timers keep running
	/// after a loss.
	/// </summary>
	int battleMode;


	public virtual void  Update (){
		if (Time.time - fiaTime > 30 && battleMode == 1)
			fiaMid = true;
		// After a loss this still runs FiaEnd at 60 seconds, but OnGUI checks fiaWin first, so the
		// loss message stays.
		if (Time.time - fiaTime > 60 && battleMode == 1 && !fiaEnd) {
			FiaEnd ();
			EndGame ();
			fiaEnd = true;
		}
	}

	public virtual void  OnGUI (){
		GUI.Box (new Rect (0, 0, 640, 25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box (new Rect (0, 30, 640, 350), "Lumi");

		if (playMode) {
			if (battleMode == 0) {
				GUI.Label (new Rect (20, 60, 600, 380), "You are Lumi. Distribute wubs to your lovers, but avoid Brax at all costs!");
				if (GUI.Button (new Rect (30, 120, 128, 30), "Next")) {
					battleMode = 1;
					fiaTime = Time.time;

					// Slot 5 starts through FiaStart5 instead, so the centre button is visible at
					// once.
					StartCoroutine(FiaCalc1());
					StartCoroutine(FiaCalc2());
					StartCoroutine(FiaCalc3());
					StartCoroutine(FiaCalc4());
					StartCoroutine(FiaStart5());
					StartCoroutine(FiaCalc6());
					StartCoroutine(FiaCalc7());
					StartCoroutine(FiaCalc8());
					StartCoroutine(FiaCalc9());
				}
			}
			if (battleMode == 1) {
				// Clearing the flag on click hides the button for the rest of that showing, so one
				// showing gives at most one tally; the coroutine keeps its own timing.
				if (fiaA1) {
					if (GUI.Button (new Rect (160, 70, 84, 84), fiaLover [fiaI1])) {
						fiaA1 = false;
						FiaCheck (fiaI1);
					}
				}
				if (fiaA2) {
					if (GUI.Button (new Rect (278, 70, 84, 84), fiaLover [fiaI2])) {
						fiaA2 = false;
						FiaCheck (fiaI2);
					}
				}
				if (fiaA3) {
					if (GUI.Button (new Rect (398, 70, 84, 84), fiaLover [fiaI3])) {
						fiaA3 = false;
						FiaCheck (fiaI3);
					}
				}
				if (fiaA4) {
					if (GUI.Button (new Rect (160, 170, 84, 84), fiaLover [fiaI4])) {
						fiaA4 = false;
						FiaCheck (fiaI4);
					}
				}
				if (fiaA5) {
					if (GUI.Button (new Rect (278, 170, 84, 84), fiaLover [fiaI5])) {
						fiaA5 = false;
						FiaCheck (fiaI5);
					}
				}
				if (fiaA6) {
					if (GUI.Button (new Rect (398, 170, 84, 84), fiaLover [fiaI6])) {
						fiaA6 = false;
						FiaCheck (fiaI6);
					}
				}
				if (fiaA7) {
					if (GUI.Button (new Rect (160, 270, 84, 84), fiaLover [fiaI7])) {
						fiaA7 = false;
						FiaCheck (fiaI7);
					}
				}
				if (fiaA8) {
					if (GUI.Button (new Rect (278, 270, 84, 84), fiaLover [fiaI8])) {
						fiaA8 = false;
						FiaCheck (fiaI8);
					}
				}
				if (fiaA9) {
					if (GUI.Button (new Rect (398, 270, 84, 84), fiaLover [fiaI9])) {
						fiaA9 = false;
						FiaCheck (fiaI9);
					}
				}
			}
		} else if (endGame) {
			// A loss outranks any tallies; with no tally at 8, fiaCount stays 0 and the shortfall
			// message shows.
			if (!fiaWin)
				GUI.Label (new Rect (20, 60, 600, 380), "Oh no! You are now ruined forever!\n\nThe End");
			else if (fiaCount == 0)
				GUI.Label (new Rect (20, 60, 600, 380), "Oh no! You didn't distribute enough wubs!\n\nThe End");
			else
				GUI.Label (new Rect (20, 60, 600, 380), "Congratulations! You now have " + fiaCount + " lover(s):\n" + fiaString + "\n\nThe End");
			if (GUI.Button (new Rect (30, 170, 128, 30), "Replay")) {
				Application.LoadLevel ("Main");
			}
		}
	}

	/// <summary>
	/// Indices outside 0..9 fall through and are ignored. Index 0 ends the game at once; 1..9 each
	/// bump one counter, e.g. index 4 adds to fiaNoName.
	/// </summary>
	public virtual void  FiaCheck ( int i  ){
		switch (i) {
		case 0:
			fiaWin = false;
			EndGame ();
			break;
		case 1:
			fiaTheEnd++;
			break;
		case 2:
			fiaMarthur++;
			break;
		case 3:
			fiaDio++;
			break;
		case 4:
			fiaNoName++;
			break;
		case 5:
			fiaSirius++;
			break;
		case 6:
			fiaMusashi++;
			break;
		case 7:
			fiaChalis++;
			break;
		case 8:
			fiaNinji++;
			break;
		case 9:
			fiaPilot++;
			break;
		}
	}
	
//	START COROUTINE -------------------------------------------------------------------	

	public virtual IEnumerator FiaStart5 (){
		// The int Range excludes its maximum, so this opening showing of the centre slot rolls
		// 1..9 and can never be the losing index; after 3 seconds the slot hands over to FiaCalc5.
		fiaA5 = true;
		fiaI5 = Random.Range (1, 10);
		yield return new WaitForSeconds(3);
		fiaA5 = false;
		StartCoroutine(FiaCalc5());
	}

	/// <summary>
	/// One cycle of slot 1: a coin flip (i is 0 or 1) decides whether it appears. The int overload
	/// gives a whole-second delay of 3, 4 or 5, or 2 or 3 once fiaMid is set. If shown, the slot
	/// waits the delay, stays up 1.7 s (1.2 s later), then hides; otherwise it waits a third of the
	/// delay, e.g. 4 / 3 ≈ 1.33 s, and rolls again.
	/// </summary>
	public virtual IEnumerator FiaCalc1 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		// Re-rolled every cycle and including 0, so any slot can show the losing entry.
		fiaI1 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA1 = true;
			// fiaMid is read again here, so a cycle begun before the 30 second mark can still get
			// the shorter showing.
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA1 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		// Each cycle starts a fresh coroutine; nothing stops the chain, so the flags keep changing
		// after the game ends and OnGUI just stops drawing them.
		StartCoroutine(FiaCalc1());
	}

	/// <summary>
	/// Same cycle as FiaCalc1, driving slot 2.
	/// </summary>
	public virtual IEnumerator FiaCalc2 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI2 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA2 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA2 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc2());
	}

	public virtual IEnumerator FiaCalc3 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI3 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA3 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA3 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc3());
	}

	public virtual IEnumerator FiaCalc4 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI4 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA4 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA4 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc4());
	}

	/// <summary>
	/// Same cycle as FiaCalc1 for slot 5, entered only once FiaStart5 finishes.
	/// </summary>
	public virtual IEnumerator FiaCalc5 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI5 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA5 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA5 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc5());
	}


	public virtual IEnumerator FiaCalc6 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI6 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA6 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA6 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc6());
	}


	public virtual IEnumerator FiaCalc7 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI7 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA7 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA7 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc7());
	}


	public virtual IEnumerator FiaCalc8 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI8 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA8 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA8 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc8());
	}


	public virtual IEnumerator FiaCalc9 (){
		float delay = 0;
		int i = Random.Range (0, 2);
		fiaI9 = Random.Range (0, 10);
		if (!fiaMid)
		    delay = Random.Range(3, 6);
		else
		    delay = Random.Range(2,4);
		if (i == 0) {
			yield return new WaitForSeconds (delay);
			fiaA9 = true;
			if (!fiaMid)
		        yield return new WaitForSeconds (1.7f);
			else
				yield return new WaitForSeconds (1.2f);
			fiaA9 = false;
		} else {
			yield return new WaitForSeconds (delay / 3);
		}
		StartCoroutine(FiaCalc9());
	}

// EXTRA FUNCTION -------------------------------------------------------------------

	public virtual void  FiaEnd (){
		// Each counter at 8 or more adds one to fiaCount and its name to fiaString, in this check
		// order rather than index order; e.g. fiaDio 9 and fiaPilot 8 give fiaCount 2 and "Tesk
		// Dunmore    ".
		if (fiaTheEnd >= 8) {
			fiaCount++;
			fiaString = "Corvo    ";
		}
		if (fiaMarthur >= 8) {
			fiaCount++;
			fiaString += "Pellan    ";
		}
		if (fiaDio >= 8) {
			fiaCount++;
			fiaString += "Tesk    ";
		}
		if (fiaChalis >= 8) {
			fiaCount++;
			fiaString += "Ombrel    ";
		}
		if (fiaSirius >= 8) {
			fiaCount++;
			fiaString += "Vandy    ";
		}
		if (fiaMusashi >= 8) {
			fiaCount++;
			fiaString += "Quillo    ";
		}
		if (fiaNinji >= 8) {
			fiaCount++;
			fiaString += "Rookby    ";
		}
		if (fiaPilot >= 8) {
			fiaCount++;
			fiaString += "Dunmore    ";
		}
		if (fiaNoName >= 8) {
			fiaCount++;
			fiaString += "Faylen    ";
		}
	}

	/// <summary>
	/// Reached from FiaCheck on index 0 and from Update at 60 seconds; the grid stops drawing and
	/// the result screen takes over.
	/// </summary>
	public virtual void  EndGame (){
		endGame = true;
		playMode = false;
	}
	
}
