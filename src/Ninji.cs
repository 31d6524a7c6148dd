/*
 * Runs a three-reel slot game drawn with immediate-mode GUI. A coroutine that restarts itself
 * steps each reel's index every 0.06 seconds until that reel's Stop button is pressed, and OnGUI
 * draws three entries per reel. When the last reel stops, a five-line payout check (three rows and
 * two diagonals) runs once from whichever Stop handler completed the set, guarded by passed. A
 * matching line whose List2 entry is "Lychees" calls EndGame; any other matching line goes through
 * Check, which counts a death and records the symbol. OnGUI then marks matching lines and shows a
 * result panel whose buttons clear the per-spin flags so the reels spin again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ninji : MonoBehaviour
{
	public GUIStyle RightStyle;
	public GUIStyle GreyStyle;
	public AudioClip fe5boss;
	
	/// <summary>
	/// Reel contents are set in the inspector. Each reel is read at i-1, i and i+1 with i in 1..13,
	/// so every array needs at least 15 entries, since index 14 is read when i is 13.
	/// </summary>
	public string[] List1;
	public string[] List2;
	public string[] List3;
	
	/// <summary>
	/// Index of each reel's middle row. Plus keeps these in 1..13, so the rows above (i-1) and
	/// below (i+1) stay inside the arrays.
	/// </summary>
	private int i1 = 1;
	private int i2 = 1;
	private int i3 = 1;
	
	/// <summary>
	/// Number of losing lines recorded this spin. It selects which of name1..name3 receives the
	/// next symbol and which death message is shown, and the result-panel buttons reset it to 0.
	/// </summary>
	private int nameSaving;
	/// <summary>
	/// Spins that produced at least one losing line. The result-panel buttons do not clear it.
	/// </summary>
	private int deathCount;
	private string name1 = string.Empty;
	private string name2 = string.Empty;
	private string name3 = string.Empty;
	
	/// <summary>
	/// death means a losing line matched this spin, validated means deathCount was already raised
	/// this spin, and passed means the payout check already ran, so clicking a Stop button again
	/// does not repeat it.
	/// </summary>
	private bool death;
	private bool validated;
	private bool passed;
	/// <summary>
	/// True while the intro text is shown. Reels are only drawn after Next clears it, though Plus
	/// already advances them from Start.
	/// </summary>
	private bool selection = true;
	/// <summary>
	/// Plus only advances and reschedules itself while this is true.
	/// </summary>
	private bool launch = true;
	
	/// <summary>
	/// Set by each reel's Stop button. Plus skips stopped reels, and both the payout check and the
	/// result panel wait for all three.
	/// </summary>
	private bool i1Stop;
	private bool i2Stop;
	private bool i3Stop;
	/// <summary>
	/// Set by EndGame. It takes priority over death when the result panel is chosen.
	/// </summary>
	private bool end;
	
	void Start()
	{
		// Starts the spin loop once; Plus reschedules itself afterwards.
		StartCoroutine(Plus());
	}
	void Update()
	{
	}
	void OnGUI()
	{
		//Dimensions
		GUI.Box(new Rect(0,0,640,25),"FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0,30,640,350),"Ninji");
		
		if(selection == true){
			//Text
			GUI.Label(new Rect(20,60,600,380),"You are Ninji. Find Lychees and escape the FE4 THREAD.");
			//Next Button
			if(GUI.Button(new Rect(30,120,128,30),"Next")){
				selection = false;
				//Play SFX
				audio.Play();
			}
		}
		
		else
		{
			//Deaths
			GUI.Label(new Rect(100,60,600,380),"Number of Deaths: " + deathCount);
			
			//List1 Button
			if(GUI.Button(new Rect(30,90,80,30),List1[i1 - 1])){
			}
			// Each reel's three buttons only display entries i-1, i and i+1 at y 90, 130 and 170;
			// clicking them does nothing.
			if(GUI.Button(new Rect(30,130,80,30),List1[i1])){
			}
			if(GUI.Button(new Rect(30,170,80,30),List1[i1 + 1])){
			}
			
			//List1 STOP
			if(GUI.Button(new Rect(30,230,80,30),"Stop")){
			// Freezes this reel, because Plus checks the flag on every tick.
			i1Stop = true;
			
			// Runs only for the click that completes the set of three stopped reels, and passed
			// blocks repeat clicks.
			if(i1Stop == true && i2Stop == true && i3Stop == true && passed == false){
			// Top row. A line matches when all three entries are equal, when List2 equals one
			// outer reel and the other outer reel is "Bonus", or when both outer reels are "Bonus"
			// whatever List2 shows. Example: List1 "Bonus", List2 "A", List3 "A" matches with
			// symbol "A". A List2 of "Bonus" with two different outer entries does not match,
			// because only List1 and List3 act as wildcards.
			if(List2[i2 - 1] == List1[i1 - 1] && List2[i2 - 1] == List3[i3 - 1] || List2[i2 - 1] == List1[i1 - 1] && List3[i3 - 1] == "Bonus" || List2[i2 - 1] == List3[i3 - 1] && List1[i1 - 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List3[i3 - 1] == "Bonus"){
				// The symbol of a matched line is taken from List2.
				if(List2[i2 - 1] == "Lychees"){
					EndGame();
				}
				else
				{
					// Check runs before the assignment and increments nameSaving. The first losing
					// line therefore goes to name1, the second to name2 and the third to name3; a
					// fourth or fifth line pushes nameSaving past 3 and stores nothing.
					Check();
					if(nameSaving == 1){
						name1 = List2[i2 - 1].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2 - 1].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2 - 1].ToUpper();
					}
				}
			}
			// Middle row: all three reels at their current index.
			if(List2[i2] == List1[i1] && List2[i2] == List3[i3] || List2[i2] == List1[i1] && List3[i3] == "Bonus" || List2[i2] == List3[i3] && List1[i1] == "Bonus" || List1[i1] == "Bonus" && List3[i3] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			// Bottom row.
			if(List2[i2 + 1] == List1[i1 + 1] && List2[i2 + 1] == List3[i3 + 1] || List2[i2 + 1] == List1[i1 + 1] && List3[i3 + 1] == "Bonus" || List2[i2 + 1] == List3[i3 + 1] && List1[i1 + 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List3[i3 + 1] == "Bonus"){
				if(List2[i2 + 1] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2 + 1].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2 + 1].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2 + 1].ToUpper();
					}
				}
			}
			// Diagonal from List1's top entry through List2's middle to List3's bottom entry.
			if(List2[i2] == List1[i1 - 1] && List2[i2] == List3[i3 + 1] || List2[i2] == List1[i1 - 1] && List3[i3 + 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List2[i2] == List3[i3 + 1] || List1[i1 - 1] == "Bonus" && List3[i3 + 1] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			// Diagonal from List1's bottom entry through List2's middle to List3's top entry.
			if(List2[i2] == List1[i1 + 1] && List2[i2] == List3[i3 - 1] || List2[i2] == List1[i1 + 1] && List3[i3 - 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List2[i2] == List3[i3 - 1] || List1[i1 + 1] == "Bonus" && List3[i3 - 1] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			// Marks this spin as evaluated; only the result-panel buttons clear it.
			passed = true;
			}
			}
			
			
			//List2 Button
			if(GUI.Button(new Rect(120,90,80,30),List2[i2 - 1])){
			}
			if(GUI.Button(new Rect(120,130,80,30),List2[i2])){
			}
			if(GUI.Button(new Rect(120,170,80,30),List2[i2 + 1])){
			}
			
			//List2 STOP
			if(GUI.Button(new Rect(120,230,80,30),"Stop")){
			// Same evaluation as under List1's Stop, so whichever reel stops last triggers it.
			i2Stop = true;
			if(i1Stop == true && i2Stop == true && i3Stop == true && passed == false){
			if(List2[i2 - 1] == List1[i1 - 1] && List2[i2 - 1] == List3[i3 - 1] || List2[i2 - 1] == List1[i1 - 1] && List3[i3 - 1] == "Bonus" || List2[i2 - 1] == List3[i3 - 1] && List1[i1 - 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List3[i3 - 1] == "Bonus"){
				if(List2[i2 - 1] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2 - 1].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2 - 1].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2 - 1].ToUpper();
					}
				}
			}
			if(List2[i2] == List1[i1] && List2[i2] == List3[i3] || List2[i2] == List1[i1] && List3[i3] == "Bonus" || List2[i2] == List3[i3] && List1[i1] == "Bonus" || List1[i1] == "Bonus" && List3[i3] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			if(List2[i2 + 1] == List1[i1 + 1] && List2[i2 + 1] == List3[i3 + 1] || List2[i2 + 1] == List1[i1 + 1] && List3[i3 + 1] == "Bonus" || List2[i2 + 1] == List3[i3 + 1] && List1[i1 + 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List3[i3 + 1] == "Bonus"){
				if(List2[i2 + 1] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2 + 1].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2 + 1].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2 + 1].ToUpper();
					}
				}
			}
			if(List2[i2] == List1[i1 - 1] && List2[i2] == List3[i3 + 1] || List2[i2] == List1[i1 - 1] && List3[i3 + 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List2[i2] == List3[i3 + 1] || List1[i1 - 1] == "Bonus" && List3[i3 + 1] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			if(List2[i2] == List1[i1 + 1] && List2[i2] == List3[i3 - 1] || List2[i2] == List1[i1 + 1] && List3[i3 - 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List2[i2] == List3[i3 - 1] || List1[i1 + 1] == "Bonus" && List3[i3 - 1] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			passed = true;
			}
			}
			
			
			//List3 Button
			if(GUI.Button(new Rect(210,90,80,30),List3[i3 - 1])){}
			if(GUI.Button(new Rect(210,130,80,30),List3[i3])){
			}
			if(GUI.Button(new Rect(210,170,80,30),List3[i3 + 1])){
			}
			
			//List3 STOP
			if(GUI.Button(new Rect(210,230,80,30),"Stop")){
			i3Stop = true;
			
			// Identical to the checks under the other two Stop buttons. A change to the payout
			// rules has to be made in all three copies and in the marker block below.
			if(i1Stop == true && i2Stop == true && i3Stop == true && passed == false){
			if(List2[i2 - 1] == List1[i1 - 1] && List2[i2 - 1] == List3[i3 - 1] || List2[i2 - 1] == List1[i1 - 1] && List3[i3 - 1] == "Bonus" || List2[i2 - 1] == List3[i3 - 1] && List1[i1 - 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List3[i3 - 1] == "Bonus"){
				if(List2[i2 - 1] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2 - 1].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2 - 1].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2 - 1].ToUpper();
					}
				}
			}
			if(List2[i2] == List1[i1] && List2[i2] == List3[i3] || List2[i2] == List1[i1] && List3[i3] == "Bonus" || List2[i2] == List3[i3] && List1[i1] == "Bonus" || List1[i1] == "Bonus" && List3[i3] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}

			if(List2[i2 + 1] == List1[i1 + 1] && List2[i2 + 1] == List3[i3 + 1] || List2[i2 + 1] == List1[i1 + 1] && List3[i3 + 1] == "Bonus" || List2[i2 + 1] == List3[i3 + 1] && List1[i1 + 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List3[i3 + 1] == "Bonus"){
				if(List2[i2 + 1] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2 + 1].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2 + 1].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2 + 1].ToUpper();
					}
				}
			}
			if(List2[i2] == List1[i1 - 1] && List2[i2] == List3[i3 + 1] || List2[i2] == List1[i1 - 1] && List3[i3 + 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List2[i2] == List3[i3 + 1] || List1[i1 - 1] == "Bonus" && List3[i3 + 1] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			if(List2[i2] == List1[i1 + 1] && List2[i2] == List3[i3 - 1] || List2[i2] == List1[i1 + 1] && List3[i3 - 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List2[i2] == List3[i3 - 1] || List1[i1 + 1] == "Bonus" && List3[i3 - 1] == "Bonus"){
				if(List2[i2] == "Lychees"){
					EndGame();
				}
				else
				{
					Check();
					if(nameSaving == 1){
						name1 = List2[i2].ToUpper();
					}
					else if(nameSaving == 2)
					{
						name2 = List2[i2].ToUpper();
					}
					else if(nameSaving == 3)
					{
						name3 = List2[i2].ToUpper();
					}
				}
			}
			passed = true;
			}}
			
			
			
			// Drawn on every OnGUI pass while all reels are stopped. For each matching line an "O"
			// is placed left of List1 (x 15) and right of List3 (x 295), at the height of the row
			// the line passes through.
			if(i1Stop == true && i2Stop == true && i3Stop == true){
			
				if(List2[i2 - 1] == List1[i1 - 1] && List2[i2 - 1] == List3[i3 - 1] || List2[i2 - 1] == List1[i1 - 1] && List3[i3 - 1] == "Bonus" || List2[i2 - 1] == List3[i3 - 1] && List1[i1 - 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List3[i3 - 1] == "Bonus"){
					GUI.Label(new Rect(15,95,600,380),"O");
					GUI.Label(new Rect(295,95,600,380),"O");
				}
				if(List2[i2] == List1[i1] && List2[i2] == List3[i3] || List2[i2] == List1[i1] && List3[i3] == "Bonus" || List2[i2] == List3[i3] && List1[i1] == "Bonus" || List1[i1] == "Bonus" && List3[i3] == "Bonus"){
					GUI.Label(new Rect(15,135,600,380),"O");
					GUI.Label(new Rect(295,135,600,380),"O");
				}
				if(List2[i2 + 1] == List1[i1 + 1] && List2[i2 + 1] == List3[i3 + 1] || List2[i2 + 1] == List1[i1 + 1] && List3[i3 + 1] == "Bonus" || List2[i2 + 1] == List3[i3 + 1] && List1[i1 + 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List3[i3 + 1] == "Bonus"){

					GUI.Label(new Rect(15,175,600,380),"O");
					GUI.Label(new Rect(295,175,600,380),"O");
				}
				// Diagonal markers sit outside the visible rows: y 65 above the top row on the
				// side where the line is high, and y 205 below the bottom row on the side where it
				// is low.
				if(List2[i2] == List1[i1 - 1] && List2[i2] == List3[i3 + 1] || List2[i2] == List1[i1 - 1] && List3[i3 + 1] == "Bonus" || List1[i1 - 1] == "Bonus" && List2[i2] == List3[i3 + 1] || List1[i1 - 1] == "Bonus" && List3[i3 + 1] == "Bonus"){

					GUI.Label(new Rect(15,65,600,380),"O");
					GUI.Label(new Rect(295,205,600,380),"O");
				}
				if(List2[i2] == List1[i1 + 1] && List2[i2] == List3[i3 - 1] || List2[i2] == List1[i1 + 1] && List3[i3 - 1] == "Bonus" || List1[i1 + 1] == "Bonus" && List2[i2] == List3[i3 - 1] || List1[i1 + 1] == "Bonus" && List3[i3 - 1] == "Bonus"){

					GUI.Label(new Rect(15,205,600,380),"O");
					GUI.Label(new Rect(295,65,600,380),"O");
				}
				
				///Check if YOU WON
				
				if(end == true){
					// A win before any death is refused. Try Again clears the spin state and end,
					// and play continues with deathCount still 0.
					if(deathCount == 0){
						GUI.Label(new Rect(345,60,285,380),"That won't do!\n\nYou must die at least once if you really want to be Ninji!");
						if(GUI.Button(new Rect(340,230,100,30),"Try Again")){
						// Clearing the stop flags lets Plus resume each reel from its frozen
						// index. The names are left as they are, because with nameSaving at 0 the
						// next losing lines overwrite them before they are shown.
						i1Stop = false;
						i2Stop = false;
						i3Stop = false;
						nameSaving = 0;
						death = false;
						validated = false;
						passed = false;
						end = false;
						}
					}
					else{
						GUI.Label(new Rect(345,60,285,380),"Congratulations!\n\nYou escaped with Lychees after dying " + deathCount + " times.\n\nYou swear that one day, you will take your revenge on the FE4 THREAD.\n\nOne day...\n\nThe End");
						if(GUI.Button(new Rect(340,230,100,30),"Replay")){
						// Leaves for the scene named Main; nothing in this component is reset in
						// place.
						Application.LoadLevel("Main");
						}
					}
				}
				//You lose
				else if(death == false){
					// No line matched this spin.
					GUI.Label(new Rect(345,60,285,380),"Nothing happened...");
						if(GUI.Button(new Rect(340,230,100,30),"Keep trying lol")){
						i1Stop = false;
						i2Stop = false;
						i3Stop = false;
						nameSaving = 0;
						death = false;
						validated = false;
						passed = false;
						}
				}else
				{
					// Lists the uppercased symbols from this spin's losing lines in order. Above 3
					// no message is drawn, only the *res* button.
					if(nameSaving == 1){
						GUI.Label(new Rect(345,60,285,380),"... ... ... ... ... ... ... ... ... ...\n\nUrghhh...\n" + name1 + "...\nyOU'VE rUINED eVERYTHING yET aGAIN...\n\nGWAAAAAAAAAAaaaaaaaaaa...\n\n... ... ... ... ... ... ... ... ... ...\n\n*dies*");
					}
					else if(nameSaving == 2)
					{
						GUI.Label(new Rect(345,60,285,380),"... ... ... ... ... ... ... ... ... ...\n\nUrghhh...\n" + name1 + "..." + name2 + "...\nyOU'VE rUINED eVERYTHING yET aGAIN...\n\nGWAAAAAAAAAAaaaaaaaaaa...\n\n... ... ... ... ... ... ... ... ... ...\n\n*dies*");
					}
					else if(nameSaving == 3)
					{
						GUI.Label(new Rect(345,60,285,380),"... ... ... ... ... ... ... ... ... ...\n\nUrghhh...\n" + name1 + "..." + name2 + "..." + name3 + "...\nyOU'VE rUINED eVERYTHING yET aGAIN...\n\nGWAAAAAAAAAAaaaaaaaaaa...\n\n... ... ... ... ... ... ... ... ... ...\n\n*dies*");
					}
					if(GUI.Button(new Rect(340,230,100,30),"*res*")){
						i1Stop = false;
						i2Stop = false;
						i3Stop = false;
						nameSaving = 0;
						death = false;
						validated = false;
						passed = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Records one losing line. deathCount rises at most once per spin because validated stays true
	/// until a result-panel button clears it. Example: two losing lines in one spin raise
	/// deathCount by 1 and nameSaving from 0 to 2.
	/// </summary>
	public void Check()
	{
		if(validated == false){
			deathCount++;
		}
		validated = true;
		death = true;
		nameSaving++;
	}
	
	/// <summary>
	/// Spin loop. It waits 0.06 seconds, advances every unstopped reel (List1 and List3 forward,
	/// List2 backward), wraps the indices into 1..13, then starts a new copy of itself, so a tick
	/// happens about every 0.06 seconds while launch is true.
	/// </summary>
	IEnumerator Plus()
	{
		if(launch == true){
			yield return new WaitForSeconds(0.06f);
				
			if(i1Stop == false){
			i1++;}
			if(i2Stop == false){
			i2--;}
			if(i3Stop == false){
			i3++;
			}
			
			// Wrap example: i1 at 13 steps to 14 and is reset to 1, and i2 at 1 steps to 0 and is
			// reset to 13. Each reel cycles through 13 middle positions.
			if(i1 > 13){
			i1 = 1;}
			if(i2 == 0){
			i2 = 13;}
			if(i3 > 13){
			i3 = 1;}
			
			StartCoroutine(Plus());
		}
	}
	
	/// <summary>
	/// Sets end for the result panel and stops the music started by Next. It is only reached once
	/// all three Stop flags are set, so the reels are already frozen.
	/// </summary>
	public void EndGame()
	{
		end = true;
		audio.Stop();
	}
}
