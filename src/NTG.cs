/*
 * Runs a month-by-month life simulation inside one Unity component and draws every screen with
 * Unity's immediate-mode GUI. OnGUI draws the screen chosen by mode. Its button handlers change
 * stats, money and the counters, and then move to another mode. Update runs every frame: it clamps
 * the stats, rolls the calendar over, checks the two bad endings and, while the one-shot _event
 * flag is armed, switches to a dated event screen. Monthly actions go through statsUp, which also
 * charges the food cost. The finale calls FindJob to pick an ending title from the stats and
 * favourite activities, then EndGame swaps the play screens for the ending letter.
 */
using UnityEngine;

[System.Serializable]
public class NTG : MonoBehaviour {
	
	/// <summary>
	/// bold is the style used for the ending title label.
	/// </summary>
	public GUIStyle bold, center;
	
	/// <summary>
	/// Stays true while the game is being played. EndGame clears it and sets endGame, so OnGUI
	/// stops drawing the play screens and draws the ending instead.
	/// </summary>
	private bool playMode = true;
	private bool endGame;
	public int index;
	/// <summary>
	/// Copied from GUI.tooltip on each draw of the main screen. The tooltip strings given to the
	/// buttons' GUIContent are the case labels of the switch that draws the hovered action's
	/// description.
	/// </summary>
	public string hover;
	
	/// <summary>
	/// Zero-based month. Update keeps it in 0..11, but it can briefly be 12 after a Next click
	/// until the next Update wraps it.
	/// </summary>
	private int month;
	/// <summary>
	/// Filled in from the Inspector. The main screen indexes it with month % 12, so it needs twelve
	/// entries.
	/// </summary>
	public string[] monthArray;
	/// <summary>
	/// Starts at 2010. When the rollover reaches 2013, Update starts the confession finale.
	/// </summary>
	private int year = 2010;
	/// <summary>
	/// Money may go negative. Below -500, Update triggers a bad ending, and FindJob treats anything
	/// below -200 as its first case.
	/// </summary>
	private int money = 500;
	/// <summary>
	/// Charged by every statsUp call. Update raises it by 10 at the start of 2011 and again at the
	/// start of 2012, so it goes 30, 40, 50.
	/// </summary>
	private int foodCost = 30;
	/// <summary>
	/// moneyG and good hold the last paid job's earnings and score for the monthly summary. The
	/// summary's Next button resets both to zero.
	/// </summary>
	private int moneyG;
	private int good;
	/// <summary>
	/// Incremented by each illness. Reaching 2 makes Update trigger the sickness bad ending.
	/// </summary>
	private int sick;
	
	/// <summary>
	/// Only _event starts true; the other flags default to false. work, school and rest choose
	/// which line the summary shows. _event is a one-shot gate: each event check in Update needs it
	/// and clears it. It is re-armed only when a month passes through the summary or illness
	/// screen, so at most one event can start per month.
	/// </summary>
	private bool newYear, work, school, rest, _event = true;
	/// <summary>
	/// Shows the "not enough money" line on the Christmas and Valentine screens once a purchase has
	/// been refused.
	/// </summary>
	private bool noMoney;
	/// <summary>
	/// Shared by the Christmas, fairy, contest, Valentine and confession screens. It switches each
	/// screen from its choice view to its result view, and the result view's Next button clears it.
	/// </summary>
	private bool bought;
	/// <summary>
	/// Holds the contest result until that screen's Next clears it, so the ending letter only sees
	/// the value set on the confession screen.
	/// </summary>
	private bool win;
	/// <summary>
	/// Set by the 400G Christmas gift. FindJob requires it for the pirate title.
	/// </summary>
	private bool pirate;
	/// <summary>
	/// Set by the 1000G Christmas gift. FindJob requires it for the first title in the bar branch.
	/// </summary>
	private bool dildo;
	private bool badEnd;
	
	/// <summary>
	/// Holds the Christmas gift name, then the chosen name on the Valentine and confession screens.
	/// The ending letter reads it as the partner's name, and an empty string there means the player
	/// chose nobody.
	/// </summary>
	private string gift;
	private string fairy;
	/// <summary>
	/// Key of the chosen contest. The contest result view switches on it.
	/// </summary>
	private string battle;
	/// <summary>
	/// Set either by a bad ending in Update or by FindJob. The ending letter matches it by exact
	/// string, so a new title needs both an assignment and a case label.
	/// </summary>
	private string title;
	/// <summary>
	/// favSchool and favWork are filled in by FavoriteSchool and FavoriteWork. Their text must
	/// match the case labels in FindJob and in the ending letter exactly.
	/// </summary>
	private string favSchool = string.Empty;
	private string favWork = string.Empty;
	
	/// <summary>
	/// Affinity counters, each raised by certain actions, gifts, contests and Valentine choices.
	/// Each is checked by one button on the confession screen. For example, theendCount rises with
	/// housework, rest, the cheapest gift, the silly contest and the first Valentine choice (+3).
	/// </summary>
	private int dioCount;
	private int pilotCount;
	private int prideCount;
	private int reireiCount;
	private int theendCount;
	
	/// <summary>
	/// Per-job click counts, compared by FavoriteWork.
	/// </summary>
	private int houseworkCount;
	private int teahouseCount;
	private int babysitterCount;
	private int restaurantCount;
	private int clinicCount;
	private int sleazybarCount;
	
	/// <summary>
	/// Per-subject class counts, compared by FavoriteSchool.
	/// </summary>
	private int protocolCount;
	private int scienceCount;
	private int fencingCount;
	private int magicCount;
	private int paintingCount;
	private int fightingCount;
	
	/// <summary>
	/// Set to the winning counts by FavoriteSchool and FavoriteWork. They are therefore only
	/// meaningful after FindJob has run, which happens before the good ending is shown.
	/// </summary>
	private int schoolCount;
	private int workCount;
	
	/// <summary>
	/// Starting stats. Update clamps each one to 0..50 every frame, and stress to 0..100.
	/// </summary>
	private int silliness = 12;
	private int strength = 6;
	private int intelligence = 7;
	private int constitution = 6;
	private int temperament = 9;
	private int innocence = 10;
	private int sin;
	private int stress;
	
	/// <summary>
	/// Selects the screen: 0 intro, 1 monthly choice, 2 month summary, 3 Christmas, 4 new year, 5
	/// fairy, 6 contest, 7 Valentine, 8 confession finale, 9 illness.
	/// </summary>
	private int mode = 0;

	/// <summary>
	/// Runs once per frame. It fixes up the values OnGUI's handlers have changed, then checks the
	/// calendar for at most one event to start.
	/// </summary>
	public virtual void Update () {
		// Rolls month 12 over to January of the next year. The January checks below then see the
		// new year in the same frame.
		if (month > 11) {
			newYear = true;
			month = 0;
			year++;
		}
		
		
		// The clamps run only here, so a handler can push a stat out of range until the next
		// frame. For example, teddy bear's stress -= 10 at stress 4 leaves -6 for one frame, then
		// 0.
		if (silliness < 0)
			silliness = 0;
		if (strength < 0)
			strength = 0;
		if (intelligence < 0)
			intelligence = 0;
		if (constitution < 0)
			constitution = 0;
		if (temperament < 0)
			temperament = 0;
		if (innocence < 0)
			innocence = 0;
		if (sin < 0)
			sin = 0;
		if (stress < 0)
			stress = 0;
		
		
		if (silliness > 50)
			silliness = 50;
		if (strength > 50)
			strength = 50;
		if (intelligence > 50)
			intelligence = 50;
		if (constitution > 50)
			constitution = 50;
		if (temperament > 50)
			temperament = 50;
		if (innocence > 50)
			innocence = 50;
		if (sin > 50)
			sin = 50;
		if (stress > 100)
			stress = 100;
		
		
		// Both bad-ending checks run every frame and simply reassign the same values once
		// triggered. If both hold in the same frame, the sickness title is assigned second and
		// wins.
		if (money < -500) {
			badEnd = true;
			title = "The Lost Soul";
			EndGame();
		}
		
		if (sick == 2) {
			badEnd = true;
			title = "The Sick Girl";
			EndGame();
		}		
		
		
		// Checked first, so in January 2013 the finale takes the month's gate before any other
		// event.
		if (year == 2013 && _event) {
			mode = 8;
			_event = false;
		}
		
		// Fires only on the main screen, with stress at exactly 100 after clamping. In December
		// 2012 it just consumes the gate. In December 2011 it preempts Christmas: mode 9 clears
		// _event, so the check below fails. Then the illness screen's month++ makes month 12, and
		// the rollover lands in January 2012.
		if (mode == 1 && stress == 100 && _event) {
			if (month == 11 && year == 2012)
				_event = false;
			else {
				mode = 9;
				_event = false;
			}
		}
		
		
		// Christmas runs in December 2010 and December 2011. The year check excludes December
		// 2012.
		if (month == 11 && year != 2012 && _event) {
			mode = 3;
			_event = false;
		}
		
		// January 2011 shows the new-year screen and raises the food cost. January 2012 raises the
		// cost again below, but changes no screen.
		if (month == 0 && year == 2011 && _event) {
			mode = 4;
			foodCost += 10;
			_event = false;
		}
		
		if (month == 0 && year == 2012 && _event) {
			foodCost += 10;
			_event = false;
		}
		
		// June 2011. FairyEvent applies its random stat change right here, before the fairy screen
		// is shown.
		if (month == 5 && year == 2011 && _event) {
			mode = 5;
			FairyEvent();
			_event = false;
		}
		
		// October 2011 contest.
		if (month == 9 && year == 2011 && _event) {
			mode = 6;
			_event = false;
		}
		
		// February 2012 Valentine screen.
		if (month == 1 && year == 2012 && _event) {
			mode = 7;
			_event = false;
		}		
	}
	
	/// <summary>
	/// Unity may call this several times per frame for different GUI events. GUI.Button returns
	/// true only during the event of the click itself, so each handler runs once per click.
	/// </summary>
	public virtual void OnGUI() {
		
		GUI.Box(new Rect(0, 0, 640, 25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0, 30, 640, 350), "SkyRiderLass");
		
		if (playMode) {
			
			if (mode == 0) {
				GUI.Label(new Rect(20, 60, 600, 380), "You are SkyRiderLass. Your brother, OswinQRT decided to travel the world in search of mage girls, leaving you under the care of the FE4 THREAD...");
			
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
					mode = 1;
			}
			
			else if (mode == 1) {
				// The modulo keeps the month index in range during the frame between a Next click
				// (month 12) and Update's rollover.
				GUI.Label(new Rect(20, 60, 600, 380), monthArray[month % 12] + " " + year + " - Money : " + money + "G\n\n- STATS -\nSilliness : " + silliness + "\nStrength : " + strength + "\nIntelligence : " + intelligence + "\nConstitution : " + constitution + "\nTemperament : " + temperament + "\nInnocence : " + innocence + "\nSin : " + sin + "\nStress : " + stress);
			
				GUI.Label(new Rect(370, 60, 600, 380), "Work                         School");
			
				// Housework pays nothing and leaves work false, so its summary shows only the food
				// line.
				if (GUI.Button(new Rect(320, 90, 128, 30), new GUIContent("Housework (0G)", "Housework"))) {
					mode = 2;
					theendCount++;
					houseworkCount++;
					HouseWork();
				}
			
				if (GUI.Button(new Rect(320, 125, 128, 30), new GUIContent("Babysitter (2G)", "Babysitter"))) {
					mode = 2;
					babysitterCount++;
					BabySitter();
					work = true;
				}
		
				if (GUI.Button(new Rect(320, 160, 128, 30), new GUIContent("Tea House (4G)", "Teahouse"))) {
					mode = 2;
					pilotCount++;
					teahouseCount++;
					TeaHouse();
					work = true;
				}
				
				// The three better-paid jobs appear only from 2011 onward.
				if (year > 2010) {
		
					if (GUI.Button(new Rect(320, 195, 128, 30), new GUIContent("Restaurant (7G)", "Restaurant"))) {
						mode = 2;
						restaurantCount++;
						Restaurant();
						work = true;
					}
				
					if (GUI.Button(new Rect(320, 230, 128, 30), new GUIContent("Clinic (10G)", "Clinic"))) {
						mode = 2;
						clinicCount++;
						Clinic();
						work = true;
					}
				
					if (GUI.Button(new Rect(320, 265, 128, 30), new GUIContent("Sleazy Bar (15G)", "Sleazybar"))) {
						mode = 2;
						dioCount++;
						sleazybarCount++;
						SleazyBar();
						work = true;
					}
				}
				
				// Each class calls statsUp with a negative cash argument, so the fee and the food
				// cost are both deducted. For example, protocol with food cost 30 takes 120G,
				// gives temperament +6 and stress +6.
				if (GUI.Button(new Rect(460, 90, 128, 30), new GUIContent("Protocol (90G)", "Protocol"))) {
					mode = 2;
					prideCount++;
					protocolCount++;
					school = true;
					statsUp(2, -1, 1, -1, 6, 0, 0, 6, -90);
				}
			
				if (GUI.Button(new Rect(460, 125, 128, 30), new GUIContent("Science (120G)", "Science"))) {
					mode = 2;
					school = true;
					scienceCount++;
					statsUp(-3, 0, 6, 1, 2, -3, -1, 12, -120);
				}
		
				if (GUI.Button(new Rect(460, 160, 128, 30), new GUIContent("Fencing (100G)", "Fencing"))) {
					mode = 2;
					school = true;
					fencingCount++;
					statsUp(-2, 3, 1, 5, 2, 1, 1, 7, -100);
				}
			
				if (GUI.Button(new Rect(460, 195, 128, 30), new GUIContent("Magic (110G)", "Magic"))) {
					mode = 2;
					school = true;
					magicCount++;
					statsUp(3, 0, 5, 1, -2, 0, 2, 7, -110);
				}
			
				if (GUI.Button(new Rect(460, 230, 128, 30), new GUIContent("Painting (120G)", "Painting"))) {
					mode = 2;
					school = true;
					paintingCount++;
					statsUp(3, 1, 1, -2, 0, 5, -2, 7, -120);
				}
		
				if (GUI.Button(new Rect(460, 265, 128, 30), new GUIContent("Fighting (90G)", "Fighting"))) {
					mode = 2;
					reireiCount++;
					fightingCount++;
					school = true;
					statsUp(1, 5, -1, 3, -1, -1, 2, 6, -90);
				}
			
				// statsUp adds no stress here; stress is then divided by 3 with integer division.
				// For example, 50 becomes 16.
				if (GUI.Button(new Rect(320, 315, 128, 30), new GUIContent("Rest", "Rest"))) {
					rest = true;
					theendCount++;
					statsUp(3, 0, 0, 0, 2, 0, 0, 0, 0);
					stress /= 3;
					mode = 2;
				}
				
				// The 100G fee is taken directly, and statsUp then charges food on top. Stress is
				// cut to a tenth: 57 becomes 5.
				if (GUI.Button(new Rect(460, 315, 128, 30), new GUIContent("Vacation (100G)", "Vacation"))) {
					rest = true;
					money -= 100;
					statsUp(1, 2, 2, 2, 4, 0, 0, 0, 0);
					stress /= 10;
					mode = 2;
				}			
			
				// GUI.tooltip holds the tooltip of the control under the pointer. An empty tooltip
				// matches no case, so no description is drawn.
				hover = GUI.tooltip;				
				switch (hover) {
				case "Housework" : GUI.Label(new Rect(20, 320, 600, 380), "Do some housework with your butler Bramble."); break;
				case "Babysitter" : GUI.Label(new Rect(20, 320, 600, 380), "Play with Pell Ardent."); break;
				case "Teahouse" : GUI.Label(new Rect(20, 320, 600, 380), "Be a waitress at Tiller's tea house."); break;
				case "Restaurant" : GUI.Label(new Rect(20, 320, 600, 380), "Be a cook at Grimsby's restaurant."); break;
				case "Clinic" : GUI.Label(new Rect(20, 320, 600, 380), "Work as a nurse at Merrow's clinic."); break;
				case "Sleazybar" : GUI.Label(new Rect(20, 320, 600, 380), "Corrupt yourself at Vesko's etablishment."); break;
				case "Protocol" : GUI.Label(new Rect(20, 320, 600, 380), "Learn proper etiquette with Corvin."); break;
				case "Science" : GUI.Label(new Rect(20, 320, 600, 380), "Have Tobin teach you science."); break;
				case "Fencing" : GUI.Label(new Rect(20, 320, 600, 380), "Train your sword techniques with Harlan."); break;
				case "Magic" : GUI.Label(new Rect(20, 320, 600, 380), "Do magic stuff with Quill."); break;
				case "Painting" : GUI.Label(new Rect(20, 320, 600, 380), "Learn painting with Odette."); break;
				case "Fighting" : GUI.Label(new Rect(20, 320, 600, 380), "Learn to ATATATATATA at Lulu Mo's Dojo."); break;
				case "Rest" : GUI.Label(new Rect(20, 320, 600, 380), "Spend your time at the FE4 THREAD."); break;
				case "Vacation" : GUI.Label(new Rect(20, 320, 600, 380), "Go visit the forest."); break;
				}
			}
			
			else if (mode == 2) {
				// Shown after every monthly action. The food cost itself was already charged
				// inside statsUp.
				GUI.Label(new Rect(20, 60, 600, 380), foodCost + "G were used for the food expenses.");
				
				if (work)
					GUI.Label(new Rect(20, 90, 600, 380), "You worked well during " + good + " days and earned " + moneyG + "G.");
				else if (rest)
					GUI.Label(new Rect(20, 90, 600, 380), "You got some rest...");
				else if (school)
					GUI.Label(new Rect(20, 90, 600, 380), "You learned a lot of things!");
					
				// Clears the per-month flags and summary numbers and re-arms _event. The month
				// then advances, and Update handles the rollover and any event on its next run.
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					work = false;
					school = false;
					rest = false;
					_event = true;
					moneyG = 0;
					good = 0;
					month++;
					mode = 1;
				}
			}
			
			else if (mode == 3) {
				// The choice view. Each purchase checks money first (exactly 300 buys the 300G
				// gift). A refused purchase only sets noMoney and leaves the screen open.
				if (!bought) {				
					GUI.Label(new Rect(20, 60, 600, 380), "It's almost Christmas. Will you buy a gift? (Money : " + money + "G)");
				
					if (noMoney)
						GUI.Label(new Rect(20, 90, 600, 380), "You don't have enough money.");
				
					if (GUI.Button(new Rect(256, 120, 128, 30), "Teddy Bear (300G)")) {
						if (money < 300)
							noMoney = true;
						else {
							theendCount++;
							gift = "Teddy Bear";
							money -= 300;
							silliness++;
							innocence += 2;
							sin--;
							temperament += 2;
							strength--;
							stress -= 10;
							bought = true;
						}
					}
			
					if (GUI.Button(new Rect(256, 160, 128, 30), "Pirate Hat (400G)")) {
						if (money < 400)
							noMoney = true;
						else {
							prideCount++;
							gift = "Pirate Hat";
							pirate = true;
							money -= 400;
							silliness += 3;
							innocence--;
							sin++;
							temperament -= 2;
							strength += 2;
							intelligence += 2;
							stress -= 5;
							bought = true;
						}
					}
				
					if (GUI.Button(new Rect(256, 200, 128, 30), "Magic Sword (600G)")) {
						if (money < 600)
							noMoney = true;
						else {
							reireiCount++;
							gift = "Silver Sword";
							money -= 600;
							strength += 5;
							intelligence += 5;
							constitution += 3;
							silliness -= 3;
							stress -= 5;
							bought = true;
						}
					}
				
					// && short-circuits, so in 2010 this button is not even drawn.
					if (year > 2010 && GUI.Button(new Rect(256, 240, 128, 30), "Dildo Virgin (1000G)")) {
						if (money < 1000)
							noMoney = true;
						else {
							dioCount += 2;
							gift = "Dildo Virgin";
							money -= 1000;
							dildo = true;
							silliness += 5;
							sin += 12;
							innocence -= 5;
							constitution += 2;
							temperament -= 3;
							stress -= 10;
							bought = true;
						}
					}
			
					// Always available at no cost, but it lowers innocence, constitution and
					// temperament.
					if (GUI.Button(new Rect(256, 280, 128, 30), "Nothing")) {
						innocence--;
						constitution--;
						temperament -= 3;
						bought = true;
						gift = "Nothing";
					}
				}
				
				else if (bought) {
					if (gift == "Nothing")
						GUI.Label(new Rect(20, 60, 600, 380), "You bought nothing. :(");
					else
						GUI.Label(new Rect(20, 60, 600, 380), "You bought a " + gift + "! :D");
					
					// Leaves _event cleared, so nothing else can start this month. The monthly
					// screen comes back.
					if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
						gift = string.Empty;
						bought = false;
						noMoney = false;
						mode = 1;
					}
				}
			}
			
			else if (mode == 4) {
				// The 300G gift is added only when Next is clicked. The food cost rise happened
				// already when Update started this event.
				GUI.Label(new Rect(20, 60, 600, 380), "It's the new year. You now have access to new jobs!\nOswin sent you 300G!");
				
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					money += 300;
					mode = 1;
				}
			}	
			
			else if (mode == 5) {
				if (!bought) {
					GUI.Label(new Rect(20, 60, 600, 380), "A fairy has appeared before you.");
					
					if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
						bought = true;
				}			
				else if (bought) {
					// The fairy name and stat change were chosen by FairyEvent before this screen
					// opened.
					GUI.Label(new Rect(20, 60, 600, 380), "Fairy " + fairy + ": Oh, what a charming girl... Let me cast a spell upon you, hehe...\nYou felt a strange feeling inside of you.");
					
					if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
						bought = false;
						mode = 1;
					}
				}
			}
			
			else if (mode == 6) {
				// Exactly one contest can be entered. Each win needs stat thresholds, and every
				// win except the silly contest pays 300G. For example, constitution 30 and
				// temperament 20 win the tea contest: constitution becomes 35, stress -10, +300G.
				if (!bought) {
					GUI.Label(new Rect(20, 60, 600, 380), "You must participate in a contest this year! Which one will you participate in?");
				
					if (GUI.Button(new Rect(256, 120, 128, 30), "Tea Ceremony")) {
						battle = "tea";
						bought = true;
				
						if (constitution >= 25 && temperament >= 20) {
							pilotCount += 2;
							win = true;
							constitution += 5;
							stress -= 10;
							money += 300;
						}
						else {
							pilotCount++;
							constitution++;
							stress += 5;	
						}
					}
			
					if (GUI.Button(new Rect(256, 160, 128, 30), "Battle of Wits")) {
						battle = "wit";
						bought = true;
				
						if (intelligence >= 25 && silliness >= 20) {
							prideCount += 2;
							win = true;
							intelligence += 5;
							stress -= 10;
							money += 300;
						}
						else {
							prideCount++;
							intelligence++;
							stress += 5;
						}
					}
			
					if (GUI.Button(new Rect(256, 200, 128, 30), "Arena Fight")) {
						battle = "arena";
						bought = true;
				
						if (strength >= 25 && constitution >= 20) {
							reireiCount += 2;
							win = true;
							strength += 5;
							stress -= 10;
							money += 300;
						}
						else {
							reireiCount++;
							strength++;
							stress += 5;
						}
					}
			
					if (GUI.Button(new Rect(256, 240, 128, 30), "Silly Contest")) {
						battle = "silly";
						bought = true;
				
						// Unlike the others, a loss here still lowers stress and raises silliness
						// by 5.
						if (silliness >= 25) {
							theendCount += 2;
							win = true;
							silliness += 10;
							stress -= 10;
						}
						else {
							theendCount++;
							silliness += 5;
							stress -= 5;
						}
					}
				}
				
				else if (bought) {
					
					switch (battle) {
					case "tea" : if (win) GUI.Label(new Rect(20, 60, 600, 380), "You face Tiller in a tea ceremony contest...and win!\nYour reward is 300G!"); else GUI.Label(new Rect(20, 60, 600, 380), "You face Tiller in a tea ceremony contest...and lose. How disappointing..."); break;
					case "wit" : if (win) GUI.Label(new Rect(20, 60, 600, 380), "You face Corvin in a battle of wits...and win!\nYour reward is 300G!"); else GUI.Label(new Rect(20, 60, 600, 380), "You face Corvin in a battle of wits...and lose. How disappointing..."); break;
					case "arena" : if (win) GUI.Label(new Rect(20, 60, 600, 380), "You face Lulu Mo in an arena fight...and win!\nYour reward is 300G!"); else GUI.Label(new Rect(20, 60, 600, 380), "You face Lulu Mo in an arena fight...and lose. How disappointing..."); break;
					case "silly" : if (win) GUI.Label(new Rect(20, 60, 600, 380), "You face Bramble in a friendly silly contest...and win!\n...But there is no reward!"); else GUI.Label(new Rect(20, 60, 600, 380), "You face Bramble in a friendly silly contest...and lose. How disappointing..."); break;
					}
					
					// Clearing win here means the ending letter only reflects the confession
					// result.
					if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
						bought = false;
						win = false;
						mode = 1;
					}
				}
			}
			
			else if (mode == 7) {
				// Each paid choice costs 300G and adds 3 to one affinity counter.
				if (!bought) {
					GUI.Label(new Rect(20, 60, 600, 380), "It's almost Valentine's Day. Is there someone you'd like to offer chocolate to?\nIt costs 300G by the way! (Money : " + money + "G)");
				
					if (noMoney)
						GUI.Label(new Rect(20, 90, 600, 380), "You don't have enough money.");
											
					if (GUI.Button(new Rect(186, 120, 128, 30), "Bramble")) {
						if (money < 300)
							noMoney = true;
						else {
							gift = "Bramble";
							bought = true;
							money -= 300;
							theendCount+= 3;
							silliness += 5;
							innocence += 2;
							stress -= 10;
						}
					}
				
					if (GUI.Button(new Rect(186, 160, 128, 30), "Tiller")) {
						if (money < 300)
							noMoney = true;
						else {
							gift = "Tiller";
							bought = true;
							money -= 300;
							pilotCount+= 3;
							silliness += 5;
							innocence += 2;
							stress -= 10;
						
						}
					}
			
					if (GUI.Button(new Rect(186, 200, 128, 30), "Vesko")) {
						if (money < 300)
							noMoney = true;
						else {
							gift = "Vesko";
							bought = true;
							money -= 300;
							dioCount+= 3;
							sin += 5;
							innocence += 2;
							stress -= 10;
						}
					}
			
					if (GUI.Button(new Rect(326, 120, 128, 30), "Lulu Mo")) {
						if (money < 300)
							noMoney = true;
						else {
							gift = "Lulu Mo";
							bought = true;
							money -= 300;
							reireiCount+= 3;
							silliness += 5;
							innocence += 2;
							stress -= 10;
						}
					}
				
					if (GUI.Button(new Rect(326, 160, 128, 30), "Corvin")) {
							if (money < 300)
								noMoney = true;
							else {
								gift = "Corvin";
								bought = true;
								money -= 300;
								prideCount+= 3;
								silliness += 5;
								innocence += 2;
								stress -= 10;
							}
					}
				
					// Returns immediately without the result view. noMoney is left as it was.
					if (GUI.Button(new Rect(326, 200, 128, 30), "Nobody"))
						mode = 1;
				}
			
				else if (bought) {
					GUI.Label(new Rect(20, 60, 600, 380), "You gave your chocolates to " + gift + "!");
					
					if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
						bought = false;
						gift = string.Empty;
						mode = 1;
					}
				}
			}
			
			else if (mode == 8) {
				// Each button sets win only when its counter and stat thresholds all hold. For
				// example, the first button needs theendCount ≥ 10, sin < 20 and silliness ≥ 30.
				// The result view then reports acceptance or rejection.
				if (!bought) {
					GUI.Label(new Rect(20, 60, 600, 380), "It's almost time for you to leave the nest. Will you confess your love to someone?");
				
					if (GUI.Button(new Rect(186, 120, 128, 30), "Bramble")) {
						if (theendCount >= 10 && sin < 20 && silliness >= 30)
							win = true;
						gift = "Bramble";
						bought = true;
					}
				
					if (GUI.Button(new Rect(186, 160, 128, 30), "Tiller")) {
						if (pilotCount >= 10 && sin < 20 && constitution >= 30)
							win = true;
						gift = "Tiller";
						bought = true;
					}
			
					if (GUI.Button(new Rect(186, 200, 128, 30), "Vesko")) {
						if (dioCount >= 10 && innocence < 10)
							win = true;
						gift = "Vesko";
						bought = true;
					}
			
					if (GUI.Button(new Rect(326, 120, 128, 30), "Lulu Mo")) {
						if (reireiCount >= 8 && strength >= 40)
							win = true;
						gift = "Lulu Mo";
						bought = true;
					}
				
					if (GUI.Button(new Rect(326, 160, 128, 30), "Corvin")) {
						if (prideCount >= 8 && intelligence >= 40)
							win = true;
						gift = "Corvin";
						bought = true;
					}
				
					// Skips the result view. The empty gift together with win = true selects the
					// "living alone" line in the letter.
					if (GUI.Button(new Rect(326, 200, 128, 30), "Nobody")) {
						gift = string.Empty;
						win = true;
						FindJob();
						EndGame();
					}
				}
				
				else if (bought) {
					if (win)
						GUI.Label(new Rect(20, 60, 600, 380), gift + " accepted your feelings!");
					else
						GUI.Label(new Rect(20, 60, 600, 380), gift + " rejected your feelings.");
			
					// FindJob must run before EndGame, so title, favSchool, favWork, schoolCount
					// and workCount are set when the letter is drawn.
					if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
						FindJob();
						EndGame();
					}
				}
			}
			
			else if (mode == 9) {
				// Reached when stress hits 100 on the main screen.
				GUI.Label(new Rect(20, 60, 600, 380), "You fell ill! You must rest for a whole month...");
				
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					// Stress drops by 50, but statsUp still charges the month's food. The month is
					// spent without an action, and the second illness leads to the sickness bad
					// ending on the next Update.
					statsUp(-1, -1, -1, -2, -2, 0, 0, -50, 0);
					month++;
					sick++;
					_event = true;
					mode = 1;
				}
			}
		}
		
		else if (endGame) {
			// Drawn whether the ending is good or bad.
			GUI.Label(new Rect(20, 70, 600, 380), "- STATS -\n\nSilliness : " + silliness + "\nStrength : " + strength + "\nIntelligence : " + intelligence + "\nConstitution : " + constitution + "\nTemperament : " + temperament + "\nInnocence : " + innocence + "\nSin : " + sin + "\n\nMoney : " + money + "G");
			GUI.Label(new Rect(164, 70, 418, 384), title, bold);
			
			if (badEnd) {
				// Picks the bad-ending text from sick rather than from title. A money bad ending
				// with one illness therefore gets the other text.
				if (sick >= 2)
					GUI.Label(new Rect(192, 100, 418, 384), "With your brother gone, you started to feel empty.\nTo try and forget, you drowned yourself in work.\n\nAs a result, you became sick... again...and again...and again...\n\n...Until your body could take it no more.");
				else
					GUI.Label(new Rect(192, 100, 418, 384), "Without your brother to guide you, life became increasingly difficult.\n\nSoon, you lost sight of everything.\n\nAnd in the end...\n\nYou weren't able to survive.");
			}
			
			else if (!badEnd) {
				GUI.Label(new Rect(192, 95, 418, 384), "Dear FE4 THREAD,");
				GUI.Label(new Rect(192, 120, 418, 384), "Thank you for raising me and caring for me for so long. It's due to your guidance that I've grown up so healthy.");
			
				// The letter uses lower thresholds (3 classes, 5 jobs) than FindJob (5 and 6). A
				// favourite can be mentioned here even when it didn't decide the title.
				if (schoolCount >= 3)
					GUI.Label(new Rect(192, 160, 418, 384), "Looking back, I remember studying " + favSchool + " all the time. It was a lot of fun!");
				else
					GUI.Label(new Rect(192, 160, 418, 384), "Looking back, I don't remember studying a lot, which is somewhat regretful...");
			
				if (workCount >= 5) {
					// Keys are FavoriteWork's display strings, including the spaced "Baby Sitter",
					// "Tea House" and "Sleazy Bar".
					switch (favWork) {
						case "Housework" : 
							if (schoolCount >= 3) 
								GUI.Label(new Rect(192, 190, 418, 384), "Also, I enjoyed my work at home very much!"); 
							else 
								GUI.Label(new Rect(192, 190, 418, 384), "However, I enjoyed my work at home very much!"); 
							break;
						case "Baby Sitter" :
							if (schoolCount >= 3) 
								GUI.Label(new Rect(192, 190, 418, 384), "Also, I enjoyed my work as a baby sitter very much!"); 
							else 
								GUI.Label(new Rect(192, 190, 418, 384), "However, I enjoyed my work as a baby sitter very much!"); 
							break;
						case "Tea House" : 
							if (schoolCount >= 3) 
								GUI.Label(new Rect(192, 190, 418, 384), "Also, I enjoyed my work at the tea house very much!"); 
							else
								GUI.Label(new Rect(192, 190, 418, 384), "However, I enjoyed my work at the tea house very much!"); 
							break;
						case "Restaurant" : 
							if (schoolCount >= 3) 
								GUI.Label(new Rect(192, 190, 418, 384), "Also, I enjoyed my work at the restaurant very much!"); 
							else
								GUI.Label(new Rect(192, 190, 418, 384), "However, I enjoyed my work at the restaurant very much!"); 
							break;
						case "Clinic" :
							if (schoolCount >= 3) 
								GUI.Label(new Rect(192, 190, 418, 384), "Also, I enjoyed my work at the clinic very much!");
							else 
								GUI.Label(new Rect(192, 190, 418, 384), "However, I enjoyed my work at the clinic very much!"); 
							break;
						case "Sleazy Bar" : 
							if (schoolCount >= 3) 
								GUI.Label(new Rect(192, 190, 418, 384), "Also, I enjoyed my work at the sleazy bar very much!");
							else 
								GUI.Label(new Rect(192, 190, 418, 384), "However, I enjoyed my work at the sleazy bar very much!");
							break;
					}
				}
				else if (schoolCount >= 3)
					GUI.Label(new Rect(192, 190, 418, 384), "However, I didn't get to do any enjoyable work.");
				else
					GUI.Label(new Rect(192, 190, 418, 384), "And I didn't get to do any enjoyable work either.");

				// A successful confession ends in a breakup line when money is under 200,
				// otherwise in marriage. A failed one names the person who declined.
				if (win) {
					if (gift == string.Empty)
						GUI.Label(new Rect(192, 215, 418, 384), "For the time being, I've enjoyed living my life alone. But I wonder if I'll ever be able to find the right person for me.");
					else if (money < 200)
						GUI.Label(new Rect(192, 215, 418, 384), "For some time, I was going out with " + gift + ", but because of financial problems, we broke up soon after. I'm alright though.");
					else 
						GUI.Label(new Rect(192, 215, 418, 384), "For some time, I've been going out with " + gift + ", and we got married recently! I've never felt so happy in my life.");
				}
				else
					GUI.Label(new Rect(192, 215, 418, 384), "One of my deepest regret though, is that " + gift + " never reciprocated my feelings for him... It still hurts a bit.");
				
				// Draws the epilogue line for the title FindJob produced. The bad-ending titles
				// aren't listed, and this branch isn't reached for them.
				switch (title) {
					case "The Thief" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I steal things for a living! I know it's dishonorable, but I couldn't have survived otherwise..."); break;
					case "The Fortune Teller" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I tell people their fortune. Of course, I just spew silly nonsense! I'm so glad they believe me!"); break;
					case "The FE4 THREAD Princess" : GUI.Label(new Rect(192, 255, 418, 384), "From now on, I will be the thread's princess and dedicate my whole being to it! I'll never ever leave this place!!"); break;
					case "The Divine Angel" : GUI.Label(new Rect(192, 255, 418, 384), "I've been chosen as a divine angel. From now on, I'll spread love and justice over the world!"); break;
					case "The Ruler of Darkness" : GUI.Label(new Rect(192, 255, 418, 384), "I've been chosen as a ruler of darkness. From now on, I'll spread chaos and terror over the world!"); break;
					case "The Pirate" : GUI.Label(new Rect(192, 255, 418, 384), "I am a pirate now, yah har!! And I'll do whatever I want now because I'm free!"); break;
					case "The Judge" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work as a judge. Bramble says he's proud of me because it's related to something he wanted to do."); break;
					case "The Jester" : GUI.Label(new Rect(192, 255, 418, 384), "I'm a jester at the court now. My puns are especially bad but everyone seems to love them for some reason!"); break;
					case "The Con Artist" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I'm a con artist and swindle money out of people. It's really easy because I look adorable, heehee..."); break;
					case "The Writer" : GUI.Label(new Rect(192, 255, 418, 384), "I'm a writer now. I'm not very famous though and it doesn't pay much, ahah... But at least, I'm glad I can live off of my passion!"); break;
					case "The Scholar" : GUI.Label(new Rect(192, 255, 418, 384), "I'm a scholar now. The royal family wants me to be their counselor. It's nice to know that my opinion is valued!"); break;
					case "The Researcher" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work as a researcher. It's a tough job, but I hope my research will help the kingdom prosper one day..."); break;
					case "The Math Teacher" : GUI.Label(new Rect(192, 255, 418, 384), "From now on, I'll be teaching math at school. I've always been good at it, so I'm just glad I can put that to use now!"); break;
					case "The Mage Fighter" : GUI.Label(new Rect(192, 255, 418, 384), "From now on, I am a Mage Fighter, one of the elite warriors on this continent! So, you don't have to worry about me anymore."); break;
					case "The White Knight" : GUI.Label(new Rect(192, 255, 418, 384), "From now on, I will take Harlan's place as the White Knight! I will never ever let bullies prevail!"); break;
					case "The Knight" : GUI.Label(new Rect(192, 255, 418, 384), "I have become a full-fledged knight at the castle. I will do my best to protect everyone there!"); break;
					case "The Generic Soldier" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I'm just a soldier for the army. I wish people would remember my face already, but they don't..."); break;
					case "The Sage" : GUI.Label(new Rect(192, 255, 418, 384), "I am a master of magic now. The royal family wants me to be their court magician and I have decided to accept their offer."); break;
					case "The Magical Girl" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I am a magical girl! I fight for love and justice!! With the magical power of silliness!!!"); break;
					case "The White Mage" : GUI.Label(new Rect(192, 255, 418, 384), "I'm a White Mage now. I work for the army and will do my best to heal people on the battlefields..."); break;
					case "The Black Mage" : GUI.Label(new Rect(192, 255, 418, 384), "I'm a Black Mage now. I work for the army and will do my best to defeat the enemies of our kingdom!"); break;
					case "The Street Magician" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I perform magic tricks on the streets. I'm a bit ashamed of my magical abilities but at least, it amuses people, heehee."); break;
					case "The Renowned Painter" : GUI.Label(new Rect(192, 255, 418, 384), "I'm famous now! You must have heard about my paintings, right? They sell for millions! Heehee..."); break;
					case "The Art Model" : GUI.Label(new Rect(192, 255, 418, 384), "I've always loved art, but I was never really good at it, so I'm just posing for people now! It's a bit embarrassing sometimes..."); break;
					case "The Street Artist" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I paint the city walls. It's a bit illegal and nobody really understands my art yet, but I'll keep on going..."); break;
					case "The Fist of the North Star" : GUI.Label(new Rect(192, 255, 418, 384), "I am the Fist of the North Star now. From now on, I will ATATATATATA all the bad guys that stand in my way!"); break;
					case "The Fighting Instructor" : GUI.Label(new Rect(192, 255, 418, 384), "I teach people how to fight now. I guess you never believed this would happen, right?"); break;
					case "The Delinquent" : GUI.Label(new Rect(192, 255, 418, 384), "Well, I guess you could call me a bag girl now. Nothing you can do about it though. Sorry."); break;
					case "The Punching Bag" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays I'm just being picked on for no reason... I wish I had paid more attention during those fighting lessons..."); break;
					case "The Domestic Trainee" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I'm learning how to keep house. I hear people say I'll become a...'perfect waifu'? Not sure what that means though..."); break;
					case "The Procrastinator" : 
						// Same condition as the marriage line above, so the husband variant
						// appears only when that line was shown.
						if (win && gift != string.Empty && money >= 200)
							GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I...don't really do anything. I just have my husband do everything for me. I wonder how long he'll be able to keep it up...");
						else
							GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I...don't really do anything. I just have Bramble do everything for me. I wonder how long he'll be able to keep it up..."); 
						break;
					case "The House Maid" : GUI.Label(new Rect(192, 255, 418, 384), "I clean people's house for a living now... It's not very engaging, but there's nothing else I can do..."); break;
					case "The Tutor" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work as a tutor. I will do my best to help children and turn them all into fine people!"); break;
					case "The Nursemaid" : GUI.Label(new Rect(192, 255, 418, 384), "Since I really love children, I decided to work at the local orphanage. I will do my best to take care of them like you did with me."); break;
					case "The Baby Sitter" : GUI.Label(new Rect(192, 255, 418, 384), "I work as a babysitter now. I don't really enjoy it that much, but I have to take what I can, I suppose..."); break;
					case "The Societea Boss" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I'm the boss of a group of tea aficionados. You must think it must be silly and... Yes. Yes, it is."); break;
					case "The Tea Shop Manager" : 
						// The partner variant needs an accepted confession to the second
						// confession option's name and at least 200G.
						if (win && gift == "Tiller" && money >= 200)
							GUI.Label(new Rect(192, 255, 418, 384), "I manage the tea shop with Tiller. He calls me his 'lucky charm' because everything started to go well for him since we got together.");
						else
							GUI.Label(new Rect(192, 255, 418, 384), "I'm the new manager of the tea shop. I heard the previous owner was involved in some kind of accident... Hope everything goes well for me!"); 
						break;
					case "The Tea Farmer" : GUI.Label(new Rect(192, 255, 418, 384), "I'm living as a tea farmer now. It requires patience and care but it's a calm and peaceful life, which suits me, right?"); break;
					case "The Tea Shop Waitress" : GUI.Label(new Rect(192, 255, 418, 384), "I'm a waitress at Tiller's tea shop now. Somehow, I break a glass there almost every day. I must be cursed with some awful bad luck..."); break;
					case "The Restaurant Chef" : GUI.Label(new Rect(192, 255, 418, 384), "I have opened my own restaurant and it's fully booked every day! I'm so glad people enjoy my meals..."); break;
					case "The Restaurant Hostess" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work as a hostess at Grimsby's restaurant. He always tells me that the place is livelier thanks to me!"); break;
					case "The Dishwasher" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work at a restaurant! Well to be honest, I only wash the dishes, but I'm hoping I'll be able to graduate from it soon!"); break;
					case "The Doctor" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work as a doctor and do my best to help my patients. It's a really fulfilling experience whenever I get to see them smile again."); break;
					case "The Medicine Seller" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I'm a traveling medicine seller. The drugs I sell aren't all for medicinal purpose only though, heehee..."); break;
					case "The Nurse" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work as a nurse at the clinic. Even though it's a tiring job, I'm glad that I'm able to help and relieve people..."); break;
					case "The Bondage Queen" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I force people into submission. You should pay me a visit some time. You'll all have a great time since you're all masochists."); break;
					case "The Crime Boss" : GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I'm in charge of a certain organization. I am worried I can't tell you much more than that though, both for my safety, and yours."); break;
					case "The High Class Prostitute" : GUI.Label(new Rect(192, 255, 418, 384), "I've become a naughty girl and pleasure men for a living. I love it though and the pay is great. Sadly, my fees are probably too great for you."); break;
					case "The Bar Wench" : 
						// The unhappy variant covers sin ≤ 25 or innocence ≥ 25. Only high sin
						// with low innocence gets the cheerful line.
						if (sin <= 25 || innocence >= 25)
							GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work at the sleazy bar. I kinda hate it there, but it's too late for me to quit anymore...");
						else
							GUI.Label(new Rect(192, 255, 418, 384), "Nowadays, I work full time at the sleazy bar. I'm very popular there! You should come and visit me some time."); break;
					case "The Wanderer" : GUI.Label(new Rect(192, 255, 418, 384), "Since I got to experience many diverse things during my stay, I decided to keep on with this way of life. I'm happy doing anything I can now..."); break;
				}
			
				GUI.Label(new Rect(192, 295, 418, 384), "Love,\n~Mira");
			}
			
			// Restarts by reloading the scene named Main.
			if (GUI.Button(new Rect(30, 290, 128, 30), "Replay"))
				Application.LoadLevel("Main");
		}
	}
	
	/// <summary>
	/// Rolls a performance score staty from silliness minus stress. normalizeJ limits the lower
	/// bound to 0..10, and the average of two rolls is taken. With silliness 12 and stress 0, the
	/// bound is 10. Random.Range's int form excludes the max, so each roll is 10..30. staty 20
	/// gives silliness +4 and stress +1+10/5 = 3. Unlike the paid jobs, there is no stress band and
	/// no pay.
	/// </summary>
	public virtual void HouseWork () {
		var lowerStoof = silliness - stress;
		lowerStoof = normalizeJ(lowerStoof);
		var staty = (Random.Range(lowerStoof, 31) + Random.Range(lowerStoof, 31)) / 2;
		
		statsUp(2 + staty/9, 1, 0, 1, -1, 0, 0, 1 + (30 - staty)/5, 0);
	}
	
	/// <summary>
	/// The lower bound is innocence minus stress, clamped to 0..10. The roll ceiling drops as
	/// stress rises: under 30 the rolls go up to 30, under 60 up to 20, otherwise up to 10. Pay is
	/// 2G per point. For example, staty 15 pays 30G, adds innocence 2+15/9 = 3 and stress 1+15/5 =
	/// 4.
	/// </summary>
	public virtual void BabySitter() {
		var staty = 0;
		
		var lowerStoof = innocence - stress;
		lowerStoof = normalizeJ(lowerStoof);
		
		if (stress < 30)
			staty = (Random.Range(lowerStoof, 31) + Random.Range(lowerStoof, 31)) / 2;
		else if (stress < 60)
			staty = (Random.Range(lowerStoof, 21) + Random.Range(lowerStoof, 21)) / 2;
		else
			staty = (Random.Range(lowerStoof, 11) + Random.Range(lowerStoof, 11)) / 2;
			
		moneyG = 2 * staty;
		good = staty;

		// Earnings reach money through statsUp's cash argument, after the food cost has been
		// deducted.
		statsUp(1, -1, 0, 1, 1, 2 + staty/9, -2, 1 + (30 - staty)/5, moneyG);
	}
	
	/// <summary>
	/// Same scheme, based on constitution minus stress, with 4G per point. Rolls of 10 and 21 give
	/// staty 15: 60G, constitution +2, stress +1+15/4 = 4.
	/// </summary>
	public virtual void TeaHouse() {
		var staty = 0;		  
		
		var lowerStoof = constitution - stress;
		lowerStoof = normalizeJ(lowerStoof);
		
		if (stress < 30)
		 	staty = (Random.Range(lowerStoof, 31) + Random.Range(lowerStoof, 31)) / 2;
		else if (stress < 60)
		  	staty = (Random.Range(lowerStoof, 21) + Random.Range(lowerStoof, 21)) / 2;
		else
		  	staty = (Random.Range(lowerStoof, 11) + Random.Range(lowerStoof, 11)) / 2;
		  
		moneyG = 4 * staty;
		good = staty;

		statsUp(-1, 0, 1, 1 + staty/9, 1, 1, 0, 1 + (30 - staty)/4, moneyG);
	}
	
	/// <summary>
	/// Uses strength minus stress, pays 7G per point, and adds stress by (30 - staty)/4.
	/// </summary>
	public virtual void Restaurant() {
		var staty = 0;
		
		var lowerStoof = strength - stress;
		lowerStoof = normalizeJ(lowerStoof);
		
		if (stress < 30)
			staty = (Random.Range(lowerStoof, 31) + Random.Range(lowerStoof, 31)) / 2;
		else if (stress < 60)
			staty = (Random.Range(lowerStoof, 21) + Random.Range(lowerStoof, 21)) / 2;
		else
			staty = (Random.Range(lowerStoof, 11) + Random.Range(lowerStoof, 11)) / 2;
		 
		moneyG = 7 * staty;
		good = staty;

		statsUp(-1, 2 + staty/9, -1, 2, 1, 0, 0, 1 + (30 - staty)/4, moneyG);
	}
	
	/// <summary>
	/// Uses intelligence minus stress and pays 10G per point. The stress cost is steeper: (30 -
	/// staty)/3, so staty 0 adds 11.
	/// </summary>
	public virtual void Clinic() {
		var staty = 0;
		
		var lowerStoof = intelligence - stress;
		lowerStoof = normalizeJ(lowerStoof);
		
		if (stress < 30)
			staty = (Random.Range(lowerStoof, 31) + Random.Range(lowerStoof, 31)) / 2;
		else if (stress < 60)
			staty = (Random.Range(lowerStoof, 21) + Random.Range(lowerStoof, 21)) / 2;
		else
			staty = (Random.Range(lowerStoof, 11) + Random.Range(lowerStoof, 11)) / 2;
		 
		moneyG = 10 * staty;
		good = staty;

		statsUp(0, 0, 2 + staty/9, -1, 1, 2, -1, 1 + (30 - staty)/3, moneyG);
	}
	
	/// <summary>
	/// Uses sin minus stress, so at the starting sin of 0 the lower bound is 0. Pays 15G per point
	/// and costs the most stress. For example, staty 10 pays 150G, adds stress 1+20/2 = 11 and sin
	/// 4+10/9 = 5.
	/// </summary>
	public virtual void SleazyBar() {
		var staty = 0;		  
		
		var lowerStoof = sin - stress;
		lowerStoof = normalizeJ(lowerStoof);
		
		if (stress < 30)
			staty = (Random.Range(lowerStoof, 31) + Random.Range(lowerStoof, 31)) / 2;
		else if (stress < 60)
			staty = (Random.Range(lowerStoof, 21) + Random.Range(lowerStoof, 21)) / 2;
		else
			staty = (Random.Range(lowerStoof, 11) + Random.Range(lowerStoof, 11)) / 2;
			
		moneyG = 15 * staty;
		good = staty;
		
		statsUp(0, 2, 0, 1, -2, -3, 4 + staty/9, 1 + (30 - staty)/2, moneyG);
	}	

	/// <summary>
	/// Common path for each monthly action and the illness month. It charges foodCost before
	/// applying the stat deltas and cash. Stats can leave their range here, and Update clamps them
	/// on the next frame.
	/// </summary>
	public virtual void statsUp(int silly, int strng, int intel, int _const, int temp, int innoc, int sn, int strs, int cash) {
		money -= foodCost;
		silliness += silly;
		strength += strng;
		intelligence += intel;
		constitution += _const;
		temperament += temp;
		innocence += innoc;
		sin += sn;
		stress += strs;
		money += cash;
	}

	/// <summary>
	/// Random.Range(0, 2) returns 0 or 1, so each fairy is equally likely. One outcome lowers
	/// innocence by 10 and raises sin by 15; the other does the reverse with 15 and 10.
	/// </summary>
	public virtual void FairyEvent() {
		var tangerine = Random.Range(0, 2);
		
		if (tangerine == 0) {
			fairy = "Juniper";
			innocence -= 10;
			sin += 15;
		}
		else {
			fairy = "Wisteria";
			innocence += 15;
			sin -= 10;
		}
	}	
	
	/// <summary>
	/// Returns the highest class count and stores it with its subject name. The comparisons are
	/// strict, so ties go to the subject checked earlier, with painting checked first. When no
	/// class was taken, it returns 0 with "painting".
	/// </summary>
	public virtual int FavoriteSchool() {
		var biggest = paintingCount;
		favSchool = "painting"; 
		
		if (scienceCount > biggest) {
			biggest = scienceCount;
			favSchool = "science";
		}
		if (magicCount > biggest) {
			biggest = magicCount;
			favSchool = "magic";
		}
		if (fencingCount > biggest) {
			biggest = fencingCount;
			favSchool = "fencing";
		}
		if (protocolCount > biggest) {
			biggest = protocolCount;
			favSchool = "protocol";
		}
		if (fightingCount > biggest) {
			biggest = fightingCount;
			favSchool = "fighting";
		}
		
		schoolCount = biggest;
		return biggest;
	}
	
	/// <summary>
	/// Same as FavoriteSchool over the job counters, starting from housework. Tea house is compared
	/// last, so it wins only when strictly ahead.
	/// </summary>
	public virtual int FavoriteWork() {
		var biggest = houseworkCount;
		favWork = "Housework";
		
		if (babysitterCount > biggest) {
			biggest = babysitterCount;
			favWork = "Baby Sitter";
		}
		if (restaurantCount > biggest) {
			biggest = restaurantCount;
			favWork = "Restaurant";
		}
		if (clinicCount > biggest) {
			biggest = clinicCount;
			favWork = "Clinic";
		}
		if (sleazybarCount > biggest) {
			biggest = sleazybarCount;
			favWork = "Sleazy Bar";
		}
		if (teahouseCount > biggest) {
			biggest = teahouseCount;
			favWork = "Tea House";
		}
		
		workCount = biggest;
		return biggest;
	}
				
	/// <summary>
	/// Assigns the ending title from the first matching rule in this order: debt, four stats at
	/// 48+, the angel and darkness pairs, the pirate, then the favourite school, then the favourite
	/// job, then a fallback. School outranks work, so 5 classes beat 20 jobs.
	/// </summary>
	public virtual void FindJob() {
		var schoolVal = FavoriteSchool();
		var workVal = FavoriteWork();
		
		// For example, money -250 and silliness 35 give the fortune-teller title.
		if (money < -200) {
			if (silliness > 30)
				title = "The Fortune Teller";
			else
				title = "The Thief";
		}		
		else if (silliness >= 48 && strength >= 48 && intelligence >= 48 && constitution >= 48)
			title = "The FE4 THREAD Princess";
		else if (strength >= 44 && intelligence >= 44 && constitution >= 44 && temperament >= 20 && innocence >= 40)
			title = "The Divine Angel";
		else if (strength >= 44 && intelligence >= 44 && constitution >= 44 && temperament >= 20 && sin >= 40)
			title = "The Ruler of Darkness";
		else if (pirate && silliness >= 40 && intelligence >= 25 && strength >= 25 && constitution >= 25)
			title = "The Pirate";
		else if (schoolVal >= 5) {
			// Inside each subject the titles are tried from hardest to easiest. The last one needs
			// no stats.
			switch (favSchool) {
				case "protocol" : 
					if (intelligence >= 45 && temperament >= 45 && silliness <= 30 && sin <= 5) 
						title = "The Judge";
					else if (intelligence >= 42 && silliness <= 25) 
						title = "The Con Artist";
					else if (silliness >= 42 && temperament <= 25) 
						title = "The Jester";
					else 
						title = "The Writer"; 
					break;
				case "science" : 
					if (intelligence >= 45 && temperament >= 45 && sin <= 10 && strength >= 30) 
						title = "The Scholar";
					else if (intelligence >= 40 && constitution >= 40) 
						title = "The Researcher";
					else 
						title = "The Math Teacher"; 
					break;
				case "fencing" : 
					if (strength >= 45 && intelligence >= 40 && constitution >= 40) 
						title = "The Mage Fighter";
					else if (strength >= 40 && innocence >= 40) 
						title = "The White Knight";
					else if (strength >= 35 && constitution >= 35 && temperament >= 30) 
						title = "The Knight";
					else 
						title = "The Generic Soldier"; 
					break;
				case "magic" : 
					if (intelligence >= 45 && silliness >= 45 && innocence >= 40) 
						title = "The Magical Girl";
					else if (intelligence >= 45 && temperament >= 40 && constitution >= 35) 
						title = "The Sage";
					else if (intelligence >= 40 && innocence >= 30) 
						title = "The White Mage";
					else if (intelligence >= 40 && sin >= 30) 
						title = "The Black Mage";
					else 
						title = "The Street Magician"; 
					break;
				case "painting" : 
					if (intelligence >= 45 && constitution >= 40 && innocence >= 35) 
						title = "The Renowned Painter";
					else if (constitution >= 40 && temperament >= 25) 
						title = "The Art Model";
					else 
						title = "The Street Artist"; 
					break;
				case "fighting" : 
					if (strength >= 45 && constitution >= 45 && intelligence >= 30) 
						title = "The Fist of the North Star";
					else if (strength >= 42 && constitution >= 42 && temperament >= 25) 
						title = "The Fighting Instructor";
					else if (strength >= 35 && temperament < 20 && sin >= 25) 
						title = "The Delinquent";
					else 
						title = "The Punching Bag"; 
					break;
			}
		}
		else if (workVal >= 6) {
			// Reached only with fewer than 5 classes of the favourite subject and at least 6
			// shifts of the favourite job. The keys must match FavoriteWork's strings.
			switch (favWork) {
				case "Housework" : 
					if (temperament >= 42 && constitution >= 42) 
						title = "The Domestic Trainee";
					else if (temperament <= 15) 
						title = "The Procrastinator";
					else 
						title = "The House Maid"; 
					break;
				case "Baby Sitter" : 
					if (intelligence >= 40 && temperament >= 40 && sin <= 20) 
						title = "The Tutor";
					else if (temperament >= 35 && sin <= 20) 
						title = "The Nursemaid";
					else 
						title = "The Baby Sitter"; 
					break;
				case "Tea House" : 
					if (intelligence >= 42 && silliness >= 35) 
						title = "The Societea Boss";
					else if (intelligence >= 40 && temperament >= 42) 
						title = "The Tea Shop Manager";
					else if (strength >= 35 && constitution >= 35) 
						title = "The Tea Farmer";
					else 
						title = "The Tea Shop Waitress"; 
					break;
				case "Restaurant" : 
					if (strength >= 42 && intelligence >= 30 && constitution >= 35) 
						title = "The Restaurant Chef";
					else if (constitution >= 35 && temperament >= 35) 
						title = "The Restaurant Hostess";
					else 
						title = "The Dishwasher"; 
					break;
				case "Clinic" : 
					if (intelligence >= 42 && temperament >= 35 && constitution >= 35 && sin <= 20) 
						title = "The Doctor";
					else if (constitution >= 35 && sin >= 25) 
						title = "The Medicine Seller";
					else 
						title = "The Nurse"; 
					break;
				case "Sleazy Bar" : 
					if (dildo && strength >= 40 && constitution >= 40 && temperament <= 10 && sin >= 45) 
						title = "The Bondage Queen";
					else if (strength >= 40 && intelligence >= 35 && temperament <= 15 && sin >= 45) 
						title = "The Crime Boss";
					else if (temperament >= 40 && sin >= 35) 
						title = "The High Class Prostitute";
					else 
						title = "The Bar Wench"; 
					break;
			}
		}
		else
			title = "The Wanderer";
	}
	
	/// <summary>
	/// Clamps a job's stat-minus-stress value to 0..10. Since the roll ceiling is at least 11, the
	/// lower bound never exceeds the maximum passed to Random.Range.
	/// </summary>
	public virtual int normalizeJ(int i) {
		if (i < 0)
			i = 0;
		if (i > 10)
			i = 10;
		return i;
	}
	
	/// <summary>
	/// Sets the two flags OnGUI checks. It may be called every frame during a bad ending, which is
	/// harmless because it only assigns constants.
	/// </summary>
	public virtual void EndGame () {
		endGame = true;
		playMode = false;
	}
}
