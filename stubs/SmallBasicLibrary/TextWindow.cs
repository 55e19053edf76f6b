// Stands in for the Small Basic library: our own TextWindow, worked out from the game's calls.
namespace Microsoft.SmallBasic.Library
{
	public static class TextWindow
	{
		// This library never shows a text window, so there is none to pause for.
		public static void PauseIfVisible()
		{
		}
	}
}
