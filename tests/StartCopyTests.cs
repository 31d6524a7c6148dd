/*
 * Opens scenes from the StartCopy scene's own menu and plays each to an ending, reusing the
 * drivers from ShortScenesTests, StoryTests and MinigameTests. Every Replay or Quit must lead to
 * the game's main menu and not to this one. Draws are fixed either by a pick function of (min,
 * max) or by a list of integers. The band, catch and flee checks follow the same edges as the
 * ArWingPilot and TheEnd tests, but with this menu's names.
 */
using System;
using Xunit;

public class StartCopyTests
{
	/// <summary>Opens a scenario from the copy's own menu.</summary>
	private static Play Open(string scenario, Func<int, int, int> pick = null)
	{
		// A null pick uses the plain constructor; otherwise the function chooses each draw from
		// its (min, max) arguments.
		Play play = pick == null ? new Play("StartCopy") : new Play("StartCopy", pick);
		Assert.Contains("Choose a scenario :", play.Screen);
		play.Click(scenario);
		// Unlike the Main menu, every scenario here is expected to show a title equal to its
		// button label.
		Assert.Contains("== " + scenario + " ==", play.Screen);
		return play;
	}

	/// <summary>Replay leaves the copy for the game's menu.</summary>
	private static void ReplaysToMain(Play play, string button = "Replay")
	{
		// The "Ar-Wing Pilot" button marks the game's main menu rather than this one, and the
		// screen text serves as the failure message.
		Assert.True(play.Click(button).Has("Ar-Wing Pilot"), play.Screen);
	}

	[Fact]
	public void StarRacerEndsWithTheLoverItDrew()
	{
		Play play = Open("Star Racer").Click("Start");
		// Reads the drawn lover from the third screen line, as the Ar-Wing Pilot test does, so any
		// draw passes.
		string lover = play.Screen.Split('\n')[2].Replace(" just confessed to you!", "").Trim();

		Assert.Contains("Congratulations! You and " + lover + " are now together.", play.Click("Accept").Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void VexDrugsAllTwenty()
	{
		Play play = MinigameTests.DioRound(Open("Vex"));

		Assert.Contains("You drugged everyone!", play.Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void OroEndsWithTheSuitorYouConfessTo()
	{
		// With every draw at its least, the first suitor greets Oro, and one rejection reaches
		// Vex.
		Play play = Open("Oro", StoryTests.Least).Click("Next");
		Assert.Contains("Hullo, Oro x3", play.Screen);
		play.Click("Wait. This isn't the real Wynla...");

		Assert.Contains("You and Vex are now together.", play.Click("I-I love you...").Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void QuillIsForeverAlone()
	{
		Play play = Open("Quill");

		Assert.Contains("Congratulations! You are forever alone.", play.Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void BrandtLosesTheFightAndReadsTheEnding()
	{
		Play play = StoryTests.MusashiToBattle(Open("Brandt"));
		// The battle music is checked in Output, not on the screen.
		Assert.Contains("(sound: shitennou)", play.Output.ToString());
		// Rounds of Attack and two Next clicks repeat until no Attack button remains.
		while (play.Has("Attack"))
			play.Click("Attack").Click("Next").Click("Next");

		Assert.Contains("Brandt falls to his knees, covered in juice.", play.Screen);
		// Thirteen Next clicks, counted as pages 8 to 20, read through the ending before Replay.
		for (int page = 8; page < 21; page++)
			play.Click("Next");
		ReplaysToMain(play);
	}

	[Fact]
	public void NyxListsEachLoverClickedEightTimes()
	{
		// FiaTurns supplies the pick, and FiaRound takes the nine labels in order and returns the
		// ending text to look for.
		Play play = Open("Nyx", MinigameTests.FiaTurns());

		string ending = MinigameTests.FiaRound(play, new[] { "Finale", "Quill", "Vex", "Orrin", "Solemn", "Brandt", "Pebble", "Racer", "Blank" });

		Assert.Contains(ending, play.Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void KestrelKicksAllElevenDemons()
	{
		Play play = MinigameTests.HatariFights(Open("Kestrel"));

		Assert.Contains("You vanquished all the demons", play.Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void LumiLumiReelsStopWhenClickedAndQuit()
	{
		Play play = Open("Lumi Lumi");
		Assert.Contains("(sound: destiny)", play.Output.ToString());

		// Press(1) stops the first reel, and the label it shows must stay the same after Wait(1).
		string stopped = play.Press(1).Label(1);

		Assert.Equal(stopped, play.Wait(1).Label(1));
		// This scene leaves by Quit instead of Replay.
		ReplaysToMain(play, "Quit");
	}

	[Fact]
	public void PellSwapsOnHoverAndEitherButtonEnds()
	{
		// Hovering Marmalade puts Homework first.
		Play play = Open("Pell").Hover("Marmalade");
		Assert.Equal(new[] { "Homework", "Marmalade" }, play.Buttons);

		Assert.Contains("It's more important.", play.Click("Homework").Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void UmbralTidePlaysToTheGoodEnding()
	{
		// Six true answers choose the first button at every question.
		Play play = StoryTests.Shadow(Open("Umbral Tide"), true, true, true, true, true, true);

		Assert.Contains("Every morning, you spend with Maren.", play.Seen.ToString());
		ReplaysToMain(play);
	}

	[Fact]
	public void SolemnCountsEveryPressUntilYouGiveIn()
	{
		Play play = Open("Solemn");

		Assert.Contains("You gave in after " + ShortScenesTests.PressUntilGivenIn(play) + " bunny pictures.", play.Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void FinaleCatchesAWildOne()
	{
		int draws = 0;
		// The first draw, 80, lies between the TheEnd band edges 73 (Mossback) and 97
		// (Sparrowling), so Sparrowling appears. Every later draw takes its minimum, which is low
		// enough for the ball to catch.
		Play play = Open("Finale", (min, max) => draws++ == 0 ? 80 : min).Click("Next");
		Assert.Contains("Wild Sparrowling appeared!", play.Screen);

		Assert.Contains("Gotcha! Sparrowling was caught!", play.Click("Next").Click("Ball").Screen);
		Assert.Contains("Congratulations! You caught Sparrowling!", play.Click("Next").Screen);
		ReplaysToMain(play);
	}

	[Fact]
	public void FinaleEscapeKeepsTheCatchBonusAndTheFleeRate()
	{
		// The draws are read in order. 80 meets Sparrowling, and 100 and 100 keep it from fleeing
		// after Wub. Fleeing leads to another 80 encounter, and 42 and 42 still catch, although
		// without the Wub bonus the average must be below 40.
		Play caught = new Play("StartCopy", 80, 100, 100, 80, 42, 42).Click("Finale").Click("Next").Click("Next").Click("Wub").Click("Next");
		caught.Click("Flee").Click("Next").Click("Next");
		Assert.Contains("Gotcha!", caught.Click("Ball").Screen);

		// This takes the same path but with 15 and 15 after a second Wub. A fresh Wub flees only
		// on 12 or below, so fleeing here shows that the raised flee rate carried over.
		Play fled = new Play("StartCopy", 80, 100, 100, 80, 15, 15).Click("Finale").Click("Next").Click("Next").Click("Wub").Click("Next");
		fled.Click("Flee").Click("Next").Click("Next").Click("Wub");
		Assert.Contains("Wild Sparrowling fled!", fled.Click("Next").Screen);
	}

	[Fact]
	public void VexMovesToTheNextTargetAfterALongerPause()
	{
		Play play = Open("Vex").Click("Next");
		// Frames advance until the first label reaches 30 characters. Then the press and a 0.3
		// pause fill Alder to 60/60, and one more frame moves on to Birch.
		while (play.Label(1).Length < 30)
			play.Frame();

		play.Press(1).Wait(0.3);
		Assert.Contains("Alder - 60/60", play.Screen);

		Assert.Contains("Birch - 0/40", play.Frame().Screen);
	}

	[Theory]
	[InlineData(0, 1, "Nyx")]
	[InlineData(1, 1, "Wynla Brisk")]
	[InlineData(4, 4, "4417")]
	[InlineData(5, 5, "Brandt")]
	[InlineData(100, 101, "Brandt")]
	[InlineData(101, 101, "Vex")]
	[InlineData(250, 250, "Dorrow")]
	[InlineData(500, 501, "Solemn")]
	[InlineData(501, 501, "zYR")]
	[InlineData(900, 900, "Quill")]
	[InlineData(1000, 999, "Valor")]
	public void PilotCalcBandsTheAverageOfTwoDraws(int first, int second, string lover)
	{
		// These are the same band edges as the ArWingPilot pairs with this menu's names: averages
		// of 100.5 and 101 split Brandt from Vex.
		Assert.Equal(lover, new Play("StartCopy", first, second).Script<StartCopy>().PilotCalc());
	}

	[Fact]
	public void StarRacerShowsTheOddEndingForItsTwoNames()
	{
		// Both draws at 250 land in the Dorrow band, which carries the odd ending here.
		Play play = new Play("StartCopy", 250, 250).Click("Star Racer").Click("Start").Click("Accept");

		Assert.Contains("You and Dorrow are now together. What the hell were you thinking!", play.Screen);
	}
}
