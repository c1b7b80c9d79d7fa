using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using App;
using Microsoft.Win32;

#nullable disable

internal sealed class ConditionalBranchEmitter : EmitterBase
{
    private readonly Register2 register;
    private readonly OpCode opCode;
    private readonly OpCode wideOpCode;
    private readonly OperandSize operandSize;
    private readonly bool emitTrailer;

    public ConditionalBranchEmitter(Register2 register, OpCode opCode, OpCode wideOpCode, OperandSize operandSize, bool emitTrailer)
    {
        this.register = register;
        this.opCode = opCode;
        this.wideOpCode = wideOpCode;
        this.operandSize = operandSize;
        this.emitTrailer = emitTrailer;
    }

    public override void __ncdf01afd679db23b730a36b5(EmitContext2 context, ref CodeWriter cw)
    {
        ref var state = ref context.toz;
        if (((((int)state.trg & 32) | (int)state.trj | (int)state.trk | (int)state.trl) & (int)context.tpc) != 0)
            context.tqg();
        if ((context.tpd & (uint)state.trg) != 0)
        {
            cw.unb(wideOpCode);
            cw.urt((Register2)(int)(state.tqz + state.trc + 53));
        }
        else
        {
            cw.unb(opCode);
            cw.urt((Register2)(int)(state.tqz + state.trc + 37));
        }

        if (state.tqy == 3)
        {
            cw.urw((Register2)(int)(state.tra + state.trm + (uint)register));
            if (((int)state.trg & 16) != 0)
            {
                if (emitTrailer)
                    cw.utn();
                else
                    cw.usu(state.trn + 1);
            }
        }
        else
        {
            cw.uon((Opcode)25);
            context.tqo(ref cw, operandSize);
            if (((int)state.trg & 16 & (int)context.tpc) != 0)
                context.tqg();
        }
    }
}

internal sealed class RegisterBranchEmitter : EmitterBase
{
    private readonly OpCode opCode;
    private readonly OpCode wideOpCode;
    private readonly uint registerFormMask;
    private readonly uint memoryFormMask;

    public RegisterBranchEmitter(OpCode opCode, OpCode wideOpCode, bool skipRegisterCheck, bool skipMemoryCheck)
    {
        this.opCode = opCode;
        this.wideOpCode = wideOpCode;
        this.registerFormMask = skipRegisterCheck ? 0u : uint.MaxValue;
        this.memoryFormMask = skipMemoryCheck ? 0u : uint.MaxValue;
    }

    public override void __ncdf01afd679db23b730a36b5(EmitContext2 context, ref CodeWriter cw)
    {
        ref var state = ref context.toz;
        Register2 reg;
        if (context.tpk)
        {
            cw.unb(wideOpCode);
            reg = Register2.RAX;
        }
        else
        {
            cw.unb(opCode);
            reg = Register2.EAX;
        }

        cw.urt((Register2)(int)(state.tqz + state.trc + (uint)reg));
        if (state.tqy == 3)
        {
            cw.urw((Register2)(int)(state.tra + state.tre + (uint)reg));
            if ((registerFormMask & context.tpc) != 0)
                context.tqg();
        }
        else
        {
            cw.uon((Opcode)25);
            context.tqo(ref cw);
            if ((memoryFormMask & context.tpc) != 0)
                context.tqg();
        }
    }
}

/// <summary>Represents an output sink that writes to an in-memory store.</summary>
public sealed class ByteStreamWriter : ByteSink
{
    /// <summary>The <see cref="System.IO.MemoryStream" /> used to store the result of the assembly process.</summary>
    public readonly MemoryStream buffer;

    public ByteStreamWriter(MemoryStream ms)
    {
        this.buffer = ms;
    }

    /// <summary>Initializes a new instance of the <see cref="ByteStreamWriter" /> class.</summary>
    public ByteStreamWriter()
        : this(new())
    {
    }

    public override void WriteByte(byte value)
    {
        var memoryStream = this.buffer;
        memoryStream.WriteByte(value);
    }
}

internal struct OrientedSize
{
    private readonly System.Windows.Controls.Orientation orientation;
    private double majorSize;
    private double minorSize;

    /// <param name="orientation">The orientation. (See <see cref="System.Windows.Controls.Orientation" />)</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    public OrientedSize(System.Windows.Controls.Orientation orientation, double width, double height)
        : this()
    {
        this.SetMajorSize(0);
        this.SetMinorSize(0);
        this.orientation = orientation;
        this.SetMainAxisSize(width);
        this.SetCrossAxisSize(height);
    }

    /// <param name="orientation">The orientation. (See <see cref="System.Windows.Controls.Orientation" />)</param>
    /// <param name="size">A structure that represents the width and height.</param>
    public OrientedSize(System.Windows.Controls.Orientation orientation, System.Windows.Size size)
        : this()
    {
        this.SetMajorSize(0);
        this.SetMinorSize(0);
        this.orientation = orientation;
        this.SetMainAxisSize(size.Width);
        this.SetCrossAxisSize(size.Height);
    }

    /// <param name="orientation">The orientation. (See <see cref="System.Windows.Controls.Orientation" />)</param>
    public OrientedSize(System.Windows.Controls.Orientation orientation)
        : this()
    {
        this.SetMajorSize(0);
        this.SetMinorSize(0);
        this.orientation = orientation;
    }

    /// <summary>Returns a <see cref="System.Windows.Size" /> made of the major and minor measurements.</summary>
    public System.Windows.Size ToSize()
    {
        System.Windows.Size result = new System.Windows.Size(this.GetMajorSize(), this.GetMinorSize());
        return result;
    }

    /// <summary>Gets the value of the width in horizontal context or height in vertical context.</summary>
    public readonly double GetMajorSize()
    {
        return this.majorSize;
    }

    /// <summary>Sets the value of the width in horizontal context or height in vertical context.</summary>
    public void SetMajorSize(double value)
    {
        majorSize = value;
    }

    /// <summary>Gets the value of the height in horizontal context or width in vertical context.</summary>
    public readonly double GetMinorSize()
    {
        return this.minorSize;
    }

    /// <summary>Sets the value of the height in horizontal context or width in vertical context.</summary>
    public void SetMinorSize(double value)
    {
        minorSize = value;
    }

    public double GetMainAxisSize()
    {
        return this.orientation == System.Windows.Controls.Orientation.Horizontal ? this.GetMajorSize() : this.GetMinorSize();
    }

    private void SetMainAxisSize(double value)
    {
        if (orientation == System.Windows.Controls.Orientation.Horizontal)
        {
            this.SetMajorSize(value);
            return;
        }

        this.SetMinorSize(value);
    }

    public double GetCrossAxisSize()
    {
        return this.orientation == System.Windows.Controls.Orientation.Horizontal ? this.GetMinorSize() : this.GetMajorSize();
    }

    private void SetCrossAxisSize(double value)
    {
        if (orientation == System.Windows.Controls.Orientation.Horizontal)
            this.SetMinorSize(value);
        else
            this.SetMajorSize(value);
    }
}

public sealed class ErrorEventArgs : EventArgs
{
    private readonly Exception exception;

    public ErrorEventArgs(Exception ex)
    {
        this.exception = ex;
    }

    public Exception GetException()
    {
        return exception;
    }
}

internal static class ShellRegistration
{
    public static void RegisterContextMenu()
    {
        string executablePath;
        RegistryKey key = default, iconKey = default;
        try
        {
            executablePath = Process.GetCurrentProcess().MainModule.FileName;
            RegistryKey existingKey = Registry.ClassesRoot.OpenSubKey(StringTable2.net(-1980114966), true);
            if (existingKey != null)
                key = existingKey;
            else
            {
                key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980114966));
            }

            key.SetValue(string.Empty, StringTable2.net(-1980114951));
            key.SetValue(StringTable2.net(-1980115040), string.Empty);
            RegistryKey existingIconKey = key.OpenSubKey(StringTable2.net(-1980115021), true);
            if (existingIconKey != null)
                iconKey = existingIconKey;
            else
            {
                iconKey = Registry.LocalMachine.CreateSubKey(StringTable2.net(-1980115123), true);
            }

            iconKey.SetValue(string.Empty, Path.GetFileName(executablePath));
            iconKey.Close();
            key = key.OpenSubKey(StringTable2.net(-1980115076), true);
            if (key == null)
                key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980115179));
            key.SetValue(string.Empty, executablePath + StringTable2.net(-1980115145));
            Version minimumVersion = new Version(6, 2, 9200, 0);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                if (Environment.OSVersion.Version >= minimumVersion)
                {
                    key = Registry.LocalMachine.OpenSubKey(StringTable2.net(-1980115143), true);
                    if (key == null)
                        key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980114966));
                    key.SetValue(string.Empty, StringTable2.net(-1980114951));
                    key.SetValue(StringTable2.net(-1980115040), string.Empty);
                    iconKey = key.OpenSubKey(StringTable2.net(-1980115021), true);
                    if (iconKey == null)
                        iconKey = Registry.LocalMachine.CreateSubKey(StringTable2.net(-1980115123));
                    iconKey.SetValue(string.Empty, Path.GetFileName(executablePath));
                    iconKey.Close();
                    key = key.OpenSubKey(StringTable2.net(-1980115076), true);
                    if (key == null)
                        key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980115179));
                    key.SetValue(string.Empty, Process.GetCurrentProcess().MainModule.FileName + StringTable2.net(-1980115145));
                }
            }
        }
        catch (Exception ex)
        {
            GlobalState.WriteLog($"{StringTable2.net(-1980115239)}{ex}");
        }
    }
}

public sealed partial class ComparerRegistry
{
    private static readonly Dictionary<Type, ComparerKind> comparerKinds = new()
    {
        [typeof(TimeSpan2)] = default,
    };

    /// <summary>Returns a <see cref="IComparer{T}" /> implementation, if possible, for the provided type argument.</summary>
    /// <typeparam name="T">A type to get an <see cref="IComparer{T}" /> for.</typeparam>
    public static IComparer<T> GetComparer<T>()
    {
        if (comparerKinds.TryGetValue(typeof(T), out var value))
        {
            if (value == default(ComparerKind))
                return (IComparer<T>)(object)new RangeComparer();
            return null;
        }

        return null;
    }
}

public sealed class CompactRecord : TreeNode
{
    private uint startOffset;
    private uint endOffset;
    private uint flags;
    private uint size;
    private ushort kind3;

    public NativeString parent;

    public static readonly Kind[] DefaultKinds = new Kind[] { (Kind)4355 };

    public uint GetStartOffset()
    {
        return this.startOffset;
    }

    private void SetStartOffset(uint value)
    {
        startOffset = value;
    }

    public uint GetEndOffset()
    {
        return this.endOffset;
    }

    private void SetEndOffset(uint value)
    {
        endOffset = value;
    }

    public uint GetFlags()
    {
        return this.flags;
    }

    private void SetFlags(uint value)
    {
        flags = value;
    }

    public uint GetSize()
    {
        return this.size;
    }

    private void SetSize(uint value)
    {
        size = value;
    }

    public ushort GetKind3()
    {
        return this.kind3;
    }

    private void SetKind3(ushort value)
    {
        kind3 = value;
    }

    public static CompactRecord Create(Source source, RecordIndex document, int index, Kind kind)
    {
        CompactRecord record = new CompactRecord();
        record.SetDocument(document);
        record.SetIndex(index);
        record.SetKind(kind);
        record.SetStartOffset(source.__n07bf95b700a0c00cadc4d028());
        record.SetEndOffset(source.__n07bf95b700a0c00cadc4d028());
        record.SetFlags(source.__n07bf95b700a0c00cadc4d028());
        record.SetSize(source.__n07bf95b700a0c00cadc4d028());
        record.SetKind3(source.__n02fb99e00f368f02782dbdf1());
        record.parent = source.__n9a9256948ef56815bb1eb13a();
        return record;
    }

    protected override long __n6dbad7283d53441a952d9f61()
    {
        ulong end = GetEndOffset();
        return (long)end;
    }

    protected override long __nf183d63c51c92c1aeac74d32()
    {
        ulong start = GetStartOffset();
        return (long)start;
    }
}

/// <summary>Reads and writes <see cref="FieldEditor" /> values, choosing the concrete type from a numeric discriminator.</summary>
internal sealed class PolymorphicJsonConverter : JsonConverter<FieldEditor>
{
    public override FieldEditor Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
    {
        Utf8JsonReader utf8JsonReader = reader;
        utf8JsonReader.Read();
        if (utf8JsonReader.TokenType != JsonTokenType.PropertyName)
            throw new JsonException();
        if (utf8JsonReader.GetString() != StringTable2.net(-1980208589))
            throw new JsonException();
        utf8JsonReader.Read();
        if (utf8JsonReader.TokenType != JsonTokenType.Number)
            throw new JsonException();
        int discriminator = utf8JsonReader.GetInt32();
        switch (discriminator)
        {
            case 0:
                return JsonSerializer.Deserialize<FormItem>(ref reader);
            case 1:
                return JsonSerializer.Deserialize<ComboField>(ref reader);
            case 2:
                return JsonSerializer.Deserialize<DoubleCustomization>(ref reader);
            case 3:
                return JsonSerializer.Deserialize<NumericField>(ref reader);
            case 4:
                return JsonSerializer.Deserialize<dje_z2CNZQPZ5XX9XUXML4M9A4G6UDFTX49JNMNBJEXBTR5Z5A84X6QHER78JGQ93N3QPR6HPWX3S_ejd>(ref reader);
        }

        throw new JsonException();
    }

    public override void Write(Utf8JsonWriter writer, FieldEditor value, JsonSerializerOptions options)
    {
        if (value is FormItem formItem)
            JsonSerializer.Serialize(writer, formItem, options);
        else if (value is ComboField comboField)
            JsonSerializer.Serialize(writer, comboField, options);
        else if (value is DoubleCustomization doubleCustomization)
            JsonSerializer.Serialize(writer, doubleCustomization, options);
        else if (value is NumericField numericField)
            JsonSerializer.Serialize(writer, numericField, options);
        else if (value is dje_z2CNZQPZ5XX9XUXML4M9A4G6UDFTX49JNMNBJEXBTR5Z5A84X6QHER78JGQ93N3QPR6HPWX3S_ejd other)
            JsonSerializer.Serialize(writer, other, options);
    }
}

public sealed class ValueMessage
{
    private string id;
    private string text;
    private bool isFrozen;

    public string ID
    {
        get { return this.id; }
        set { this.id = value; }
    }

    public string Value
    {
        get { return this.text; }
        set { this.text = value; }
    }

    public bool IsFrozen
    {
        get { return this.isFrozen; }
        set { this.isFrozen = value; }
    }

    public override string ToString()
    {
        DefaultInterpolatedStringHandler defaultInterpolatedStringHandler = new(27, 3);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980210966));
        defaultInterpolatedStringHandler.AppendFormatted(ID);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980210946));
        defaultInterpolatedStringHandler.AppendFormatted(Value);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980211058));
        defaultInterpolatedStringHandler.AppendFormatted(IsFrozen);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980134362));
        return defaultInterpolatedStringHandler.ToStringAndClear();
    }
}

internal sealed class OperandPairEmitter : EncodingRule
{
    private readonly Register2 firstRegister;

    private readonly Register2 secondRegister;

    public OperandPairEmitter(Register2 firstRegister, Register2 secondRegister)
    {
        this.firstRegister = firstRegister;
        this.secondRegister = secondRegister;
    }

    public override void Encode(Assembler context, in CodeWriter cw, int depth)
    {
        context.jkg(in cw, depth, firstRegister, secondRegister);
    }
}

public sealed class ExtendedRecord : TreeNode
{
    public static readonly Kind[] Kinds;

    private uint startOffset;
    private uint endOffset;
    private uint flags;
    private uint size;
    private uint alignment;
    private uint padding;
    private StatusCode signature;
    private uint checksum;
    private ushort kind4;
    private DataType2 typeRef;

    public NativeString annotation;

    public uint GetStartOffset()
    {
        return this.startOffset;
    }

    private void SetStartOffset(uint value)
    {
        startOffset = value;
    }

    public uint GetEndOffset()
    {
        return this.endOffset;
    }

    private void SetEndOffset(uint value)
    {
        endOffset = value;
    }

    public uint GetFlags()
    {
        return this.flags;
    }

    private void SetFlags(uint value)
    {
        flags = value;
    }

    public uint GetSize()
    {
        return this.size;
    }

    private void SetSize(uint value)
    {
        size = value;
    }

    public uint GetAlignment()
    {
        return this.alignment;
    }

    private void SetAlignment(uint value)
    {
        alignment = value;
    }

    public uint GetPadding()
    {
        return this.padding;
    }

    private void SetPadding(uint value)
    {
        padding = value;
    }

    public StatusCode GetSignature()
    {
        return this.signature;
    }

    private void SetSignature(StatusCode value)
    {
        signature = value;
    }

    public uint GetChecksum()
    {
        return this.checksum;
    }

    private void SetChecksum(uint value)
    {
        checksum = value;
    }

    public ushort GetKind4()
    {
        return this.kind4;
    }

    private void SetKind4(ushort value)
    {
        kind4 = value;
    }

    public DataType2 GetTypeRef()
    {
        return this.typeRef;
    }

    private void SetTypeRef(DataType2 value)
    {
        typeRef = value;
    }

    public static ExtendedRecord Create(Source source, RecordIndex document, int index, Kind kind)
    {
        ExtendedRecord record = new ExtendedRecord();
        record.SetDocument(document);
        record.SetIndex(index);
        record.SetKind(kind);
        record.SetStartOffset(source.__n07bf95b700a0c00cadc4d028());
        record.SetEndOffset(source.__n07bf95b700a0c00cadc4d028());
        record.SetFlags(source.__n07bf95b700a0c00cadc4d028());
        record.SetSize(source.__n07bf95b700a0c00cadc4d028());
        record.SetAlignment(source.__n07bf95b700a0c00cadc4d028());
        record.SetPadding(source.__n07bf95b700a0c00cadc4d028());
        record.SetSignature(StatusCode.Read(source));
        record.SetChecksum(source.__n07bf95b700a0c00cadc4d028());
        record.SetKind4(source.__n02fb99e00f368f02782dbdf1());
        record.SetTypeRef((DataType2)source.__n6a2cdf5720998b9bd707faee());
        record.annotation = source.__n9a9256948ef56815bb1eb13a();
        return record;
    }

    protected override long __n6dbad7283d53441a952d9f61()
    {
        ulong end = GetEndOffset();
        return (long)end;
    }

    protected override long __nf183d63c51c92c1aeac74d32()
    {
        ulong start = GetStartOffset();
        return (long)start;
    }
}
