/*
 * Plays the Chalis and NTG scenes to their endings through Play, which sends the engine's own text
 * commands. Luck is fixed either by a pick function or by queued draws. Each test runs a loop that
 * checks which buttons are showing and clicks the matching answer. It then asserts on the current
 * Screen or on Seen, which logs the screen after every command. The helpers Stance,
 * ChalisToFirstFight and Ntg each return the same Play, so calls chain from where the last one
 * stopped.
 */
using System;
using System.Linq;
using Xunit;

public class ChalisAndNtgTests
{
	/// <summary>Clicks a stance: the last button of that name, after the foe's stance shown as a button.</summary>
	private static Play Stance(Play play, string stance)
	{
		// n is the number of buttons with that label, so Number picks the last one: with NEUTRAL,
		// CHAOS, LAW, NEUTRAL showing it clicks the fourth button. If none shows, n is 0, Number
		// finds no index and its assertion fails.
		return play.Click(stance, play.Buttons.Count(button => button == stance));
	}

	private static Play ChalisToFirstFight(Play play, string path, string first, string second)
	{
		play.Click(path).Click(first).Click(second).Click("Confirm");
		return play.Click("Next").Click("Next").Click("Next");
	}

	[Fact]
	public void ChalisFusesAndFightsToTheLawVictory()
	{
		// The pick returns 1 for every draw, whatever the range, because Draws checks ranges only
		// for queued draws.
		Play play = ChalisToFirstFight(new Play("Main", (min, max) => 1).Click("Chalis"), "LAW", "Soluna", "Ein");
		Assert.Contains("You summoned :\n\nSylph\n(Align: N, Life: 28, Str: 10)", play.Seen.ToString());
		Assert.Contains("Fia: 75", play.Screen);
		// Each Click asserts that its button is shown, so a screen with none of Proceed, Switch or
		// Next fails the test rather than looping.
		while (!play.Has("Replay"))
		{
			if (play.Has("Proceed"))
				play.Click("Proceed");
			else if (play.Has("Switch"))
				Stance(play, "NEUTRAL");
			else
				play.Click("Next");
		}

		// Seen keeps the screen from after each command, so it still holds messages that later
		// screens replaced.
		string seen = play.Seen.ToString();
		Assert.Contains("You defeated Fia. Fia will now be fused with Sylph.", seen);
		Assert.Contains("You defeated Marthur. Marthur will now be fused with Ogre.", seen);
		Assert.Contains("You summoned :\n\nDominion", seen);
		Assert.Contains("The End of the World has appeared.", seen);
		Assert.Contains("You stopped The End of the World and restored order to it.", play.Screen);
		Assert.Contains("Whatever happened with you and Balcerzak afterwards, is a secret.", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void ChalisDiesWhenHerLifeRunsOut()
	{
		Play play = ChalisToFirstFight(new Play("Chalis", (min, max) => 2), "CHAOS", "Lux", "Sask");
		Assert.Contains("Balcerzak: 65", play.Screen);
		while (play.Has("Switch"))
			Stance(play, "NEUTRAL");

		Assert.Contains("You have died.", play.Screen);
	}

	/// <summary>
	/// Each row queues one draw for the foe. A win leaves the foe at 53 and Chalis at 40, a loss at
	/// 65 and 25, a draw at 59 and 33.
	/// </summary>
	[Theory]
	[InlineData("NEUTRAL", 1, "Win", 53, 40)]
	[InlineData("NEUTRAL", 2, "Lose", 65, 25)]
	[InlineData("LAW", 2, "Win", 53, 40)]
	[InlineData("LAW", 0, "Lose", 65, 25)]
	[InlineData("CHAOS", 0, "Win", 53, 40)]
	[InlineData("CHAOS", 1, "Lose", 65, 25)]
	[InlineData("LAW", 1, "Draw", 59, 33)]
	public void ChalisCheckPlaysStanceAgainstStance(string stance, int foe, string message, int foeLife, int life)
	{
		Play play = Stance(ChalisToFirstFight(new Play("Chalis", foe), "NEUTRAL", "Lux", "Ein"), stance);

		// The trailing newline stops 53 from matching a longer number. The message check requires
		// the message to be a whole line.
		Assert.Contains("Balcerzak: " + foeLife + "\n", play.Screen);
		Assert.Contains("\n" + message + "\n", play.Screen);
		Assert.Contains("Chalis\nLife: " + life + "/ Str: 12", play.Screen);
	}

	[Fact]
	public void ChalisTurnPassesPastAFallenPartner()
	{
		Play play = ChalisToFirstFight(new Play("Chalis", (min, max) => 2), "NEUTRAL", "Lux", "Roxas").Click("Switch");
		Assert.Contains("Marthur\nLife: 40/ Str: 13", play.Screen);
		// With every draw 2, three NEUTRAL stances make Marthur retreat. Switch then goes to
		// Chalis and next to Pixie, passing Marthur by.
		for (int loss = 0; loss < 3; loss++)
			Stance(play, "NEUTRAL");
		play.Frame();

		Assert.Contains("Marthur has retreated.", play.Screen);
		Assert.Contains("Pixie\nLife: 20/ Str: 8", play.Screen);
		Assert.Equal(new[] { "CHAOS", "LAW", "NEUTRAL", "Switch" }, play.Buttons);
		Assert.Contains("Chalis\nLife: 40", play.Click("Switch").Frame().Screen);
		Assert.Contains("Pixie\nLife: 20", play.Click("Switch").Frame().Screen);
	}

	/// <summary>Luck at its best: each work roll gives the most good days.</summary>
	private static readonly Func<int, int, int> Best = (min, max) => max - 1;

	/// <summary>Plays NTG to its end screen: plan names the choice of each month played (0 is the first), and the events get the answers given.</summary>
	private static Play Ntg(Play play, Func<int, string> plan, string gift = "Nothing", string contest = "Silly Contest", string chocolate = "Nobody", string confession = "Nobody")
	{
		int month = 0;
		// month counts only the choice screens, the ones showing Rest. The cap of 400 commands
		// makes a stuck game end at the assertion below, with its screen shown.
		for (int command = 0; command < 400 && !play.Has("Replay"); command++)
		{
			// Events are told apart by a button they show, or by screen text for Valentine's Day
			// and the confession. Anything else is passed with Next.
			if (play.Has("Rest"))
				play.Click(plan(month++));
			else if (play.Has("Teddy Bear (300G)"))
				play.Click(gift);
			else if (play.Has("Tea Ceremony"))
				play.Click(contest);
			else if (play.Screen.Contains("Valentine's Day"))
				play.Click(chocolate);
			else if (play.Screen.Contains("leave the nest"))
				play.Click(confession);
			else
				play.Click("Next");
		}
		Assert.True(play.Has("Replay"), play.Screen);
		return play;
	}

	[Fact]
	public void NtgRaisesThreeYearsToTheLetter()
	{
		Play play = new Play("Main", Best).Click("NTG").Click("Next");
		Assert.Contains("January 2010 - Money : 500G", play.Screen);
		// Hover moves the pointer onto the button without clicking, and the job's description then
		// shows on screen.
		Assert.Contains("Be a waitress at Tiller's tea house.", play.Hover("Tea House (4G)").Screen);

		Ntg(play, month => "Tea House (4G)", "Teddy Bear (300G)", "Tea Ceremony", "Tiller", "Tiller");

		string seen = play.Seen.ToString();
		// Splitting on a phrase gives one more piece than there are matches, so Length - 1 counts
		// them; here that is two Christmases.
		Assert.Equal(2, seen.Split("It's almost Christmas.").Length - 1);
		Assert.Contains("It's the new year. You now have access to new jobs!\nOswin sent you 300G!", seen);
		Assert.Contains("Fairy Wisteria: Oh, what a charming girl...", seen);
		Assert.Contains("You face Tiller in a tea ceremony contest...and win!", seen);
		Assert.Contains("You gave your chocolates to Tiller!", seen);
		foreach (int food in new[] { 30, 40, 50 })
			Assert.Equal(12, seen.Split(food + "G were used for the food expenses.").Length - 1);
		Assert.Contains("Tiller accepted your feelings!", seen);
		Assert.Contains("The Tea Shop Manager\nDear FE4 THREAD,", play.Screen);
		Assert.Contains("Constitution : 50\n", play.Screen);
		Assert.Contains("For some time, I've been going out with Tiller, and we got married recently!", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void NtgStatsUpChargesFoodAndUpdateClamps()
	{
		// With no draws the engine uses an unseeded Random, so only luck-free figures are checked.
		// Money goes 500 - 120 (Painting) - 30 (food) = 350, then falls another 30 after Rest.
		Play play = new Play("NTG").Click("Next").Click("Painting (120G)");
		Assert.Contains("30G were used for the food expenses.", play.Screen);
		play.Click("Next");
		Assert.Contains("February 2010 - Money : 350G", play.Screen);
		Assert.Contains("Innocence : 15\nSin : 0\nStress : 7", play.Screen);

		play.Click("Rest").Click("Next");

		Assert.Contains("March 2010 - Money : 320G", play.Screen);
		Assert.Contains("Silliness : 18\n", play.Screen);
		Assert.Contains("Stress : 2", play.Screen);
	}

	[Fact]
	public void NtgFavoritesKeepTheEarlierOnATie()
	{
		// Painting takes months 0, 6 and 12, and Science takes 18, 24 and 30. On the other months,
		// month - month/6 - 1 counts 0, 1, 2 and so on, so Babysitter and Tea House alternate
		// starting with Babysitter. Each pair of rivals therefore ties, and the earlier one is
		// remembered.
		Func<int, string> plan = month => month % 6 == 0 ? (month < 18 ? "Painting (120G)" : "Science (120G)")
			: (month - month / 6 - 1) % 2 == 0 ? "Babysitter (2G)" : "Tea House (4G)";
		Play play = Ntg(new Play("NTG", Best), plan);

		Assert.Contains("Looking back, I remember studying painting all the time.", play.Screen);
		Assert.Contains("Also, I enjoyed my work as a baby sitter very much!", play.Screen);
	}

	[Theory]
	[InlineData(5, "The Researcher")]
	[InlineData(4, "The Tea Shop Manager")]
	public void NtgFindJobPutsAClassOfFiveBeforeAJob(int science, string title)
	{
		// With science 5, classes fall on months 0, 2, 4, 6 and 8, with Rest in between; with 4
		// there are four classes. Tea House fills every month from 2 × science on.
		Play play = Ntg(new Play("NTG", Best), month => month >= 2 * science ? "Tea House (4G)" : month % 2 == 0 ? "Science (120G)" : "Rest");

		Assert.Contains(title + "\nDear FE4 THREAD,", play.Screen);
	}

	[Fact]
	public void NtgFindJobPutsDebtFirstAndWandersWithoutAFavorite()
	{
		Play debt = Ntg(new Play("NTG", Best), month => month < 3 ? "Tea House (4G)" : "Housework (0G)");
		Assert.Contains("Money : -280G\nThe Fortune Teller\n", debt.Screen);

		string[] first = { "Tea House (4G)", "Babysitter (2G)", "Housework (0G)", "Rest" };
		string[] later = { "Restaurant (7G)", "Clinic (10G)", "Sleazy Bar (15G)" };
		// The counts come out even: months 0–11 give each of the first four choices three months,
		// months 12–26 give each later job five, and months 27–32 add two each to Tea House,
		// Babysitter and Housework. That leaves six jobs with five months each.
		Play wanderer = Ntg(new Play("NTG", Best), month => month < 12 ? first[month % 4] : month < 27 ? later[month % 3] : month < 33 ? first[month % 3] : "Rest");
		Assert.Contains("The Wanderer\n", wanderer.Screen);
	}

	[Fact]
	public void NtgBadEndsInDebtOrAtASecondIllness()
	{
		Play broke = Ntg(new Play("NTG"), month => "Vacation (100G)");
		Assert.Contains("The Lost Soul\n", broke.Screen);
		Assert.Contains("You weren't able to survive.", broke.Screen);

		// Every draw takes its minimum. Counting the split shows the illness struck exactly twice.
		Play sick = Ntg(new Play("NTG", (min, max) => min), month => "Housework (0G)");
		Assert.Equal(2, sick.Seen.ToString().Split("You fell ill!").Length - 1);
		Assert.Contains("The Sick Girl\n", sick.Screen);
		Assert.Contains("...Until your body could take it no more.", sick.Screen);
	}
}
