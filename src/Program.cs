/*
 * Entry point: runs _SmallBasicProgram._Main on a single-threaded apartment thread.
 */
using System;

internal static class Program
{
	[STAThread]
	private static void Main()
	{
		_SmallBasicProgram._Main();
	}
}
