using System;
using System.Diagnostics;

// The start: builds and loads the scene, then takes one command a line, moving the clock on by the real
// seconds since the last one before each.
Scene scene = new Scene();
Stopwatch clock = Stopwatch.StartNew();
string line;
while ((line = Console.ReadLine()) != null)
{
    Host.Advance(clock.Elapsed.TotalSeconds);
    clock.Restart();
    scene.Command(line.Trim());
}
