// The start: reads commands from standard input, one a line, until the input ends or the game quits.
using System;
using UnityEngine;

Shell shell = new Shell();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
	Console.Write(shell.Run(line));
