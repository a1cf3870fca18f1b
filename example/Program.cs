// Starts the example host on level 0 and runs the commands read from standard input, a line each.
using System;

var host = new Host(Console.Out, realTime: true);
host.Load(0);
Console.WriteLine(host.Status());
for (string line; (line = Console.ReadLine()) != null;)
	if (!host.Run(line)) return;
Console.WriteLine("quit");
