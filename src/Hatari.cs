/*
 * Runs a reaction-timing minigame. After a random wait, a kick window opens, and the player must
 * press KICK before that fight's time limit runs out. OnGUI drives a battleMode state machine: 0
 * is the intro, 1 the fight, 2 a victory and 3 an early-kick warning. The HatariStart coroutine
 * opens each window, and Update ends the game when an open window expires. An early kick adds a
 * penalty, and three penalties or a missed window end the run, while winning the fight at index 10
 * gives the good ending.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Hatari : MonoBehaviour {

	public GUIStyle reiStyle;
	public GameObject sfx;

	bool playMode = true;
	bool endGame;

	public AudioClip hatariStart;
	public AudioClip hatariLaunch;
	public AudioClip hatariKick;
	public AudioClip hatariWrong;
	public AudioClip hatariGameOver;

	public string[] hatariDemonList;
	/// <summary>
	/// Time limit in seconds for each fight, read at the current index. Like hatariDemonList, it
	/// needs entries for indices 0 through 10.
	/// </summary>
	public float[] hatariTimeList;
	/// <summary>
	/// Time.time when the current kick window opened.
	/// </summary>
	public float hatariTime;
	public int hatariPenalty;
	bool hatariCanAttack;
	bool hatariOver;
	bool hatariTrueEnd;

	public int index;
	int battleMode;

	public virtual void Update () {
		// Example: a window opened at 20.0 with a limit of 1.5 expires on the first frame after
		// 21.5. hatariOver stops this from firing again on later frames.
		if (hatariCanAttack && Time.time - hatariTime > hatariTimeList[index] && !hatariOver) {
			sfx.audio.clip = hatariGameOver;
			sfx.audio.Play();
			StopCoroutine("HatariStart");
			EndGame();
			hatariOver = true;
		}
	}

	public virtual void OnGUI () {
		GUI.Box(new Rect(0, 0, 640, 25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0, 30, 640, 350), "Hatari");
		if (playMode) {
			if (hatariPenalty == 1)
				GUI.Label(new Rect(256, 160, 128, 30), "X", reiStyle);
			else if (hatariPenalty == 2)
				GUI.Label(new Rect(256, 160, 128, 30), "XX", reiStyle);
			else if (hatariPenalty == 3)
				GUI.Label(new Rect(256, 160, 128, 30), "XXX", reiStyle);
			if (battleMode == 0) {
				GUI.Label(new Rect(20, 60, 600, 380), "What a horrible night to have a curse.\n\nYou are Hatari, the Demon Kicker. Use your kicks to beat the demons when you see an opening!");
				if (GUI.Button(new Rect(256, 120, 128, 30), "Start")) {
					battleMode++;
					StartCoroutine("HatariStart");
				}
			}
			else if (battleMode == 1) {
				GUI.Label(new Rect(87, 125, 256, 30), "Hatari, the Demon Kicker");
				GUI.Label(new Rect(405, 125, 256, 30), hatariDemonList[index]);
				if (!hatariCanAttack) {
					GUI.Label(new Rect(20, 80, 600, 380), "Wait...", reiStyle);
					if (GUI.Button(new Rect(256, 120, 128, 30), "kick!")) {
						// An early kick cancels the pending wait, so no window opens for this
						// attempt. Go back in mode 3 restarts the wait.
						hatariCanAttack = false;
						StopCoroutine("HatariStart");
						hatariPenalty++;
						if (hatariPenalty == 3) {
							sfx.audio.clip = hatariGameOver;
							sfx.audio.Play();
							EndGame();
						}
						else
							battleMode = 3;
					}
				}
				else if (hatariCanAttack) {
					GUI.Label(new Rect(20, 80, 600, 380), "NOW!", reiStyle);
					if (GUI.Button(new Rect(256, 120, 128, 30), "KICK!")) {
						sfx.audio.clip = hatariKick;
						sfx.audio.Play();
						StopCoroutine("HatariStart");
						hatariCanAttack = false;
						battleMode = 2;
					}
				}
			}
			else if (battleMode == 2) {
				GUI.Label(new Rect(20, 60, 600, 380), "You have defeated " + hatariDemonList[index] + "!");
				// Index 10 is the last fight. Earlier wins lead to the next opponent, and the last
				// one leads to the good ending.
				if (index != 10)
				if (GUI.Button(new Rect(256, 120, 128, 30), "To the next fight")) {
					index++;
					battleMode = 1;
					StartCoroutine("HatariStart");
				}
				if (index == 10)
				if (GUI.Button(new Rect(256, 120, 128, 30), "Next")) {
					hatariTrueEnd = true;
					EndGame();
				}
			}
			else if (battleMode == 3) {
				GUI.Label(new Rect(20, 60, 600, 380), "Too early!");
				if (GUI.Button(new Rect(256, 120, 128, 30), "Go back")) {
					battleMode = 1;
					StartCoroutine("HatariStart");
				}
			}
		}
		else if (endGame) {
			// The ending text depends on the cause: three penalties first, then an expired window,
			// otherwise the full clear.
			if (hatariPenalty == 3)
				GUI.Label(new Rect(20, 60, 600, 380), "Sadly, you don't have any strength left. " + hatariDemonList[index] + " proceeded to do demonic things with you.\n\nThe End");
			else if (!hatariTrueEnd)
				GUI.Label(new Rect(20, 60, 600, 380), "Sadly, " + hatariDemonList[index] + " fatally wounded you and proceeded to do demonic things with you.\n\nThe End");
			else
				GUI.Label(new Rect(20, 60, 600, 380), "Congratulations! You vanquished all the demons and escaped the FE4 THREAD safely.\n\nThe End");
			if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
				Application.LoadLevel("Main");
		}
	}

	public virtual IEnumerator HatariStart () {
		// Integer Random.Range excludes its upper bound, so the wait is 3, 4 or 5 whole seconds.
		var delay = Random.Range(3, 6);
		sfx.audio.clip = hatariStart;
		sfx.audio.Play();
		yield return new WaitForSeconds(delay);
		// Checked again after the wait, so the window only opens if the fight screen is still
		// active.
		if (battleMode == 1) {
			hatariTime = Time.time;
			hatariCanAttack = true;
			sfx.audio.clip = hatariLaunch;
			sfx.audio.Play();
		}
	}

	public virtual void EndGame () {
		endGame = true;
		playMode = false;
	}

	public virtual void Main () {
	}
}
