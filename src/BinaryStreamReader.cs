using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

/// <summary>
///     Required for use by the Serializer.
///     A utility class that can handle larger numbers (namely, in <see cref="ReadCompressedUInt32At" />)
/// </summary>
public class BinaryStreamReader : EndianAwareReader
{
	/// <summary>
	///     The inner lock that should prevent concurrent operations of the same instance from stepping over themselves.
	/// </summary>
	private SpinLock DontUseMe;

	/// <summary>
	///     Whether 64 bit values that are not read as signed are stored in 32 bits.
	/// </summary>
	public bool compactLongSizes;

	/// <summary>
	///     The stream.
	/// </summary>
	private MemoryStream buf;

	/// <summary>
	///     Caches, per field, whether it is marked with <see cref="NonSerializedAttribute" />.
	/// </summary>
	private Dictionary<FieldInfo, bool> fieldsInfo = new Dictionary<FieldInfo, bool>();

	/// <summary>
	///     The Serialize reader.
	/// </summary>
	public BinaryStreamReader(MemoryStream s) : base(s)
	{
		buf = s;
	}

	private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

	/// <summary>
	///     Gets or sets the position of the underlying stream.
	/// </summary>
	public long Position
	{
		get
		{
			BinaryStreamReader t1 = this;
			return t1.BaseStream.Position;
		}
		protected set
		{
			BinaryStreamReader t1 = this;
			t1.BaseStream.Position = value;
		}
	}

	/// <summary>
	///     Handles the reading of basic data types.
	///     Supports all basic numeric values, as well as bools and chars.
	/// </summary>
	/// <remarks>
	///     As with all other methods in this class, this is NOT thread safe.
	///     You will get back basic boxed value types.
	/// </remarks>
	internal object? ReadPrimitive(Type fieldType, bool signed)
	{
		if (fieldType == typeof(bool))
		{
			return ReadBoolean();
		}

		if (fieldType == typeof(char))
		{
			return ReadChar();
		}

		if (fieldType == typeof(int))
		{
			return ReadInt32()!;
		}

		if (fieldType == typeof(uint))
		{
			return ReadUInt32()!;
		}

		if (fieldType == typeof(short))
		{
			return ReadInt16()!;
		}

		if (fieldType == typeof(ushort))
		{
			return ReadUInt16()!;
		}

		if (fieldType == typeof(sbyte))
		{
			return ReadSByte()!;
		}

		if (fieldType == typeof(byte))
		{
			return ReadByte()!;
		}

		if (fieldType == typeof(long))
		{
			return compactLongSizes && !signed ? ReadInt32() : ReadInt64();
		}

		if (fieldType == typeof(ulong))
		{
			return compactLongSizes && !signed ? ReadUInt32() : ReadUInt64();
		}

		if (fieldType == typeof(float))
		{
			return ReadSingle()!;
		}

		if (fieldType == typeof(double))
		{
			return ReadDouble()!;
		}

		return null;
	}

	/// <summary>
	///     Reads a variable length unsigned integer at the given position, or at the current one if the position is
	///     negative. The first byte decides the size: below 0x80 it is the value itself, 0xF0 is followed by a full
	///     32 bit value, 0xFF and 0xFE stand for <see cref="uint.MaxValue" /> and one less, a first byte with both high
	///     bits set starts a four byte value and one with only the highest bit set starts a two byte value.
	/// </summary>
	/// <param name="pos">The position to read from.</param>
	/// <param name="num">The number of bytes that were read.</param>
	public uint ReadCompressedUInt32At(long pos, out int num)
	{
		bool c1 = false;
		DontUseMe.Enter(ref c1);
		if (!c1)
		{
			throw new Exception(StringTable2.net(-1980220113));
		}

		try
		{
			if (pos >= 0)
			{
				Position = pos;
			}

			byte idIndex = ReadByte()!;
			num = 1;
			if (idIndex < 128)
			{
				return idIndex;
			}

			if (idIndex == 0xF0)
			{
				num = 5;
				return ReadUInt32()!;
			}

			if (idIndex == 0xFF)
			{
				return uint.MaxValue;
			}

			if (idIndex == 0xFE)
			{
				return uint.MaxValue - 1;
			}

			// The flag bits of the first byte are cleared and the remaining bytes follow in big endian order.
			if ((idIndex & 0xC0) == 0xC0)
			{
				num = 4;
				return ((idIndex & 0xFFFF_FF3Fu) << 24) | ((uint)ReadByte()! << 0x10) | ((uint)ReadByte()! << 8) |
					ReadByte();
			}

			if ((idIndex & 0x80) == 0x80)
			{
				num = 2;
				return ((idIndex & 0xFFFF_FF7Fu) << 8) | ReadByte()!;
			}

			throw new Exception($"{StringTable2.net(-1980220221)}{idIndex}");
		}
		finally
		{
			DontUseMe.Exit();
		}
	}

	/// <summary>
	///     Reads a variable length signed integer, stored as an unsigned one whose lowest bit marks negative values.
	/// </summary>
	public int ReadCompressedInt32At(long pos, out int num)
	{
		uint value = ReadCompressedUInt32At(pos, out num);
		if (value == uint.MaxValue)
		{
			// uint.MaxValue stands for int.MinValue.
			return int.MinValue;
		}

		bool negative = (value & 1u) == 1u;
		value >>= 1;
		if (negative)
		{
			// Odd values are negative: -(value / 2 + 1).
			return -((int)value + 1);
		}

		// Even values are positive: value / 2.
		return (int)value;
	}

	private T ReadStruct<T>(bool signed) where T : new()
	{
		Type fieldType = typeof(T);
		T d = (T)PROPER(fieldType, signed);
		return d;
	}

	private object PROPER(Type type, bool signed)
	{
		object v = Activator.CreateInstance(type);
		if (type.IsPrimitive)
		{
			return PLS_WORK(signed, type);
		}

		if (type.IsEnum)
		{
			return ReadPrimitive(type.GetEnumUnderlyingType(), false);
		}

		Reader(signed, v);
		return v;
	}

	private object PLS_WORK(bool signed, Type type)
	{
		object v2 = ReadPrimitive(type, signed);
		if (v2 is uint && type == typeof(ulong))
		{
			v2 = Convert.ToUInt64(v2);
		}

		if (v2 is int && type == typeof(long))
		{
			v2 = Convert.ToInt64(v2);
		}

		return v2;
	}

	private void Reader<T>(bool signed, T v) where T : new()
	{
		if (v is null)
		{
			throw new ArgumentNullException(StringTable2.net(-1980220274));
		}

		IEnumerable<FieldInfo> fieldsToRead = GetCachedFields(v.GetType());
		foreach (FieldInfo fieldInfo in fieldsToRead)
		{
			bool flag21 = !fieldsInfo.ContainsKey(fieldInfo);
			if (flag21)
			{
				fieldsInfo[fieldInfo] = Attribute.GetCustomAttribute(fieldInfo, typeof(NonSerializedAttribute)) != null;
			}

			// Only fields that are not marked non-serialized and that should be serialized are read.
			bool flag22 = !fieldsInfo[fieldInfo] && ReflectionHelpers.ShouldSerialize(fieldInfo);
			if (!flag22)
			{
				continue;
			}

			FieldInfo field = fieldInfo;
			if (field.FieldType.IsPrimitive)
			{
				field.SetValue(v, ReadPrimitive(field.FieldType, false));
			}
			else
			{
				field.SetValue(v, PROPER(field.FieldType, signed));
			}
		}
	}

	public string ReadStringAt(long pos)
	{
		List<byte> buffer = new List<byte>();
		bool lockTaken = false;
		DontUseMe.Enter(ref lockTaken);
		if (!lockTaken)
		{
			throw new Exception(StringTable2.net(-1980220113));
		}

		try
		{
			Position = pos;
			int tmpChar;
			while ((tmpChar = buf.ReadByte()) > 0)
			{
				buffer.Add((byte)tmpChar);
			}

			return Encoding.UTF8.GetString(buffer.ToArray());
		}
		finally
		{
			DontUseMe.Exit();
		}
	}

	public byte[] ReadBytesAt(long pos, int bytes)
	{
		bool flag23 = false;
		DontUseMe.Enter(ref flag23);
		if (!flag23)
		{
			throw new Exception(StringTable2.net(-1980220113));
		}

		try
		{
			Position = pos;
			byte[] result = new byte[bytes];
			Read(result, 0, bytes);
			return result;
		}
		finally
		{
			DontUseMe.Exit();
		}
	}

	/// <summary>
	///     Gets and caches all the <see cref="FieldInfo" />s for this type. All the information about the structure is stored
	///     in fields.
	/// </summary>
	private static FieldInfo[] GetCachedFields(Type type)
	{
		FieldInfo[] result;
		bool flag27 = fieldCache.TryGetValue(type, out result);
		if (flag27)
		{
			return result;
		}

		FieldInfo[] tmp = type.GetFields();
		result = tmp;
		fieldCache[type] = tmp;
		return result;
	}
}
