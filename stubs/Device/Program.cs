// Stand-in device: the start of SweetApp on the Android stand-in; reads commands from standard input, one a line, and prints the screen after each.
using System;
using SweetDevice;

var screen = Console.Out;
Console.SetOut(Console.Error); // the app's own console output is its log, as on Android
var device = new Device();
screen.Write(device.Start());
for (string line; (line = Console.ReadLine()?.Trim()) != null && line != "quit";)
{
    if (line == "") continue;
    if (Console.IsInputRedirected) screen.WriteLine("> " + line);
    screen.Write(device.Run(line));
}
