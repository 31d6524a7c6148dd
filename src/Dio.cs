/*
 * Runs a timed charge-and-click game. A meter grows by one mark per frame, and clicking it starts
 * DioCheck, which turns the charge into damage on the current target. The game moves to the next
 * target when that target's HP is full, and Update ends the game 60 seconds after Next.
 */
using UnityEngine;

[System.Serializable]
public class Dio : MonoBehaviour
{
	public GUIStyle reiStyle;

	private bool playMode;

	private bool endGame;

	public string[] dioList;

	public int[] dioHP;

	private int dioI;

	private int dioDamage;

	private string dioString;

	private bool dioActive;

	private float dioTime;

	private bool dioWin;

	public int index;

	private int battleMode;

	public Dio()
	{
		playMode = true;
		dioActive = true;
	}

	public virtual void Update()
	{
		if (battleMode == 1 && dioActive)
		{
			// The meter grows per frame and empties after passing 50, so a click sees at most 50
			// marks.
			dioI++;
			dioString = dioString + "I";
			if (dioI > 50)
			{
				dioI = 0;
				dioString = string.Empty;
			}
		}
		if (battleMode == 1 && !(Time.time - dioTime <= 60f))
		{
			EndGame();
		}
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(0f, 0f, 640f, 25f), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0f, 30f, 640f, 350f), "Dio");
		if (playMode)
		{
			if (battleMode == 0)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "You are Dio. Inject cocaine into as many people as possible.");
				if (GUI.Button(new Rect(30f, 90f, 128f, 30f), "Next"))
				{
					dioTime = Time.time;
					battleMode++;
				}
			}
			else if (battleMode == 1)
			{
				GUI.Label(new Rect(20f, 140f, 600f, 380f), dioList[index] + " - " + dioDamage + "/" + dioHP[index], reiStyle);
				if (GUI.Button(new Rect(239f, 90f, 162f, 30f), dioString) && dioActive)
				{
					StartCoroutine(DioCheck());
				}
			}
		}
		else if (endGame)
		{
			if (dioWin)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Congratulations! You drugged everyone! God knows what will happen to them...\n\nThe End");
			}
			else if (index == 0)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Nothing to see here...\n\nThe End");
			}
			else
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Oh no! The moderators are here! You must escape and leave your " + index + " poor victim(s) there!\n\nThe End");
			}
			if (GUI.Button(new Rect(30f, 170f, 128f, 30f), "Replay"))
			{
				Application.LoadLevel("Main");
			}
		}
	}

	public virtual System.Collections.IEnumerator DioCheck()
	{
		dioActive = false;
		// Each mark is worth 2. For example, a charge of 30 adds 60, and against a target with 50
		// HP the damage is clamped to 50.
		dioDamage += dioI * 2;
		if (dioDamage > dioHP[index])
		{
			dioDamage = dioHP[index];
		}
		// Index 19 is the last target, so dioList and dioHP need at least twenty entries.
		if (index == 19 && dioDamage == dioHP[index])
		{
			EndGame();
			dioWin = true;
		}
		// dioActive stays false during the pause, so clicks and meter growth are ignored until the
		// reset below.
		yield return new WaitForSeconds(0.32f);
		if (dioDamage == dioHP[index])
		{
			index++;
			dioDamage = 0;
		}
		dioI = 0;
		dioString = string.Empty;
		dioActive = true;
	}

	public virtual void EndGame()
	{
		endGame = true;
		playMode = false;
	}
}
