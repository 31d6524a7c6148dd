/*
 * Plays six minigame scenes through Play: Dio, Fia, Hatari, Soluna, Ninji and Rei Rei. Presses are
 * timed on the engine's virtual clock, which runs 60 frames a second. Most tests let frames pass
 * until a label or some text appears, using Until, PressWhen or a loop over Frame, and then press.
 * Where luck matters it is fixed by queued draws or by a pick such as FiaTurns. DioRound, FiaRound
 * and HatariFights each play a whole round from its first button and return the same Play for
 * further checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MinigameTests
{
	internal static (int damage, int life) DioTarget(Play play)
	{
		// Reads the first " - N/M" on screen as damage and life. If the screen shows none,
		// int.Parse gets an empty string and throws.
		Match target = Regex.Match(play.Screen, @" - (\d+)/(\d+)");
		return (int.Parse(target.Groups[1].Value), int.Parse(target.Groups[2].Value));
	}

	/// <summary>Plays a round from Next: each press waits for the charge that finishes the target.</summary>
	internal static Play DioRound(Play play)
	{
		// A press is made only when the target is not yet finished and twice the bar length plus
		// one covers what remains, so each press finishes a target. Otherwise a frame passes. The
		// 70-second limit on the clock stops the loop if no ending shows.
		play.Click("Next");
		while (!play.Screen.Contains("The End") && play.Engine.Now < 70)
		{
			(int damage, int life) = DioTarget(play);
			if (damage < life && (play.Label(1).Length + 1) * 2 >= life - damage)
				play.Press(1);
			else
				play.Frame();
		}
		return play;
	}

	[Fact]
	public void DioDrugsAllTwentyWithinTheRound()
	{
		Play play = DioRound(new Play("Dio"));

		Assert.Contains("You drugged everyone!", play.Screen);
		Assert.True(play.Engine.Now < 60);
	}

	[Fact]
	public void DioPressDealsTwiceTheChargeCappedAtTheLifeThenMovesOn()
	{
		Play play = new Play("Dio").Click("Next");
		while (play.Label(1).Length < 10)
			play.Frame();

		// A bar of 10 deals 22, that is (10 + 1) × 2, matching the + 1 used in DioRound.
		play.Press(1).Wait(0.4);
		Assert.Contains("Alder - 22/60", play.Screen);

		while (play.Label(1).Length < 25)
			play.Frame();
		// A bar of 25 would add 52 to the 22 already dealt, but damage stops at the life of 60.
		// Birch then comes up at 0/40.
		play.Press(1);
		Assert.Contains("Alder - 60/60", play.Screen);
		play.Wait(0.32);
		Assert.Contains("Birch - 0/40", play.Screen);
	}

	[Fact]
	public void DioBarEmptiesAfterFiftyOne()
	{
		Play play = new Play("Dio").Click("Next");
		while (play.Label(1).Length < 50)
			play.Frame();

		// The frame after the bar reaches 50 shows an empty label.
		Assert.Equal("", play.Frame().Label(1));
	}

	[Fact]
	public void DioRoundEndsAfterSixtySecondsCountingVictims()
	{
		Assert.Contains("Nothing to see here...", new Play("Dio").Click("Next").Wait(60).Screen);

		Play play = new Play("Dio").Click("Next");
		while (play.Label(1).Length < 30)
			play.Frame();
		// A bar of 30 deals 62, enough for Alder's 60 in one press, so the round ends with one
		// victim.
		play.Press(1).Wait(0.4);
		Assert.Contains("Birch - 0/40", play.Screen);
		play.Wait(60);
		Assert.Contains("leave your 1 poor victim(s) there!", play.Screen);
	}

	private static readonly string[] FiaLovers = { "Corvo", "Pellan", "Tesk", "Ombrel", "Vandy", "Quillo", "Rookby", "Dunmore", "Faylen" };

	/// <summary>Luck where every cell shows a face each cycle after the shortest delay, the faces taking turns among the lovers.</summary>
	internal static Func<int, int, int> FiaTurns()
	{
		int face = 0;
		// Draws over 0 to 10 cycle through 1 to 9: the first gives 1, the ninth 9, the tenth 1
		// again. Every other draw takes its minimum. The counter lives in the closure, so each
		// call to FiaTurns starts over.
		return (min, max) => max == 10 && min == 0 ? face++ % 9 + 1 : min;
	}

	/// <summary>From Next, clicks every lover's face as it comes until the round ends; the ending lists those clicked eight times, in the order given.</summary>
	internal static string FiaRound(Play play, string[] lovers)
	{
		play.Click("Next");
		double start = play.Engine.Now;
		Dictionary<string, int> clicks = lovers.ToDictionary(name => name, name => 0);
		while (play.Engine.Now - start < 59)
		{
			// Only lovers' faces are clicked. Each click is counted before it is made, and Click
			// fails the test if the button has gone.
			string face = play.Buttons.FirstOrDefault(clicks.ContainsKey);
			if (face == null)
				play.Frame();
			else
			{
				clicks[face]++;
				play.Click(face);
			}
		}
		// Two more seconds let the round end. The expected ending keeps the given order of lovers
		// and puts four spaces after each name.
		play.Wait(2);
		string[] counted = lovers.Where(name => clicks[name] >= 8).ToArray();
		Assert.NotEmpty(counted);
		return "You now have " + counted.Length + " lover(s):\n" + string.Concat(counted.Select(name => name + "    "));
	}

	[Fact]
	public void FiaListsEachLoverClickedEightTimes()
	{
		Play play = new Play("Fia", FiaTurns());

		Assert.Contains(FiaRound(play, FiaLovers), play.Screen);
	}

	[Fact]
	public void FiaCountsALoverFromEightClicks()
	{
		Play play = new Play("Fia", FiaTurns()).Click("Next");
		int corvo = 0, pellan = 0;
		// Corvo gets eight clicks and Pellan seven, so only Corvo is listed.
		while (corvo < 8 || pellan < 7)
		{
			if (corvo < 8 && play.Has("Corvo"))
			{
				play.Click("Corvo");
				corvo++;
			}
			else if (pellan < 7 && play.Has("Pellan"))
			{
				play.Click("Pellan");
				pellan++;
			}
			else
				play.Frame();
		}

		play.Until("The End", 60);
		Assert.Contains("You now have 1 lover(s):\nCorvo    \n", play.Screen);
		Assert.Contains("didn't distribute enough wubs", new Play("Fia").Click("Next").Wait(60).Screen);
	}

	[Fact]
	public void FiaBraxRuinsYouForever()
	{
		Play play = new Play("Fia", (min, max) => min).Click("Next").Until("Brax");

		Assert.Contains("ruined forever", play.Click("Brax").Screen);
	}

	/// <summary>From Start, kicks at each NOW! through all eleven fights.</summary>
	internal static Play HatariFights(Play play)
	{
		play.Click("Start");
		// Ten fights end with To the next fight; the eleventh, against Demon Lord, ends with Next
		// instead. Until waits up to ten seconds for each NOW!.
		for (int fight = 0; fight < 10; fight++)
			play.Until("NOW!").Click("KICK!").Click("To the next fight");
		play.Until("Demon Lord").Until("NOW!").Click("KICK!");
		Assert.Contains("You have defeated Demon Lord!", play.Screen);
		return play.Click("Next");
	}

	[Fact]
	public void HatariKicksAllElevenDemons()
	{
		Play play = HatariFights(new Play("Main").Click("Hatari"));

		Assert.Contains("You vanquished all the demons", play.Screen);
		Assert.Contains("(sound: hatariKick)", play.Output.ToString());
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void HatariThirdEarlyKickEndsTheGame()
	{
		// The lowercase kick! is the button shown before NOW!. The third early kick ends the game.
		Play play = new Play("Hatari").Click("Start").Click("kick!");
		Assert.Contains("Too early!", play.Screen);
		Assert.Contains("\nX\n", play.Screen);

		play.Click("Go back").Click("kick!").Click("Go back").Click("kick!");

		Assert.Contains("you don't have any strength left. Imp proceeded", play.Screen);
	}

	[Fact]
	public void HatariMissedWindowIsFatal()
	{
		// With the single queued draw of 3, NOW! still shows 2.9 seconds later; 0.2 seconds after
		// that, the missed chance is fatal.
		Play play = new Play("Hatari", 3).Click("Start").Until("NOW!").Wait(2.9);
		Assert.Contains("NOW!", play.Screen);

		play.Wait(0.2);

		Assert.Contains("Sadly, Imp fatally wounded you", play.Screen);
	}

	private static Play Appeal(Play play, string number, string skill)
	{
		// Presses button 1 when it newly shows the number and button 2 when it newly shows the
		// skill, then lets 1.2 seconds pass for the result.
		return play.PressWhen(1, number).PressWhen(2, skill).Wait(1.2);
	}

	[Fact]
	public void SolunaReachesSeventyAndWins()
	{
		Play play = new Play("Main").Click("Soluna").Click("Next");
		Appeal(play, "20", "X2");
		Assert.Contains("Appeal : 40", play.Screen);

		Appeal(play, "20", "X2");

		Assert.Contains("You are the new Quilla!", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void SolunaCheckAppliesTheSkillAndClampsAtZero()
	{
		Play play = new Play("Soluna").Click("Next");

		// Starting from 0: Minus 5 clamps to 0, Plus 5 gives 5, X2 on 10 adds 20 for 25, and Minus
		// 2 leaves 23.
		Assert.Contains("Appeal : 0", Appeal(play, "5", "Minus").Screen);
		Assert.Contains("Appeal : 5", Appeal(play, "5", "Plus").Screen);
		Assert.Contains("Appeal : 25", Appeal(play, "10", "X2").Screen);
		Assert.Contains("Appeal : 23", Appeal(play, "2", "Minus").Screen);
	}

	[Fact]
	public void SolunaBrixEndsCountingTheNamesReached()
	{
		Play play = new Play("Soluna").Click("Next");
		Assert.Contains("Brix scared you for life", Appeal(play, "5", "Brix").Screen);

		play = new Play("Soluna").Click("Next");
		Appeal(play, "15", "Plus");
		Appeal(play, "5", "X2");

		Assert.Contains("You only managed to stuff 5 guy(s)", Appeal(play, "1", "Brix").Screen);
	}

	/// <summary>Stops the reel (1 to 3) when its middle row shows the entry.</summary>
	private static Play Stop(Play play, int reel, string entry)
	{
		// Reel r watches button 4r - 2 and presses button 4r: reel 1 watches button 2 and presses
		// 4, reel 3 watches 10 and presses 12.
		return play.PressWhen(4 * reel - 2, entry, 4 * reel);
	}

	private static Play Spin(Play play, string first, string second, string third)
	{
		return Stop(Stop(Stop(play, 1, first), 2, second), 3, third);
	}

	[Fact]
	public void NinjiDiesOnceThenEscapesWithLychees()
	{
		Play play = new Play("Main").Click("Ninji").Click("Next");
		// Output also collects printed lines, so each sound shows as "(sound: name)".
		Assert.Contains("(sound: fe5boss)", play.Output.ToString());

		Spin(play, "Cole", "Cole", "Cole");
		Assert.Contains("Urghhh...\nCOLE...", play.Screen);
		Assert.Contains("Number of Deaths: 1", play.Screen);

		Spin(play.Click("*res*"), "Lychees", "Lychees", "Lychees");

		Assert.Contains("You escaped with Lychees after dying 1 times.", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void NinjiRefusesLycheesBeforeAFirstDeath()
	{
		Play play = Spin(new Play("Ninji").Click("Next"), "Lychees", "Lychees", "Lychees");
		Assert.Contains("That won't do!", play.Screen);

		Spin(play.Click("Try Again"), "Bea", "Lee", "Ash");

		Assert.Contains("Nothing happened...", play.Screen);
		Assert.Contains("Number of Deaths: 0", play.Screen);
	}

	[Fact]
	public void NinjiBonusOnAnOuterReelCompletesALine()
	{
		// Bonus stands in on an outer reel: Bonus, Dane, Dane dies to Dane, and Bonus, Eli, Bonus
		// dies to Eli.
		Play play = Spin(new Play("Ninji").Click("Next"), "Bonus", "Dane", "Dane");
		Assert.Contains("Urghhh...\nDANE...", play.Screen);

		Spin(play.Click("*res*"), "Bonus", "Eli", "Bonus");

		Assert.Contains("Urghhh...\nELI...", play.Screen);
		Assert.Contains("Number of Deaths: 2", play.Screen);
	}

	[Fact]
	public void ReiReiReelsStopWhenClickedRollAgainOnResetAndQuit()
	{
		Play play = new Play("Main").Click("Rei Rei");
		Assert.Contains("(sound: destiny)", play.Output.ToString());

		// Pressing button 1 stops the reel, so its label is unchanged a second later. After Reset,
		// 30 frames show more than one label because it spins again.
		play.Press(1);
		string stopped = play.Label(1);
		Assert.Equal(stopped, play.Wait(1).Label(1));

		play.Click("Reset");
		HashSet<string> shown = new HashSet<string>();
		for (int frame = 0; frame < 30; frame++)
			shown.Add(play.Frame().Label(1));
		Assert.True(shown.Count > 1);

		Assert.Contains("Choose a scenario :", play.Click("Quit").Screen);
	}
}
