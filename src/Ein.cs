/*
 * Runs a small guessing game drawn entirely in OnGUI. At Start the einLover names are shuffled,
 * then the player steps through them one at a time, each shown with a random line from EinLine,
 * and either confesses or rejects. EndGame switches playMode off and endGame on, so the next OnGUI
 * pass draws an ending instead of the choices. Replay reloads the "Main" scene, which is what
 * resets all state.
 */
using System;
using System.Linq;
using UnityEngine;


[System.Serializable]

public class Ein : MonoBehaviour
{

     	/// <summary>
     	/// playMode and endGame are changed together only by EndGame.
     	/// </summary>
     	private bool playMode = true;
		
		private bool endGame;
		
		public GUIStyle freohrStyle;
		
		public string[] einLover;
		
		public string einLine;
		
		private bool einEnding;
		
		/// <summary>
		/// Stays 0 until the first rejection and is then rerolled to 0..4 on each rejection; only 0
		/// gives the success ending for "Brisa".
		/// </summary>
		private int einChaineyFactor;
		
		public int index;
		
		/// <summary>
		/// 0 shows the intro and 1 shows the current candidate; nothing sets it back to 0 within a
		/// scene.
		/// </summary>
		private int battleMode;
		
		
		public virtual void Start()
		{
			RandomizeArray(einLover);
		}
	
		
		public virtual void OnGUI()
		{
			GUI.Box(new Rect(0,0,640,25), "FE4 THREAD DATING SIM Only. 8D");
			  GUI.Box( new Rect ( 0,30,640,350), "Nova");
			if(playMode == true)
			{
				if(battleMode == 0)
				{
					GUI.Label( new Rect ( 20 , 60,600 , 380), "You must confess your love for Brisa. Determine which is the real one.");
					if(GUI.Button( new Rect( 30 ,120 , 128 , 30 ), "Next"))
					{
						// Fills einLine before switching modes, because mode 1 only reads einLine
						// and does not generate it.
						EinLine(einLover[index]);
						battleMode = 1;
					}
				}
				if(battleMode == 1)
				{
					// "Kestrel" is drawn with the default label style; every other name uses
					// freohrStyle.
					if(einLover[index] == "Kestrel")
					{
						GUI.Label( new Rect ( 20 , 60,600 , 380), einLine);
					}
					else
					{
						GUI.Label( new Rect ( 20 , 60,600 , 380), einLine , freohrStyle);
					}
					if(GUI.Button( new Rect( 30 ,120 , 256 , 30 ), "I-I love you..."))
					{
						einEnding = true;
						EndGame();
						
					}
					if(GUI.Button( new Rect( 30 ,160 , 256 , 30 ), "Wait. This isn't the real Brisa..."))
					{
						// Rejecting the candidate at index 5 ends the game with einEnding still
						// false, which gives the "slip away" text.
						if(index == 5)
						{
							EndGame();
						}
						else
						{
							index++;
							einChaineyFactor = UnityEngine.Random.Range(0,5);
							EinLine(einLover[index]);
						}
					}
				}
				
			}
			else if(endGame == true)
			{
				if(einEnding == false)
				{
					GUI.Label( new Rect ( 20 , 60,600 , 380), "It seems you let your chance slip away. Be more invested next time!\n\nThe End");
				}
				else if(einEnding == true)
				{
					// Example: confessing to "Brisa" after two rejections wins only if the last
					// reroll gave 0, about one chance in five. Confessing to a first-shown "Brisa"
					// always wins, since the factor is still 0.
					if(einLover[index] == "Brisa")
					{
						if(einChaineyFactor == 0)
						{
							GUI.Label( new Rect ( 20 , 60,600 , 380), "Congratulations! You found the real Brisa! You and Brisa are now together.\n\nThe End");
						}
						else{
							GUI.Label( new Rect ( 20 , 60,600 , 380), "Oh no! This wasn't Brisa! You and Quill are now together.\n\nThe End");
						}
					}
					else{
							GUI.Label( new Rect ( 20 , 60,600 , 380), "It seems you couldn't distinguish the real Brisa from her impostors. You and " + einLover[index] + " are now together.\n\nThe End");
					}
				}
				if(GUI.Button( new Rect( 30 ,170, 128 , 30 ), "Replay"))
				{
					Application.LoadLevel("Main");
				}
			}
			
		}
		
		
		public virtual void EinLine(string name)
		{
			
			// Int Range excludes the upper bound, so randNo is 0, 1 or 2. A name that matches no
			// branch leaves einLine unchanged.
			int randNo = UnityEngine.Random.Range(0,3);
			
			if(name == "Kestrel")
			{
				if(randNo == 0)
				{
					einLine = "Hullo, Nova x3";
				}
				else if(randNo == 1)
				{
					einLine = "How are you, Nova x3";
				}
				else{
					einLine = "Hi, Nova x3";
				}
			}
			else if(name == "Marlo"){
				if(randNo == 0)
				{
					einLine = "Heya, Nova! Let's have some funsies together! =D";
				}
				else if(randNo == 1)
				{
					einLine = "*winks* I'm the real deal, Nova! =D";
				}
				else{
					einLine = "Come here, Nova! I'll give you some huggies! x3";
				}
			}
			else if(name == "Tomo Tomo")
			{
				if(randNo == 0)
				{
					einLine = "HOW ARE YOU DOING NOVA";
				}
				else if(randNo == 1)
				{
					einLine = "ATATATATATATATATATATA";
				}
				else{
					einLine = "IT'S TIME TO PARTY";
				}
			}
			else if(name == "Wren"){
				if(randNo == 0)
				{
					einLine = "Hey there, Nova. =D";
				}
				else if(randNo == 1)
				{
					einLine = "This is awkward. ;~;";
				}
				else{
					einLine = "Hee hee. I'm the silliest. x3";
				}
			}
			else if(name == "Solace"){
				if(randNo == 0)
				{
					einLine = "What am I doing here >~<";
				}
				else if(randNo == 1)
				{
					einLine = "Confuzzled yet, Nova? x3";
				}
				else{
					einLine = "This is confuzzling me... ;n;";
				}
			}
			else if(name == "Brisa")
			{
				if(randNo == 0)
				{
					einLine = "kdsubvhgtiuhowishubgvouyvheviurgvwojenvpqiaetwunhvlskj ;~;";
				}
				else if(randNo == 1)
				{
					einLine = "YOU WILL BE SMOTHERED IN CUTE SILLY HAPPY BLUENESS >=D ";
				}
				else{
					einLine = "*hides*";
				}
			}
			
		}


		/// <summary>
		/// Shuffles the array in place: each slot i swaps with a random slot from i to the end.
		/// </summary>
		public virtual void  RandomizeArray ( string[]  arr  )
		{
			for (int i = 0; i < arr.Length; i++)
			{
				Swap(arr, i, UnityEngine.Random.Range(i, arr.Length));
			}
		}

		public virtual void  Swap ( string[]  arr ,int id1 ,int id2  )
		{
			string temp = arr[id1];
			arr[id1] = arr[id2];
			arr[id2] = temp;
		}

		
		public virtual void EndGame()
		{
			endGame = true;
			playMode = false;
		}
}
