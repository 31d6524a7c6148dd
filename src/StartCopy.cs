/*
 * Runs a menu of short mini-games, one per scenario string, all drawn with Unity's immediate-mode
 * GUI. OnGUI draws one of three screens, chosen by the selection, playMode and endGame flags: a
 * picker that calls StoryMode, the scenario being played, and its ending text with a Replay button
 * that reloads the "Main" scene. Update runs the timers and scripted jumps that OnGUI does not
 * handle, and coroutines drive the timed scenarios. All scenarios share the fields index and
 * battleMode, whose meaning depends on charaUsed. A scenario ends by calling EndGame, which
 * switches OnGUI to its ending branch.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class StartCopy : MonoBehaviour
{
	public GUIStyle freohrStyle;
	public GUIStyle reiStyle;
	public GUIStyle dioStyle;
	public GameObject sfx;
	public String roxasHover;
	/// <summary>
	/// These three flags pick which OnGUI branch runs. StoryMode clears selection and sets
	/// playMode, EndGame clears playMode and sets endGame, and only a scene reload brings the
	/// picker back.
	/// </summary>
	private bool selection = true;
	private bool playMode = false;
	private bool choice = false;
	private bool endGame = false;
	/// <summary>
	/// Scenario key set by StoryMode. Update and both OnGUI switches dispatch on it, so it must
	/// match their case labels exactly.
	/// </summary>
	private String charaUsed = String.Empty;
	/// <summary>
	/// Holds the result of PilotCalc, or "nobody" after Give up. The ending text compares it
	/// against fixed names to choose its wording.
	/// </summary>
	private String lover = String.Empty;
	public AudioClip shitennou;
	public AudioClip pkmnTheme;
	public AudioClip destiny;
	/// <summary>
	/// dioList names each target and dioHP holds its hit points; both are read in parallel by
	/// index. DioCheck treats index 19 as the last target, so both arrays need at least 20 entries.
	/// </summary>
	public String[] dioList;
	public int[] dioHP;
	/// <summary>
	/// Charge counter. Update adds 1 per frame while dioActive is set, and DioCheck turns the total
	/// into damage at 2 per frame.
	/// </summary>
	private int dioI = 0;
	private int dioDamage = 0;
	/// <summary>
	/// Grows by one "I" per frame alongside dioI and serves as the attack button's caption, so the
	/// button shows the charge as a bar.
	/// </summary>
	private String dioString = String.Empty;
	/// <summary>
	/// Cleared while DioCheck waits. This freezes the charge and makes clicks on the attack button
	/// do nothing.
	/// </summary>
	private bool dioActive = true;
	/// <summary>
	/// Time the round started, set by the Next button. Update ends the round 60 seconds later.
	/// </summary>
	private float dioTime = 0f;
	private bool dioWin = false;
	public String[] einLover;
	public String einLine;
	private bool einEnding = false;
	/// <summary>
	/// Rolled 0 to 4 each time the player rejects a candidate. It stays 0 if no candidate has been
	/// rejected, and a confession to Wynla counts as the real one only when it is 0.
	/// </summary>
	private int einChaineyFactor = 0;
	public String[] fiaLover;
	private String fiaString;
	private int fiaCount = 0;
	private float fiaTime = 0f;
	private bool fiaEnd = false;
	private bool fiaWin = true;
	/// <summary>
	/// Set by Update once 30 seconds have passed. The FiaCalc loops read it to shorten their waits
	/// and display times.
	/// </summary>
	private bool fiaMid = false;
	/// <summary>
	/// Visibility flags of the nine grid buttons. The coroutines raise and lower them, and a click
	/// clears one at once.
	/// </summary>
	private bool fiaA1 = false;
	private bool fiaA2 = false;
	private bool fiaA3 = false;
	private bool fiaA4 = false;
	private bool fiaA5 = false;
	private bool fiaA6 = false;
	private bool fiaA7 = false;
	private bool fiaA8 = false;
	private bool fiaA9 = false;
	/// <summary>
	/// Index into fiaLover shown on each grid button, from 0 to 9. FiaCheck treats 0 as the losing
	/// entry.
	/// </summary>
	private int fiaI1 = 0;
	private int fiaI2 = 0;
	private int fiaI3 = 0;
	private int fiaI4 = 0;
	private int fiaI5 = 0;
	private int fiaI6 = 0;
	private int fiaI7 = 0;
	private int fiaI8 = 0;
	private int fiaI9 = 0;
	/// <summary>
	/// Click tallies per lover, filled by FiaCheck for indices 1 to 9. FiaEnd lists every lover
	/// whose tally reaches 8.
	/// </summary>
	private int fiaTheEnd = 0;
	private int fiaMarthur = 0;
	private int fiaDio = 0;
	private int fiaSirius = 0;
	private int fiaNinji = 0;
	private int fiaMusashi = 0;
	private int fiaNoName = 0;
	private int fiaPilot = 0;
	private int fiaChalis = 0;
	public AudioClip hatariStart;
	public AudioClip hatariLaunch;
	public AudioClip hatariKick;
	public AudioClip hatariWrong;
	public AudioClip hatariGameOver;
	public String[] hatariDemonList;
	/// <summary>
	/// Seconds allowed to kick after the opening appears, read by index in Update. Both this array
	/// and hatariDemonList are read up to index 10, so they need 11 entries.
	/// </summary>
	public float[] hatariTimeList;
	public float hatariTime = 0;
	/// <summary>
	/// Count of early kicks. The third one ends the run.
	/// </summary>
	public int hatariPenalty = 0;
	private bool hatariCanAttack = false;
	private bool hatariOver = false;
	private bool hatariTrueEnd = false;
	/// <summary>
	/// Starts at 1 because one picture is announced before the first guess. SiriusCalc adds 1 per
	/// miss.
	/// </summary>
	private int bunnyCounter = 1;
	private bool siriusResult;
	public String[] musashiText;
	private int musashiHealth = 100;
	private bool musashiHit;
	private bool musashiBound = false;
	public String[] tangerineAttacks;
	public int[] tangerineDamages;
	private int tangerineHealth = 1000;
	private int tangerineIndex = 0;
	public String[] reiList1;
	public String[] reiList2;
	public String[] reiList3;
	public String[] reiList4;
	/// <summary>
	/// Currently shown entry of each of the four reiList arrays. The matching iStop flag freezes
	/// that slot.
	/// </summary>
	private int i1 = 0;
	private int i2 = 0;
	private int i3 = 0;
	private int i4 = 0;
	private bool i1Stop = false;
	private bool i2Stop = false;
	private bool i3Stop = false;
	private bool i4Stop = false;
	/// <summary>
	/// Either 0 or 1, selecting which of two mirrored button layouts the Pell screen draws.
	/// </summary>
	private int roxasChoice = 0;
	public String[] fentalorText;
	/// <summary>
	/// Each flag becomes true once that lover has been picked, which hides her button for the rest
	/// of the run.
	/// </summary>
	private bool fentalorAnna = false;
	private bool fentalorLiz = false;
	private bool fentalorNono = false;
	private bool fentalorOlivia = false;
	private bool fentalorSariya = false;
	private bool fentalorSumia = false;
	private bool fentalorTiki = false;
	private bool fentalorVelvet = false;
	private String fentalorLover = String.Empty;
	private bool fentalorFirstAnswer = false;
	/// <summary>
	/// Update recomputes this every frame from index: 0 is plain text, 1 is the lover choice, 2 is
	/// an answer choice, 3 is text plus the quote, and 4 is ending text.
	/// </summary>
	private int fentalorMenuType;
	/// <summary>
	/// Tallies of good and bad answers. Update reads them once index reaches 42 to choose the
	/// ending.
	/// </summary>
	private int fentalorGood = 0;
	private int fentalorBad = 0;
	/// <summary>
	/// Incremented by every answer. It selects which pair of answers is offered and how Update
	/// treats quit presses.
	/// </summary>
	private int fentalorDay = 1;
	private int fentalorEnding = 0;
	/// <summary>
	/// Set after a good answer so that the next Next advances index by 2 and skips the bad-answer
	/// reply.
	/// </summary>
	public bool fentalorDouble = false;
	private String fentalorQuote;
	private bool fentalorEndingGo = false;
	public String[] fentalorQuit;
	/// <summary>
	/// Index into fentalorQuit of the quit line shown. -1 means there has been no press since the
	/// last reset, and each Stop playing press adds 1 before the line is drawn.
	/// </summary>
	private int fentalorQuitI = -1;
	private bool fentalorDisplayQuit = false;
	public String[] theEndList;
	/// <summary>
	/// theEndOdds gives the base catch chance and theEndFleeing the base flee rate for each species
	/// index. TheEndCalc returns 0 to 7, so both need 8 entries.
	/// </summary>
	public int[] theEndOdds;
	public int[] theEndFleeing;
	private bool theEndFlee;
	private bool theEndCatch;
	/// <summary>
	/// These two values accumulate through TheEndBonus during one encounter. TheEndMiss resets both
	/// when the species flees.
	/// </summary>
	private int theEndFleeRate = 0;
	private int theEndCatchBonus = 0;
	/// <summary>
	/// Counts encounters that ended by fleeing, whether the player or the species fled. Update ends
	/// the run once it passes 5.
	/// </summary>
	private int theEndCounter = 0;
	private bool theEndWin = false;
	/// <summary>
	/// Shared position whose meaning depends on the scenario: target number, shuffled candidate,
	/// demon number, text line or species.
	/// </summary>
	public int index = 0;
	/// <summary>
	/// Sub-screen of the current scenario. Each case in OnGUI branches on it and moves it to the
	/// next screen.
	/// </summary>
	private int battleMode = 0;
	/// <summary>
	/// Keeps Update from restarting the Brandt theme on every frame.
	/// </summary>
	private bool soundPlay = false;
	
	public virtual void  Update()
	{
		// The Brandt theme starts once the story text reaches its second line, and it plays only
		// once.
		if (index == 1 && charaUsed == "Brandt" && ! soundPlay)
		{
			this.audio.clip = shitennou;
			this.audio.Play();
			soundPlay = true;
		}
		if (charaUsed == "Brandt" && index == 7)
		{
			battleMode = 1;
			index++;
		}
		// Damage can push health below zero, so it is clamped here. The loss check in battle mode
		// 10 tests for exactly 0 and relies on this clamp running in the frame between the two
		// Next presses.
		if (musashiHealth < 0)
			musashiHealth = 0;
		// The counter reaches 6 after six encounters end by fleeing. theEndWin is still false at
		// that point, so the losing text is shown.
		if (theEndCounter > 5)
		{
			this.audio.Stop();
			EndGame();
		}
		// Once the opening appears, the player has hatariTimeList[index] seconds from hatariTime
		// to kick, or the demon wins. For example, with a limit of 0.5, nothing pressed 0.6
		// seconds after the opening means game over. hatariOver keeps the sound and EndGame from
		// repeating on every frame.
		if (charaUsed == "Kestrel" && hatariCanAttack && ! (Time.time - hatariTime <= hatariTimeList[index]) && ! hatariOver)
		{
			sfx.audio.clip = hatariGameOver;
			sfx.audio.Play();
			StopCoroutine("HatariStart");
			EndGame();
			hatariOver = true;
		}
		if (charaUsed == "Vex")
		{
			// The charge grows one step per rendered frame, so its speed depends on the frame
			// rate.
			if (battleMode == 1 && dioActive)
			{
				dioI++;
				dioString = dioString + "I";
				// After 51 frames the charge wraps back to empty, so waiting too long loses it. A
				// click at dioI 50 is worth 100 damage.
				if (dioI > 50)
				{
					dioI = 0;
					dioString = String.Empty;
				}
			}
			// After 60 seconds the round ends. The ending text then reports index as the number of
			// targets that were fully drained.
			if (battleMode == 1 && ! (Time.time - dioTime <= 60))
				EndGame();
		}
		if (charaUsed == "Nyx")
		{
			// Past 30 seconds the grid speeds up through fiaMid.
			if (! (Time.time - fiaTime <= 30) && battleMode == 1)
				fiaMid = true;
			// FiaEnd runs before EndGame so that the ending text already has fiaCount and
			// fiaString. fiaEnd keeps this from running again on later frames.
			if (! (Time.time - fiaTime <= 60) && battleMode == 1 && ! fiaEnd)
			{
				FiaEnd();
				EndGame();
				fiaEnd = true;
			}
		}
		if (charaUsed == "Umbral Tide")
		{
			// On day 1 the quit line is pinned to the first entry, however often the button is
			// pressed.
			if (fentalorDay == 1)
				fentalorQuitI = 0;
			else if (fentalorDay == 2 && fentalorFirstAnswer)
			{
				// If the player answered "No." on day 1, the third quit press on day 2 (taking the
				// value from -1 through 0 and 1 to 2) jumps to the ending text at 60.
				// fentalorEndingGo stops it from repeating and also blocks the score-based jumps
				// below.
				if (fentalorQuitI == 2 && ! fentalorEndingGo)
				{
					fentalorMenuType = 4;
					fentalorQuitI = 3;
					index = 60;
					fentalorEndingGo = true;
				}
			}
			else if (fentalorQuitI > 2)
				fentalorQuitI = 2;
			// Because the menu type is derived from index on every frame, OnGUI only has to move
			// index.
			if (index == 1 || index == 7 || index == 13 || index == 19 || index == 25 || index == 31 || index == 37 || index == 41)
				fentalorMenuType = 1;
			else if (index == 3 || index == 9 || index == 15 || index == 21 || index == 27 || index == 33)
				fentalorMenuType = 2;
			else if (index == 10 || index == 16 || index == 22)
				fentalorMenuType = 3;
			else if (index == 52 || index == 56 || index == 59 || index == 62)
				EndGame();
			else
			{
				if (index >= 42)
				{
					fentalorMenuType = 4;
					// Five good answers keep reading on from 42 in order. Five bad answers jump to
					// 53, and anything else jumps to 57. fentalorEndingGo makes each jump happen
					// only once.
					if (fentalorGood >= 5)
						fentalorEnding = 1;
					else if (fentalorBad >= 5 && ! fentalorEndingGo)
					{
						fentalorEnding = 2;
						index = 53;
						fentalorEndingGo = true;
					}
					else if (! fentalorEndingGo)
					{
						fentalorEnding = 3;
						index = 57;
						fentalorEndingGo = true;
					}
				}
				else
					fentalorMenuType = 0;
			}
		}
	}
	
	public virtual void  OnGUI()
	{
		// This header and the box titled with charaUsed are drawn behind every screen.
		GUI.Box(new Rect(0, 0, 640, 25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0, 30, 640, 350), charaUsed);
		// Scenario picker. Each button calls StoryMode, which clears selection, so the picker
		// disappears on the next GUI pass.
		if (selection)
		{
			GUI.Box(new Rect(0, 30, 640, 350), "Choose a scenario :");
			if (GUI.Button(new Rect(50, 70, 128, 30), "Star Racer"))
				StoryMode("Star Racer");
			if (GUI.Button(new Rect(50, 110, 128, 30), "Vex"))
				StoryMode("Vex");
			if (GUI.Button(new Rect(50, 150, 128, 30), "Oro"))
			{
				// einLover is shuffled before the scenario starts, so the real candidate's
				// position changes from run to run.
				RandomizeArray(einLover);
				StoryMode("Oro");
			}
			if (GUI.Button(new Rect(50, 190, 128, 30), "Quill"))
			{
				// This scenario has no play screen and goes straight to its ending.
				StoryMode("Quill");
				EndGame();
			}
			if (GUI.Button(new Rect(50, 230, 128, 30), "Brandt"))
				StoryMode("Brandt");
			if (GUI.Button(new Rect(256, 70, 128, 30), "Nyx"))
				StoryMode("Nyx");
			if (GUI.Button(new Rect(256, 110, 128, 30), "Kestrel"))
				StoryMode("Kestrel");
			if (GUI.Button(new Rect(462, 70, 128, 30), "Lumi Lumi"))
			{
				// The clip is set to loop and keeps playing until the scene reloads.
				this.audio.clip = destiny;
				this.audio.Play();
				this.audio.loop = true;
				StoryMode("Lumi Lumi");
			}
			if (GUI.Button(new Rect(462, 110, 128, 30), "Pell"))
				StoryMode("Pell");
			if (GUI.Button(new Rect(462, 150, 128, 30), "Umbral Tide"))
				StoryMode("Umbral Tide");
			if (GUI.Button(new Rect(462, 190, 128, 30), "Solemn"))
				StoryMode("Solemn");
			if (GUI.Button(new Rect(462, 230, 128, 30), "Finale"))
				StoryMode("Finale");
		}
		else if (playMode)
		{
			switch (charaUsed)
			{
				
				case "Star Racer": 
					// PilotCalc sets choice, which switches this screen to the confession view.
					if (! choice)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Your luck will now determine who you are going to date :");
						if (GUI.Button(new Rect(30, 90, 128, 30), "Start"))
							lover = PilotCalc();
					}
					else if (choice)
					{
						GUI.Label(new Rect(20, 60, 600, 380), lover + " just confessed to you!");
						if (GUI.Button(new Rect(30, 90, 128, 30), "Accept"))
							EndGame();
						// Retry rerolls through PilotCalc. Accept ends with whatever name lover
						// currently holds.
						if (GUI.Button(new Rect(30, 130, 128, 30), "Retry"))
							lover = PilotCalc();
						if (GUI.Button(new Rect(30, 170, 128, 30), "Give up"))
						{
							lover = "nobody";
							EndGame();
						}
					}
					
					break;
				
				
				case "Vex": 
					// Intro screen. Next stamps dioTime, which starts the 60-second limit in
					// Update.
					if (battleMode == 0)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "You are Vex. Inject cocaine into as many people as possible.");
						if (GUI.Button(new Rect(30, 90, 128, 30), "Next"))
						{
							dioTime = Time.time;
							battleMode++;
						}
					}
					else if (battleMode == 1)
					{
						// Shows the current target with its damage so far against its hit points.
						GUI.Label(new Rect(20, 140, 600, 380), dioList[index] + " - " + dioDamage + "/" + dioHP[index], reiStyle);
						// The caption is the charge bar. Because the button is checked before
						// dioActive, a click during DioCheck's pause is consumed but does nothing.
						if (GUI.Button(new Rect(239, 90, 162, 30), dioString) && dioActive)
							StartCoroutine(DioCheck());
					}
					
					break;
				
				
				case "Oro": 
					if (battleMode == 0)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "You must confess your love for Wynla. Determine which is the real one.");
						// Prepares a greeting for the first shuffled candidate before the
						// confession screen is shown.
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							EinLine(einLover[index]);
							battleMode = 1;
						}
					}
					if (battleMode == 1)
					{
						// The "QTR" candidate is drawn in the default label style, and every other
						// candidate in freohrStyle.
						if (einLover[index] == "QTR")
							GUI.Label(new Rect(20, 60, 600, 380), einLine);
						else
							GUI.Label(new Rect(20, 60, 600, 380), einLine, freohrStyle);
						if (GUI.Button(new Rect(30, 120, 256, 30), "I-I love you..."))
						{
							einEnding = true;
							EndGame();
						}
						if (GUI.Button(new Rect(30, 160, 256, 30), "Wait. This isn't the real Wynla..."))
						{
							// Index 5 is the last candidate. Rejecting it ends the run with
							// einEnding still false, which gives the missed-chance text.
							if (index == 5)
								EndGame();
							else
							{
								index ++;
								// The roll happens only on this path, so einChaineyFactor keeps
								// its starting 0 when the first candidate is accepted.
								einChaineyFactor = UnityEngine.Random.Range(0, 5);
								EinLine(einLover[index]);
							}
						}
					}
					
					break;
				
				
				case "Nyx": 
					if (battleMode == 0)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "You are Nyx. Distribute wubs to your lovers, but avoid Zyr at all costs!");
						// Starts the 60-second round with nine independent loops. The centre cell
						// uses FiaStart5 so that it shows a button immediately.
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							battleMode = 1;
							fiaTime = Time.time;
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
					
					if (battleMode == 1)
					{
						// Each grid button exists only while its flag is set. Clicking clears the
						// flag at once, so one appearance counts as one click, and FiaCheck scores
						// the lover index that was showing.
						if (fiaA1)
						{
							if (GUI.Button(new Rect(160, 70, 84, 84), fiaLover[fiaI1]))
							{
								fiaA1 = false;
								FiaCheck(fiaI1);
							}
						}
						if (fiaA2)
						{
							if (GUI.Button(new Rect(278, 70, 84, 84), fiaLover[fiaI2]))
							{
								fiaA2 = false;
								FiaCheck(fiaI2);
							}
						}
						if (fiaA3)
						{
							if (GUI.Button(new Rect(398, 70, 84, 84), fiaLover[fiaI3]))
							{
								fiaA3 = false;
								FiaCheck(fiaI3);
							}
						}
						if (fiaA4)
						{
							if (GUI.Button(new Rect(160, 170, 84, 84), fiaLover[fiaI4]))
							{
								fiaA4 = false;
								FiaCheck(fiaI4);
							}
						}
						if (fiaA5)
						{
							if (GUI.Button(new Rect(278, 170, 84, 84), fiaLover[fiaI5]))
							{
								fiaA5 = false;
								FiaCheck(fiaI5);
							}
						}
						if (fiaA6)
						{
							if (GUI.Button(new Rect(398, 170, 84, 84), fiaLover[fiaI6]))
							{
								fiaA6 = false;
								FiaCheck(fiaI6);
							}
						}
						if (fiaA7)
						{
							if (GUI.Button(new Rect(160, 270, 84, 84), fiaLover[fiaI7]))
							{
								fiaA7 = false;
								FiaCheck(fiaI7);
							}
						}
						if (fiaA8)
						{
							if (GUI.Button(new Rect(278, 270, 84, 84), fiaLover[fiaI8]))
							{
								fiaA8 = false;
								FiaCheck(fiaI8);
							}
						}
						if (fiaA9)
						{
							if (GUI.Button(new Rect(398, 270, 84, 84), fiaLover[fiaI9]))
							{
								fiaA9 = false;
								FiaCheck(fiaI9);
							}
						}
					}
					
					break;
				
				
				case "Kestrel": 
					// Shows one X per early kick, up to three.
					if (hatariPenalty == 1)
						GUI.Label(new Rect(256, 160, 128, 30), "X", reiStyle);
					else if (hatariPenalty == 2)
						GUI.Label(new Rect(256, 160, 128, 30), "XX", reiStyle);
					else if (hatariPenalty == 3)
						GUI.Label(new Rect(256, 160, 128, 30), "XXX", reiStyle);
					if (battleMode == 0)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "What a horrible night to have a curse.\n\nYou are Kestrel, the Demon Kicker. Use your kicks to beat the demons when you see an opening!");
						if (GUI.Button(new Rect(256, 120, 128, 30), "Start"))
						{
							battleMode++;
							// Started by name, which is what allows the
							// StopCoroutine("HatariStart") calls to cancel it.
							StartCoroutine("HatariStart");
						}
					}
					else if (battleMode == 1)
					{
						GUI.Label(new Rect(87, 125, 256, 30), "Kestrel, the Demon Kicker");
						GUI.Label(new Rect(405, 125, 256, 30), hatariDemonList[index]);
						// Kicking before the opening costs a penalty and cancels the pending
						// opening. The third penalty ends the run.
						if (! hatariCanAttack)
						{
							GUI.Label(new Rect(20, 80, 600, 380), "Wait...", reiStyle);
							if (GUI.Button(new Rect(256, 120, 128, 30), "kick!"))
							{
								hatariCanAttack = false;
								StopCoroutine("HatariStart");
								hatariPenalty++;
								if (hatariPenalty == 3)
								{
									sfx.audio.clip = hatariGameOver;
									sfx.audio.Play();
									EndGame();
								}
								else
									battleMode = 3;
							}
						}
						else if (hatariCanAttack)
						{
							GUI.Label(new Rect(20, 80, 600, 380), "NOW!", reiStyle);
							// Kicking after the opening and within the time limit defeats the
							// current demon.
							if (GUI.Button(new Rect(256, 120, 128, 30), "KICK!"))
							{
								sfx.audio.clip = hatariKick;
								sfx.audio.Play();
								StopCoroutine("HatariStart");
								hatariCanAttack = false;
								battleMode = 2;
							}
						}
					}
					else if (battleMode == 2)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "You have defeated " + hatariDemonList[index] + "!");
						// Index 10 is the last demon, so its victory screen offers the true ending
						// instead of another fight.
						if (index != 10 && GUI.Button(new Rect(256, 120, 128, 30), "To the next fight"))
						{
							index++;
							battleMode = 1;
							StartCoroutine("HatariStart");
						}
						if (index == 10 && GUI.Button(new Rect(256, 120, 128, 30), "Next"))
						{
							hatariTrueEnd = true;
							EndGame();
						}
					}
					else if (battleMode == 3)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Too early!");
						// The player retries the same demon with a fresh random delay.
						if (GUI.Button(new Rect(256, 120, 128, 30), "Go back"))
						{
							battleMode = 1;
							StartCoroutine("HatariStart");
						}
					}
					break;
				
				
				case "Brandt": 
					// Story text is advanced line by line. Update switches to the battle when
					// index reaches 7.
					if (battleMode == 0)
					{
						GUI.Label(new Rect(20, 60, 600, 380), musashiText[index]);
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
							index++;
					}
					else if (battleMode == 1)
					{
						GUI.Label(new Rect(20, 210, 600, 380), "HP : " + musashiHealth + "/100");
						GUI.Label(new Rect(200, 210, 600, 380), "Demon King : " + tangerineHealth + "/1000");
						if (musashiBound)
							GUI.Label(new Rect(20, 230, 600, 380), "Bound");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Attack"))
						{
							if (! musashiBound)
							{
								// MusashiAttackCalc hits 3 times in 4. A hit removes 13 health
								// from the demon.
								musashiHit = MusashiAttackCalc();
								if (musashiHit)
								{
									tangerineHealth -= 13;
									battleMode = 2;
								}
								else
									battleMode = 3;
							}
							else
								battleMode = 4;
						}
						// Struggle, Wait and Surrender change nothing on their own. Each leads to
						// a screen whose Next applies the demon's attack.
						if (GUI.Button(new Rect(30, 160, 128, 30), "Struggle"))
							battleMode = 5;
						if (GUI.Button(new Rect(180, 120, 128, 30), "Wait"))
							battleMode = 6;
						if (GUI.Button(new Rect(180, 160, 128, 30), "Surrender"))
							battleMode = 7;
					}
					else if (battleMode == 2)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Brandt deals 13 damage!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							// Every outcome screen applies the damage of the current attack on
							// Next and then shows that attack in mode 10.
							musashiHealth -= tangerineDamages[tangerineIndex];
							battleMode = 10;
						}
					}
					else if (battleMode == 3)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Marmalade evaded the attack!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							musashiHealth -= tangerineDamages[tangerineIndex];
							battleMode = 10;
						}
					}
					else if (battleMode == 4)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Brandt can't attack!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							musashiHealth -= tangerineDamages[tangerineIndex];
							battleMode = 10;
						}
					}
					else if (battleMode == 5)
					{
						if (! musashiBound)
							GUI.Label(new Rect(20, 60, 600, 380), "That was pointless!");
						else
							GUI.Label(new Rect(20, 60, 600, 380), "Brandt tries to shake off the juice! It won't work!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							musashiHealth -= tangerineDamages[tangerineIndex];
							battleMode = 10;
						}
					}
					else if (battleMode == 6)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Brandt waits for an opening! ...There isn't any!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							musashiHealth -= tangerineDamages[tangerineIndex];
							battleMode = 10;
						}
					}
					else if (battleMode == 7)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Marmalade: Oh! I see you were just being tsundere. Fine. I'll play with you!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							// Surrendering forces attack 4 regardless of how far the battle has
							// gone.
							tangerineIndex = 4;
							musashiHealth -= tangerineDamages[tangerineIndex];
							battleMode = 10;
						}
					}
					else if (battleMode == 10)
					{
						// The attack text and damage come from tangerineAttacks and
						// tangerineDamages at the same index.
						GUI.Label(new Rect(20, 60, 600, 380), tangerineAttacks[tangerineIndex] + " Brandt takes " + tangerineDamages[tangerineIndex] + " damage!");
						// Attack 0 binds Brandt. Binding turns later Attack presses into mode 4,
						// and nothing in the code clears it.
						if (tangerineIndex == 0)
							musashiBound = true;
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							// A loss sets index to 8, and the ending branch reads musashiText from
							// there.
							if (musashiHealth == 0)
							{
								this.audio.Stop();
								index = 8;
								EndGame();
							}
							else
							{
								// Otherwise the next attack in the list is queued, one step per
								// round.
								tangerineIndex++;
								battleMode = 1;
							}
						}
					}
					
					break;
				
				
				case "Lumi Lumi": 
					// The four slot buttons sit in the gaps of this multi-line title.
					GUI.Label(new Rect(0 , 60, 640, 540), "YOU ARE\n\nLUMI                                        LUMI\n\nTHE\n\n\n\n\nDESTINED TO", reiStyle);
					// Each unstopped slot rerolls only on repaint, so clicking a button freezes
					// whatever is shown at that moment.
					if (Event.current.type == EventType.Repaint)
					{
					if (! i1Stop)
						i1 = ReiList(reiList1, i1);
					if (! i2Stop)
						i2 = ReiList(reiList2, i2);
					if (! i3Stop)
						i3 = ReiList(reiList3, i3);
					if (! i4Stop)
						i4 = ReiList(reiList4, i4);
					}
					
					// Clicking a slot freezes whatever entry it was showing. Reset lets all four
					// slots spin again.
					if (GUI.Button(new Rect(138, 150, 168, 30), reiList1[i1]))
						i1Stop = true;
					if (GUI.Button(new Rect(336, 150, 168, 30), reiList2[i2]))
						i2Stop = true;
					if (GUI.Button(new Rect(138, 228, 168, 30), reiList3[i3]))
						i3Stop = true;
					if (GUI.Button(new Rect(336, 228, 168, 30), reiList4[i4]))
						i4Stop = true;
					if (GUI.Button(new Rect(30, 280, 128, 30), "Reset"))
					{
						i1Stop = false;
						i2Stop = false;
						i3Stop = false;
						i4Stop = false;
					}
					if (GUI.Button(new Rect(30, 320, 128, 30), "Quit"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Umbral Tide": 
					// Quote lines append the line chosen by FentalorChooseQuote to the text.
					if (fentalorMenuType == 3)
					{
						if (fentalorDay == 3)
							GUI.Label(new Rect(20, 60, 600, 380), fentalorText[index] + fentalorQuote);
						else if (fentalorDay == 4)
							GUI.Label(new Rect(20, 60, 600, 380), fentalorText[index] + fentalorQuote);
						else if (fentalorDay == 5)
							GUI.Label(new Rect(20, 60, 600, 380), fentalorText[index] + fentalorQuote);
					}
					else if (fentalorMenuType == 4)
					{
						// Ending text advances one line per Next. The lines that end the story are
						// caught in Update.
						GUI.Label(new Rect(20, 60, 600, 380), fentalorText[index]);
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							index++;
							fentalorQuitI = - 1;
							fentalorDisplayQuit = false;
						}
					}
					else
						GUI.Label(new Rect(20, 60, 600, 380), fentalorText[index]);
					// Shows the latest quit line under the text until the story moves on.
					if (fentalorDisplayQuit)
						GUI.Label(new Rect(20, 90, 600, 380), fentalorQuit[fentalorQuitI]);
					// Modes 0 and 3 share the Next button.
					if (fentalorMenuType == 0 || fentalorMenuType == 3)
					{
						GUI.Label(new Rect(20, 60, 600, 380), fentalorText[index]);
						if (! fentalorDouble)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
								index++;
						}
						else if (fentalorDouble)
						{
							// After a good answer, index sits on the good reply, and this double
							// step skips the bad reply that follows it. For example, "Yes." at 3
							// moves to 4 and Next then goes to 6, while "No." at 3 moves to 5 and
							// Next then goes to 6.
							if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
							{
								fentalorDouble = false;
								index += 2;
							}
						}
					}
					else if (fentalorMenuType == 1)
					{
						// Lover menu. Each pick hides that button and, through FentalorSwitch,
						// moves index past the menu.
						if (! fentalorAnna)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "Anna"))
							{
								fentalorAnna = true;
								FentalorSwitch("Anna");
							}
						}
						if (! fentalorLiz)
						{
							if (GUI.Button(new Rect(30, 160, 128, 30), "Liz"))
							{
								fentalorLiz = true;
								FentalorSwitch("Liz");
							}
						}
						if (! fentalorNono)
						{
							if (GUI.Button(new Rect(30, 200, 128, 30), "Nono"))
							{
								fentalorNono = true;
								FentalorSwitch("Nono");
							}
						}
						if (! fentalorOlivia)
						{
							if (GUI.Button(new Rect(30, 240, 128, 30), "Olivia"))
							{
								fentalorOlivia = true;
								FentalorSwitch("Olivia");
							}
						}
						if (! fentalorSariya)
						{
							if (GUI.Button(new Rect(180, 120, 128, 30), "Sariya"))
							{
								fentalorSariya = true;
								FentalorSwitch("Sariya");
							}
						}
						if (! fentalorSumia)
						{
							if (GUI.Button(new Rect(180, 160, 128, 30), "Sumia"))
							{
								fentalorSumia = true;
								FentalorSwitch("Sumia");
							}
						}
						if (! fentalorTiki)
						{
							if (GUI.Button(new Rect(180, 200, 128, 30), "Tiki"))
							{
								fentalorTiki = true;
								FentalorSwitch("Tiki");
							}
						}
						if (! fentalorVelvet)
						{
							if (GUI.Button(new Rect(180, 240, 128, 30), "Velvet"))
							{
								fentalorVelvet = true;
								FentalorSwitch("Velvet");
							}
						}
						
						// Each press shows the next quit line. Update decides how far the count
						// may go and whether it ends the story.
						if (GUI.Button(new Rect(330, 240, 128, 30), "Stop playing"))
						{
							fentalorQuitI++;
							fentalorDisplayQuit = true;
						}
					}
					else if (fentalorMenuType == 2)
					{
						// A good answer adds 1 to index and sets the double step, while a bad
						// answer adds 2. Both advance the day.
						if (fentalorDay == 1)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "Yes."))
							{
								fentalorGood += 1;
								fentalorDay++;
								// Resetting to -1 here makes the first quit press on day 2 show
								// line 0. Only "No." sets fentalorFirstAnswer, which allows
								// quitting to end the story.
								fentalorQuitI = - 1;
								fentalorDouble = true;
								index++;
							}
							if (GUI.Button(new Rect(180, 120, 128, 30), "No."))
							{
								fentalorBad += 1;
								fentalorDay++;
								fentalorQuitI = - 1;
								fentalorFirstAnswer = true;
								index += 2;
							}
						}
						else if (fentalorDay == 2)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "Of course."))
							{
								fentalorGood += 1;
								fentalorDay++;
								fentalorDouble = true;
								index++;
							}
							if (GUI.Button(new Rect(180, 120, 128, 30), "I'm sorry."))
							{
								fentalorBad += 1;
								fentalorDay++;
								index += 2;
							}
						}
						else if (fentalorDay == 3)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "N-No."))
							{
								fentalorGood += 1;
								fentalorDay++;
								fentalorDouble = true;
								index++;
							}
							if (GUI.Button(new Rect(180, 120, 128, 30), "You're right."))
							{
								fentalorBad += 1;
								fentalorDay++;
								index += 2;
							}
						}
						else if (fentalorDay == 4)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "It's not what y-"))
							{
								fentalorGood += 1;
								fentalorDay++;
								fentalorDouble = true;
								index++;
							}
							if (GUI.Button(new Rect(180, 120, 128, 30), "Yeah, so?"))
							{
								fentalorBad += 1;
								fentalorDay++;
								index += 2;
							}
						}
						else if (fentalorDay == 5)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "It was the last one."))
							{
								fentalorGood += 1;
								fentalorDay++;
								fentalorDouble = true;
								index++;
							}
							if (GUI.Button(new Rect(180, 120, 128, 30), "Five."))
							{
								fentalorBad += 1;
								fentalorDay++;
								index += 2;
							}
						}
						else if (fentalorDay == 6)
						{
							if (GUI.Button(new Rect(30, 120, 128, 30), "..."))
							{
								fentalorGood += 1;
								fentalorDay++;
								fentalorDouble = true;
								index++;
							}
							if (GUI.Button(new Rect(180, 120, 128, 30), "..."))
							{
								fentalorBad += 1;
								fentalorDay++;
								index += 2;
							}
						}
					}
					break;
				
				
				case "Pell": 
					// Only the button tooltips differ between the two layouts. Both buttons end
					// the game.
					GUI.Label(new Rect(20, 60, 600, 380), "What do you want to do?");
					if (roxasChoice == 0)
					{
						if (GUI.Button(new Rect(30, 120, 128, 30), new GUIContent("Marmalade", "Homework")))
							EndGame();
						if (GUI.Button(new Rect(180, 120, 128, 30), new GUIContent("Homework", "Marmalade")))
							EndGame();
					}
					else if (roxasChoice == 1)
					{
						if (GUI.Button(new Rect(30, 120, 128, 30), new GUIContent("Homework", "Marmalade")))
							EndGame();
						if (GUI.Button(new Rect(180, 120, 128, 30), new GUIContent("Marmalade", "Homework")))
							EndGame();
					}
					// While the pointer rests on the button labelled Marmalade, whose tooltip is
					// "Homework", roxasChoice flips and the buttons swap places, so that button
					// moves out from under the pointer.
					roxasHover = GUI.tooltip;
					if (roxasHover == "Homework")
					{
						roxasChoice ++;
						if (roxasChoice == 2)
							roxasChoice = 0;
					}
					
					break;
				
				
				case "Solemn": 
					// Four identical buttons. SiriusCalc ends the run when the pick matches its
					// random roll.
					if (! choice)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Carmine posted " + bunnyCounter + " bunny picture(s). Do your best to ignore her:");
						if (GUI.Button(new Rect(30, 90, 128, 30), ">_>"))
							siriusResult = SiriusCalc(0);
						if (GUI.Button(new Rect(30, 130, 128, 30), ">_>"))
							siriusResult = SiriusCalc(1);
						if (GUI.Button(new Rect(30, 170, 128, 30), ">_>"))
							siriusResult = SiriusCalc(2);
						if (GUI.Button(new Rect(30, 210, 128, 30), ">_>"))
							siriusResult = SiriusCalc(3);
					}
					break;
				
				
				case "Finale": 
					// Next starts the music, rolls the first species and loads that species' base
					// flee rate.
					if (battleMode == 0)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "You are Finale, an old Pokemon Trainer looking for a partner.");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							this.audio.clip = pkmnTheme;
							this.audio.Play();
							this.audio.loop = true;
							index = TheEndCalc();
							theEndFleeRate = theEndFleeing[index];
							battleMode = 1;
						}
					}
					else if (battleMode == 1)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Wild " + theEndList[index] + " appeared!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
							battleMode = 2;
					}
					else if (battleMode == 2)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "What will Finale do?");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Ball"))
						{
							theEndCatch = TheEndBall();
							battleMode = 3;
						}
						// Species 6 is offered Rock in place of Wub.
						if (index == 6)
						{
							if (GUI.Button(new Rect(30, 160, 128, 30), "Rock"))
							{
								// Rock adds 1 to the catch bonus and 5 to the flee rate, and Wub
								// adds 3 to each. Poke adds 6 to catch and 8 to flee.
								TheEndBonus(1, 5);
								battleMode = 4;
							}
						}
						else
						{
							if (GUI.Button(new Rect(30, 160, 128, 30), "Wub"))
							{
								TheEndBonus(3, 3);
								battleMode = 4;
							}
						}
						if (GUI.Button(new Rect(180, 120, 128, 30), "Poke"))
						{
							TheEndBonus(6, 8);
							battleMode = 5;
						}
						if (GUI.Button(new Rect(180, 160, 128, 30), "Flee"))
							battleMode = 6;
					}
					else if (battleMode == 3)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Finale used Pokeball!");
						if (theEndCatch)
						{
							GUI.Label(new Rect(20, 90, 600, 380), "Gotcha! " + theEndList[index] + " was caught!");
							if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
							{
								theEndWin = true;
								battleMode = 10;
							}
						}
						else
						{
							GUI.Label(new Rect(20, 90, 600, 380), "Shoot! It was so close, too!");
							if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
							{
								// After a miss the species may flee. If it stays, the catch bonus
								// drops by 1 and the flee rate rises by 5 before the menu returns.
								theEndFlee = TheEndMiss();
								if (theEndFlee)
									battleMode = 9;
								else
								{
									TheEndBonus(- 1, 5);
									battleMode = 2;
								}
							}
						}
					}
					else if (battleMode == 4)
					{
						if (index == 6)
							GUI.Label(new Rect(20, 60, 600, 380), "Finale used Rock! " + theEndList[index] + " is angry!");
						else
							GUI.Label(new Rect(20, 60, 600, 380), "Finale used Wub! " + theEndList[index] + " is watching!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							theEndFlee = TheEndMiss();
							if (theEndFlee)
								battleMode = 9;
							else
								battleMode = 2;
						}
					}
					else if (battleMode == 5)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Finale used Poke! " + theEndList[index] + " is surprised!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							theEndFlee = TheEndMiss();
							if (theEndFlee)
								battleMode = 9;
							else
								battleMode = 2;
						}
					}
					else if (battleMode == 6)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Got away safely!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							// Fleeing rolls a new species and counts toward the six-encounter
							// limit in Update.
							index = TheEndCalc();
							theEndCounter++;
							battleMode = 1;
						}
					}
					else if (battleMode == 9)
					{
						GUI.Label(new Rect(20, 60, 600, 380), "Wild " + theEndList[index] + " fled!");
						if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						{
							// When the species flees, a new one is rolled with its own base flee
							// rate, and the encounter counts toward the limit.
							index = TheEndCalc();
							theEndFleeRate = theEndFleeing[index];
							theEndCounter++;
							battleMode = 1;
						}
					}
					else if (battleMode == 10)
					{
						// Reached only after a catch, with theEndWin already set.
						this.audio.Stop();
						EndGame();
					}
					
					break;
				
			}
		}
		else if (endGame)
		{
			switch (charaUsed)
			{
				
				case "Star Racer": 
					// The ending text checks a fixed set of names for special wording.
					if (lover == "zYR" || lover == "Dorrow")
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You and " + lover + " are now together. What the hell were you thinking!\n\nThe End");
					else if (lover == "nobody")
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! Things are probably better this way!\n\nThe End");
					else
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You and " + lover + " are now together.\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Vex": 
					// The number of targets fully drained is reported as index.
					if (dioWin)
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You drugged everyone! God knows what will happen to them...\n\nThe End");
					else if (index == 0)
						GUI.Label(new Rect(20, 60, 600, 380), "Nothing to see here...\n\nThe End");
					else
						GUI.Label(new Rect(20, 60, 600, 380), "Oh no! The moderators are here! You must escape and leave your " + index + " poor victim(s) there!\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Oro": 
					// The real ending needs both the Wynla candidate and a factor of 0. Confessing
					// to any other candidate names that candidate.
					if (! einEnding)
						GUI.Label(new Rect(20, 60, 600, 380), "It seems you let your chance slip away. Be more invested next time!\n\nThe End");
					else if (einLover[index] == "Wynla")
					{
						if (einChaineyFactor == 0)
							GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You found the real Wynla! You and Wynla are now together.\n\nThe End");
						else
							GUI.Label(new Rect(20, 60, 600, 380), "Oh no! This wasn't Wynla! You and OldCartFan are now together.\n\nThe End");
					}
					else
						GUI.Label(new Rect(20, 60, 600, 380), "It seems you couldn't distinguish the real Wynla from her impostors. You and " + einLover[index] + " are now together.\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Nyx": 
					// A losing click takes priority over any count. A count of 0 means no lover
					// reached 8 clicks.
					if (! fiaWin)
						GUI.Label(new Rect(20, 60, 600, 380), "Oh no! You are now ruined forever!\n\nThe End");
					else if (fiaCount == 0)
						GUI.Label(new Rect(20, 60, 600, 380), "Oh no! You didn't distribute enough wubs!\n\nThe End");
					else
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You now have " + fiaCount + " lover(s):\n" + fiaString + "\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Kestrel": 
					// Three early kicks, a timeout, and clearing all 11 demons each give their own
					// text.
					if (hatariPenalty == 3)
						GUI.Label(new Rect(20, 60, 600, 380), "Sadly, you don't have any strength left. " + hatariDemonList[index] + " proceeded to do demonic things with you.\n\nThe End");
					else if (! hatariTrueEnd)
						GUI.Label(new Rect(20, 60, 600, 380), "Sadly, " + hatariDemonList[index] + " fatally wounded you and proceeded to do demonic things with you.\n\nThe End");
					else
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You vanquished all the demons and escaped the FE4 THREAD safely.\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Quill": 
					GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You are forever alone.\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Brandt": 
					// The ending keeps reading musashiText line by line until index 21, where
					// Replay replaces Next.
					GUI.Label(new Rect(20, 60, 600, 380), musashiText[index]);
					if (index == 21)
					{
						if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
							Application.LoadLevel("Main");
					}
					else
					{
						if (GUI.Button(new Rect(30, 170, 128, 30), "Next"))
							index++;
					}
					break;
				
				
				case "Pell": 
					GUI.Label(new Rect(20, 60, 600, 380), "It's more important.\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Solemn": 
					// Ending after five pictures or fewer gives the "Try Harder" text.
					if (bunnyCounter < 6)
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You and Carmine are now together.\nYou gave in after " + bunnyCounter + " bunny pictures. Try Harder.\n\nThe End");
					else
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You and Carmine are now together.\nYou gave in after " + bunnyCounter + " bunny pictures. You are truly Solemn.\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Umbral Tide": 
					GUI.Label(new Rect(20, 60, 600, 380), "The End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
				
				case "Finale": 
					// Shows the caught species, or the age-out text after six encounters that
					// ended by fleeing.
					if (theEndWin)
						GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You caught " + theEndList[index] + "!\n\nThe End");
					else
						GUI.Label(new Rect(20, 60, 600, 380), "Sadly, you are now too old to continue your quest.\n\nThe End");
					if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
						Application.LoadLevel("Main");
					break;
				
			}
		}
	}
	
	/// <summary>
	/// Averages two rolls of 0 to 1000 using integer division, so results cluster near 500 and the
	/// middle bands are far likelier than the edges. The first threshold that calc exceeds picks
	/// the name. Below 100 the bands shrink to single values, so each of 0 to 4 needs both rolls
	/// near zero. For example, rolls of 640 and 580 give 610, which falls in the band above 600.
	/// </summary>
	public virtual String PilotCalc()
	{
		String character = null;
		int calc = (UnityEngine.Random.Range(0, 1001) + UnityEngine.Random.Range(0, 1001)) / 2;
		if (calc > 900)
			character = "Valor";
		else if (calc > 800)
			character = "Quill";
		else if (calc > 700)
			character = "Pebble";
		else if (calc > 600)
			character = "Nova Serene";
		else if (calc > 500)
			character = "zYR";
		else if (calc > 400)
			character = "Solemn";
		else if (calc > 300)
			character = "Finale";
		else if (calc > 200)
			character = "Dorrow";
		else if (calc > 100)
			character = "Vex";
		else if (calc > 4)
			character = "Brandt";
		else if (calc > 3)
			character = "4417";
		else if (calc > 2)
			character = "Kestrel";
		else if (calc > 1)
			character = "Mirelle";
		else if (calc > 0)
			character = "Wynla Brisk";
		else
			character = "Nyx";
		// Setting choice switches the Star Racer screen to the confession view.
		choice = true;
		return character;
	}
	
	/// <summary>
	/// Converts the charge into damage capped at the target's hit points. It then pauses for 0.35
	/// seconds with input blocked, moves to the next target if the current one is drained, and
	/// finally resets the charge. For example, a click at dioI 30 adds 60 damage.
	/// </summary>
	public virtual IEnumerator DioCheck()
	{
		dioActive = false;
		dioDamage += dioI * 2;
		if (dioDamage > dioHP[index])
			dioDamage = dioHP[index];
		// The last target is index 19. Finishing it ends the game before the pause, and dioWin
		// selects the winning text.
		if (index == 19 && dioDamage == dioHP[index])
		{
			EndGame();
			dioWin = true;
		}
		yield return new WaitForSeconds(0.35f);
		// The advance happens only after the pause, so the full bar stays visible for a moment.
		if (dioDamage == dioHP[index])
		{
			index++;
			dioDamage = 0;
		}
		dioI = 0;
		dioString = String.Empty;
		dioActive = true;
	}
	
	/// <summary>
	/// Maps a fiaLover index to its tally, and 0 loses at once. The mapping from case to counter is
	/// fixed here and FiaEnd credits counters by name, so the order of fiaLover decides which name
	/// each button feeds.
	/// </summary>
	public virtual void  FiaCheck(int i)
	{
		switch (i)
		{
			
			case 0: 
				fiaWin = false;
				EndGame();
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
	
	/// <summary>
	/// The centre cell shows for 3 seconds from the start. Its index is rolled from 1 to 9 because
	/// the int upper bound is exclusive, so this first button is never the losing entry. It then
	/// hands over to FiaCalc5.
	/// </summary>
	public virtual IEnumerator FiaStart5()
	{
		fiaA5 = true;
		fiaI5 = UnityEngine.Random.Range(1, 10);
		yield return new WaitForSeconds(3);
		fiaA5 = false;
		StartCoroutine(FiaCalc5());
	}
	
	/// <summary>
	/// One grid loop. It picks a lover index from 0 to 9 and flips a coin. On heads it waits delay
	/// seconds, shows the button for 1.7 seconds (1.2 once fiaMid is set) and hides it; on tails it
	/// waits a third of delay. Either way it restarts itself with fresh rolls, so it runs until the
	/// scene reloads.
	/// </summary>
	public virtual IEnumerator FiaCalc1()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI1 = UnityEngine.Random.Range(0, 10);
		// Random.Range with int bounds excludes the upper bound, so delay is 3, 4 or 5 seconds,
		// and 2 or 3 after the midpoint.
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA1 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA1 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc1());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, driving cell 2 through fiaA2 and fiaI2.
	/// </summary>
	public virtual IEnumerator FiaCalc2()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI2 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA2 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA2 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc2());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, for cell 3.
	/// </summary>
	public virtual IEnumerator FiaCalc3()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI3 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA3 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA3 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc3());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, for cell 4.
	/// </summary>
	public virtual IEnumerator FiaCalc4()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI4 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA4 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA4 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc4());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, for the centre cell, started by FiaStart5 after its opening show.
	/// </summary>
	public virtual IEnumerator FiaCalc5()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI5 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA5 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA5 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc5());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, for cell 6.
	/// </summary>
	public virtual IEnumerator FiaCalc6()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI6 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA6 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA6 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc6());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, for cell 7.
	/// </summary>
	public virtual IEnumerator FiaCalc7()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI7 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA7 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA7 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc7());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, for cell 8.
	/// </summary>
	public virtual IEnumerator FiaCalc8()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI8 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA8 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA8 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc8());
	}
	
	/// <summary>
	/// Same loop as FiaCalc1, for cell 9.
	/// </summary>
	public virtual IEnumerator FiaCalc9()
	{
		float delay = 0f;
		int i = UnityEngine.Random.Range(0, 2);
		fiaI9 = UnityEngine.Random.Range(0, 10);
		if (! fiaMid)
			delay = UnityEngine.Random.Range(3, 6);
		else
			delay = UnityEngine.Random.Range(2, 4);
		if (i == 0)
		{
			yield return new WaitForSeconds(delay);
			fiaA9 = true;
			if (! fiaMid)
				yield return new WaitForSeconds(1.7f);
			else
				yield return new WaitForSeconds(1.2f);
			fiaA9 = false;
		}
		else
			yield return new WaitForSeconds(delay / 3);
		StartCoroutine(FiaCalc9());
	}
	
	/// <summary>
	/// Counts every lover with at least 8 clicks and builds a space-separated list of their names
	/// for the ending text. Each lover is checked separately, so any number from none to nine may
	/// qualify.
	/// </summary>
	public virtual void  FiaEnd()
	{
		if (fiaTheEnd >= 8)
		{
			fiaCount++;
			// Plain assignment, since this is the first entry. Later entries are appended to
			// whatever fiaString holds.
			fiaString = "Finale    ";
		}
		if (fiaMarthur >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Quill    ";
		}
		if (fiaDio >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Vex    ";
		}
		if (fiaChalis >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Orrin    ";
		}
		if (fiaSirius >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Solemn    ";
		}
		if (fiaMusashi >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Brandt    ";
		}
		if (fiaNinji >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Pebble    ";
		}
		if (fiaPilot >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Racer    ";
		}
		if (fiaNoName >= 8)
		{
			fiaCount++;
			fiaString = fiaString + "Blank    ";
		}
	}
	
	/// <summary>
	/// Plays the start sound, then waits 3 to 5 whole seconds before opening the kick window and
	/// stamping hatariTime, which begins Update's timeout.
	/// </summary>
	public virtual IEnumerator HatariStart()
	{
		int delay = UnityEngine.Random.Range(3, 6);
		sfx.audio.clip = hatariStart;
		sfx.audio.Play();
		yield return new WaitForSeconds(delay);
		// The mode check skips the opening if the screen has left the fight in the meantime.
		if (battleMode == 1)
		{
			hatariTime = Time.time;
			hatariCanAttack = true;
			sfx.audio.clip = hatariLaunch;
			sfx.audio.Play();
		}
	}
	
	/// <summary>
	/// Rolls 0 to 3 and misses only on 3, which gives a 1-in-4 miss. It also sets battleMode to the
	/// same value that the caller then assigns.
	/// </summary>
	public virtual bool MusashiAttackCalc()
	{
		int calc = UnityEngine.Random.Range(0, 4);
		if (calc > 2)
		{
			battleMode = 3;
			return false;
		}
		else
		{
			battleMode = 2;
			return true;
		}
	}
	
	/// <summary>
	/// Ends the run when the chosen button matches a roll of 0 to 3, which is a 1-in-4 chance per
	/// pick. Otherwise it counts one more picture.
	/// </summary>
	public virtual bool SiriusCalc(int number)
	{
		int calc = UnityEngine.Random.Range(0, 4);
		if (number == calc)
		{
			EndGame();
			return true;
		}
		else
		{
			bunnyCounter++;
			return false;
		}
	}
	
	/// <summary>
	/// Rolls 0 to 100 and maps that value to a species index through descending thresholds. Out of
	/// 101 values, index 0 gets 24, index 4 gets 20, index 2 gets 19, indices 1 and 5 get 10 each,
	/// index 3 gets 9, index 6 gets 6 and index 7 gets 3. For example, a roll of 50 gives index 2.
	/// </summary>
	public virtual int TheEndCalc()
	{
		int i = 0;
		// Clears the flee result left over from the previous encounter.
		theEndFlee = false;
		int calc = UnityEngine.Random.Range(0, 101);
		if (calc > 97)
			i = 7;
		else if (calc > 73)
			i = 0;
		else if (calc > 63)
			i = 1;
		else if (calc > 44)
			i = 2;
		else if (calc > 35)
			i = 3;
		else if (calc > 15)
			i = 4;
		else if (calc > 5)
			i = 5;
		else
			i = 6;
		return i;
	}
	
	/// <summary>
	/// Adds to the catch bonus and the flee rate. Both values persist until TheEndMiss resets them.
	/// </summary>
	public virtual void  TheEndBonus(int a, int b)
	{
		theEndCatchBonus += a;
		theEndFleeRate += b;
	}
	
	/// <summary>
	/// The species flees when the average of two rolls of 0 to 100 falls below the flee rate. The
	/// average clusters near 50, so a rate of 20 flees far less often than one in five. A flee
	/// resets the bonus and the rate.
	/// </summary>
	public virtual bool TheEndMiss()
	{
		int calc = (UnityEngine.Random.Range(0, 101) + UnityEngine.Random.Range(0, 101)) / 2;
		if (calc < theEndFleeRate)
		{
			theEndCatchBonus = 0;
			theEndFleeRate = 0;
			return true;
		}
		else
			return false;
	}
	
	/// <summary>
	/// Catches when the average of two rolls of 0 to 100 falls below the base odds plus the bonus.
	/// For example, odds of 30 plus a bonus of 3 need an average under 33.
	/// </summary>
	public virtual bool TheEndBall()
	{
		int i = theEndOdds[index] + theEndCatchBonus;
		int calc = (UnityEngine.Random.Range(0, 101) + UnityEngine.Random.Range(0, 101)) / 2;
		return calc < i;
	}
	
	/// <summary>
	/// Only switches screens. Each scenario's own state starts from its field defaults.
	/// </summary>
	public virtual void  StoryMode(String character)
	{
		charaUsed = character;
		selection = false;
		playMode = true;
	}
	
	/// <summary>
	/// Shuffles the array in place. Each position i swaps with a random position from i to the end
	/// (the int upper bound is exclusive), so every order is equally likely, and a position may
	/// swap with itself.
	/// </summary>
	public virtual void  RandomizeArray(String[] arr)
	{
		for (int i = 0; i < arr.Length; i++)
		{
			Swap(arr, i, UnityEngine.Random.Range(i, arr.Length));
		}
	}
	
	/// <summary>
	/// Sets einLine to one of three lines for the given name. A name outside these six leaves
	/// einLine as it was.
	/// </summary>
	public virtual void  EinLine(String name)
	{
		int i = UnityEngine.Random.Range(0, 3);
		if (name == "QTR")
		{
			if (i == 0)
				einLine = "Hullo, Oro x3";
			else if (i == 1)
				einLine = "How are you, Oro x3";
			else
				einLine = "Hi, Oro x3";
		}
		else if (name == "Vex")
		{
			if (i == 0)
				einLine = "Heya, Oro! Let's have some funsies together! =D";
			else if (i == 1)
				einLine = "*winks* I'm the real deal, Oro! =D";
			else
				einLine = "Come here, Oro! I'll give you some huggies! x3";
		}
		else if (name == "Lumi Lumi")
		{
			if (i == 0)
				einLine = "HOW ARE YOU DOING ORO";
			else if (i == 1)
				einLine = "ATATATATATATATATATATA";
			else
				einLine = "IT'S TIME TO PARTY";
		}
		else if (name == "Racer")
		{
			if (i == 0)
				einLine = "Hey there, Oro. =D";
			else if (i == 1)
				einLine = "This is awkward. ;~;";
			else
				einLine = "Hee hee. I'm the silliest. x3";
		}
		else if (name == "Finale")
		{
			if (i == 0)
				einLine = "What am I doing here >~<";
			else if (i == 1)
				einLine = "Confuzzled yet, Oro? x3";
			else
				einLine = "This is confuzzling me... ;n;";
		}
		else if (name == "Wynla")
		{
			if (i == 0)
				einLine = "kdsubvhgtiuhowishubgvouyvheviurgvwojenvpqiaetwunhvlskj ;~;";
			else if (i == 1)
				einLine = "YOU WILL BE SMOTHERED IN CUTE SILLY HAPPY BLUENESS >=D ";
			else
				einLine = "*hides*";
		}
	}
	
	/// <summary>
	/// Returns a random index into arr. The incoming i is overwritten, so the previous value has no
	/// effect.
	/// </summary>
	public virtual int ReiList(String[] arr, int i)
	{
		i = UnityEngine.Random.Range(0, arr.Length);
		return i;
	}
	
	/// <summary>
	/// Records the chosen lover and her quote, moves index past the menu, and clears any quit line
	/// shown.
	/// </summary>
	public virtual void  FentalorSwitch(String name)
	{
		fentalorLover = name;
		FentalorChooseQuote(name);
		index++;
		fentalorQuitI = - 1;
		fentalorDisplayQuit = false;
	}
	
	/// <summary>
	/// Picks the quote shown with the day 3 to 5 text. A name that is not listed leaves the
	/// previous quote in place.
	/// </summary>
	public virtual void  FentalorChooseQuote(String name)
	{
		switch (name)
		{
			
			case "Anna": 
				fentalorQuote = "She's a goddess. I could never compare to her, isn't that right?";
				break;
			
			
			case "Liz": 
				fentalorQuote = "She seems happy and outgoing. Is it my personality that you dislike?";
				break;
			
			
			case "Nono": 
				fentalorQuote = "She just look like a child! I know I am more than a thousand years old, but this is just wrong!";
				break;
			
			
			case "Olivia": 
				fentalorQuote = "She's beautiful, and her dances are less boring than mine.";
				break;
			
			
			case "Sariya": 
				fentalorQuote = "Ah! So that's the kind of personality you like, hehe...";
				break;
			
			
			case "Sumia": 
				fentalorQuote = "She's cute but strong, unlike me. But is it my fault if I'm the way I am?";
				break;
			
			
			case "Tiki": 
				fentalorQuote = "Do you love her more because she still has dragon powers?";
				break;
			
			
			case "Velvet": 
				fentalorQuote = "She's an inferior beast! How could you prefer her to me!";
				break;
			
		}
	}
	
	/// <summary>
	/// Exchanges two elements of arr. Equal ids leave the array unchanged.
	/// </summary>
	public virtual void  Swap(String[] arr, int id1, int id2)
	{
		String tmp = arr[id1];
		arr[id1] = arr[id2];
		arr[id2] = tmp;
	}
	
	/// <summary>
	/// Only flips the screen flags, so calling it again has no further effect. Coroutines and
	/// Update's timers keep running, which is why Update guards its one-time actions with
	/// hatariOver and fiaEnd.
	/// </summary>
	public virtual void  EndGame()
	{
		endGame = true;
		playMode = false;
	}
}
