// The start: Unity's part and no more. It lays out the scene (Scene.cs), then reads the player's
// commands from standard input, one a line (Session.cs), and prints what the screen shows.
using System;

var session = new Session(Console.Out);
string line;
while ((line = Console.ReadLine()) != null) session.Run(line);
