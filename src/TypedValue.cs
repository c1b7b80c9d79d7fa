/*
 * Holds a user-entered string together with a DataType and converts it on demand into the matching
 * .NET value or an error message. Setting Value or calling AssignFromObject stores the object's
 * ToString text. Reading Value, ParseValue and GetErrorText all run ComputeValue on the current
 * StringValue, so nothing parsed is cached and every read parses again.
 */
#nullable enable
using System;

public sealed class TypedValue : ChangeArgs
{
    public override object ObjectValue
    {
        get => Value;

        set => Value = value;
    }

    public object Value
    {
        get
        {
            // A null or empty message means success, and any other message becomes a
            // FormatException. Callers that want no exception should use ParseValue instead.
            string? err = ComputeValue(out var value);

            if (string.IsNullOrEmpty(err))
            {
                return value!;
            }

            throw new FormatException(err);
        }
        set => SetValue(value);
    }

    public DataType Type { get; set; }

    public void AssignFromObject(object o)
    {
        SetStringValue(MakeString(o));
    }

    private void SetValue(object value)
    {
        StringValue = MakeString(value);
    }

    private static
    string? MakeString(object? value)
    {
        // Null maps to a null StringValue, which ComputeValue then passes to the parser for the
        // current Type.
        if (value == null)
        {
            return null;
        }

        return (value).ToString();
    }

    private string? ComputeValue(out object? result)
    {
        result = null;

        string? errBuf = null;

        switch (Type)
        {
            case DataType.ByteHex:
            case DataType.Byte:
                // Hex and decimal variants of a type share one parser call with the type's full
                // range, so the difference between them is not handled here.
                result = NumberParser.Byte(StringValue, 0, 255, out errBuf);
                break;
            case DataType.SByte:
                result = NumberParser.SByte(StringValue, -128, 127, out errBuf);
                break;
            case DataType.Int16Hex:
            case DataType.Int16:
                result = NumberParser.Short(StringValue, -32768, 32767, out errBuf);
                break;
            case DataType.UInt16:
                result = NumberParser.UShort(StringValue, 0, 65535, out errBuf);
                break;
            case DataType.Int32Hex:
            case DataType.Int32:
                result = NumberParser.Int(StringValue, int.MinValue, int.MaxValue, out errBuf);
                break;
            case DataType.UInt32:
                result = NumberParser.UInt(StringValue, 0, uint.MaxValue, out errBuf);
                break;
            case DataType.Int64Hex:
            case DataType.Int64:
                result = NumberParser.Long(StringValue, long.MinValue, long.MaxValue, out errBuf);
                break;
            case DataType.UInt64:
                result = NumberParser.ULong(StringValue, 0UL, ulong.MaxValue, out errBuf);
                break;
            case DataType.Float:
                result = NumberParser.Float(StringValue, out errBuf);
                break;
            case DataType.Double:
                result = NumberParser.Double(StringValue, out errBuf);
                break;
            case DataType.Bits:
                try
                {
                    // Only FormatException is turned into a message. Other exceptions from
                    // ParseBinary leave this method and reach the caller, where GetErrorText
                    // catches them.
                    result = BinaryInt.ParseBinary(StringValue);
                }
                catch (FormatException)
                {
                    errBuf = $"Could not convert {StringValue} to bit array";
                }

                break;
            case DataType.ByteArray:
                result = NumberParser.ByteArray(StringValue, out errBuf);
                break;
            case DataType.String:
            case DataType.UnicodeString:
                result = StringValue;
                break;

        }

        // A Type with no case leaves result null and returns no error, so the Value getter then
        // returns null.
        return errBuf;
    }

    public override string? ParseValue(out object? value)
    {
        var msg = ComputeValue(out value);
        return msg;
    }

    protected override string? GetErrorText()
    {
        string? ret = default;

        try
        {
            var message = ComputeValue(out _);

            ret = message;
        }
        catch (Exception ex)
        {
            // When the exception has no message, the Messages text is formatted with StringValue
            // as its argument.
            ret = string.IsNullOrEmpty(ex.Message) ? string.Format(Messages.CouldNotEvaluateFormatString(), StringValue) : ex.Message;
        }

        return ret;
    }
}
