using System;
using UnityEngine;

// Starts the game on the save next to the program (or the file PLAYERPREFS_FILE names) and plays
// the typed commands from standard input, one per line, printing what they show.
Scene.Start(false);
Console.WriteLine(Host.Help);
string line;
while (!Engine.quitting && (line = Console.ReadLine()) != null) {
	Console.WriteLine("> " + line);
	string output = Host.Execute(line);
	if (output.Length > 0) Console.WriteLine(output);
}
if (Engine.quitting) Console.WriteLine("(the game quit)");
