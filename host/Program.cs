// The start: builds scene SCENE (default 0), then plays the commands read from standard input.
using System;

var host = new GameHost(Console.Out);
host.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while (!host.Stopped && (line = Console.ReadLine()) != null)
{
    host.Execute(line);
}
