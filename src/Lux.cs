/*
 * Runs a branching text scene whose screens follow an index into luxText, while Update watches
 * that index to switch modes and jump between sections. Mode 0 pages through text and mode 1 is a
 * direction puzzle that picks the partner. Mode 2 picks a verb and a body part, mode 3 shows the
 * partner's reply, and mode 4 shows a failure. Three accepted choices lead to a kiss and the
 * route's closing text, and any rejected choice leads to the bad ending.
 */
using UnityEngine;

[System.Serializable]
public class Lux : MonoBehaviour {

	bool playMode = true;
	bool endGame;

	int mode;
	string lover = string.Empty;
	string dir1 = string.Empty;
	string dir2 = string.Empty;
	string a1 = string.Empty;
	string a2 = string.Empty;
	int turn = 1;
	bool state;
	bool badEnd;

	public string[] luxText;

	public int index;

	public virtual void Update () {
		// Index 3 opens the puzzle. Indices 7 and 11 end each route's first text block, and both
		// jump to 12 for the choice rounds. Indices 19 and 26 end the Sara and Soluna routes.
		if (index == 3)
			mode = 1;
		else if (index == 7 || index == 11) {
			mode = 2;
			index = 12;
		}
		else if (index == 19 || index == 26) {
			EndGame();
			index = 27;
		}
		if (mode == 1)
		if (dir2 == "South" && dir1 == "East") {
			mode = 0;
			lover = "Sara";
			index = 4;
		}
		else if (dir2 == "West" && dir1 == "North") {
			mode = 0;
			lover = "Soluna";
			index = 8;
		}
	}

	public virtual void OnGUI () {
		GUI.Box(new Rect(0, 0, 640, 25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0, 30, 640, 350), "Lux Aeterna");
		if (!endGame) {
			if (mode == 0) {
				GUI.Label(new Rect(20, 60, 600, 380), luxText[index]);
				if (GUI.Button(new Rect(30, 170, 128, 30), "Next"))
					index++;
			}
			else if (mode == 1) {
				GUI.Label(new Rect(20, 60, 600, 380), "Where do you want to go?");
				if (dir1 != string.Empty)
					GUI.Label(new Rect(20, 90, 600, 380), "Went " + dir1 + ".");
				if (GUI.Button(new Rect(256, 120, 128, 30), "North"))
					LuxDirection("North");
				if (GUI.Button(new Rect(166, 160, 128, 30), "West"))
					LuxDirection("West");
				if (GUI.Button(new Rect(346, 160, 128, 30), "East"))
					LuxDirection("East");
				if (GUI.Button(new Rect(256, 200, 128, 30), "South"))
					LuxDirection("South");
			}
			else if (mode == 2) {
				GUI.Label(new Rect(20, 60, 600, 380), "What will you do?");
				GUI.Label(new Rect(20, 220, 600, 380), a1 + " " + a2);
				// Confirm appears only once both a verb and a target are chosen.
				if (a1 != string.Empty && a2 != string.Empty)
				if (GUI.Button(new Rect(30, 250, 96, 30), "Confirm"))
				LuxCheck(a1, a2);
				if (GUI.Button(new Rect(30, 100, 96, 30), "Touch"))
					a1 = "Touch";
				if (GUI.Button(new Rect(140, 100, 96, 30), "Press"))
					a1 = "Press";
				if (GUI.Button(new Rect(250, 100, 96, 30), "Rub"))
					a1 = "Rub";
				if (GUI.Button(new Rect(30, 140, 96, 30), "Hair"))
					a2 = "hair";
				if (GUI.Button(new Rect(140, 140, 96, 30), "Cheek"))
					a2 = "cheek";
				if (GUI.Button(new Rect(250, 140, 96, 30), "Lips"))
					a2 = "lips";
				if (GUI.Button(new Rect(360, 140, 96, 30), "Arm"))
					a2 = "arm";
				if (GUI.Button(new Rect(470, 140, 96, 30), "Torso"))
					a2 = "torso";
			}
			else if (mode == 3) {
				if (turn == 1)
					GUI.Label(new Rect(20, 60, 600, 380), lover + ": Lux? ...What are you doing?");
				else if (turn == 2)
					GUI.Label(new Rect(20, 60, 600, 380), lover + ": Hee hee...");
				else if (turn == 3)
					GUI.Label(new Rect(20, 60, 600, 380), lover + ": Aaaah... Lux, I want to kiss...");
				// The third accepted choice offers the kiss, which jumps to the partner's closing
				// text: 12 for Sara or 20 for Soluna.
				if (turn == 3) {
					if (GUI.Button(new Rect(30, 170, 128, 30), "Kiss")) {
						if (lover == "Sara")
							index = 12;
						else if (lover == "Soluna")
							index = 20;
						mode = 0;
					}
				}
				else {
					if (GUI.Button(new Rect(30, 170, 128, 30), "Next")) {
						// Both choices are cleared, so each round needs a fresh pick before
						// Confirm shows again.
						a1 = string.Empty;
						a2 = string.Empty;
						turn++;
						mode = 2;
					}
				}
			}
			else if (mode == 4) {
				if (state)
					GUI.Label(new Rect(20, 60, 600, 380), "*" + lover + " slapped you*\n" + lover + ": Pervert!");
				else
					GUI.Label(new Rect(20, 60, 600, 380), lover + ": How boring...");
				if (GUI.Button(new Rect(30, 170, 128, 30), "Next")) {
					badEnd = true;
					EndGame();
				}
			}
		}
		else if (endGame) {
			if (badEnd)
				GUI.Label(new Rect(20, 60, 600, 380), lover + " vanished.\nYou were never able to find your way back home.\n\nThe End");
			else
				GUI.Label(new Rect(20, 60, 600, 380), "The End");
			if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
				Application.LoadLevel("Main");
		}

	}

	public virtual void LuxDirection ( string direction  ) {
		dir2 = dir1;
		dir1 = direction;
	}

	/// <summary>
	/// Judges the pick for the current round: accepted picks go to mode 3, others to mode 4. state
	/// selects the slap line or the bored line. Round 3 never sets it, and it is still false there
	/// because every earlier failure ends the game.
	/// </summary>
	public virtual void LuxCheck ( string first , string second  ) {
		if (turn == 1)
		if (first == "Rub" || second == "lips" || second == "torso") {
			state = true;
			mode = 4;
		}
		else
			mode = 3;
		else if (turn == 2)
		if (first == "Rub" || second == "hair" || second == "torso") {
			if (second == "hair")
				state = false;
			else
				state = true;
			mode = 4;
		}
		else
			mode = 3;
		else if (turn == 3)
		if (second == "hair" || second == "arm" || second == "cheek")
			mode = 4;
		else
			mode = 3;
	}

	public virtual void EndGame () {
		endGame = true;
	}

	public virtual void Main () {
	}
}
