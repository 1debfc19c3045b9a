// Stand-in device: the start of SweetApp on the Android stand-in; reads commands from standard input, one a line, and prints the screen after each.
using System;
using SweetDevice;

var device = new Device();
Console.Write(device.Start());
for (string line; (line = Console.ReadLine()?.Trim()) != null && line != "quit";)
{
    if (line == "") continue;
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    Console.Write(device.Run(line));
}
