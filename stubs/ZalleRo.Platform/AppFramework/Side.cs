// Stand-in for the platform's ear side: a set of ears (none, left, right or both).
using System;
using System.Collections.Generic;

namespace ZalleRo.AppFramework
{
	public sealed class Side : IEnumerable<Side>
	{
		private readonly bool _left;
		private readonly bool _right;

		public static readonly Side NotSet = new Side(false, false);
		public static readonly Side Left = new Side(true, false);
		public static readonly Side Right = new Side(false, true);
		public static readonly Side Both = new Side(true, true);

		/// <summary>The single ears, left first.</summary>
		public static readonly ESide[] Sides = { ESide.Left, ESide.Right };

		private Side(bool left, bool right)
		{
			_left = left;
			_right = right;
		}

		/// <summary>Builds a side from one flag per ear: [0] left, [1] right.</summary>
		public Side(bool[] sides)
		{
			_left = sides != null && sides.Length > 0 && sides[0];
			_right = sides != null && sides.Length > 1 && sides[1];
		}

		public Side(Side side)
		{
			_left = side != null && side._left;
			_right = side != null && side._right;
		}

		/// <summary>From the text of a side: its name (Left, Right, Both, NotSet) or short form (L, R, B).</summary>
		public Side(string text)
		{
			string t = (text ?? string.Empty).Trim();
			_left = t.Equals("Left", StringComparison.OrdinalIgnoreCase) || t == "L" || t.Equals("Both", StringComparison.OrdinalIgnoreCase) || t == "B";
			_right = t.Equals("Right", StringComparison.OrdinalIgnoreCase) || t == "R" || t.Equals("Both", StringComparison.OrdinalIgnoreCase) || t == "B";
		}

		/// <summary>0 left, 1 right, 2 both, -1 not set.</summary>
		public int IntValue
		{
			get
			{
				if (_left && _right) return 2;
				if (_left) return 0;
				if (_right) return 1;
				return -1;
			}
		}

		/// <summary>The slot of a single side in per-side arrays (as IntValue).</summary>
		public int HorizontalIndex
		{
			get { return IntValue; }
		}

		public int Value
		{
			get { return IntValue; }
		}

		public Side OtherSide
		{
			get { return FromFlags(!_left, !_right); }
		}

		public bool ContainsBoth
		{
			get { return _left && _right; }
		}

		public bool Contains(Side side)
		{
			if (side == null || side.IntValue < 0)
				return false;
			return (!side._left || _left) && (!side._right || _right);
		}

		public bool Contains(ESide side)
		{
			return side == ESide.Left ? _left : _right;
		}

		private static Side FromFlags(bool left, bool right)
		{
			if (left && right) return Both;
			if (left) return Left;
			if (right) return Right;
			return NotSet;
		}

		public static Side FromInt(int value)
		{
			switch (value)
			{
				case 0: return Left;
				case 1: return Right;
				case 2: return Both;
				default: return NotSet;
			}
		}

		/// <summary>The single sides of this set, left first.</summary>
		public IEnumerator<Side> GetEnumerator()
		{
			if (_left) yield return Left;
			if (_right) yield return Right;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public static Side operator &(Side a, Side b)
		{
			return FromFlags(a._left && b._left, a._right && b._right);
		}

		public static Side operator |(Side a, Side b)
		{
			return FromFlags(a._left || b._left, a._right || b._right);
		}

		/// <summary>A side not set yet (a null field) counts as NotSet.</summary>
		public static bool operator ==(Side a, Side b)
		{
			if (ReferenceEquals(a, b)) return true;
			Side x = ReferenceEquals(a, null) ? NotSet : a, y = ReferenceEquals(b, null) ? NotSet : b;
			return x._left == y._left && x._right == y._right;
		}

		public static bool operator !=(Side a, Side b)
		{
			return !(a == b);
		}

		public static implicit operator int(Side side)
		{
			return side.IntValue;
		}

		public static implicit operator Side(int value)
		{
			return FromInt(value);
		}

		public static implicit operator Side(ESide side)
		{
			return side == ESide.Left ? Left : Right;
		}

		public static explicit operator ESide(Side side)
		{
			return side._right && !side._left ? ESide.Right : ESide.Left;
		}

		public override bool Equals(object obj)
		{
			return obj is Side && this == (Side)obj;
		}

		public override int GetHashCode()
		{
			return IntValue;
		}

		/// <summary>"S" gives the short form (L, R, B, -); any other format the name.</summary>
		public string ToString(string format)
		{
			if (format != "S")
				return ToString();
			switch (IntValue)
			{
				case 0: return "L";
				case 1: return "R";
				case 2: return "B";
				default: return "-";
			}
		}

		public override string ToString()
		{
			switch (IntValue)
			{
				case 0: return "Left";
				case 1: return "Right";
				case 2: return "Both";
				default: return "NotSet";
			}
		}
	}
}
