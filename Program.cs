// Starts the game on the text stand-in for Unity (stubs/): on scene "Main", the menu, or on the
// scene named by the first argument, reading commands from standard input.
public static class Program
{
	public static void Main(string[] args)
	{
		new UnityStandIn.Engine(System.Console.Out).Play(args.Length > 0 ? args[0] : "Main", System.Console.In);
	}
}
