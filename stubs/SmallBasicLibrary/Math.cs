// Stands in for the Small Basic library: our own Math, worked out from the game's calls.
using System;

namespace Microsoft.SmallBasic.Library
{
	public static class Math
	{
		private static readonly Random random = new Random();

		// A whole number from 1 to maxNumber.
		public static Primitive GetRandomNumber(Primitive maxNumber)
		{
			return random.Next(1, (int)maxNumber.Number + 1);
		}

		public static Primitive Abs(Primitive number)
		{
			return System.Math.Abs(number.Number);
		}

		public static Primitive Power(Primitive baseNumber, Primitive exponent)
		{
			return System.Math.Pow(baseNumber.Number, exponent.Number);
		}
	}
}
