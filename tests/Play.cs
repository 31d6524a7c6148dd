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

	public Play(string scene, params int[] draws)
	{
		Engine = new Engine(Output, draws.Length > 0 ? new Draws(draws) : null);
		Engine.Load(scene);
		Engine.Frame();
	}

	public string Screen => Engine.Screen;

	public T Script<T>() => (T)(object)Engine.Script;

	public List<string> Buttons => Screen.Split(Environment.NewLine)
		.Where(line => line.StartsWith("[")).Select(line => line.Substring(line.IndexOf("] ") + 2)).ToList();

	public bool Has(string button) => Buttons.Contains(button);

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

/// <summary>Hands out the given draws first, then random ones.</summary>
public class Draws : Random
{
	private readonly Queue<int> draws;

	public Draws(params int[] draws)
	{
		this.draws = new Queue<int>(draws);
	}

	public override int Next(int minValue, int maxValue)
	{
		if (draws.Count == 0)
			return base.Next(minValue, maxValue);
		int draw = draws.Dequeue();
		Assert.InRange(draw, minValue, Math.Max(minValue, maxValue - 1));
		return draw;
	}
}
