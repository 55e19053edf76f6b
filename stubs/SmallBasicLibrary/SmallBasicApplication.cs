// Stands in for the Small Basic library: our own program start and end, worked out from the game's calls.
namespace Microsoft.SmallBasic.Library.Internal
{
	public static class SmallBasicApplication
	{
		// The window opens on first use, so nothing has to happen before the program's first line.
		public static void BeginProgram()
		{
		}

		// A window still open after the last line stays open until the user closes it.
		public static void EndProgram()
		{
			if (GraphicsWindow.WindowThread != null) {
				GraphicsWindow.WindowThread.Join();
			}
		}
	}
}
