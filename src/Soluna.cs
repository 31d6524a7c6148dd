/*
 * Runs a slot-style appeal game: the Plus coroutine spins two indexes over List1 (amounts) and
 * List2 (operations) every 0.04 s, and the player stops the first, then the second, which calls
 * Check. Check turns the pair into a new target appeal, or sets gio for the losing outcome, and
 * starts Wait, which resumes spinning a second later. Update clamps appeal and its target to
 * 0..70, moves appeal one step per frame toward the target, and derives count from it. The game
 * ends when appeal reaches 70 or after gio is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Soluna : MonoBehaviour {
	public GUIStyle RightStyle;
	public GUIStyle GreyStyle;
	/// <summary>
	/// Both arrays need at least ten entries, since Plus wraps the indexes at 10.
	/// </summary>
	public string[] List1; //Numbers for points
	public string[] List2; //Skills
	private int i1; //Index of List1
	private int i2; //Index of List2
	/// <summary>
	/// If List1[i1] matches no case in Check, this keeps its previous value.
	/// </summary>
	private int a; //Same as List1[i1] but converted to an int
	private int count; //How many guys hit on you
	private int appeal; //Your value of appeal
	/// <summary>
	/// Target set by Check; Update walks appeal toward it one unit per frame so the shown number
	/// counts up or down.
	/// </summary>
	private int newAppeal; //New value of appeal where we update
	
	private bool selection = true; //What the player sees at first = STOP the loop of numbers.
	private bool launch = true; //The loop of numbers.
	private bool gio; //If Gio appears
	
	private bool i1Stop; //To stop i1
	private bool i2Stop; //To stop i2
	/// <summary>
	/// Cleared after Check so further clicks on the second button are ignored until Wait sets it
	/// again.
	/// </summary>
	private bool i2Can = true; //Fix a bug
	
	private bool end;
	
	void Start() {
		StartCoroutine(Plus()); //Loop in Plus
	}

	void Update() {
		if(appeal < 0)
			appeal = 0;
			
		if(newAppeal < 0)
			newAppeal = 0;
			
		if(appeal > 70)
			appeal = 70;
			
		if(newAppeal > 70)
			newAppeal = 70;
			
		
		// Tested before the step below, so a target of 70 ends the game on the frame after appeal
		// reaches it.
		if(appeal == 70)
			end = true;
			
		
		// Example: appeal 12 with amount 5 and "X2" sets the target to 22, and appeal rises to 22
		// over ten frames, moving count from 2 to 4.
		if(appeal < newAppeal) //Number go up
			appeal++;
		else if(appeal > newAppeal) //Number go down
			appeal--;
		
		// These tiers use the same thresholds as the requirement labels drawn in OnGUI.
		if(appeal == 70) //Number of guys that hit on you on the closet
			count = 10;
		else if(appeal >= 60)
			count = 9;
		else if(appeal >= 50)
			count = 8;
		else if(appeal >= 40)
			count = 7;
		else if(appeal >= 30)
			count = 6;
		else if(appeal >= 25)
			count = 5;
		else if(appeal >= 20)
			count = 4;
		else if(appeal >= 15)
			count = 3;
		else if(appeal >= 10)
			count = 2;
		else if(appeal >= 5)
			count = 1;
		else
			count = 0;
		
	}

	void OnGUI() {
		GUI.Box(new Rect(0,0,640,25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0,30,640,350), "Soluna");
		
		if(selection) { //Start
			GUI.Label(new Rect(20,60,600,380), "You are Soluna, and you want guys to hit on you! Increase your sex appeal but be careful of Brix!");
			if(GUI.Button(new Rect(30,120,128,30), "Next"))
				selection = false;
		} else {

			GUI.Label(new Rect(30,60,128,540), "Requirements", RightStyle);

			if(!end)
				GUI.Label(new Rect(250,120,128,540), "Appeal : " + appeal);
			
			// Each name is grey until appeal reaches its threshold.
			if(appeal < 5)
				GUI.Label(new Rect(30,90,128,540), "Tamsen     5", GreyStyle);
			else
				GUI.Label(new Rect(30,90,128,540), "Tamsen     5", RightStyle);
				
			if(appeal < 10)
				GUI.Label(new Rect(30,110,128,540), "Corvin     10", GreyStyle);
			else
				GUI.Label(new Rect(30,110,128,540), "Corvin     10", RightStyle);
				
			if(appeal < 15)
				GUI.Label(new Rect(30,130,128,540), "Orrin     15", GreyStyle);
			else
				GUI.Label(new Rect(30,130,128,540), "Orrin     15", RightStyle);
				
			if(appeal < 20)
				GUI.Label(new Rect(30,150,128,540), "Halvard     20", GreyStyle);
			else
				GUI.Label(new Rect(30,150,128,540), "Halvard     20", RightStyle);
				
			if(appeal < 25)
				GUI.Label(new Rect(30,170,128,540), "EmberTideKnight     25", GreyStyle);
			else
				GUI.Label(new Rect(30,170,128,540), "EmberTideKnight     25", RightStyle);
				
			if(appeal < 30)
				GUI.Label(new Rect(30,190,128,540), "Nim Nim     30", GreyStyle);
			else
				GUI.Label(new Rect(30,190,128,540), "Nim Nim     30", RightStyle);
				
			if(appeal < 40)
				GUI.Label(new Rect(30,210,128,540), "Sky Rover     40", GreyStyle);
			else
				GUI.Label(new Rect(30,210,128,540), "Sky Rover     40", RightStyle);
				
			if(appeal < 50)
				GUI.Label(new Rect(30,230,128,540), "Vesk     50", GreyStyle);
			else
				GUI.Label(new Rect(30,230,128,540), "Vesk     50", RightStyle);

			if(appeal < 60)
				GUI.Label(new Rect(30,250,128,540), "Drummond     60", GreyStyle);
			else
				GUI.Label(new Rect(30,250,128,540), "Drummond     60", RightStyle);
				
			if(appeal < 70)
				GUI.Label(new Rect(30,270,128,540), "Kestrel     70", GreyStyle);
			else
				GUI.Label(new Rect(30,270,128,540), "Kestrel     70", RightStyle);
			
			if(!end) {
				if(GUI.Button(new Rect(250,150,128,30), List1[i1]))
					i1Stop = true;
				// The second button is drawn only after the first is stopped; i2Can is tested
				// after the button, so it stays visible while Check's result is pending.
				if(i1Stop && GUI.Button(new Rect(390,150,128,30), List2[i2]) && i2Can) {
					i2Stop = true;
					launch = false;
					Check();
					i2Can = false; //Fix a bug
				}
				
			} else if(end) { //The ending
				if(gio) {
					if(count == 0)
						GUI.Label(new Rect(180,60,450,380), "Sadly, Brix scared you for life before you could get any guy to hit on you.\n\nThe End");
					else 
						GUI.Label(new Rect(180,60,450,380), "Sadly, Brix assaulted you. You only managed to stuff " + count + " guy(s) inside your closet.\n\nThe End");
				} else
					GUI.Label(new Rect(180,60,450,380), "Congratulations! You are the new Quilla!\n\nThe End");
				
				if(GUI.Button(new Rect(30,300,128,30), "Replay"))
					Application.LoadLevel("Main");
			}
		}
		
	}
	
	/// <summary>
	/// Converts the stopped amount string to a and applies the stopped operation; every case starts
	/// Wait to resume spinning.
	/// </summary>
	public void Check() { //List1 and List2 explanations, string to int.
		string i1Case = List1[i1];
		
		switch(i1Case) {
			case "1":
				a = 1;
				break;
			case "2":
				a = 2;
				break;
			case "5":
				a = 5;
				break;
			case "10":
				a = 10;
				break;
			case "15":
				a = 15;
				break;
			case "17":
				a = 17;
				break;
			case "20":
				a = 20;
				break;
		}
		
		string i2Case = List2[i2];
		
		switch(i2Case) {
			case "Plus":
				newAppeal = appeal + a;
				StartCoroutine(Wait());
				break;
			case "Minus":
				newAppeal = appeal - a;
				StartCoroutine(Wait());
				break;
			case "X2":
				newAppeal = appeal + (a * 2);
				StartCoroutine(Wait());
				break;
			// Wait runs only to its first yield here and reads gio a second later, so setting gio
			// after starting it still ends the game.
			case "Brix":
				StartCoroutine(Wait());
				gio = true;
				break;
		}
	}
	
	/// <summary>
	/// Restarts itself after each step while launch is true; once Check clears launch, the chain
	/// stops at the next start and Wait begins a new one.
	/// </summary>
	IEnumerator Plus() { //Cycle i1 and i2 while the loop runs
		if(launch) {
			yield return new WaitForSeconds(0.04f);
			if(!i1Stop)
				i1++;
			if(!i2Stop)
				i2++;
			if(i1 == 10)
				i1 = 0;
			if(i2 == 10)
				i2 = 0;
				
			StartCoroutine(Plus());
		}
	}
	
	/// <summary>
	/// Clears both stops and the click guard so a new round spins; if gio was set, end switches
	/// OnGUI to the ending instead.
	/// </summary>
	IEnumerator Wait() { //Launch a new loop after 1s.
		yield return new WaitForSeconds(1);
		if(gio)
			end = true;
		i1Stop = false;
		i2Stop = false;
		i2Can = true;
		launch = true;
		StartCoroutine(Plus());
	}
	
	public void Main() { //Main
	}
}
