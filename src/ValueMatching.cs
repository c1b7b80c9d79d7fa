/*
 * Tests values read from memory against a search rule in one of five CompareMode modes: equal,
 * greater, smaller, strictly between two bounds, or not equal. The IsMatch overloads check one
 * value of a given width and return a bool, while the GetMatchMask overloads compare a whole 128-
 * or 256-bit block lane by lane against the value and upperValue vectors and pack the results into
 * an int bit mask. GetTypeSize gives the byte width a search steps by for each DataType. Nothing
 * is shared between calls, since every method is a pure static function. The vector overloads run
 * SSE, SSE2, SSE4.1, SSE4.2, AVX or AVX2 instructions, so a caller may only pick them when that
 * instruction set is supported.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using App;

internal static class ValueMatching
{
	/// <summary>
	/// Returns the width in bytes of one element of the given type; a hex variant has the same
	/// width as its plain type, and Bits counts as 4. String, UnicodeString, Pointer and any
	/// unlisted value all give 1. ByteArray has no fixed width and throws NotSupportedException, so
	/// a caller must size byte arrays some other way.
	/// </summary>
	public static int GetTypeSize(DataType type)
	{
		return type switch
		{
			DataType.ByteHex => 1, 
			DataType.Byte => 1, 
			DataType.SByte => 1, 
			DataType.Int16Hex => 2, 
			DataType.Int16 => 2, 
			DataType.UInt16 => 2, 
			DataType.Bits => 4, 
			DataType.Int32Hex => 4, 
			DataType.Int32 => 4, 
			DataType.UInt32 => 4, 
			DataType.Int64Hex => 8, 
			DataType.Int64 => 8, 
			DataType.UInt64 => 8, 
			DataType.Float => 4, 
			DataType.Double => 8, 
			DataType.ByteArray => throw new NotSupportedException(), 
			DataType.String => 1, 
			DataType.UnicodeString => 1, 
			DataType.Pointer => 1, 
			_ => 1, 
		};
	}

	/// <summary>
	/// Scalar rule used by every IsMatch overload: the bounds of ValueBetween are exclusive, so
	/// with value 10 and upperValue 20, 10 and 20 fail and 11 to 19 match. If upperValue is at most
	/// value + 1, no integer can match. upperValue is read only in ValueBetween mode, and an
	/// unknown mode never matches.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(byte value, byte upperValue, byte current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(sbyte value, sbyte upperValue, sbyte current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(short value, short upperValue, short current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(ushort value, ushort upperValue, ushort current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	/// <summary>
	/// Signed compare, so with value 0 a read of -1 is SmallerThan; the uint overload below reads
	/// the same bits as 4294967295, which makes it BiggerThan.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(int value, int upperValue, int current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(uint value, uint upperValue, uint current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(long value, long upperValue, long current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(ulong value, ulong upperValue, ulong current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => current != value, 
			_ => false, 
		};
	}

	/// <summary>
	/// A NaN current or value makes ExactValue, BiggerThan, SmallerThan and ValueBetween false,
	/// while NotEqual, written as the negated equality, is true for it.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(float value, float upperValue, float current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => !(current == value), 
			_ => false, 
		};
	}

	/// <summary>
	/// Same NaN behaviour as the float overload: only NotEqual matches when either side is NaN.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static bool IsMatch(double value, double upperValue, double current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => current == value, 
			CompareMode.BiggerThan => current > value, 
			CompareMode.SmallerThan => current < value, 
			CompareMode.ValueBetween => current > value && current < upperValue, 
			CompareMode.NotEqual => !(current == value), 
			_ => false, 
		};
	}

	/// <summary>
	/// Produces one mask bit per byte lane, bit i for lane i, so 16 bits carry results. The
	/// NotEqual complement also sets bits 16 to 31, which means only the low 16 bits describe
	/// lanes.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector128<sbyte> value, Vector128<sbyte> upperValue, Vector128<sbyte> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Sse2.MoveMask(Sse2.CompareEqual(current, value)), 
			CompareMode.BiggerThan => Sse2.MoveMask(Sse2.CompareGreaterThan(current, value)), 
			CompareMode.SmallerThan => Sse2.MoveMask(Sse2.CompareLessThan(current, value)), 
			CompareMode.ValueBetween => Sse2.MoveMask(Sse2.And(Sse2.CompareGreaterThan(current, value), Sse2.CompareLessThan(current, upperValue))), 
			CompareMode.NotEqual => ~Sse2.MoveMask(Sse2.CompareEqual(current, value)), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Reinterpreting the 16-bit compare result as bytes before MoveMask gives two identical bits
	/// per lane; a match in lane 3 sets bits 6 and 7, which is 0xC0. Counting set bits therefore
	/// gives twice the number of matching lanes.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector128<short> value, Vector128<short> upperValue, Vector128<short> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Sse2.MoveMask(Vector128.AsByte(Sse2.CompareEqual(current, value))), 
			CompareMode.BiggerThan => Sse2.MoveMask(Vector128.AsByte(Sse2.CompareGreaterThan(current, value))), 
			CompareMode.SmallerThan => Sse2.MoveMask(Vector128.AsByte(Sse2.CompareLessThan(current, value))), 
			CompareMode.ValueBetween => Sse2.MoveMask(Vector128.AsByte(Sse2.And(Sse2.CompareGreaterThan(current, value), Sse2.CompareLessThan(current, upperValue)))), 
			CompareMode.NotEqual => ~Sse2.MoveMask(Vector128.AsByte(Sse2.CompareEqual(current, value))), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Each of the four 32-bit lanes yields four identical mask bits, so a match in lane 1 alone
	/// gives 0xF0.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector128<int> value, Vector128<int> upperValue, Vector128<int> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Sse2.MoveMask(Vector128.AsByte(Sse2.CompareEqual(current, value))), 
			CompareMode.BiggerThan => Sse2.MoveMask(Vector128.AsByte(Sse2.CompareGreaterThan(current, value))), 
			CompareMode.SmallerThan => Sse2.MoveMask(Vector128.AsByte(Sse2.CompareLessThan(current, value))), 
			CompareMode.ValueBetween => Sse2.MoveMask(Vector128.AsByte(Sse2.And(Sse2.CompareGreaterThan(current, value), Sse2.CompareLessThan(current, upperValue)))), 
			CompareMode.NotEqual => ~Sse2.MoveMask(Vector128.AsByte(Sse2.CompareEqual(current, value))), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Needs SSE4.1 for the 64-bit equality and SSE4.2 for the 64-bit greater-than; each lane gives
	/// eight identical mask bits, so lane 0 is 0x00FF and lane 1 is 0xFF00.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector128<long> value, Vector128<long> upperValue, Vector128<long> current, CompareMode mode)
	{
		// There is no 64-bit less-than here, so SmallerThan is built as the complement of
		// greater-or-equal. ValueBetween XORs current > value with current >= upperValue; this
		// gives the scalar result when value is below upperValue. For example, with value 10 and
		// upperValue 20, a current of 15 gives 1 xor 0, so the lane is set, 25 gives 1 xor 1, so
		// it is clear, and 5 gives 0 xor 0, so it is clear.
		return mode switch
		{
			CompareMode.ExactValue => Sse2.MoveMask(Vector128.AsByte(Sse41.CompareEqual(current, value))), 
			CompareMode.BiggerThan => Sse2.MoveMask(Vector128.AsByte(Sse42.CompareGreaterThan(current, value))), 
			CompareMode.SmallerThan => ~Sse2.MoveMask(Vector128.AsByte(Sse2.Or(Sse42.CompareGreaterThan(current, value), Sse41.CompareEqual(current, value)))), 
			CompareMode.ValueBetween => Sse2.MoveMask(Vector128.AsByte(Sse2.Xor(Sse42.CompareGreaterThan(current, value), Sse2.Or(Sse42.CompareGreaterThan(current, upperValue), Sse41.CompareEqual(current, upperValue))))), 
			CompareMode.NotEqual => ~Sse2.MoveMask(Vector128.AsByte(Sse41.CompareEqual(current, value))), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Sse.MoveMask takes the sign bit of each float lane, so there is one bit per lane and four in
	/// all. NaN lanes fail every mode except NotEqual, where the complement of a false equality
	/// sets them.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector128<float> value, Vector128<float> upperValue, Vector128<float> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Sse.MoveMask(Sse.CompareEqual(current, value)), 
			CompareMode.BiggerThan => Sse.MoveMask(Sse.CompareGreaterThan(current, value)), 
			CompareMode.SmallerThan => Sse.MoveMask(Sse.CompareLessThan(current, value)), 
			CompareMode.ValueBetween => Sse.MoveMask(Sse.And(Sse.CompareGreaterThan(current, value), Sse.CompareLessThan(current, upperValue))), 
			CompareMode.NotEqual => ~Sse.MoveMask(Sse.CompareEqual(current, value)), 
			_ => 0, 
		};
	}

	/// <summary>
	/// One mask bit per double lane, two in all, with the same NaN behaviour as the 128-bit float
	/// overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector128<double> value, Vector128<double> upperValue, Vector128<double> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Sse2.MoveMask(Sse2.CompareEqual(current, value)), 
			CompareMode.BiggerThan => Sse2.MoveMask(Sse2.CompareGreaterThan(current, value)), 
			CompareMode.SmallerThan => Sse2.MoveMask(Sse2.CompareLessThan(current, value)), 
			CompareMode.ValueBetween => Sse2.MoveMask(Sse2.And(Sse2.CompareGreaterThan(current, value), Sse2.CompareLessThan(current, upperValue))), 
			CompareMode.NotEqual => ~Sse2.MoveMask(Sse2.CompareEqual(current, value)), 
			_ => 0, 
		};
	}

	/// <summary>
	/// AVX2 offers only greater-than for integers, so SmallerThan and the upper bound of
	/// ValueBetween swap the operands: value &gt; current means current &lt; value. The 32 byte
	/// lanes fill all 32 mask bits, so the NotEqual complement sets no extra bits.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector256<sbyte> value, Vector256<sbyte> upperValue, Vector256<sbyte> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Avx2.MoveMask(Avx2.CompareEqual(current, value)), 
			CompareMode.BiggerThan => Avx2.MoveMask(Avx2.CompareGreaterThan(current, value)), 
			CompareMode.SmallerThan => Avx2.MoveMask(Avx2.CompareGreaterThan(value, current)), 
			CompareMode.ValueBetween => Avx2.MoveMask(Avx2.And(Avx2.CompareGreaterThan(current, value), Avx2.CompareGreaterThan(upperValue, current))), 
			CompareMode.NotEqual => ~Avx2.MoveMask(Avx2.CompareEqual(current, value)), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Two identical mask bits per 16-bit lane, sixteen lanes in all, with the operands swapped for
	/// less-than just as in the byte version.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector256<short> value, Vector256<short> upperValue, Vector256<short> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareEqual(current, value))), 
			CompareMode.BiggerThan => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareGreaterThan(current, value))), 
			CompareMode.SmallerThan => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareGreaterThan(value, current))), 
			CompareMode.ValueBetween => Avx2.MoveMask(Vector256.AsByte(Avx2.And(Avx2.CompareGreaterThan(current, value), Avx2.CompareGreaterThan(upperValue, current)))), 
			CompareMode.NotEqual => ~Avx2.MoveMask(Vector256.AsByte(Avx2.CompareEqual(current, value))), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Four identical mask bits per 32-bit lane, eight lanes in all; a match in lane 7 alone sets
	/// bits 28 to 31.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector256<int> value, Vector256<int> upperValue, Vector256<int> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareEqual(current, value))), 
			CompareMode.BiggerThan => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareGreaterThan(current, value))), 
			CompareMode.SmallerThan => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareGreaterThan(value, current))), 
			CompareMode.ValueBetween => Avx2.MoveMask(Vector256.AsByte(Avx2.And(Avx2.CompareGreaterThan(current, value), Avx2.CompareGreaterThan(upperValue, current)))), 
			CompareMode.NotEqual => ~Avx2.MoveMask(Vector256.AsByte(Avx2.CompareEqual(current, value))), 
			_ => 0, 
		};
	}

	/// <summary>
	/// Eight identical mask bits per 64-bit lane, four lanes in all; every mode uses AVX2 compares,
	/// with value &gt; current standing in for less-than.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector256<long> value, Vector256<long> upperValue, Vector256<long> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareEqual(current, value))), 
			CompareMode.BiggerThan => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareGreaterThan(current, value))), 
			CompareMode.SmallerThan => Avx2.MoveMask(Vector256.AsByte(Avx2.CompareGreaterThan(value, current))), 
			CompareMode.ValueBetween => Avx2.MoveMask(Vector256.AsByte(Avx2.And(Avx2.CompareGreaterThan(current, value), Avx2.CompareGreaterThan(upperValue, current)))), 
			CompareMode.NotEqual => ~Avx2.MoveMask(Vector256.AsByte(Avx2.CompareEqual(current, value))), 
			_ => 0, 
		};
	}

	/// <summary>
	/// One mask bit per float lane, eight in all. The ordered predicates make a NaN lane fail the
	/// first four modes. NotEqual complements an unordered equality, which is true for NaN, so NaN
	/// lanes are also clear here, while the scalar float IsMatch treats NaN as not equal.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector256<float> value, Vector256<float> upperValue, Vector256<float> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.OrderedEqualNonSignaling)), 
			CompareMode.BiggerThan => Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.OrderedGreaterThanNonSignaling)), 
			CompareMode.SmallerThan => Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.OrderedLessThanNonSignaling)), 
			CompareMode.ValueBetween => Avx.MoveMask(Avx.And(Avx.Compare(current, value, FloatComparisonMode.OrderedGreaterThanSignaling), Avx.Compare(current, upperValue, FloatComparisonMode.OrderedLessThanNonSignaling))), 
			CompareMode.NotEqual => ~Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.UnorderedEqualNonSignaling)), 
			_ => 0, 
		};
	}

	/// <summary>
	/// One mask bit per double lane, four in all. NotEqual uses the ordered not-equal predicate
	/// directly rather than complementing, so NaN lanes stay clear and bits 4 to 31 are never set.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static int GetMatchMask(Vector256<double> value, Vector256<double> upperValue, Vector256<double> current, CompareMode mode)
	{
		return mode switch
		{
			CompareMode.ExactValue => Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.OrderedEqualNonSignaling)), 
			CompareMode.BiggerThan => Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.OrderedGreaterThanNonSignaling)), 
			CompareMode.SmallerThan => Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.OrderedLessThanNonSignaling)), 
			CompareMode.ValueBetween => Avx.MoveMask(Avx.And(Avx.Compare(current, value, FloatComparisonMode.OrderedGreaterThanSignaling), Avx.Compare(current, upperValue, FloatComparisonMode.OrderedLessThanNonSignaling))), 
			CompareMode.NotEqual => Avx.MoveMask(Avx.Compare(current, value, FloatComparisonMode.OrderedNotEqualNonSignaling)), 
			_ => 0, 
		};
	}
}
