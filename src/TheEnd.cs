using UnityEngine;

[System.Serializable]
public class TheEnd : MonoBehaviour {
	public AudioClip pkmnTheme;
	public string[] theEndList;
	public int[] theEndOdds;
	public int[] theEndFleeing;

	private bool playMode = true;
	private bool endGame;
	private bool theEndFlee;
	private bool theEndCatch;
	private int theEndFleeRate;
	private int theEndCatchBonus;
	private int theEndCounter;
	private bool theEndWin;

	public int index;
	private int battleMode;

	/// <summary>
	/// Runs every frame, so the game ends as soon as the sixth encounter has ended in a flee or
	/// escape, whatever battleMode is showing.
	/// </summary>
	void Update() {
		if (theEndCounter > 5) {
			audio.Stop();
			EndGame();
		}
	}

	void OnGUI () {
		GUI.Box (new Rect ((0),0,640,25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box (new Rect ((0),30,640,350), "TheEnd");

		// battleMode steps through 0 intro, 1 encounter, 2 action menu, 3 ball result, 4 Rock or
		// Wub, 5 Poke, 6 escape, 9 fled and 10 caught; each Next click moves to the next screen.
		if (playMode == true) {

			// start the battle!
			if (battleMode == 0) {
				GUI.Label (new Rect ((20),60,600,380), "You are TheEnd, an old Pokemon Trainer looking for a partner.");
				if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
					// The theme loops until Update or the caught screen stops it.
					audio.clip = pkmnTheme;
					audio.Play();
					audio.loop = true;

					index = TheEndCalc();
					// The flee rate is reloaded from the table for each new encounter, since
					// TheEndMiss and TheEndBonus change it during a fight.
					theEndFleeRate = theEndFleeing[index];
					battleMode = 1;
				}
			}

			// the encounter!
			else if (battleMode == 1) {
				GUI.Label (new Rect ((20),60,600,380), "Wild " + theEndList[index] + " appeared!");
				if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
					battleMode = 2;
				}
			}

			// option tree!
			else if (battleMode == 2) {
				GUI.Label (new Rect ((20),60,600,380), "What will TheEnd do?");

				// use the pokeball -- the ball throw method is hidden further down
				if (GUI.Button (new Rect ((30),120,128,30), "Ball")) {
					theEndCatch = TheEndBall();
					battleMode = 3;
				}

				// buff +% for the catch by ?% for fleeing
				// This is done using a silly workaround for now... the displayed button differs according to the encounter's type.
				// However all button calls are exactly the same.

				if (index == 6) {
					if (GUI.Button (new Rect ((30),160,128,30), "Rock")) {
						TheEndBonus(1,5);
						battleMode = 4;
					}
				}
				else {
					if (GUI.Button (new Rect ((30),160,128,30), "Wub")) {
						TheEndBonus(3,3);
						battleMode = 4;
					}
				}

				// buff +% for the catch by +%fleeing
				if (GUI.Button (new Rect ((180),120,128,30), "Poke")) {
					// Poke gives the largest catch bonus but also the largest flee increase.
					TheEndBonus(6,8);
					battleMode = 5;
				}

				// flee! no bonuses altered!
				if (GUI.Button (new Rect ((180),160,128,30), "Flee")) {
					battleMode = 6;
				}
			}

			// use ball!
			else if (battleMode == 3) {
				GUI.Label (new Rect ((20),60,600,380), "TheEnd used Pokeball!");
				if (theEndCatch == true) {
					GUI.Label (new Rect ((20),90,600,380), "Gotcha! " + theEndList[index] + " was caught!");
					if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
						theEndWin = true;
						battleMode = 10;
					}
				}
				else {
					GUI.Label (new Rect ((20),90,600,380), "Shoot! It was so close, too!");
					if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
						// A failed throw gives a flee roll, and the flee rate rises by 5 if the
						// target stays.
						theEndFlee = TheEndMiss();
						if (theEndFlee == true) {
							battleMode = 9;
						}
						else {
							TheEndBonus(-1,5); // the target is angry after the fail and flees more easily.
							battleMode = 2; // and we're back to the action menu since it's a fail!
						}
					}
				}
			}

			// attempt's still on!
			else if (battleMode == 4) {
				if (index == 6) {
					GUI.Label (new Rect ((20),60,600,380), "TheEnd used Rock! " + theEndList[index] + " is angry!");
				} else {
					GUI.Label (new Rect ((20),60,600,380), "TheEnd used Wub! " + theEndList[index] + " is watching!");
				}
				if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
					theEndFlee = TheEndMiss();
					if (theEndFlee == true){
						battleMode = 9;
					}
					else {
						battleMode = 2;
					}
				}
			}
			else if (battleMode == 5) {
				GUI.Label (new Rect ((20),60,600,380), "TheEnd used Poke! " + theEndList[index] + " is surprised!");
				if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
					theEndFlee = TheEndMiss();
					if (theEndFlee == true){
						battleMode = 9;
					}
					else {
						battleMode = 2;
					}
				}
			}

			// fleeing!
			else if (battleMode == 6) {
				GUI.Label (new Rect ((20),60,600,380), "Got away safely!");
				if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
					index = TheEndCalc();
					// Escaping by choice resets the catch bonus here; the fled path needs no reset
					// because TheEndMiss already zeroed both rates.
					theEndCatchBonus = 0;
					theEndFleeRate = theEndFleeing[index];
					// Only escapes and flees count toward the six encounters; a catch ends the
					// game directly.
					theEndCounter ++;
					battleMode = 1;
				}
			}

			// fled!
			else if (battleMode == 9) {
				GUI.Label (new Rect ((20),60,600,380), "Wild " + theEndList[index] + " fled!");
				if (GUI.Button (new Rect ((30),120,128,30), "Next")) {
					index = TheEndCalc();
					theEndFleeRate = theEndFleeing[index];
					theEndCounter ++;
					battleMode = 1;
				}
			}

			// sucess!
			else if (battleMode == 10) {
				audio.Stop();
				EndGame();
			}
		}

		else if (endGame == true) {
			if (theEndWin == true) {
				GUI.Label (new Rect ((20),60,600,380), "Congratulations! You caught " + theEndList[index] + "!\n\nThe End");
			}
			else {
				GUI.Label (new Rect ((20),60,600,380), "Sadly, you are now too old to continue your quest." + "\n\nThe End");
			}

			if (GUI.Button (new Rect ((30),170,128,30), "Replay")) {
				Application.LoadLevel("Main");
			}
		}
	}

	// encounter calculator
	public int TheEndCalc() {
		int theEndCalc;
		int TheEndIndex;

		theEndFlee = false;
		// Random.Range with ints excludes the upper bound, so this rolls 0 to 100 inclusive. That
		// gives 101 outcomes: index 7 gets 3, 0 gets 24, 1 gets 10, 2 gets 19, 3 gets 9, 4 gets
		// 20, 5 gets 10 and 6 gets 6. All three arrays need at least 8 entries.
		theEndCalc = Random.Range(0,101);

		if (theEndCalc > 97) {
			TheEndIndex = 7;}
		else if (theEndCalc > 73) {
			TheEndIndex = 0;}
		else if (theEndCalc > 63) {
			TheEndIndex = 1;}
		else if (theEndCalc > 44) {
			TheEndIndex = 2;}
		else if (theEndCalc > 35) {
			TheEndIndex = 3;}
		else if (theEndCalc > 15) {
			TheEndIndex = 4;}
		else if (theEndCalc > 5) {
			TheEndIndex = 5;}
		else {
			TheEndIndex = 6;}

		return TheEndIndex;
	}

	// buff the catching and fleeing rates accordingly
	public void TheEndBonus(int catchBonus, int fleeBonus) {
		theEndCatchBonus += catchBonus;
		theEndFleeRate += fleeBonus;
	}

	// calculates if the target flees or not
	public bool TheEndMiss() {
		int TheEndMiss;

		// tossing between two attempts due to multiple fails always being spot on!
		TheEndMiss = (Random.Range(0,101) + Random.Range(0,101))/2;

		if (TheEndMiss < theEndFleeRate) {
			// Both rates are cleared on a flee so the next encounter starts from its table value.
			theEndCatchBonus = 0;
			theEndFleeRate = 0;
			return true;
		}
		else {
			return false;
		}
	}

	// throw the ball for a chance of catching
	public bool TheEndBall() {
		int TheEndMiss;
		int TheEndBall;

		// For example, odds of 30 after one Poke (+6) give a target of 36, and the throw succeeds
		// if the averaged roll is 35 or lower.
		TheEndBall = theEndOdds[index] + theEndCatchBonus;
		// tossing between two attempts due to multiple fails always being spot on!
		TheEndMiss = (Random.Range(0,101) + Random.Range(0,101))/2;

		if (TheEndMiss >= TheEndBall) {
			return false;
		}
		else {
			return true;
		}
	}

	/// <summary>
	/// Turns off playMode so OnGUI shows the win or loss screen on its next pass.
	/// </summary>
	public void EndGame() {
		endGame = true;
		playMode = false;
	}
}
