/*
 * Runs a branching text scene from socText: Update maps the scene index to a menu type and picks
 * an ending, and OnGUI draws that menu and moves index on button presses. A girl list records a
 * lover and a reaction quote, daily two-answer questions tally good and bad answers, and "Stop
 * playing" shows lines from socQuit. Update runs before OnGUI each frame, so an index change made
 * by a button changes the menu only on the next frame. Reaching a terminal index calls EndGame,
 * which swaps the story for an end screen with a replay button.
 */
using UnityEngine;

[System.Serializable]
public class ShadowOfChaos : MonoBehaviour {
	/// <summary>
	/// OnGUI draws the story only while this is true; EndGame clears it and sets endGame to show
	/// the end screen.
	/// </summary>
	private bool playMode = true; //true : Play, false : Shut down
	private bool endGame = false; 
	
	public string[] socText; //Content of scenes
	
	private bool socAnna; //The girls in Thread FE4.
	private bool socLiz;
	private bool socNono;
	private bool socOlivia;
	private bool socSariya;
	private bool socSumia;
	private bool socTiki;
	private bool socVelvet;
	private string socLover = string.Empty; //When the player hits on a character, it become him/her lover
	
	private bool socFirstAnswer; //Related to the first part where Celica asks you if you love her
	/// <summary>
	/// 0 is plain text with Next, 1 the girl list, 2 a two-answer question, 3 text followed by the
	/// lover's quote, and 4 an ending scene.
	/// </summary>
	private int socMenuType;
		
	/// <summary>
	/// Each day's question adds one to exactly one of these, and five of either decides the ending.
	/// </summary>
	private int socGood; //Player answers to Celica
	private int socBad;
	private int socDay = 1; //Day

	private int socEnding; //Ending
	/// <summary>
	/// Set by the first answer of a question so the next Next skips the scene written for the
	/// second answer.
	/// </summary>
	public bool socDouble; //A trick to make it fun on both sides
	
	private string socQuote;
	private bool socEndingGo; //Stop the choices if you choose "Stop playing"
	public string[] socQuit; //Content after stopping to play
	/// <summary>
	/// Each "Stop playing" press increments this before it is shown, so -1 means the first press
	/// shows entry 0.
	/// </summary>
	private int socQuitI = -1; //Index for quits
	private bool socDisplayQuit; //When the player stops playing, it displays something.

	public int index; //Number of the scene displayed

	void Update () {
		// Forced back to 0 every frame on day 1, so every press that day shows the first quit
		// line.
		if(socDay == 1) 
			socQuitI = 0;
		else if(socDay == 2 && socFirstAnswer && socLover == "Olivia") {
			// After the day-1 "No" and choosing that lover, the third press since the last reset
			// brings this to 2 and jumps to the ending at scene 60.
			if(socQuitI == 2 && socEndingGo == false) {
				socMenuType = 4;
				socQuitI = 3;
				index = 60;
				// Update runs every frame, so without this flag the jump would reset index each
				// frame and the ending's Next could never advance.
				socEndingGo = true;
			}
		} else if(socQuitI > 2) 
			socQuitI = 2;
		
		// The terminal indices are tested before the index >= 42 branch, so the last scene of each
		// ending ends the game.
		if(index == 1 || index == 7 || index == 13 || index == 19 || index == 25 || index == 31 || index == 37 || index == 41) //View the types of menu
			socMenuType = 1;
		else if(index == 3 || index == 9 || index == 15 || index == 21 || index == 27 || index == 33) 
			socMenuType = 2;
		else if(index == 10 || index == 16 || index == 22) 
			socMenuType = 3;
		else if(index == 52 || index == 56|| index == 59  || index == 62) 
			EndGame(); 
		else if(index >= 42) {
			// Example: 5 good answers leave index running from 42 to 52, 5 bad answers jump to 53
			// (ending at 56), and a split such as 4 good and 2 bad jumps to 57 (ending at 59).
			socMenuType = 4;
			if(socGood >= 5)
				socEnding = 1;
			
			else if(socBad >= 5) {
				if(socEndingGo == false) {
					socEnding = 2;
					index = 53;
					socEndingGo = true;
				}
			}
			
		
			else if(socEndingGo == false) {
				socEnding = 3;
				index = 57;
				socEndingGo = true;
			}
		}
		else
			socMenuType = 0;
		
	}

	void OnGUI() {
		GUI.Box(new Rect(0,0,640,25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0,30,640,350), "Shadow of Chaos");

		if(playMode) {

			// Only the quoted text is drawn here; the Next button for this type comes from the
			// shared block below.
			if(socMenuType == 3){ //After each choice
				if(socDay == 3) 
					GUI.Label(new Rect(20,60,600,380), socText[index] + socQuote);
				else if(socDay == 4) 
					GUI.Label(new Rect(20,60,600,380), socText[index] + socQuote);
				else if(socDay == 5) 
					GUI.Label(new Rect(20,60,600,380), socText[index] + socQuote);
					
			} else if(socMenuType == 4) { //The ending
				GUI.Label(new Rect(20,60,600,380), socText[index]);
				// Steps through the ending scenes one by one until Update reaches a terminal index
				// and calls EndGame.
				if(GUI.Button(new Rect(30,120,128,30), "Next")) { //1
					index++;
					socQuitI = -1;
					socDisplayQuit = false;
				}
			} else
				GUI.Label(new Rect(20,60,600,380), socText[index]); //Obvious
		
			
			// socQuitI stays within socQuit: Update caps it at 2 (0 on day 1), or ends the Olivia route of day 2 there.
			if(socDisplayQuit) //Quit
				GUI.Label(new Rect(20,90,600,380), socQuit[socQuitI]);
				
			if(socMenuType == 0 || socMenuType == 3) {
				GUI.Label(new Rect(20,60,600,380), socText[index]);
				// Example: with a question at 3, the first answer goes to 4 and this Next jumps to
				// 6; the second answer goes to 5 and a plain Next also reaches 6.
				if(socDouble == false) {
					if(GUI.Button(new Rect(30,120,128,30), "Next")) //1
						index++;
				} else if(socDouble) {
					if(GUI.Button(new Rect(30,120,128,30), "Next")) {
						socDouble=false;
						index+=2;
					}
				}
				

			} else if(socMenuType == 1) { //Girl list
				
				// A chosen girl's button stays hidden for the rest of the play, and SocSwitch
				// moves on one scene.
				if(socAnna == false) {
					if(GUI.Button(new Rect(30,120,128,30), "Anna")) {
						socAnna = true;
						SocSwitch("Anna");
					}
				}
				
				if(socLiz == false) {
					if(GUI.Button(new Rect(30,160,128,30), "Liz")) {
						socLiz = true;
						SocSwitch("Liz");
					}	
				}
				
				if(socNono == false) {
					if(GUI.Button(new Rect(30,200,128,30), "Nono")) {
						socNono = true;
						SocSwitch("Nono");
					}	
				}
				
				if(socOlivia == false) {
					if(GUI.Button(new Rect(30,240,128,30), "Olivia")) {
						socOlivia = true;
						SocSwitch("Olivia");
					}
				}
				
				if(socSariya == false) {
					if(GUI.Button(new Rect(180,120,128,30), "Sariya")) {
						socSariya = true;
						SocSwitch("Sariya");
					}
				}
					
				if(socSumia == false) {
					if(GUI.Button(new Rect(180,160,128,30), "Sumia")) {
						socSumia = true;
						SocSwitch("Sumia");
					}
				}
				
				if(socTiki == false) {
					if(GUI.Button(new Rect(180,200,128,30), "Tiki")) {
						socTiki = true;
						SocSwitch("Tiki");
					}
				}
				
				if(socVelvet == false) {
					if(GUI.Button(new Rect(180,240,128,30), "Velvet")) {
						socVelvet = true;
						SocSwitch("Velvet");
					}
				}
				
				// Leaves index unchanged; Update keeps the counter within the quit lines that
				// exist for the current day.
				if(GUI.Button(new Rect(330,240,128,30), "Stop playing")) {
					socQuitI++;
					socDisplayQuit = true;
				}
				
			
			} else if(socMenuType == 2) { //Yes or no
			
				// Days 1 to 6 each use one question: the first button counts good, sets socDouble
				// and advances one scene, the second counts bad and advances two.
				if(socDay == 1) {
					if(GUI.Button(new Rect(30,120,128,30), "Yes.")) { //Good answer
						socGood++;
						socDay++;
						socQuitI = -1;
						socDouble = true;
						index++;
					}
					
					if(GUI.Button(new Rect(180,120,128,30), "No.")) { //Bad answer
						socBad++;
						socDay++;
						socQuitI = -1;
						// Only set here; Update needs it for the day-2 quit route.
						socFirstAnswer = true;
						index+=2;
					}

				} else if(socDay == 2) {
				
					if(GUI.Button(new Rect(30,120,128,30), "Of course.")) {
						socGood++;
						socDay++;
						socDouble = true;
						index++;
					}
					
					if(GUI.Button(new Rect(180,120,128,30), "I'm sorry.")) { 
						socBad++;
						socDay++;
						index+=2;
					}

				} else if(socDay == 3) {
					if(GUI.Button(new Rect(30,120,128,30), "N-No.")) {
						socGood++;
						socDay++;
						socDouble = true;
						index++;
					}
					
					if(GUI.Button(new Rect(180,120,128,30), "You're right.")) {
						socBad++;
						socDay++;
						index+=2;
					}

				} else if(socDay == 4) {
					if(GUI.Button(new Rect(30,120,128,30), "It's not what y-")) {
						socGood++;
						socDay++;
						socDouble = true;
						index++;
					}
					
					if(GUI.Button(new Rect(180,120,128,30), "Yeah, so?")) {
						socBad++;
						socDay++;
						index+=2;
					}

				} else if(socDay == 5) {
					if(GUI.Button(new Rect(30,120,128,30), "It was the last one.")) {
						socGood++;
						socDay++;
						socDouble = true;
						index++;
					}
					
					if(GUI.Button(new Rect(180,120,128,30), "Five.")) {
						socBad++;
						socDay++;
						index+=2;
					}
					
				} else if(socDay == 6) {
					if(GUI.Button(new Rect(30,120,128,30), "...")) {
						socGood++;
						socDay++;
						socDouble = true;
						index++;
					}
					
					if(GUI.Button(new Rect(180,120,128,30), "...")) {
						socBad++;
						socDay++;
						index+=2;
					}
				}
			} 
			
		} else if(endGame) {
			GUI.Label(new Rect(20,60,600,380), "The End");
			// Reloading the "Main" scene rebuilds this component, so all fields return to their
			// initial values.
			if(GUI.Button(new Rect(30,170,128,30), "Replay"))
				Application.LoadLevel("Main");
		}
	}
	
	/// <summary>
	/// Stores the lover and its quote, advances past the girl list and clears the quit counter and
	/// its text.
	/// </summary>
	public void SocSwitch(string name) {
		socLover = name;
		SocChooseQuote(name);
		index++;
		socQuitI = -1;
		socDisplayQuit = false;
	}
	
	/// <summary>
	/// A name matching no case leaves the previous quote in place.
	/// </summary>
	public void SocChooseQuote(string name) {
		switch(name) {
			case "Anna":
				socQuote = "She's a goddess. I could never compare to her, isn't that right?";
				break;
			case "Liz":
				socQuote = "She seems happy and outgoing. Is it my personality that you dislike?";
				break;
			case "Nono":
				socQuote = "She just look like a child! I know I am more than a thousand years old, but this is just wrong!";
				break;
			case "Olivia":
				socQuote = "She's beautiful, and her dances are less boring than mine.";
				break;
			case "Sariya":
				socQuote = "Ah! So that's the kind of personality you like, hehe...";
				break;
			case "Sumia":
				socQuote = "She's cute but strong, unlike me. But is it my fault if I'm the way I am?";
				break;
			case "Tiki":
				socQuote = "Do you love her more because she still has dragon powers?";
				break;
			case "Velvet":
				socQuote = "She's an inferior beast! How could you prefer her to me!";
				break;
		}
	}

	public void EndGame() { //Self explanatory. :)
		endGame = true;
		playMode = false;
	}
	
	public void Main() { //Main
	}
}
