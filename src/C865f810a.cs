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
