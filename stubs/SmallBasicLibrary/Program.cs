// Stands in for the Small Basic library: our own Program, worked out from the game's calls.
using System;
using System.Diagnostics;

namespace Microsoft.SmallBasic.Library
{
	public static class Program
	{
		// Waits that long, running the window's key events as they come, on this thread.
		public static void Delay(Primitive milliSeconds)
		{
			Stopwatch waited = Stopwatch.StartNew();
			SmallBasicCallback keyEvent;
			while (GraphicsWindow.KeyEvents.TryTake(out keyEvent, System.Math.Max(0, (int)System.Math.Round(milliSeconds.Number - waited.Elapsed.TotalMilliseconds)))) {
				keyEvent();
			}
		}

		// The window goes with the process.
		public static void End()
		{
			Environment.Exit(0);
		}
	}
}
