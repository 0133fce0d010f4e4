// Starts Game Factory on the Unity stand-in: reads commands, one a line, until the input ends or the game quits.
using System;

var host = new Host();
Console.Write(host.Look());
string line;
while (!host.Quit && (line = Console.ReadLine()) != null)
    Console.Write(host.Execute(line));
