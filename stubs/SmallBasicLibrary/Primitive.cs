// Stands in for the Small Basic library: our own Primitive, worked out from the game's calls.
using System;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
	// A value is its text. Text that reads as a number, in the invariant culture, is used as one;
	// empty or other text counts as 0 in arithmetic.
	public struct Primitive
	{
		/// <summary>
		/// The value holds only text. Small Basic's own Primitive can also act as an array indexed
		/// by other values, and this stub cannot.
		/// </summary>
		private readonly string text;

		private Primitive(string text)
		{
			this.text = text;
		}

		internal double Number
		{
			get
			{
				double number;
				IsNumber(out number);
				return number;
			}
		}

		private bool IsNumber(out double number)
		{
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}

		public static implicit operator Primitive(string text)
		{
			return new Primitive(text);
		}

		public static implicit operator Primitive(double number)
		{
			return new Primitive(number.ToString(CultureInfo.InvariantCulture));
		}

		public static Primitive operator +(Primitive left, Primitive right)
		{
			double a, b;
			if (left.IsNumber(out a) && right.IsNumber(out b)) {
				return a + b;
			}
			return left.ToString() + right.ToString();
		}

		public static Primitive operator -(Primitive left, Primitive right)
		{
			return left.Number - right.Number;
		}

		public static Primitive operator *(Primitive left, Primitive right)
		{
			return left.Number * right.Number;
		}

		public static Primitive operator /(Primitive left, Primitive right)
		{
			return left.Number / right.Number;
		}

		public static Primitive operator -(Primitive value)
		{
			return -value.Number;
		}

		public static Primitive operator ==(Primitive left, Primitive right)
		{
			double a, b;
			if (left.IsNumber(out a) && right.IsNumber(out b)) {
				return Truth(a == b);
			}
			return Truth(string.Equals(left.ToString(), right.ToString(), StringComparison.OrdinalIgnoreCase));
		}

		public static Primitive operator !=(Primitive left, Primitive right)
		{
			return Truth(!ConvertToBoolean(left == right));
		}

		public static Primitive operator <(Primitive left, Primitive right)
		{
			return Truth(left.Number < right.Number);
		}

		public static Primitive operator >(Primitive left, Primitive right)
		{
			return Truth(left.Number > right.Number);
		}

		public static Primitive operator <=(Primitive left, Primitive right)
		{
			return Truth(left.Number <= right.Number);
		}

		public static Primitive operator >=(Primitive left, Primitive right)
		{
			return Truth(left.Number >= right.Number);
		}

		public static Primitive op_And(Primitive left, Primitive right)
		{
			return Truth(ConvertToBoolean(left) && ConvertToBoolean(right));
		}

		public static Primitive op_Or(Primitive left, Primitive right)
		{
			return Truth(ConvertToBoolean(left) || ConvertToBoolean(right));
		}

		public static bool ConvertToBoolean(Primitive value)
		{
			return string.Equals(value.text, "True", StringComparison.OrdinalIgnoreCase);
		}

		private static Primitive Truth(bool value)
		{
			return value ? "True" : "False";
		}

		public override string ToString()
		{
			return text ?? "";
		}
	}
}
