/*
 * Shows a two-button choice in which the Tangerine button dodges the pointer. Each button carries
 * the other's label as its tooltip, so hovering Tangerine makes GUI.tooltip read "Homework" and
 * flips roxasChoice, which swaps the two buttons' positions. Clicking either button ends the game
 * with the same closing text.
 */
using UnityEngine;
[System.Serializable]
public class Roxas : MonoBehaviour
{
	public string roxasHover;
	
	private bool playMode = true;
	private bool endGame;
	private int roxasChoice;
	
	void OnGUI()
	{
		//Dimensions
		GUI.Box(new Rect(0,0,640,25),"FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0,30,640,350),"Roxas");

			if(playMode==true){
			GUI.Label(new Rect(20,60,600,380),"What do you want to do?");
				if(roxasChoice == 0){
					if(GUI.Button(new Rect(30,120,128,30),new GUIContent("Tangerine", "Homework"))){
					EndGame();
					}
					if(GUI.Button(new Rect(180,120,128,30),new GUIContent("Homework", "Tangerine"))){
					EndGame();
					}
				}
				else if(roxasChoice == 1){
					if(GUI.Button(new Rect(30,120,128,30),new GUIContent("Homework", "Tangerine"))){
					EndGame();
					}
					if(GUI.Button(new Rect(180,120,128,30),new GUIContent("Tangerine", "Homework"))){
					EndGame();
					}
				}

				// Read after both buttons are drawn, so it reflects the control under the pointer.
				// The flip repeats on each OnGUI pass while the pointer rests there.
				roxasHover = GUI.tooltip;
				
				if(roxasHover == "Homework"){
					roxasChoice++;	
					// Keeps roxasChoice toggling between 0 and 1.
					if(roxasChoice == 2){
						roxasChoice = 0;
					}
				}
				
			}
			
			else if(endGame==true){
			GUI.Label(new Rect(20,60,600,380),"It's more important.\n\nThe End");
				if(GUI.Button(new Rect(30,170,128,30),"Replay")){
				
				Application.LoadLevel("Main");
				
				}
			}
	}
	
	public void EndGame()
	{
		endGame = true;
		playMode = false;
	}
}
