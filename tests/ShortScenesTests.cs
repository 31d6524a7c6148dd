/*
 * Drives single scenes through Play by clicking buttons by label and reading the screen text. It
 * checks menu routing, the lover bands of ArWingPilot, Roxas's hover swap and Sirius's press
 * count. The integers passed to Play after the scene name are what the test names treat as that
 * scene's draws.
 */
using Xunit;

public class ShortScenesTests
{
	[Theory]
	[InlineData("Ar-Wing Pilot", "== Ar-Wing Pilot ==")]
	[InlineData("Marthur", "== Marthur ==")]
	[InlineData("Roxas", "== Roxas ==")]
	[InlineData("Sirius", "== Sirius ==")]
	[InlineData("Dio", "== Dio ==")]
	[InlineData("Fia", "== Lumi ==")]
	[InlineData("Hatari", "== Hatari ==")]
	[InlineData("Soluna", "== Soluna ==")]
	[InlineData("Ninji", "== Ninji ==")]
	[InlineData("Rei Rei", "== Rei Rei ==")]
	[InlineData("Ein", "== Nova ==")]
	[InlineData("Lux Aeterna", "== Lux Aeterna ==")]
	[InlineData("Musashi", "== Musashi ==")]
	[InlineData("Shadow of Chaos", "== Shadow of Chaos ==")]
	[InlineData("TheEnd", "== TheEnd ==")]
	[InlineData("Chalis", "== Chalis ==")]
	[InlineData("NTG", "== SkyRiderLass ==")]
	public void MenuOpensTheSceneOfAButton(string button, string title)
	{
		// Most labels open a scene titled with the same text, but Fia, Ein and NTG open scenes
		// whose titles differ from the button.
		Play play = new Play("Main").Click(button);

		Assert.Contains(title, play.Screen);
	}

	[Fact]
	public void ArWingPilotAcceptEndsWithTheLoverItDrew()
	{
		Play play = new Play("ArWingPilot").Click("Start");
		// The third screen line reads "<name> just confessed to you!", so stripping the suffix
		// recovers whichever lover was drawn, and the test holds for any draw.
		string lover = play.Screen.Split('\n')[2].Replace(" just confessed to you!", "").Trim();

		play.Click("Accept");

		Assert.Contains("Congratulations! You and " + lover + " are now together.", play.Screen);
	}

	[Fact]
	public void ArWingPilotGiveUpEndsAlone()
	{
		Play play = new Play("ArWingPilot").Click("Start").Click("Give up");

		Assert.Contains("Things are probably better this way!", play.Screen);
	}

	[Theory]
	[InlineData(0, 1, "Fia")]
	[InlineData(1, 1, "Freohr Datia")]
	[InlineData(4, 4, "6669")]
	[InlineData(5, 5, "Musashi")]
	[InlineData(100, 101, "Musashi")]
	[InlineData(101, 101, "Dio")]
	[InlineData(250, 250, "Kintenbo")]
	[InlineData(500, 501, "Sirius")]
	[InlineData(501, 501, "gIO")]
	[InlineData(900, 900, "Marthur")]
	[InlineData(1000, 999, "Pride")]
	public void PilotCalcBandsTheAverageOfTwoDraws(int first, int second, string lover)
	{
		// Each pair sits on one side of a band edge. Averages of 5 and 100.5 still give Musashi
		// while 101 gives Dio, and 500.5 gives Sirius while 501 gives gIO.
		Play play = new Play("ArWingPilot", first, second);

		Assert.Equal(lover, play.Script<ArWingPilot>().PilotCalc());
	}

	[Fact]
	public void ArWingPilotShowsTheOddEndingForItsTwoNames()
	{
		// Both draws at 550 average into the gIO band, whose ending adds the extra remark.
		Play play = new Play("ArWingPilot", 550, 550).Click("Start").Click("Accept");

		Assert.Contains("You and gIO are now together. What the hell were you thinking!", play.Screen);
	}

	[Fact]
	public void MarthurEndsAndReplaysToTheMenu()
	{
		Play play = new Play("Main").Click("Marthur");
		Assert.Contains("You are forever alone.", play.Screen);

		play.Click("Replay");

		Assert.Contains("Choose a scenario :", play.Screen);
	}

	[Fact]
	public void RoxasHoveringTangerineSwapsTheButtons()
	{
		Play play = new Play("Roxas");
		Assert.Equal(new[] { "Tangerine", "Homework" }, play.Buttons);

		// Hovering reverses the two-button order, so the first position now holds Homework.
		play.Hover("Tangerine");

		Assert.Equal(new[] { "Homework", "Tangerine" }, play.Buttons);
	}

	[Theory]
	[InlineData("Tangerine")]
	[InlineData("Homework")]
	public void RoxasEitherButtonEndsTheGame(string button)
	{
		Play play = new Play("Roxas").Click(button);

		Assert.Contains("It's more important.", play.Screen);
	}

	/// <summary>Presses the first ">_>" until the scene gives in, and counts the presses.</summary>
	internal static int PressUntilGivenIn(Play play)
	{
		int presses = 0;
		// The cap of 1000 ends the loop if the ">_>" button never goes away, and the returned
		// count still equals the presses made.
		while (play.Has(">_>") && presses < 1000)
		{
			play.Click(">_>");
			presses++;
		}
		return presses;
	}

	[Fact]
	public void SiriusCountsEveryPressUntilYouGiveIn()
	{
		Play play = new Play("Sirius");

		// The count on screen must match the helper's presses, whichever press the draws make the
		// scene give in on.
		Assert.Contains("You gave in after " + PressUntilGivenIn(play) + " bunny pictures.", play.Screen);
		play.Click("Replay");
		Assert.Contains("Choose a scenario :", play.Screen);
	}

	[Fact]
	public void SiriusCalcGivesInOnlyOnItsDrawAndPraisesSixPictures()
	{
		// These draws keep the scene going for five presses, each raising the picture count by
		// one, and give in on the sixth.
		Play play = new Play("Sirius", 1, 0, 3, 1, 0, 2);
		for (int press = 1; press <= 5; press++)
		{
			play.Click(">_>", 3);
			Assert.Contains("posted " + (press + 1) + " bunny picture(s)", play.Screen);
		}

		play.Click(">_>", 3);

		Assert.Contains("You gave in after 6 bunny pictures. You are truly Sirius.", play.Screen);
	}

	[Fact]
	public void SiriusGivingInEarlyIsTryHarder()
	{
		// A single draw of 0 gives in on the first press, which earns the Try Harder message.
		Play play = new Play("Sirius", 0).Click(">_>");

		Assert.Contains("You gave in after 1 bunny pictures. Try Harder.", play.Screen);
	}
}
