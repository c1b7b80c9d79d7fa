using System;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Neo.IronLua;

/// <summary>
/// Binds a form field to a memory address and optionally passes its values through a Lua script.
/// </summary>
public sealed class LuaMemoryBinding : IDisposable
{
    private static CallSite<Action<CallSite, Type, object>> registerSite;
    private static CallSite<Action<CallSite, object, string, string>> loadSite;
    private static CallSite<Func<CallSite, object, string, object>> readSite;
    private static CallSite<Func<CallSite, object, string, object>> writeSite;
    private static CallSite<Func<CallSite, object, string>> toStringSite;

    private readonly FormField field;
    private readonly bool hasScript;
    private readonly Lua lua;
    private object environment;
    public object LastValue;
    private string expression = StringTable2.Get(-1980118257);

    public LuaMemoryBinding(FormField field, string script)
    {
        this.field = field;
        if (string.IsNullOrEmpty(script))
        {
            return;
        }

        lua = new Lua();
        environment = lua.CreateEnvironment();
        if (registerSite == null)
        {
            registerSite = CallSite<Action<CallSite, Type, object>>.Create(Binder.InvokeMember(
                CSharpBinderFlags.ResultDiscarded,
                StringTable2.Get(-1980118256),
                null,
                typeof(LuaMemoryBinding),
                new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
        }
        registerSite.Target(registerSite, typeof(DynamicMemberSetter), environment);

        if (loadSite == null)
        {
            loadSite = CallSite<Action<CallSite, object, string, string>>.Create(Binder.InvokeMember(
                CSharpBinderFlags.ResultDiscarded,
                StringTable2.Get(-1980118245),
                null,
                typeof(LuaMemoryBinding),
                new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                }));
        }
        loadSite.Target(loadSite, environment, script, StringTable2.Get(-1980118231));
        hasScript = true;
    }

    public string GetExpression()
    {
        return expression;
    }

    public void SetExpression(string value)
    {
        if (value == expression)
        {
            return;
        }

        expression = value;
        if (string.IsNullOrEmpty(GetExpression()))
        {
            return;
        }

        object parsed;
        if (NumberParser.Parse(field.Type, GetExpression(), out parsed, field.GetPosition()) != null)
        {
            return;
        }

        LastValue = parsed;
    }

    public bool TryUpdate(long address)
    {
        if (field.IsFocused)
        {
            return false;
        }

        if (field.IsFrozen)
        {
            WriteValue(address, string.Empty, MemoryHelper.EditMode.Freeze);
            return false;
        }

        string text = StringTable2.Get(-1980118257);
        if (address > 65536L)
        {
            text = MemoryHelper.ReadAsString(field.Type, address, field.GetPosition() == 0 ? 16 : field.GetPosition());
        }

        if (hasScript)
        {
            if (toStringSite == null)
            {
                toStringSite = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(LuaMemoryBinding)));
            }
            if (readSite == null)
            {
                readSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.InvokeMember(
                    CSharpBinderFlags.None,
                    StringTable2.Get(-1980118216),
                    null,
                    typeof(LuaMemoryBinding),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                    }));
            }
            text = toStringSite.Target(toStringSite, readSite.Target(readSite, environment, text));
        }

        if (GetExpression() == text)
        {
            return false;
        }

        SetExpression(text);
        return true;
    }

    /// <summary>
    /// Writes the field's value to the given address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="text">The entered text.</param>
    /// <param name="mode">How the entered value is combined with the last value.</param>
    public void WriteValue(long address, string text, MemoryHelper.EditMode mode)
    {
        if (LastValue == null)
        {
            return;
        }

        object value = LastValue;
        object current = LastValue;
        if (mode != MemoryHelper.EditMode.Freeze)
        {
            if (NumberParser.Parse(field.Type, text, out value, field.GetPosition()) != null)
            {
                return;
            }
        }

        try
        {
            switch (field.Type)
            {
                case DataType.ByteHex:
                case DataType.Byte:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (byte)current + (byte)value
                                : (byte)current - (byte)value;
                            break;
                    }

                    WriteTyped<byte>(address, Convert.ToByte(value));
                    break;
                case DataType.SByte:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (sbyte)current + (sbyte)value
                                : (sbyte)current - (sbyte)value;
                            break;
                    }

                    WriteTyped<sbyte>(address, Convert.ToSByte(value));
                    break;
                case DataType.Int16Hex:
                case DataType.Int16:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (short)current + (short)value
                                : (short)current - (short)value;
                            break;
                    }

                    WriteTyped<short>(address, Convert.ToInt16(value));
                    break;
                case DataType.UInt16:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (ushort)current + (ushort)value
                                : (ushort)current - (ushort)value;
                            break;
                    }

                    WriteTyped<ushort>(address, Convert.ToUInt16(value));
                    break;
                case DataType.Int32Hex:
                case DataType.Int32:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (int)current + (int)value
                                : (int)current - (int)value;
                            break;
                    }

                    WriteTyped<int>(address, value);
                    break;
                case DataType.UInt32:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (uint)current + (uint)value
                                : (uint)current - (uint)value;
                            break;
                    }

                    WriteTyped<uint>(address, value);
                    break;
                case DataType.Int64Hex:
                case DataType.Int64:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (long)current + (long)value
                                : (long)current - (long)value;
                            break;
                    }

                    WriteTyped<long>(address, value);
                    break;
                case DataType.UInt64:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (ulong)current + (ulong)value
                                : (ulong)current - (ulong)value;
                            break;
                    }

                    WriteTyped<ulong>(address, value);
                    break;
                case DataType.Float:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (float)current + (float)value
                                : (float)current - (float)value;
                            break;
                    }

                    WriteTyped<float>(address, value);
                    break;
                case DataType.Double:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (double)current + (double)value
                                : (double)current - (double)value;
                            break;
                    }

                    WriteTyped<double>(address, value);
                    break;
                case DataType.Bits:
                    switch (mode)
                    {
                        case MemoryHelper.EditMode.Set or MemoryHelper.EditMode.Freeze:
                            break;
                        default:
                            value = mode == MemoryHelper.EditMode.Add
                                ? (int)current + (int)value
                                : (int)current - (int)value;
                            break;
                    }

                    WriteTyped<int>(address, value);
                    break;
                case DataType.ByteArray:
                    MemoryHelper.WriteValue<byte[]>(address, (byte[])value);
                    break;
                case DataType.String:
                    MemoryHelper.WriteValue<string>(address, (string)value);
                    break;
                case DataType.UnicodeString:
                    byte[] bytes = new System.Text.UnicodeEncoding().GetBytes((string)value);
                    MemoryHelper.WriteValue<byte[]>(address, bytes);
                    break;
            }
        }
        catch
        {
            // ignored
        }
    }

    private void WriteTyped<T>(long address, object value)
    {
        if (hasScript)
        {
            if (toStringSite == null)
            {
                toStringSite = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(LuaMemoryBinding)));
            }
            if (writeSite == null)
            {
                writeSite = CallSite<Func<CallSite, object, string, object>>.Create(Binder.InvokeMember(
                    CSharpBinderFlags.None,
                    StringTable2.Get(-1980118328),
                    null,
                    typeof(LuaMemoryBinding),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                    }));
            }

            T typed = (T)value;
            string text = toStringSite.Target(toStringSite, writeSite.Target(writeSite, environment, typed.ToString()));
            if (NumberParser.Parse(field.Type, text, out value, field.GetPosition()) != null)
            {
                return;
            }
        }

        MemoryHelper.WriteValue<T>(address, (T)value);
    }

    public void Dispose()
    {
        lua?.Dispose();
    }
}
