using System;

/// <summary>
/// Encodes instructions that use the four-byte extended vector prefix.
/// </summary>
internal sealed class InstructionEncoder2 : InstructionBase2
{
    private static readonly Displacement8Check Disp8Check = new Displacement8Check(Displacement8Writer.TryEncodeDisp8);

    private readonly AddressMode addressMode;
    private readonly OperandSize elementSize;
    private readonly uint prefixBits;
    private readonly uint wideBits;
    private readonly uint lengthBits;
    private readonly uint wideIgnoredBits;
    private readonly uint lengthIgnoredBits;

    public InstructionEncoder2(InstructionFlags flags, EncodingFlags encoding, GroupId group)
        : base(encoding, group, false, Disp8Check, BuildRules(flags))
    {
        elementSize = (OperandSize)(((uint)group >> 7) & 15);
        prefixBits = ((uint)encoding >> 17) & 3u;
        wideBits = 4u | (((uint)encoding >> 19) & 3u);
        addressMode = (AddressMode)(((uint)encoding >> 21) & 3);
        if (addressMode == AddressMode.Wide)
        {
            wideBits |= 0x80u;
        }

        switch ((ModRmKind)(((uint)encoding >> 23) & 7))
        {
            case ModRmKind.LIG:
                lengthBits = 0u;
                lengthIgnoredBits = 0x60u;
                break;
            case ModRmKind.L0:
            case ModRmKind.LZ:
            case ModRmKind.L128:
                lengthBits = 0u;
                break;
            case ModRmKind.L1:
            case ModRmKind.L256:
                lengthBits = 0x20u;
                break;
            case ModRmKind.L512:
                lengthBits = 0x40u;
                break;
            default:
                throw new InvalidOperationException();
        }

        if (addressMode == AddressMode.WideIgnored)
        {
            wideIgnoredBits |= 0x80u;
        }
    }

    private static EncodingRule[] BuildRules(InstructionFlags flags)
    {
        int first = (int)((uint)flags & 31);
        int second = (int)(((uint)flags >> 5) & 31);
        int third = (int)(((uint)flags >> 10) & 31);
        int fourth = (int)(((uint)flags >> 15) & 31);
        if (fourth != 0)
        {
            return new EncodingRule[] { OperandTable.Descriptors[first - 1], OperandTable.Descriptors[second - 1], OperandTable.Descriptors[third - 1], OperandTable.Descriptors[fourth - 1] };
        }
        if (third != 0)
        {
            return new EncodingRule[] { OperandTable.Descriptors[first - 1], OperandTable.Descriptors[second - 1], OperandTable.Descriptors[third - 1] };
        }
        if (second != 0)
        {
            return new EncodingRule[] { OperandTable.Descriptors[first - 1], OperandTable.Descriptors[second - 1] };
        }
        if (first != 0)
        {
            return new EncodingRule[] { OperandTable.Descriptors[first - 1] };
        }
        return Array.Empty<EncodingRule>();
    }

    public override void Encode(Assembler assembler, in CodeWriter writer)
    {
        assembler.WritePrefixes(in writer, true);
        uint flags = (uint)assembler.EncoderFlags;
        assembler.WriteByte(0x62u);

        uint value = prefixBits;
        value |= (flags & 7u) << 5;
        value |= (flags >> 5) & 16u;
        value ^= 0xFFFFFFF0u;
        assembler.WriteByte(value);

        value = wideBits;
        value |= (~flags >> 24) & 120u;
        value |= wideIgnoredBits & assembler.WideBit;
        assembler.WriteByte(value);

        value = writer.GetOpMask();
        if (value != 0u)
        {
            if ((SupportFlags & GroupId.OpMaskSupported) == 0)
            {
                assembler.ErrorMessage = StringTable2.Get(-1980230629);
            }
        }
        else if ((SupportFlags & GroupId.RequireOpMask) != 0)
        {
            assembler.ErrorMessage = StringTable2.Get(-1980229678);
        }
        value |= (flags >> 28) & 8u;

        if (writer.GetSuppressAllExceptions())
        {
            if ((SupportFlags & GroupId.SaeSupported) == 0)
            {
                assembler.ErrorMessage = StringTable2.Get(-1980229748);
            }
            value |= 16u;
        }

        ImmediateKind rounding = writer.GetRoundingControl();
        if (rounding != ImmediateKind.None)
        {
            if ((SupportFlags & GroupId.RoundingControlSupported) == 0)
            {
                assembler.ErrorMessage = StringTable2.Get(-1980229822);
            }
            value |= 16u;
            value |= ((uint)rounding - 1u) << 5;
        }
        else if ((SupportFlags & GroupId.SaeSupported) == 0 || !writer.GetSuppressAllExceptions())
        {
            value |= lengthBits;
        }

        if ((flags & (uint)EncodeFlags.Broadcast) != 0u)
        {
            if ((SupportFlags & GroupId.BroadcastSupported) == 0)
            {
                assembler.ErrorMessage = StringTable2.Get(-1980229767);
            }
            value |= 16u;
        }

        if (writer.GetZeroingMasking())
        {
            if ((SupportFlags & GroupId.ZeroingMaskingSupported) == 0)
            {
                assembler.ErrorMessage = StringTable2.Get(-1980229836);
            }
            value |= 128u;
        }

        value ^= 8u;
        value |= lengthIgnoredBits & assembler.LengthBits;
        assembler.WriteByte(value);
    }

    private sealed class Displacement8Writer
    {
        public static bool TryEncodeDisp8(Assembler assembler, InstructionBase2 handler, int displacement, out sbyte compressed)
        {
            int size = (int)ElementSizeTable.GetSize(((InstructionEncoder2)handler).elementSize, (assembler.EncoderFlags & EncodeFlags.Broadcast) != 0);
            int scaled = displacement / size;
            if (scaled * size == displacement && -128 <= scaled && scaled <= 127)
            {
                compressed = (sbyte)scaled;
                return true;
            }
            compressed = 0;
            return false;
        }
    }
}
