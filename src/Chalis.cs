/*
 * Plays a short turn-based battle game with Unity's immediate-mode GUI. OnGUI draws the current
 * stage and handles clicks, and Update clamps life, rotates the active fighter and ends each
 * battle. playMode selects the stage: 0 is path choice and demon fusion, 1 is a battle, 2 is the
 * fusion after a won battle, 4 is the victory ending and 5 is death. Check resolves one
 * rock-paper-scissors exchange against a random enemy move and stores the active fighter's new
 * life.
 */
using UnityEngine;

/// <summary>
/// Serializable record for a summonable demon. align is compared against "L" and "C" to decide
/// which attack buttons the demon may use.
/// </summary>
[System.Serializable]
public class Demon
{
	public string name;

	public string align;

	public int hp;

	public int str;
}

[System.Serializable]
public class Chalis : MonoBehaviour
{
	public GUIStyle center;

	public GUIStyle centerSmall;

	private int playMode;

	private bool selection;

	/// <summary>
	/// Reused as a second sub-step flag in each stage: it marks the demon pair as confirmed, the
	/// battle as started, or the fusion as done.
	/// </summary>
	private bool confirmed;

	private bool beaten;

	private bool next;

	private bool endGame;

	private bool partnerDead;

	public Demon[] List1;

	public Demon[] List2;

	private string enemy;

	private int enemyLifeMax;

	private int enemyLife;

	private int enemyStr;

	private string d1;

	private string d2;

	/// <summary>
	/// Weights of the last two demon picks. Their sum minus 2 becomes index.
	/// </summary>
	private int i1;

	private int i2;

	private int index;

	/// <summary>
	/// Count of battles won so far. At 0 the demon is read from List1, and at any other value from
	/// List2. At 2 the partner can die.
	/// </summary>
	private int battle;

	private int chalisLifeMax;

	private int chalisLife;

	private int chalisStr;

	private int partnerLifeMax;

	private int partnerLife;

	private int partnerStr;

	private string attackE;

	private string message;

	private int demonLife;

	/// <summary>
	/// Life of the fighter selected by user. Update reloads it each frame from that fighter's own
	/// field, and Check writes it back.
	/// </summary>
	private int currentPV;

	private int currentStr;

	/// <summary>
	/// Active fighter: 0 is Chalis, 1 is the partner and 2 is the demon.
	/// </summary>
	private int user;

	private int chosenPath;

	/// <summary>
	/// Enemy slot from 1 to 4. chosenPath holds the slot of the partner picked at the start.
	/// </summary>
	private int path;

	private string partner;

	public Chalis()
	{
		enemyLifeMax = -1;
		// Starting at 100 keeps the victory check in Update from firing while confirmed is set
		// during demon setup.
		enemyLife = 100;
		d1 = string.Empty;
		d2 = string.Empty;
		chalisLifeMax = 40;
		chalisLife = 40;
		chalisStr = 12;
		attackE = string.Empty;
		message = string.Empty;
	}

	public virtual void Update()
	{
		// Skips the enemy who is the chosen partner, so every run has three battles ending at path
		// 4. For example, with chosenPath 1 the enemies are 2, 3 and 4, and with chosenPath 3 they
		// are 1, 2 and 4.
		if (path != 0 && path == chosenPath)
		{
			path++;
		}
		if (playMode == 1)
		{
			if (user == 0)
			{
				currentPV = chalisLife;
				currentStr = chalisStr;
			}
			else if (user == 1)
			{
				currentPV = partnerLife;
				currentStr = partnerStr;
			}
			else if (user == 2)
			{
				currentPV = demonLife;
				currentStr = ((battle != 0) ? List2[index].str : List1[index].str);
			}
			if (enemyLife < 0)
			{
				enemyLife = 0;
			}
			if (currentPV < 0)
			{
				currentPV = 0;
			}
			// A fallen partner or demon hands over to the next fighter. If Chalis falls, the run
			// ends even when the others still have life.
			if (currentPV == 0)
			{
				if (user == 0)
				{
					playMode = 5;
				}
				else
				{
					user++;
				}
			}
			// Wraps the rotation from the demon back to Chalis.
			if (user > 2)
			{
				user = 0;
			}
		}
		// Once the enemy is defeated, the final enemy leads to the ending and any other to the
		// fusion screen. Resetting enemyLife and confirmed makes this fire only once.
		if (enemyLife == 0 && confirmed)
		{
			playMode = ((!(enemy == "The End of the World")) ? 2 : 4);
			enemyLife = 100;
			confirmed = false;
		}
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(0f, 0f, 640f, 25f), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0f, 30f, 640f, 350f), "Chalis");
		if (playMode == 0)
		{
			if (!selection)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "You are Chalis and for some reason, the world ends today.\nIt's a good opportunity to save the day and take over it though.\nFirst, choose the path you want to follow:");
				if (GUI.Button(new Rect(86f, 130f, 128f, 128f), "LAW\n\nBalcerzak\n\nHP: 35\nStr: 15"))
				{
					chosenPath = 1;
					partner = "Balcerzak";
					partnerLifeMax = 35;
					partnerLife = 35;
					partnerStr = 15;
					selection = true;
				}
				if (GUI.Button(new Rect(256f, 130f, 128f, 128f), "NEUTRAL\n\nMarthur\n\nHP: 40\nStr: 13"))
				{
					chosenPath = 3;
					partner = "Marthur";
					partnerLifeMax = 40;
					partnerLife = 40;
					partnerStr = 13;
					selection = true;
				}
				if (GUI.Button(new Rect(426f, 130f, 128f, 128f), "CHAOS\n\nFia\n\nHP: 50\nStr: 11"))
				{
					chosenPath = 2;
					partner = "Fia";
					partnerLifeMax = 50;
					partnerLife = 50;
					partnerStr = 11;
					selection = true;
				}
			}
			else
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "And now, choose 2 demons to fuse together:");
				if (!confirmed)
				{
					// Each pick shifts the previous one into d2. The check against d1 stops a
					// demon from pairing with itself, so d1 and d2 always differ.
					if (GUI.Button(new Rect(256f, 100f, 128f, 30f), "Soluna") && d1 != "Soluna")
					{
						d2 = d1;
						i2 = i1;
						d1 = "Soluna";
						i1 = 4;
					}
					if (GUI.Button(new Rect(76f, 180f, 128f, 30f), "Lux") && d1 != "Lux")
					{
						d2 = d1;
						i2 = i1;
						d1 = "Lux";
						i1 = 1;
					}
					if (GUI.Button(new Rect(436f, 180f, 128f, 30f), "Roxas") && d1 != "Roxas")
					{
						d2 = d1;
						i2 = i1;
						d1 = "Roxas";
						i1 = 1;
					}
					if (GUI.Button(new Rect(156f, 300f, 128f, 30f), "Sask") && d1 != "Sask")
					{
						d2 = d1;
						i2 = i1;
						d1 = "Sask";
						i1 = 2;
					}
					if (GUI.Button(new Rect(356f, 300f, 128f, 30f), "Ein") && d1 != "Ein")
					{
						d2 = d1;
						i2 = i1;
						d1 = "Ein";
						i1 = 3;
					}
					if (d1 != string.Empty || d2 != string.Empty)
					{
						GUI.Label(new Rect(20f, 160f, 600f, 380f), d1 + "\nX\n" + d2, center);
					}
					if (d1 != string.Empty && d2 != string.Empty && GUI.Button(new Rect(256f, 230f, 128f, 30f), "Confirm"))
					{
						// With these weights, index runs from 0 (Lux with Roxas) to 5 (Soluna with
						// Ein). For example, Lux with Sask gives 1 + 2 - 2 = 1, so List1 must hold
						// at least six entries.
						index = i1 + i2 - 2;
						demonLife = List1[index].hp;
						confirmed = true;
					}
				}
				else
				{
					GUI.Label(new Rect(20f, 150f, 600f, 380f), "You summoned :\n\n" + List1[index].name + "\n(Align: " + List1[index].align + ", Life: " + List1[index].hp + ", Str: " + List1[index].str + ")", center);
					if (GUI.Button(new Rect(256f, 230f, 128f, 30f), "Next"))
					{
						playMode = 1;
						selection = false;
						confirmed = false;
					}
				}
			}
		}
		else if (playMode == 1)
		{
			if (!selection && battle == 0)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "You're all set now.\n\nLet's survive.");
				if (GUI.Button(new Rect(30f, 120f, 128f, 30f), "Next"))
				{
					selection = true;
					path++;
				}
			}
			else if (!confirmed)
			{
				// This runs on every GUI pass until Next is clicked, resetting the enemy's stats
				// to those of the current path.
				if (path == 1)
				{
					GUI.Label(new Rect(20f, 60f, 600f, 380f), "Balcerzak has appeared.");
					enemy = "Balcerzak";
					enemyLifeMax = 65;
					enemyLife = 65;
					enemyStr = 15;
				}
				else if (path == 2)
				{
					GUI.Label(new Rect(20f, 60f, 600f, 380f), "Fia has appeared.");
					enemy = "Fia";
					enemyLifeMax = 75;
					enemyLife = 75;
					enemyStr = 11;
				}
				else if (path == 3)
				{
					GUI.Label(new Rect(20f, 60f, 600f, 380f), "Marthur has appeared.");
					enemy = "Marthur";
					enemyLifeMax = 70;
					enemyLife = 70;
					enemyStr = 13;
				}
				else if (path == 4)
				{
					GUI.Label(new Rect(20f, 60f, 600f, 380f), "The End of the World has appeared.");
					enemy = "The End of the World";
					enemyLifeMax = 100;
					enemyLife = 100;
					enemyStr = 13;
				}
				if (GUI.Button(new Rect(30f, 120f, 128f, 30f), "Next"))
				{
					// Each battle starts with all three fighters at full life and Chalis active.
					confirmed = true;
					user = 0;
					chalisLife = chalisLifeMax;
					partnerLife = partnerLifeMax;
					demonLife = ((battle != 0) ? List2[index].hp : List1[index].hp);
					currentPV = chalisLifeMax;
					currentStr = chalisStr;
				}
			}
			else if (confirmed)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), enemy + ": " + enemyLife, center);
				// Shows the enemy's last move as a button; clicking it does nothing.
				if (message != string.Empty && GUI.Button(new Rect(256f, 90f, 128f, 30f), attackE))
				{
				}
				if (battle == 0)
				{
					// While the demon is active, only the move matching its align is offered
					// beside NEUTRAL. Chalis and the partner get all three moves.
					if (user != 2 || List1[index].align == "L")
					{
						if (GUI.Button(new Rect(86f, 160f, 128f, 30f), "LAW"))
						{
							Check("LAW");
						}
					}
					if (user != 2 || List1[index].align == "C")
					{
						if (GUI.Button(new Rect(426f, 160f, 128f, 30f), "CHAOS"))
						{
							Check("CHAOS");
						}
					}
				}
				else
				{
					if (user != 2 || List2[index].align == "L")
					{
						if (GUI.Button(new Rect(86f, 160f, 128f, 30f), "LAW"))
						{
							Check("LAW");
						}
					}
					if (user != 2 || List2[index].align == "C")
					{
						if (GUI.Button(new Rect(426f, 160f, 128f, 30f), "CHAOS"))
						{
							Check("CHAOS");
						}
					}
				}
				if (GUI.Button(new Rect(256f, 160f, 128f, 30f), "NEUTRAL"))
				{
					Check("NEUTRAL");
				}
				GUI.Label(new Rect(20f, 130f, 600f, 380f), message, center);
				if (user == 0)
				{
					GUI.Label(new Rect(20f, 200f, 600f, 380f), "Chalis\nLife: " + currentPV + "/ Str: " + chalisStr, center);
				}
				else if (user == 1)
				{
					GUI.Label(new Rect(20f, 200f, 600f, 380f), partner + "\nLife: " + currentPV + "/ Str: " + partnerStr, center);
				}
				else if (user == 2)
				{
					if (battle == 0)
					{
						GUI.Label(new Rect(20f, 200f, 600f, 380f), List1[index].name + "\nLife: " + currentPV + "/ Str: " + List1[index].str, center);
					}
					else
					{
						GUI.Label(new Rect(20f, 200f, 600f, 380f), List2[index].name + "\nLife: " + currentPV + "/ Str: " + List2[index].str, center);
					}
				}
				// Stores the live value in the active fighter's field before advancing. If the
				// next fighter has no life left, Update skips it, and a user of 3 wraps to 0.
				if ((partnerLife > 0 || demonLife > 0) && GUI.Button(new Rect(256f, 240f, 128f, 30f), "Switch"))
				{
					if (user == 0)
					{
						chalisLife = currentPV;
					}
					else if (user == 1)
					{
						partnerLife = currentPV;
					}
					else if (user == 2)
					{
						demonLife = currentPV;
					}
					user++;
				}
				// partnerDead is set only in the third battle, and it changes the ending text.
				if (partnerLife <= 0)
				{
					if (battle == 2)
					{
						GUI.Label(new Rect(20f, 280f, 600f, 380f), partner + " has died.", centerSmall);
						partnerDead = true;
					}
					else
					{
						GUI.Label(new Rect(20f, 280f, 600f, 380f), partner + " has retreated.", centerSmall);
					}
				}
				if (demonLife <= 0)
				{
					if (battle == 0)
					{
						GUI.Label(new Rect(20f, 300f, 600f, 380f), List1[index].name + " has retreated.", centerSmall);
					}
					else
					{
						GUI.Label(new Rect(20f, 300f, 600f, 380f), List2[index].name + " has retreated.", centerSmall);
					}
				}
				GUI.Label(new Rect(20f, 340f, 600f, 380f), "(NEUTRAL > LAW > CHAOS > NEUTRAL)", centerSmall);
			}
		}
		else if (playMode == 2)
		{
			if (!confirmed)
			{
				if (battle == 0)
				{
					GUI.Label(new Rect(20f, 60f, 600f, 380f), "You defeated " + enemy + ". " + enemy + " will now be fused with " + List1[index].name + ".");
					GUI.Label(new Rect(20f, 160f, 600f, 380f), enemy + "\nX\n" + List1[index].name, center);
				}
				else
				{
					GUI.Label(new Rect(20f, 60f, 600f, 380f), "You defeated " + enemy + ". " + enemy + " will now be fused with " + List2[index].name + ".");
					GUI.Label(new Rect(20f, 160f, 600f, 380f), enemy + "\nX\n" + List2[index].name, center);
				}
				if (GUI.Button(new Rect(256f, 230f, 128f, 30f), "Proceed"))
				{
					// Worked example: Lux with Sask gives index 1, and a first win on path 2 turns
					// it into 1 - 1 + 3 = 3. A later win on path 3 adds 5 with no decrement. Path
					// 4 never reaches this screen.
					if (battle == 0)
					{
						index--;
					}
					if (path == 1)
					{
						index++;
					}
					else if (path == 2)
					{
						index += 3;
					}
					else if (path == 3)
					{
						index += 5;
					}
					demonLife = List2[index].hp;
					confirmed = true;
				}
			}
			else if (confirmed)
			{
				GUI.Label(new Rect(20f, 150f, 600f, 380f), "You summoned :\n\n" + List2[index].name + "\n(Align: " + List2[index].align + ", Life: " + List2[index].hp + ", Str: " + List2[index].str + ")", center);
				if (GUI.Button(new Rect(256f, 230f, 128f, 30f), "Next"))
				{
					playMode = 1;
					battle++;
					// If this lands on chosenPath, Update bumps it once more before the next enemy
					// is shown.
					path++;
					attackE = string.Empty;
					message = string.Empty;
					selection = false;
					confirmed = false;
				}
			}
		}
		else if (playMode == 4)
		{
			if (chosenPath == 1)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Congratulations! You stopped The End of the World and restored order to it. It will probably a boring place now though.");
			}
			else if (chosenPath == 3)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Congratulations! You stopped The End of the World and became its rightful ruler. However, you soon realised that you were too lazy to do anything about it.");
			}
			if (chosenPath == 2)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Congratulations! You stopped The End of the World and took over it, renaming yaoiland in the process. It's not a good place to be.");
			}
			if (!partnerDead)
			{
				GUI.Label(new Rect(20f, 110f, 600f, 380f), "Whatever happened with you and " + partner + " afterwards, is a secret. \n\nThe End");
			}
			else
			{
				GUI.Label(new Rect(20f, 110f, 600f, 380f), "The End");
			}
			if (GUI.Button(new Rect(30f, 170f, 128f, 30f), "Replay"))
			{
				Application.LoadLevel("Main");
			}
		}
		else if (playMode == 5)
		{
			GUI.Label(new Rect(20f, 60f, 600f, 380f), "You have died.\n\nTheEnd");
			if (GUI.Button(new Rect(30f, 170f, 128f, 30f), "Replay"))
			{
				Application.LoadLevel("Main");
			}
		}
	}

	public virtual void EndGame()
	{
		endGame = true;
	}

	public virtual void Check(string attack)
	{
		// The integer Random.Range excludes the upper bound, so the enemy picks 0, 1 or 2 with
		// equal chance.
		int num = Random.Range(0, 3);
		attackE = ((num == 0) ? "NEUTRAL" : ((num != 1) ? "CHAOS" : "LAW"));
		if (attack == attackE)
		{
			// A draw costs both sides half their strength, using integer division. For example,
			// with currentStr 13 and enemyStr 15, the enemy loses 6 and the fighter loses 7.
			enemyLife -= currentStr / 2;
			currentPV -= enemyStr / 2;
			message = "Draw";
		}
		else
		{
			// NEUTRAL beats LAW, LAW beats CHAOS and CHAOS beats NEUTRAL. A win costs the enemy
			// the fighter's full strength, and a loss costs the fighter the enemy's. Life can go
			// negative here, and Update treats it as 0.
			if (attack == "NEUTRAL")
			{
				if (attackE == "CHAOS")
				{
					currentPV -= enemyStr;
					message = "Lose";
				}
				else if (attackE == "LAW")
				{
					enemyLife -= currentStr;
					message = "Win";
				}
			}
			else if (attack == "LAW")
			{
				if (attackE == "CHAOS")
				{
					enemyLife -= currentStr;
					message = "Win";
				}
				else if (attackE == "NEUTRAL")
				{
					currentPV -= enemyStr;
					message = "Lose";
				}
			}
			else if (attack == "CHAOS")
			{
				if (attackE == "NEUTRAL")
				{
					enemyLife -= currentStr;
					message = "Win";
				}
				else if (attackE == "LAW")
				{
					currentPV -= enemyStr;
					message = "Lose";
				}
			}
		}
		// Writing back keeps the next reload in Update from discarding this result.
		if (user == 0)
		{
			chalisLife = currentPV;
		}
		else if (user == 1)
		{
			partnerLife = currentPV;
		}
		else if (user == 2)
		{
			demonLife = currentPV;
		}
	}
}
