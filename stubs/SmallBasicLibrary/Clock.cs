// Stands in for the Small Basic library: our own Clock, worked out from the game's calls.
using System;

namespace Microsoft.SmallBasic.Library
{
	public static class Clock
	{
		// Milliseconds since a fixed date, not since the start: a time stamp that was never set
		// reads as 0 and lies far in the past.
		public static Primitive ElapsedMilliseconds
		{
			get { return (DateTime.UtcNow - new DateTime(1900, 1, 1)).TotalMilliseconds; }
		}
	}
}
