/*
 * Runs a one-screen random pick game with Unity's immediate-mode GUI: Start rolls a name, then the
 * player can accept it, roll again or give up, and an ending screen follows. PilotCalc sets
 * choice, which moves the screen from the start prompt to the offer. EndGame clears playMode,
 * which makes OnGUI show the ending, where Replay reloads the Main scene.
 */
using UnityEngine;

[System.Serializable]
public class ArWingPilot : MonoBehaviour
{
	private bool playMode;

	private bool choice;

	private bool endGame;

	private string lover;

	public ArWingPilot()
	{
		playMode = true;
		lover = string.Empty;
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(0f, 0f, 640f, 25f), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0f, 30f, 640f, 350f), "Ar-Wing Pilot");
		if (playMode)
		{
			if (!choice)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Your luck will now determine who you are going to date :");
				if (GUI.Button(new Rect(30f, 90f, 128f, 30f), "Start"))
				{
					lover = PilotCalc();
				}
			}
			else if (choice)
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), lover + " just confessed to you!");
				if (GUI.Button(new Rect(30f, 90f, 128f, 30f), "Accept"))
				{
					EndGame();
				}
				if (GUI.Button(new Rect(30f, 130f, 128f, 30f), "Retry"))
				{
					lover = PilotCalc();
				}
				if (GUI.Button(new Rect(30f, 170f, 128f, 30f), "Give up"))
				{
					lover = "nobody";
					EndGame();
				}
			}
		}
		else if (endGame)
		{
			if (lover == "gIO" || lover == "Kintenbo")
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Congratulations! You and " + lover + " are now together. What the hell were you thinking!\n\nThe End");
			}
			else if (lover == "nobody")
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Congratulations! Things are probably better this way!\n\nThe End");
			}
			else
			{
				GUI.Label(new Rect(20f, 60f, 600f, 380f), "Congratulations! You and " + lover + " are now together.\n\nThe End");
			}
			if (GUI.Button(new Rect(30f, 170f, 128f, 30f), "Replay"))
			{
				Application.LoadLevel("Main");
			}
		}
	}

	public virtual string PilotCalc()
	{
		// Averaging two uniform rolls from 0 to 1000 with integer division gives 0 to 1000,
		// clustered near 500. For example, rolls of 700 and 301 give 1001 / 2 = 500.
		int num = (Random.Range(0, 1001) + Random.Range(0, 1001)) / 2;
		// Each step tests an upper bound from 900 down to 0. The values 101 to 900 fall into
		// 100-wide bands, and anything above 900 takes the outermost result. The values 0 to 4
		// each have their own result, and they are rare because the two rolls must sum to 9 or
		// less. A value of 500 fails the 400 test and takes that branch's result.
		string result = ((num <= 900) ? ((num <= 800) ? ((num <= 700) ? ((num <= 600) ? ((num <= 500) ? ((num <= 400) ? ((num <= 300) ? ((num <= 200) ? ((num <= 100) ? ((num <= 4) ? ((num <= 3) ? ((num <= 2) ? ((num <= 1) ? ((num <= 0) ? "Fia" : "Freohr Datia") : "Soluna") : "Hatari") : "6669") : "Musashi") : "Dio") : "Kintenbo") : "TheEnd") : "Sirius") : "gIO") : "Lux Aeterna") : "Ninji") : "Marthur") : "Pride");
		choice = true;
		return result;
	}

	public virtual void EndGame()
	{
		endGame = true;
		playMode = false;
	}
}
