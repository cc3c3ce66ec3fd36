using System;

/// <summary>
/// The program's start: loads HomeScene, then runs the player's commands from standard input, one a
/// line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Commands.start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Commands.run(line);
		}
	}
}
