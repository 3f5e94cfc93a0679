// The start: builds the scene, then plays the commands on standard input, one a line.
using System;

Scene scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
	try
	{
		Console.Write(scene.Run(line));
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + (e.InnerException ?? e).Message);
	}
}
Console.Write(scene.Run("show"));
