// Runs the scene's frames paced to Application.targetFrameRate, taking typed commands between
// frames, until quit or the end of standard input.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

var scene = new Scene();
var input = new BlockingCollection<string>();
new Thread(() =>
{
	for (string line; (line = System.Console.ReadLine()) != null;)
	{
		input.Add(line);
	}
	input.CompleteAdding();
}) { IsBackground = true }.Start();
Stopwatch clock = Stopwatch.StartNew();
double next = 0;
while (!input.IsCompleted)
{
	float step = 1F / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
	scene.Frame(step);
	while (input.TryTake(out string line))
	{
		if (!scene.Command(line))
		{
			return;
		}
	}
	next += step;
	Thread.Sleep(System.Math.Max(0, (int)((next - clock.Elapsed.TotalSeconds) * 1000)));
}
