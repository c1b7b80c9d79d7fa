using System;
using System.Collections.Generic;

public static partial class InstructionFormatter
{
    private static readonly object printerLock;

    static InstructionFormatter()
    {
        printer = new InstructionPrinter(new ScanContext(), new SymbolResolver(), null);
        printerLock = new object();
    }

    public static string Format(CodeWriter instruction)
    {
        StringBuilderSink sink = new StringBuilderSink();
        lock (printerLock)
        {
            printer.Format(in instruction, sink);
        }
        return sink.TakeText();
    }

    public static string FormatPlain(CodeWriter instruction)
    {
        StringBuilderSink sink = new StringBuilderSink();
        InstructionPrinter plainPrinter = new InstructionPrinter(new ScanContext(), null, null);
        plainPrinter.GetOptions().SetDisplayStyle(DisplayStyle.Plain);
        plainPrinter.GetOptions().SetShowSymbols(false);
        plainPrinter.Format(in instruction, sink);
        return sink.TakeText();
    }

    public static InstructionSet DecodeInstructions(byte[] bytes, long address, bool copyBytes)
    {
        long start = address < 0 ? 0 : address;
        ulong baseAddress = (ulong)start;
        ByteStream stream = new ByteStream(bytes);
        ProcessWrapper target = App.ProcessScanner.Instance.TargetProcess;
        bool is32Bit = target != null && target.Is32Bit;
        EmitContext2 decoder = EmitContext2.Create(is32Bit ? 32 : 64, stream, AttributeFlags.None);
        decoder.SetInstructionPointer(baseAddress);
        InstructionSet instructions = new InstructionSet();
        while (stream.HasMore())
        {
            CodeWriter instruction = decoder.Decode();
            if (copyBytes)
            {
                instruction.OperandInfo = decoder.GetOperandInfo(in instruction);
                int offset = (int)(instruction.Address - (long)baseAddress);
                instruction.SetBytes(new byte[instruction.GetLength()]);
                Span<byte> source = bytes.AsSpan();
                source = source.Slice(offset, instruction.GetLength());
                source.CopyTo(instruction.GetBytes());
            }
            instructions.Add(in instruction);
        }
        return instructions;
    }

    public static CodeWriter DecodeInstruction(byte[] bytes, long address, bool copyBytes)
    {
        ulong baseAddress = (ulong)(address < 0 ? 0 : address);
        ByteStream stream = new ByteStream(bytes);
        EmitContext2 decoder = EmitContext2.Create(App.ProcessScanner.Instance.TargetProcess.Is32Bit ? 32 : 64, stream, AttributeFlags.None);
        decoder.SetInstructionPointer(baseAddress);
        CodeWriter instruction = decoder.Decode();
        instruction.OperandInfo = decoder.GetOperandInfo(in instruction);
        int offset = (int)(instruction.Address - (long)baseAddress);
        if (copyBytes)
        {
            instruction.SetBytes(new byte[instruction.GetLength()]);
            Span<byte> source = bytes.AsSpan();
            source = source.Slice(offset, instruction.GetLength());
            source.CopyTo(instruction.GetBytes());
        }
        return instruction;
    }

    public static byte[] AssembleBytes(long address, long newAddress)
    {
        ulong baseAddress = (ulong)(newAddress < 0 ? 0 : newAddress);
        InstructionSet instructions = new InstructionSet(new CodeWriter[] { DecodeInstruction(address) });
        ByteBufferWriter writer = new ByteBufferWriter();
        EncodeJob job = new EncodeJob(writer, instructions, baseAddress);
        if (EncodeSink.TryEncode(App.ProcessScanner.Instance.TargetProcess.Is32Bit ? 32 : 64, job, out string error, out BufferSet result, EncodeOptions.None))
        {
            return writer.ToArray();
        }
        return instructions[0].GetBytes();
    }

    private static byte[] EncodeInstructions(InstructionSet instructions, ulong address, int bitness)
    {
        ByteBufferWriter writer = new ByteBufferWriter();
        EncodeJob job = new EncodeJob(writer, instructions, address);
        if (!EncodeSink.TryEncode(bitness, job, out string error, out BufferSet result, EncodeOptions.None))
        {
            return null;
        }
        return writer.ToArray();
    }

    public static bool TryEncodeInstruction(CodeWriter instruction, ulong address, int bitness, out byte[] bytes)
    {
        ByteBufferWriter writer = new ByteBufferWriter();
        EncodeJob job = new EncodeJob(writer, new InstructionSet(new CodeWriter[] { instruction }), address);
        bool success = EncodeSink.TryEncode(bitness, job, out string error, out BufferSet result, EncodeOptions.None);
        bytes = success ? writer.ToArray() : null;
        return success;
    }

    public static int GetInstructionLength(long address)
    {
        return DecodeAt(address).GetLength();
    }

    public static CodeWriter DecodeAt(long address)
    {
        return DecodeInstruction(FindInstructionStart(address));
    }

    public static long FindInstructionStart(long address)
    {
        long start;
        if (WalkInstructions(address, 80, out start) == address)
        {
            return start;
        }
        if (WalkInstructions(address, 40, out start) == address)
        {
            return start;
        }
        if (WalkInstructions(address, 20, out start) == address)
        {
            return start;
        }
        start = address - 1;
        for (int i = 0; i < 20; i++)
        {
            long candidate = address - i;
            CodeWriter instruction = DecodeInstruction(candidate);
            if (candidate + instruction.GetLength() != address)
            {
                continue;
            }
            return candidate;
        }
        return start;
    }

    private static long WalkInstructions(long address, int distance, out long lastStart)
    {
        long current = address - distance;
        long previous = 0L;
        while (current < address)
        {
            previous = current;
            current += DecodeInstruction(current).GetLength();
        }
        lastStart = previous;
        return current;
    }

    public static InstructionSet DecodeInstructionsFromText(string text, long address, int bitness)
    {
        if (address < 0)
        {
            address = 0;
        }
        byte[] bytes = ByteFormatter2.ParseHexBytes(text);
        if (bytes == null)
        {
            return null;
        }
        ByteStream stream = new ByteStream(bytes);
        EmitContext2 decoder = EmitContext2.Create(bitness, stream, AttributeFlags.None);
        decoder.SetInstructionPointer((ulong)address);
        InstructionSet instructions = new InstructionSet();
        while (stream.HasMore())
        {
            CodeWriter instruction = decoder.Decode();
            instruction.OperandInfo = decoder.GetOperandInfo(in instruction);
            int offset = (int)(instruction.Address - address);
            instruction.SetBytes(new byte[instruction.GetLength()]);
            Span<byte> source = bytes.AsSpan();
            source = source.Slice(offset, instruction.GetLength());
            source.CopyTo(instruction.GetBytes());
            instructions.Add(in instruction);
        }
        return instructions;
    }

    public static string ValidateBytes(string text, long address, int bitness)
    {
        if (address < 0)
        {
            address = 0;
        }
        byte[] bytes = ByteFormatter2.ParseHexBytes(text);
        if (bytes == null)
        {
            return Messages.InvalidCode();
        }
        ByteStream stream = new ByteStream(bytes);
        EmitContext2 decoder = EmitContext2.Create(bitness, stream, AttributeFlags.None);
        decoder.SetInstructionPointer((ulong)address);
        ulong end = decoder.GetInstructionPointer() + (uint)stream.GetLength();
        bool decodedAny = false;
        while (decoder.GetInstructionPointer() < end)
        {
            if (decoder.Decode().GetOpCode() == OpCode.Invalid)
            {
                return Messages.InvalidCode();
            }
            decodedAny = true;
        }
        if (!decodedAny)
        {
            return Messages.InvalidCode();
        }
        return null;
    }
}

internal struct InstructionOperands
{
    public SymbolRef Context;
    public BlockFlags Handler;
    public byte OperandCount;
    public ByteOperand FirstRegister;
    public ByteOperand SecondRegister;
    public ByteOperand ThirdRegister;
    public ByteOperand FourthRegister;
    public ByteOperand FifthRegister;
    public byte Size0;
    public byte Size1;
    public byte Size2;
    public byte Size3;
    public byte Size4;
    public sbyte Index0;
    public sbyte Index1;
    public sbyte Index2;
    public sbyte Index3;
    public sbyte Index4;

    public InstructionOperands(SymbolRef context, in CodeWriter instruction, BlockFlags handler)
    {
        Context = context;
        Handler = handler;
        FirstRegister = (ByteOperand)instruction.GetOp0Register();
        SecondRegister = (ByteOperand)instruction.GetOp1Register();
        ThirdRegister = (ByteOperand)instruction.GetOp2Register();
        FourthRegister = (ByteOperand)instruction.GetOp3Register();
        FifthRegister = (ByteOperand)instruction.GetOp4Register();
        Size0 = (byte)instruction.GetOp0Size();
        Size1 = (byte)instruction.GetOp1Size();
        Size2 = (byte)instruction.GetOp2Size();
        Size3 = (byte)instruction.GetOp3Size();
        Size4 = (byte)instruction.GetOp4Size();
        int count = instruction.GetOpCount();
        OperandCount = (byte)count;
        switch (count)
        {
            case 0:
                Index0 = -1;
                Index1 = -1;
                Index2 = -1;
                Index3 = -1;
                Index4 = -1;
                return;
            case 1:
                Index0 = 0;
                Index1 = -1;
                Index2 = -1;
                Index3 = -1;
                Index4 = -1;
                return;
            case 2:
                Index0 = 0;
                Index1 = 1;
                Index2 = -1;
                Index3 = -1;
                Index4 = -1;
                return;
            case 3:
                Index0 = 0;
                Index1 = 1;
                Index2 = 2;
                Index3 = -1;
                Index4 = -1;
                return;
            case 4:
                Index0 = 0;
                Index1 = 1;
                Index2 = 2;
                Index3 = 3;
                Index4 = -1;
                return;
            case 5:
                Index0 = 0;
                Index1 = 1;
                Index2 = 2;
                Index3 = 3;
                Index4 = 4;
                return;
            default:
                throw new InvalidOperationException();
        }
    }

    public readonly int GetSize(int operand)
    {
        byte size;
        switch (operand)
        {
            case 0:
                size = Size0;
                break;
            case 1:
                size = Size1;
                break;
            case 2:
                size = Size2;
                break;
            case 3:
                size = Size3;
                break;
            case 4:
                size = Size4;
                break;
            default:
                throw new ArgumentOutOfRangeException(StringTable2.GetString(-1980226368));
        }
        return size;
    }

    public readonly ByteOperand GetRegister(int operand)
    {
        switch (operand)
        {
            case 0:
                return FirstRegister;
            case 1:
                return SecondRegister;
            case 2:
                return ThirdRegister;
            case 3:
                return FourthRegister;
            case 4:
                return FifthRegister;
            default:
                return FirstRegister;
        }
    }

    public readonly int GetIndex(int operand)
    {
        int index;
        switch (operand)
        {
            case 0:
                index = Index0;
                break;
            case 1:
                index = Index1;
                break;
            case 2:
                index = Index2;
                break;
            case 3:
                index = Index3;
                break;
            case 4:
                index = Index4;
                break;
            default:
                index = -1;
                break;
        }
        if (index >= 0)
        {
            return index;
        }
        return -1;
    }

    public readonly bool TryGetKind(int operand, out OperandCategory kind)
    {
        int index;
        switch (operand)
        {
            case 0:
                index = Index0;
                break;
            case 1:
                index = Index1;
                break;
            case 2:
                index = Index2;
                break;
            case 3:
                index = Index3;
                break;
            case 4:
                index = Index4;
                break;
            default:
                index = Index0;
                break;
        }
        if (index <= -2)
        {
            kind = (OperandCategory)(-index - 2);
            return true;
        }
        kind = OperandCategory.None;
        return false;
    }

    public readonly int FindIndexOf(int index)
    {
        int operand;
        if (index == Index0)
        {
            operand = 0;
        }
        else if (index == Index1)
        {
            operand = 1;
        }
        else if (index == Index2)
        {
            operand = 2;
        }
        else if (index == Index3)
        {
            operand = 3;
        }
        else if (index == Index4)
        {
            operand = 4;
        }
        else
        {
            operand = -1;
        }
        if (operand >= OperandCount)
        {
            return -1;
        }
        return operand;
    }
}

public sealed class ResourceDescription : ValueHolder<App.ResourceData.DescriptionIds>
{
    public string Description
    {
        get
        {
            string text = ResolveString(GetValue().DescriptionId);
            return text ?? string.Empty;
        }
    }
}

public sealed partial class SettingKey
{
    private static Dictionary<Guid, SettingKey> registry;
    private static SettingKey defaultKey;
    private static SettingKey alternateKey;
    private static SettingKey modeKey;
    private static SettingKey timeoutKey;
    private static SettingKey intervalKey;
    private static SettingKey retriesKey;
    private static SettingKey legacyKey;
    private object value;
    private string name;
    private Guid guid;

    static SettingKey()
    {
        registry = new Dictionary<Guid, SettingKey>();
        SetDefault(Register(new Guid(StringTable2.GetString(-1980128066)), new BufferParser(DeserializeBool), new BufferFactory(SerializeBool), false, StringTable2.GetString(-1980128157)));
        SetAlternate(Register(new Guid(StringTable2.GetString(-1980128141)), new BufferParser(DeserializeBool), new BufferFactory(SerializeBool), false, StringTable2.GetString(-1980128224)));
        SetMode(Register(new Guid(StringTable2.GetString(-1980128196)), new BufferParser(ByteSettingConverter.Instance.Deserialize), new BufferFactory(ByteSettingConverter.Instance.Serialize), RunMode.Normal, StringTable2.GetString(-1980127263)));
        SetTimeout(Register(new Guid(StringTable2.GetString(-1980127248)), new BufferParser(DeserializeInt), new BufferFactory(SerializeInt), 3000, StringTable2.GetString(-1980127323)));
        SetInterval(Register(new Guid(StringTable2.GetString(-1980127302)), new BufferParser(DeserializeInt), new BufferFactory(SerializeInt), 30000, StringTable2.GetString(-1980127377)));
        SetRetries(Register(new Guid(StringTable2.GetString(-1980127488)), new BufferParser(DeserializeBool), new BufferFactory(SerializeBool), false, StringTable2.GetString(-1980129094)));
        SetLegacy(Register(new Guid(StringTable2.GetString(-1980127435)), new BufferParser(ByteSettingConverter.Instance.DeserializeUnsupported), new BufferFactory(ByteSettingConverter.Instance.SerializeUnsupported), null, StringTable2.GetString(-1980127526)));
    }

    public static SettingKey GetDefault()
    {
        return defaultKey;
    }

    private static void SetDefault(SettingKey key)
    {
        defaultKey = key;
    }

    public static SettingKey GetAlternate()
    {
        return alternateKey;
    }

    private static void SetAlternate(SettingKey key)
    {
        alternateKey = key;
    }

    public static SettingKey GetMode()
    {
        return modeKey;
    }

    private static void SetMode(SettingKey key)
    {
        modeKey = key;
    }

    public static SettingKey GetTimeout()
    {
        return timeoutKey;
    }

    private static void SetTimeout(SettingKey key)
    {
        timeoutKey = key;
    }

    public static SettingKey GetInterval()
    {
        return intervalKey;
    }

    private static void SetInterval(SettingKey key)
    {
        intervalKey = key;
    }

    public static SettingKey GetRetries()
    {
        return retriesKey;
    }

    private static void SetRetries(SettingKey key)
    {
        retriesKey = key;
    }

    internal static SettingKey GetLegacy()
    {
        return legacyKey;
    }

    private static void SetLegacy(SettingKey key)
    {
        legacyKey = key;
    }

    public override bool Equals(object obj)
    {
        return obj == this;
    }

    public override int GetHashCode()
    {
        return GetGuid().GetHashCode();
    }

    public override string ToString()
    {
        return GetName();
    }

    public static SettingKey Register(Guid id, BufferParser parser, BufferFactory factory, object defaultValue, string name)
    {
        Guards.RequireNotNull(Checker.Begin(), parser, StringTable2.GetString(-1980127500));
        Guards.RequireNotNull(Checker.Begin(), factory, StringTable2.GetString(-1980127602));
        SettingKey result;
        lock (registry)
        {
            if (registry.ContainsKey(id))
            {
                throw new ArgumentException();
            }
            SettingKey key = new SettingKey();
            key.SetGuid(id);
            key.SetValue(defaultValue);
            key.SetName(name ?? id.ToString(StringTable2.GetString(-1980127578)));
            result = key;
            registry.Add(id, result);
        }
        return result;
    }

    private static object DeserializeBool(byte[] bytes)
    {
        if (bytes.Length < 1)
        {
            return null;
        }
        return (bytes[0] & 1) != 0;
    }

    private static byte[] SerializeBool(object value)
    {
        byte[] bytes = new byte[1];
        bytes[0] = (byte)((bool)value ? 1 : 0);
        return bytes;
    }

    private static object DeserializeInt(byte[] bytes)
    {
        if (bytes.Length < 4)
        {
            return null;
        }
        return BitConverter.ToInt32(bytes, 0);
    }

    private static byte[] SerializeInt(object value)
    {
        return BitConverter.GetBytes((int)value);
    }

    public object GetValue()
    {
        return value;
    }

    private void SetValue(object newValue)
    {
        value = newValue;
    }

    public string GetName()
    {
        return name;
    }

    private void SetName(string newName)
    {
        name = newName;
    }

    public Guid GetGuid()
    {
        return guid;
    }

    private void SetGuid(Guid newGuid)
    {
        guid = newGuid;
    }

    [Serializable]
    private sealed partial class ByteSettingConverter
    {
        public static readonly ByteSettingConverter Instance = new ByteSettingConverter();

        internal object Deserialize(byte[] bytes)
        {
            if (bytes.Length < 1)
            {
                return null;
            }
            return (RunMode)bytes[0];
        }

        internal byte[] Serialize(object value)
        {
            byte[] bytes = new byte[1];
            bytes[0] = (byte)(RunMode)value;
            return bytes;
        }
    }
}

internal static class VersionConverter
{
    public static Version ToVersion(int value)
    {
        Checker checker = Checker.Begin();
        bool inRange = value >= 0 && value <= 65535;
        Guards.False(checker, inRange);
        return new Version((value >> 12 & 15) * 10 + (value >> 8 & 15), (value >> 4 & 15) * 10 + (value & 15));
    }
}

public sealed class StatusDescriptions : ValueHolder<App.ResourceData.StatusIds>
{
    public string GetPrimaryDescription()
    {
        string text = ResolveString(GetValue().PrimaryId);
        return text ?? string.Empty;
    }

    public string GetSecondaryDescription()
    {
        string text = ResolveString(GetValue().SecondaryId);
        return text ?? string.Empty;
    }

    public string GetTertiaryDescription()
    {
        string text = ResolveString(GetValue().TertiaryId);
        return text ?? string.Empty;
    }

    public string GetQuaternaryDescription()
    {
        string text = ResolveString(GetValue().QuaternaryId);
        return text ?? string.Empty;
    }

    public string GetQuinaryDescription()
    {
        string text = ResolveString(GetValue().QuinaryId);
        return text ?? string.Empty;
    }

    public string GetSenaryDescription()
    {
        string text = ResolveString(GetValue().SenaryId);
        return text ?? string.Empty;
    }
}

internal sealed class BranchOperandEmitter : InstructionEmitter
{
    private readonly OpCode opCode16;
    private readonly OpCode opCode32;
    private readonly OpCode opCode64;

    public BranchOperandEmitter(OpCode opCode16, OpCode opCode32, OpCode opCode64)
    {
        this.opCode16 = opCode16;
        this.opCode32 = opCode32;
        this.opCode64 = opCode64;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter instruction)
    {
        if (context.IsLongMode)
        {
            if (context.State.OperandSize != OperandKind.Size16)
            {
                instruction.SetOpCode(opCode64);
            }
            else
            {
                instruction.SetOpCode(opCode16);
            }
        }
        else if (context.State.OperandSize == OperandKind.Size32)
        {
            instruction.SetOpCode(opCode32);
        }
        else
        {
            instruction.SetOpCode(opCode16);
        }
    }
}

internal sealed class PrefixedOperandEmitter : EmitterBase
{
    private readonly Register2 register;
    private readonly OpCode opCode;
    private readonly OperandSize size;

    public PrefixedOperandEmitter(Register2 register, OpCode opCode, OperandSize size)
    {
        this.register = register;
        this.opCode = opCode;
        this.size = size;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter instruction)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (context.CheckFlags != 0)
        {
            if ((((uint)state.Flags & 48u) | (state.ExtraBits & 0xFu)) != 0 || state.RegisterExtension == 0)
            {
                context.SetInvalid();
            }
        }
        instruction.SetOpCode(opCode);
        if (state.Mod == 3)
        {
            context.SetInvalid();
            return;
        }
        instruction.SetOp0Kind(Opcode.Memory);
        context.ReadMemoryOperand(ref instruction, register, size);
    }
}

internal sealed class RegisterOperandEmitter : InstructionEmitter
{
    private readonly OpCode opCode;
    private readonly Register2 register;

    public RegisterOperandEmitter(OpCode opCode, Register2 register)
    {
        this.opCode = opCode;
        this.register = register;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter instruction)
    {
        ref EmitContext2.EmitState state = ref context.State;
        instruction.SetOpCode(opCode);
        instruction.SetOp0Register(register);
        context.DefaultSegment = state.SegmentPrefix;
        if (state.AddressSize == OperandKind.Size64)
        {
            instruction.SetMemoryDisplSize(4u);
            state.Flags |= OperandFlags.Address64;
            instruction.SetMemoryDisplacementLow(context.ReadUInt32());
            instruction.SetMemoryDisplacementHigh(context.ReadUInt32());
            instruction.SetOp1Kind(Opcode.Memory);
        }
        else if (state.AddressSize == OperandKind.Size32)
        {
            instruction.SetMemoryDisplSize(3u);
            instruction.SetMemoryDisplacementLow(context.ReadUInt32());
            instruction.SetOp1Kind(Opcode.Memory);
        }
        else
        {
            instruction.SetMemoryDisplSize(2u);
            instruction.SetMemoryDisplacementLow(context.ReadUInt16());
            instruction.SetOp1Kind(Opcode.Memory);
        }
    }
}
