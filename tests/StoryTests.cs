/*
 * Plays the story scenes Ein, Lux Aeterna, Musashi, Shadow of Chaos and TheEnd by clicking buttons
 * by label, checking both their endings and the rules behind their choices. Draws are pinned
 * either by a pick function of (min, max) or by a list of integers taken in order. Worked cases
 * locate each TheEnd encounter band, the ball's catch edge and the flee edge for each action.
 * StartCopyTests reuses the Least, MusashiToBattle and Shadow helpers.
 */
using System;
using System.Linq;
using Xunit;

public class StoryTests
{
	/// <summary>
	/// This is the reject button shown for every Ein suitor; clicking it moves on to the next
	/// suitor.
	/// </summary>
	private const string Reject = "Wait. This isn't the real Brisa...";

	/// <summary>The least of every draw: einLover keeps its order and each suitor says their first line.</summary>
	internal static readonly Func<int, int, int> Least = (min, max) => min;

	[Fact]
	public void EinEndsWithTheSuitorYouConfessTo()
	{
		// Under Least the first suitor greets with "Hullo" and the second with "Heya", and
		// confessing to the second ends with Marlo.
		Play play = new Play("Main", Least).Click("Ein").Click("Next");
		Assert.Contains("Hullo, Nova x3", play.Screen);
		play.Click(Reject);
		Assert.Contains("Heya, Nova! Let's have some funsies together! =D", play.Screen);

		play.Click("I-I love you...");

		Assert.Contains("You and Marlo are now together.", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void EinRejectingAllSixLetsTheChanceSlip()
	{
		Play play = new Play("Ein").Click("Next");
		// Six rejections with no confession exhaust the suitors.
		for (int suitor = 0; suitor < 6; suitor++)
			play.Click(Reject);

		Assert.Contains("It seems you let your chance slip away.", play.Screen);
	}

	[Fact]
	public void EinBrisaIsRealOnlyWhileTheFactorIsZero()
	{
		// With these draws, ending on 0, the first suitor, who speaks the scrambled line, is the
		// real Brisa.
		Play first = new Play("Ein", 5, 1, 2, 3, 4, 5, 0).Click("Next");
		Assert.Contains("kdsubvhgtiuhowishubgvouyvheviurgvwojenvpqiaetwunhvlskj", first.Screen);
		Assert.Contains("You found the real Brisa!", first.Click("I-I love you...").Screen);

		// Drawing 1 whenever max is 5 makes the factor nonzero, so the sixth suitor, reached after
		// five rejections, is not Brisa and the ending names Quill.
		Play last = new Play("Ein", (min, max) => max == 5 ? 1 : min).Click("Next");
		for (int suitor = 0; suitor < 5; suitor++)
			last.Click(Reject);
		Assert.Contains("This wasn't Brisa! You and Quill are now together.", last.Click("I-I love you...").Screen);
	}

	[Theory]
	[InlineData("Kestrel", 2, "Hi, Nova x3")]
	[InlineData("Marlo", 1, "*winks* I'm the real deal, Nova! =D")]
	[InlineData("Tomo Tomo", 0, "HOW ARE YOU DOING NOVA")]
	[InlineData("Wren", 1, "This is awkward. ;~;")]
	[InlineData("Solace", 2, "This is confuzzling me... ;n;")]
	[InlineData("Brisa", 2, "*hides*")]
	[InlineData("Nobody", 0, "HOW ARE YOU DOING NOVA")]
	public void EinLineGivesEachNameItsOwnLines(string name, int draw, string line)
	{
		// Only draws whose max is 3 return the row's draw, which chooses among a name's lines.
		// EinLine("Tomo Tomo") runs first, so the Nobody row expects the same text that the Tomo
		// Tomo call gives for draw 0.
		Ein ein = new Play("Ein", (min, max) => max == 3 ? draw : min).Script<Ein>();
		ein.EinLine("Tomo Tomo");
		ein.EinLine(name);

		Assert.Equal(line, ein.einLine);
	}

	private static Play Touch(Play play, string verb, string part)
	{
		// Each touch is made of a verb, a body part and then Confirm.
		return play.Click(verb).Click(part).Click("Confirm");
	}

	/// <summary>From the start to the first touch choice with the lover that the two moves meet.</summary>
	private static Play LuxMeet(Play play, string first, string second)
	{
		play.Click("Next").Click("Next").Click("Next").Click(first).Click(second);
		for (int line = 0; line < 3; line++)
			play.Click("Next");
		return play.Until("What will you do?");
	}

	[Theory]
	[InlineData("South", "East", "Sara", "By a quiet stream, Lux meets a girl named Sara.", "Sara takes Lux by the hand.", 7)]
	[InlineData("West", "North", "Soluna", "On a windy hill, Lux meets a girl named Soluna.", "Soluna pulls Lux up the hill.", 6)]
	public void LuxRouteEndsAfterTheKiss(string first, string second, string lover, string meeting, string afterKiss, int lines)
	{
		// Three Nexts reach the direction prompt, and the two moves pick the lover: South then
		// East meets Sara, while West then North meets Soluna.
		Play play = new Play("Main").Click("Lux Aeterna").Click("Next").Click("Next").Click("Next");
		Assert.Contains("Where do you want to go?", play.Screen);
		play.Click(first).Click(second);
		Assert.Contains(meeting, play.Screen);
		play.Click("Next").Click("Next").Click("Next");

		// Touching the hair, then the cheek, then the lips, with a Next between them, leads to the
		// Kiss button.
		Touch(play, "Touch", "Hair");
		Assert.Contains(lover + ": Lux? ...What are you doing?", play.Screen);
		Touch(play.Click("Next"), "Touch", "Cheek");
		Assert.Contains(lover + ": Hee hee...", play.Screen);
		Touch(play.Click("Next"), "Touch", "Lips");
		Assert.Contains(lover + ": Aaaah... Lux, I want to kiss...", play.Screen);
		play.Click("Kiss");
		Assert.Contains(afterKiss, play.Screen);
		// Sara's ending takes seven Next clicks after the kiss, and Soluna's takes six.
		for (int line = 0; line < lines; line++)
			play.Click("Next");

		Assert.Contains("The End", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void LuxDirectionKeepsTheLastTwoMoves()
	{
		// East then South meets nobody and asks again. Adding East makes the last two moves South
		// then East, which meets Sara.
		Play play = new Play("Lux").Click("Next").Click("Next").Click("Next").Click("East").Click("South");
		Assert.Contains("Went South.", play.Screen);
		Assert.Contains("Where do you want to go?", play.Screen);

		play.Click("East");

		Assert.Contains("Lux meets a girl named Sara.", play.Screen);
	}

	[Theory]
	[InlineData(0, "Rub", "Arm", "*Sara slapped you*")]
	[InlineData(0, "Press", "Torso", "*Sara slapped you*")]
	[InlineData(1, "Touch", "Hair", "Sara: How boring...")]
	[InlineData(1, "Press", "Torso", "*Sara slapped you*")]
	[InlineData(2, "Rub", "Arm", "Sara: How boring...")]
	public void LuxCheckEndsTheRouteOnAWrongTouch(int goodTurns, string verb, string part, string reaction)
	{
		// These are the good touches for the first two turns; each row plays goodTurns of them and
		// then one other touch.
		string[][] good = { new[] { "Touch", "Hair" }, new[] { "Press", "Cheek" } };
		Play play = LuxMeet(new Play("Lux"), "South", "East");
		for (int turn = 0; turn < goodTurns; turn++)
			Touch(play, good[turn][0], good[turn][1]).Click("Next");

		Touch(play, verb, part);
		// The same touch reacts differently by turn. Rub Arm slaps on the first turn but bores on
		// the third, and Touch Hair bores when repeated on the second. Either reaction ends the
		// route.
		Assert.Contains(reaction, play.Screen);

		Assert.Contains("Sara vanished.", play.Click("Next").Screen);
	}

	internal static Play MusashiToBattle(Play play)
	{
		// Seven Next clicks lead from the opening to the fight; StartCopyTests uses the same count
		// for Brandt.
		for (int line = 0; line < 7; line++)
			play.Click("Next");
		return play;
	}

	[Fact]
	public void MusashiLosesTheFightAndReadsTheEnding()
	{
		Play play = MusashiToBattle(new Play("Main").Click("Musashi"));
		Assert.Contains("(sound: shitennou)", play.Output.ToString());
		Assert.Contains("Demon King : 1000/1000", play.Screen);
		// Each round is Attack plus two Next clicks, and the loop stops once Attack is no longer
		// offered.
		while (play.Has("Attack"))
			play.Click("Attack").Click("Next").Click("Next");

		Assert.Contains("Musashi falls to his knees, covered in juice.", play.Screen);
		// Thirteen more Next clicks read the ending pages before Replay.
		for (int page = 8; page < 21; page++)
			play.Click("Next");
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void MusashiIsBoundByTheFirstAttack()
	{
		// Waiting lets the first enemy attack land: 10 damage leaves 90 of 100 HP and binds
		// Musashi, which blocks Attack.
		Play play = MusashiToBattle(new Play("Musashi")).Click("Wait").Click("Next");
		Assert.Contains("Tangerine sprays sticky juice and binds Musashi! Musashi takes 10 damage!", play.Screen);

		play.Click("Next");
		Assert.Contains("Bound", play.Screen);
		Assert.Contains("HP : 90/100", play.Screen);

		Assert.Contains("Musashi can't attack!", play.Click("Attack").Screen);
	}

	[Fact]
	public void MusashiSurrenderJumpsToTheFifthAttackAndTheFightEndsAtZero()
	{
		// Surrender skips to the fifth attack, where 30 damage leaves 70 HP. The next round leaves
		// 35 with Bound gone, and the following 40 damage passes zero and ends the fight.
		Play play = MusashiToBattle(new Play("Musashi")).Click("Surrender").Click("Next");
		Assert.Contains("Tangerine hugs Musashi tightly! Musashi takes 30 damage!", play.Screen);
		play.Click("Next").Click("Struggle").Click("Next").Click("Next");
		Assert.Contains("HP : 35/100", play.Screen);
		Assert.DoesNotContain("Bound", play.Screen);

		play.Click("Struggle").Click("Next");
		Assert.Contains("Musashi takes 40 damage!", play.Screen);
		play.Click("Next");

		Assert.Contains("Musashi falls to his knees", play.Screen);
	}

	/// <summary>Picks the first girl at each list and gives the answers (true: the first button) until an ending.</summary>
	internal static Play Shadow(Play play, params bool[] answers)
	{
		int question = 0;
		// The loop has no cap, so the answers must lead to an ending. The answers array also needs
		// one entry per two-button question, or indexing throws.
		while (!play.Has("Replay"))
		{
			// The girl list also carries a Stop playing button, so this branch presses the first
			// button and picks the first girl.
			if (play.Has("Stop playing"))
				play.Press(1);
			else if (play.Buttons.Count == 2)
				play.Press(answers[question++] ? 1 : 2);
			else
				play.Click("Next");
		}
		return play;
	}

	[Fact]
	public void ShadowOfChaosPlaysToTheGoodEnding()
	{
		Play play = new Play("Main").Click("Shadow of Chaos");
		Assert.Contains("Day 1. A new morning at the camp.", play.Screen);

		// Six true answers lead to the ending where Celica stays every morning.
		Shadow(play, true, true, true, true, true, true);

		Assert.Contains("Every morning, you spend with Celica.", play.Seen.ToString());
		Assert.Contains("The End", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Theory]
	[InlineData(new[] { true, true, true, true, true, false }, "Celica is waiting for you at the gate.", "Celica is gone")]
	[InlineData(new[] { false, false, true, false, false, false }, "Celica is gone when you reach the gate.", "Celica is waiting")]
	[InlineData(new[] { true, false, true, false, true, false }, "Celica waves from the gate, but does not follow.", "Celica is gone")]
	public void ShadowOfChaosAnswersPickTheEnding(bool[] answers, string ending, string other)
	{
		Play play = new Play("ShadowOfChaos");
		// Each answer set reaches one gate ending, and other is a line from another ending that
		// must not appear.
		Shadow(play, answers);

		string seen = play.Seen.ToString();
		Assert.Contains(ending, seen);
		Assert.DoesNotContain(other, seen);
	}

	[Fact]
	public void ShadowOfChaosAsksTheQuoteOfTheChosenGirl()
	{
		Play play = new Play("ShadowOfChaos").Click("Next").Click("Olivia").Click("Next").Click("Yes.").Click("Next");
		// Choosing Liz on day two makes Celica quote the girl chosen that day.
		play.Click("Next").Click("Liz").Click("Next").Click("Of course.");

		Assert.Contains("Celica nods, then thinks of the girl you saw today: She seems happy and outgoing.", play.Screen);
	}

	[Fact]
	public void ShadowOfChaosQuittingThriceOnDayTwoAfterOliviaAndNo()
	{
		Play play = new Play("ShadowOfChaos").Click("Next").Click("Olivia").Click("Next").Click("No.");
		// After Olivia and No, the second Stop playing asks for confirmation and the third ends
		// the game.
		play.Click("Next").Click("Next").Click("Stop playing").Click("Stop playing");
		Assert.Contains("Are you sure you want to stop?", play.Screen);

		play.Click("Stop playing");
		Assert.Contains("You put the game down and go outside.", play.Screen);
		play.Click("Next").Click("Next");

		Assert.Contains("The End", play.Screen);
	}

	[Fact]
	public void ShadowOfChaosQuittingPastFourOnDayTwoAfterAnotherGirlAndNoKeepsPlaying()
	{
		// After Anna and No, six presses and a frame still only reach another confirmation, and
		// choosing Liz resumes the day.
		Play play = new Play("ShadowOfChaos").Click("Next").Click("Anna").Click("Next").Click("No.");
		play.Click("Next").Click("Next");
		for (int press = 0; press < 6; press++)
			play.Click("Stop playing");
		play.Frame();
		Assert.Contains("Really, really sure?", play.Screen);

		Assert.Contains("In the evening, Celica finds you again.", play.Click("Liz").Screen);
	}

	[Fact]
	public void TheEndCatchesAWildOne()
	{
		// A draw of 80 meets Sparrowling, and 0 and 0 are low enough for the first ball to catch.
		Play play = new Play("Main", 80, 0, 0).Click("TheEnd").Click("Next");
		Assert.Contains("Wild Sparrowling appeared!", play.Screen);
		Assert.Contains("(sound: pkmnTheme)", play.Output.ToString());

		play.Click("Next").Click("Ball");
		Assert.Contains("Gotcha! Sparrowling was caught!", play.Screen);
		play.Click("Next");

		Assert.Contains("Congratulations! You caught Sparrowling!", play.Screen);
		Assert.Contains("Choose a scenario :", play.Click("Replay").Screen);
	}

	[Fact]
	public void TheEndSixEscapesMakeYouTooOld()
	{
		Play play = new Play("TheEnd").Click("Next");
		// Each of six encounters is fled, and after the sixth the quest ends.
		for (int encounter = 0; encounter < 6; encounter++)
		{
			Assert.Contains("appeared!", play.Screen);
			play.Click("Next").Click("Flee").Click("Next");
		}

		Assert.Contains("Sadly, you are now too old to continue your quest.", play.Screen);
	}

	[Theory]
	[InlineData(98, "Starwisp")]
	[InlineData(97, "Sparrowling")]
	[InlineData(73, "Mossback")]
	[InlineData(63, "Puddlefin")]
	[InlineData(44, "Emberkit")]
	[InlineData(35, "Thornhog")]
	[InlineData(15, "Dustmoth")]
	[InlineData(5, "Boulderon")]
	public void TheEndCalcBandsTheEncounter(int draw, string name)
	{
		// Only 98 and 97 straddle an edge: 98 gives Starwisp while 97 already gives Sparrowling.
		Assert.Contains("Wild " + name + " appeared!", new Play("TheEnd", draw).Click("Next").Screen);
	}

	[Theory]
	[InlineData(new int[0], 39, 40, "Gotcha!")]
	[InlineData(new int[0], 40, 40, "Shoot! It was so close, too!")]
	[InlineData(new[] { 100, 100 }, 42, 43, "Gotcha!")]
	[InlineData(new[] { 100, 100 }, 43, 43, "Shoot! It was so close, too!")]
	public void TheEndBallCatchesBelowTheOddsPlusTheBonus(int[] afterWub, int first, int second, string result)
	{
		// The draws are 80 for the Sparrowling encounter, two after Wub for its flee check, then
		// two for the ball. The ball catches while the pair averages below 40, or below 43 after
		// Wub, so 39 and 40 or 42 and 43 catch, while 40 and 40 or 43 and 43 miss.
		Play play = new Play("TheEnd", new[] { 80 }.Concat(afterWub).Concat(new[] { first, second }).ToArray()).Click("Next").Click("Next");
		if (afterWub.Length > 0)
			play.Click("Wub").Click("Next");

		Assert.Contains(result, play.Click("Ball").Screen);
	}

	[Fact]
	public void TheEndMissedBallLowersTheOddsAndRaisesTheFleeRate()
	{
		// 80 meets Sparrowling, the ball misses on 40 and 40, and 14 and 14 do not flee. Then 39
		// and 39, which would have caught before the miss, now miss, and 14 and 14 now flee.
		Play play = new Play("TheEnd", 80, 40, 40, 14, 14, 39, 39, 14, 14).Click("Next").Click("Next").Click("Ball").Click("Next");
		Assert.Contains("What will TheEnd do?", play.Screen);

		Assert.Contains("Shoot!", play.Click("Ball").Screen);
		Assert.Contains("Wild Sparrowling fled!", play.Click("Next").Screen);
	}

	[Theory]
	[InlineData(80, "Wub", 12, "TheEnd used Wub! Sparrowling is watching!", "Wild Sparrowling fled!")]
	[InlineData(80, "Wub", 13, "TheEnd used Wub! Sparrowling is watching!", "What will TheEnd do?")]
	[InlineData(80, "Poke", 17, "TheEnd used Poke! Sparrowling is surprised!", "Wild Sparrowling fled!")]
	[InlineData(0, "Rock", 24, "TheEnd used Rock! Boulderon is angry!", "Wild Boulderon fled!")]
	[InlineData(0, "Rock", 25, "TheEnd used Rock! Boulderon is angry!", "What will TheEnd do?")]
	public void TheEndMissFleesBelowTheRaisedFleeRate(int encounter, string action, int draw, string used, string result)
	{
		// The first draw picks the species, with 0 giving Boulderon, and the doubled draw is the
		// flee check after the action. Wub flees on 12 but not 13, Poke flees on 17, and Rock
		// flees on 24 but not 25.
		Play play = new Play("TheEnd", encounter, draw, draw).Click("Next").Click("Next").Click(action);
		Assert.Contains(used, play.Screen);

		Assert.Contains(result, play.Click("Next").Screen);
	}
}
