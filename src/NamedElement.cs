using System;
using System.Text.Json;
using System.Text.Json.Serialization;

public sealed class NamedElement : ResourceDescriptor
{

    public override string ToString()
    {
        return Name;
    }

    private static ulong GetSize(StatusCode self)
    {
        CodeKind kind = self.GetKind();
        switch (kind)
        {
            case CodeKind.None:
            case CodeKind.Void:
            case CodeKind.Unknown:
                return 0ul;
            case CodeKind.Pointer:
                return 4ul;
            case CodeKind.UInt8:
            case CodeKind.Int8:
            case CodeKind.Char8:
                return 1ul;
            case CodeKind.Char16:
            case CodeKind.Char16BigEndian:
                return 2ul;
            case CodeKind.Char32:
                return 4ul;
            case CodeKind.Boolean:
            case CodeKind.Flag8:
                return 1ul;
            case CodeKind.UInt16:
            case CodeKind.Int16:
            case CodeKind.Int16BigEndian:
            case CodeKind.UInt16BigEndian:
                return 2ul;
            case CodeKind.UInt32:
            case CodeKind.Int32:
            case CodeKind.Int32BigEndian:
            case CodeKind.UInt32BigEndian:
                return 4ul;
            case CodeKind.UInt64:
            case CodeKind.Int64:
            case CodeKind.Int64BigEndian:
            case CodeKind.UInt64BigEndian:
                return 8ul;
            case CodeKind.UInt128:
            case CodeKind.Int128:
            case CodeKind.Int128BigEndian:
            case CodeKind.UInt128BigEndian:
                return 16ul;
            case CodeKind.Float16:
                return 2ul;
            case CodeKind.Float32:
            case CodeKind.Fixed32:
                return 4ul;
            case CodeKind.Float48:
                return 6ul;
            case CodeKind.Float64:
                return 8ul;
            case CodeKind.Float80:
                return 10ul;
            case CodeKind.Float128:
                return 16ul;
            case CodeKind.PackedFloat16:
                return 2ul;
            case CodeKind.PackedFloat32:
            case CodeKind.PackedFixed32:
                return 4ul;
            case CodeKind.PackedFloat48:
                return 6ul;
            case CodeKind.PackedFloat64:
                return 8ul;
            case CodeKind.PackedFloat80:
                return 10ul;
            case CodeKind.PackedFloat128:
                return 16ul;
            case CodeKind.Bits8:
                return 1ul;
            case CodeKind.Bits16:
                return 2ul;
            case CodeKind.Bits32:
                return 4ul;
            case CodeKind.Bits64:
                return 8ul;
            case CodeKind.Bits128:
                return 16ul;
            default:
                throw new NotImplementedException(
                    $"{StringTable2.Get(-1980217521)}{self.GetKind()}{StringTable2.Get(-1980217490)}{self}");
        }
    }
}
