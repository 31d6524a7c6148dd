/*
 * Runs a scripted boss fight framed by text: musashiText pages lead into a turn-based battle, and
 * after Musashi falls the remaining pages play as the ending. Each turn the player picks an action
 * in battleMode 1, a result screen (2 to 7) applies the boss's next attack damage, and mode 10
 * shows that attack before returning to the menu. tangerineIndex advances one entry per turn, so
 * tangerineAttacks and tangerineDamages need enough entries for their damage to bring 100 HP to
 * zero.
 */
using UnityEngine;

[System.Serializable]
public class Musashi : MonoBehaviour {

	bool playMode = true;
	bool endGame;

	public AudioClip shitennou;

	public string[] musashiText;
	int musashiHealth = 100;
	bool musashiHit;
	bool musashiBound;

	int tangerineHealth = 1000;
	int tangerineIndex;
	public string[] tangerineAttacks;
	public int[] tangerineDamages;

	public int index;
	int battleMode;

	bool soundPlay;

	public virtual void Update () {
		// soundPlay starts the theme once rather than on every frame while index stays 1.
		if (index == 1 && !soundPlay) {
			audio.clip = shitennou;
			audio.Play();
			soundPlay = true;
		}
		// The index moves on to 8 so this check does not fire again.
		if (index == 7) {
			battleMode = 1;
			index++;
		}
		// The clamp lets the exact zero test in mode 10 catch overkill. For example, 10 HP hit for
		// 25 becomes 0 instead of -15.
		if (musashiHealth < 0)
			musashiHealth = 0;
	}

	public virtual void OnGUI () {
		GUI.Box(new Rect(0, 0, 640, 25), "FE4 THREAD DATING SIM Only. 8D");
		GUI.Box(new Rect(0, 30, 640, 350), "Musashi");
		if (playMode) {
			if (battleMode == 0) {
				GUI.Label(new Rect(20, 60, 600, 380), musashiText[index]);
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next"))
					index++;
			}
			else if (battleMode == 1) {
				GUI.Label(new Rect(20, 210, 600, 380), "HP : " + musashiHealth + "/100");
				GUI.Label(new Rect(200, 210, 600, 380), "Demon King : " + tangerineHealth + "/1000");
				if (musashiBound)
					GUI.Label(new Rect(20, 230, 600, 380), "Bound");
				if (GUI.Button(new Rect(30, 120, 128, 30), "Attack")) {
					if (!musashiBound) {
						// MusashiAttackCalc also sets battleMode, but the branches below set the
						// same value.
						musashiHit = MusashiAttackCalc();
						if (musashiHit) {
							tangerineHealth -= 13;
							battleMode = 2;
						}
						else
							battleMode = 3;
					}
					else
						battleMode = 4;
				}
				if (GUI.Button(new Rect(30, 160, 128, 30), "Struggle"))
					battleMode = 5;
				if (GUI.Button(new Rect(180, 120, 128, 30), "Wait"))
					battleMode = 6;
				if (GUI.Button(new Rect(180, 160, 128, 30), "Surrender"))
					battleMode = 7;
			}
			else if (battleMode == 2) {
				GUI.Label(new Rect(20, 60, 600, 380), "Musashi deals 13 damage!");
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					// Damage is applied here, before mode 10 displays it.
					musashiHealth -= tangerineDamages[tangerineIndex];
					battleMode = 10;
				}
			}
			else if (battleMode == 3) {
				GUI.Label(new Rect(20, 60, 600, 380), "Tangerine evaded the attack!");
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					musashiHealth -= tangerineDamages[tangerineIndex];
					battleMode = 10;
				}
			}
			else if (battleMode == 4) {
				GUI.Label(new Rect(20, 60, 600, 380), "Musashi can't attack!");
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					musashiHealth -= tangerineDamages[tangerineIndex];
					battleMode = 10;
				}
			}
			else if (battleMode == 5) {
				if (!musashiBound)
					GUI.Label(new Rect(20, 60, 600, 380), "That was pointless!");
				else
					GUI.Label(new Rect(20, 60, 600, 380), "Musashi tries to shake off the juice! It won't work!");
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					musashiHealth -= tangerineDamages[tangerineIndex];
					battleMode = 10;
				}
			}
			else if (battleMode == 6) {
				GUI.Label(new Rect(20, 60, 600, 380), "Musashi waits for an opening! ...There isn't any!");
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					musashiHealth -= tangerineDamages[tangerineIndex];
					battleMode = 10;
				}
			}
			else if (battleMode == 7) {
				GUI.Label(new Rect(20, 60, 600, 380), "Tangerine: Oh! I see you were just being tsundere. Fine. I'll play with you!");
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					// Surrender jumps straight to attack 4 in the list.
					tangerineIndex = 4;
					musashiHealth -= tangerineDamages[tangerineIndex];
					battleMode = 10;
				}
			}
			else if (battleMode == 10) {
				GUI.Label(new Rect(20, 60, 600, 380), tangerineAttacks[tangerineIndex] + " Musashi takes " + tangerineDamages[tangerineIndex] + " damage!");
				// Attack 0 binds Musashi, after which Attack can no longer hit.
				if (tangerineIndex == 0)
					musashiBound = true;
				if (GUI.Button(new Rect(30, 120, 128, 30), "Next")) {
					// Only this check ends the battle; the Demon King's health is just displayed.
					if (musashiHealth == 0) {
						audio.Stop();
						index = 8;
						EndGame();
					}
					else {
						tangerineIndex++;
						battleMode = 1;
					}
				}
			}
		}
		else if (endGame) {
			GUI.Label(new Rect(20, 60, 600, 380), musashiText[index]);
			// Ending pages run from index 8 to 21, where Replay replaces Next.
			if (index == 21) {
				if (GUI.Button(new Rect(30, 170, 128, 30), "Replay"))
					Application.LoadLevel("Main");
			}
			else {
				if (GUI.Button(new Rect(30, 170, 128, 30), "Next"))
				index++;
			}
		}
	}

	public virtual bool MusashiAttackCalc () {
		// Range(0, 4) gives 0 to 3. Only 3 misses, so an attack hits three times in four.
		var choose = Random.Range(0, 4);
		if (choose > 2) {
			battleMode = 3;
			return false;
		}
		else {
			battleMode = 2;
			return true;
		}
	}

	public virtual void EndGame () {
		endGame = true;
		playMode = false;
	}

	public virtual void Main () {
	}
}
