using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityStandIn;
using Xunit;

// The stand-in keeps one current engine, as Unity keeps one running game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a scene as a player would, through the engine's own commands.</summary>
public class Play
{
	public readonly Engine Engine;
	public readonly StringWriter Output = new StringWriter();

	public Play(string scene, params int[] draws) : this(scene, draws.Length > 0 ? new Draws(draws) : null)
	{
	}

	/// <summary>Plays with luck that the pick decides from each draw's min and max (max left out).</summary>
	public Play(string scene, Func<int, int, int> pick) : this(scene, new Draws(pick))
	{
	}

	private Play(string scene, Draws draws)
	{
		Engine = new Engine(Output, draws);
		Engine.Load(scene);
		Engine.Frame();
	}

	public string Screen => Engine.Screen;

	/// <summary>Every screen printed after a command, in order.</summary>
	public readonly System.Text.StringBuilder Seen = new System.Text.StringBuilder();

	public T Script<T>() => (T)(object)Engine.Script;

	public List<string> Buttons => Screen.Split(Environment.NewLine)
		.Where(line => line.StartsWith("[")).Select(line => line.Substring(line.IndexOf("] ") + 2)).ToList();

	public bool Has(string button) => Buttons.Contains(button);

	public string Label(int number) => Buttons[number - 1];

	public Play Press(int number)
	{
		return Command(number.ToString());
	}

	/// <summary>Lets frames pass until button N newly shows the label, then clicks it, or the button to press.</summary>
	public Play PressWhen(int number, string label, int press = 0, double seconds = 10)
	{
		string before = null;
		for (int i = 0; i < seconds * 60; i++)
		{
			string now = Buttons.Count >= number ? Label(number) : null;
			if (now == label && before != null && before != label)
				return Press(press > 0 ? press : number);
			before = now;
			Engine.Command("");
		}
		throw new Xunit.Sdk.XunitException("button " + number + " never showed " + label);
	}

	public Play Click(string button, int nth = 1)
	{
		return Command(Number(button, nth).ToString());
	}

	public Play Hover(string button)
	{
		return Command("h " + Number(button, 1));
	}

	public Play Wait(double seconds)
	{
		return Command("w " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public Play Frame()
	{
		return Command("");
	}

	/// <summary>Lets frames pass until the screen shows the text, for at most the given seconds.</summary>
	public Play Until(string text, double seconds = 10)
	{
		for (int i = 0; i < seconds * 60 && !Screen.Contains(text); i++)
			Engine.Command("");
		Assert.Contains(text, Screen);
		return this;
	}

	private Play Command(string line)
	{
		Assert.True(Engine.Command(line), line + " on\n" + Screen);
		Seen.AppendLine(Screen);
		return this;
	}

	private int Number(string button, int nth)
	{
		List<string> buttons = Buttons;
		int index = -1;
		for (int i = 0; i < nth; i++)
			index = buttons.IndexOf(button, index + 1);
		Assert.True(index >= 0, "no button " + button + " on\n" + Screen);
		return index + 1;
	}
}

/// <summary>Hands out the given draws first, then the pick's, or random ones.</summary>
public class Draws : Random
{
	private readonly Queue<int> draws = new Queue<int>();
	private readonly Func<int, int, int> pick;

	public Draws(params int[] draws)
	{
		this.draws = new Queue<int>(draws);
	}

	public Draws(Func<int, int, int> pick)
	{
		this.pick = pick;
	}

	public override int Next(int minValue, int maxValue)
	{
		if (draws.Count == 0)
			return pick == null ? base.Next(minValue, maxValue) : pick(minValue, maxValue);
		int draw = draws.Dequeue();
		Assert.InRange(draw, minValue, Math.Max(minValue, maxValue - 1));
		return draw;
	}
}
