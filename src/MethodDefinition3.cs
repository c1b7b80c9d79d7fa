using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#nullable enable
public sealed class MethodDefinition3
{
    public int NameIndex;
    public int DeclaringTypeIndex;
    public int SignatureIndex;
    public int ParameterStart;
    [Layout(Min = 24f)]
    public int ImplementationFlags;
    public int OwnerIndex;
    [Layout(Min = 24.15f)]
    public int CodeOffset;
    [Layout(Min = 24.15f)]
    public int MetadataToken;
    [Layout(Min = 24.15f)]
    public int ParamListIndex;
    [Layout(Min = 24.15f)]
    public int TypeParamCount;
    [Layout(Min = 24.15f)]
    public int GenericArity;
    public uint BodyFlags;
    public ushort MethodFlags;
    public ushort Sequence;
    public ushort LocalCount;
    public ushort ParameterCount;
    private ulong? address;
    private ParameterDescriptor[]? parameterDescriptors;

    public MethodAttributes GetMethodAttributes()
    {
        return (MethodAttributes) this.MethodFlags;
    }

    public bool IsStaticMethod() => (this.GetMethodAttributes() & MethodAttributes.Static) != 0;

    public int GetArgumentCount()
    {
        return KeyCalculator.Compute(this);
    }

    public string? Name
    {
        get
        {
            DataFile? table = ModuleLoader.Table;
            if (table != null)
                return table.GetCachedString(this.NameIndex);
            return null;
        }
    }

    public string? GetFullName()
    {
        return this.GetDeclaringType() != null ? this.GetDeclaringType()!.Name + StringTable2.Get(-1980133967) + this.Name + StringTable2.Get(-1980215412) : null;
    }

    public ConstraintSource? GetSignature()
    {
        DataSource? index = ModuleLoader.Index;
        return index == null ? null : index.GetConstraint(this.SignatureIndex);
    }

    public TreeNode2? GetReturnType()
    {
        DataSource? index = ModuleLoader.Index;
        return index == null ? null : ReflectionHelpers.ResolveType(index.GetConstraint(this.SignatureIndex));
    }

    public Label? GetDeclaringType()
    {
        DataFile? table = ModuleLoader.Table;
        return table == null ? null : table.Sections[this.DeclaringTypeIndex];
    }

    public ulong GetAddress()
    {
        if (!this.address.HasValue)
        {
            if (ModuleLoader.Index == null || ModuleLoader.Table == null || this.GetDeclaringType() == null)
            {
                App.LogCommands.LogWarning($"{StringTable2.Get(-1980215403)}{this.Name}{StringTable2.Get(-1980215486)}{ModuleLoader.Index}{StringTable2.Get(-1980215459)}{ModuleLoader.Table}{StringTable2.Get(-1980215442)}{this.GetDeclaringType()}");
                return 0;
            }
            int registrationIndex = 0;
            if (ModuleLoader.Threshold >= 27f)
                registrationIndex = ModuleLoader.Index.GetRegistrationIndex(this.GetDeclaringType()!.GetModule().Name);
            else if (ModuleLoader.Threshold >= 24.2f)
                registrationIndex = this.GetDeclaringType()!.GetModule().RegistrationIndex;
            this.address = ModuleLoader.Index.GetMethodPointer(this.CodeOffset, this.GetArgumentCount(), registrationIndex, this.BodyFlags);
        }
        return this.address.Value;
    }

    public long GetFileOffset()
    {
        if (this.GetAddress() != 0UL)
        {
            DataSource? index = ModuleLoader.Index;
            if (index != null)
            {
                long offset;
                if (index.TryMapToFileOffset(this.GetAddress(), out offset))
                    return offset;
                return 0;
            }
        }
        return 0;
    }

    public ulong GetVirtualAddress()
    {
        if (this.GetAddress() != 0UL)
        {
            DataSource? index = ModuleLoader.Index;
            if (index != null)
            {
                return index.ToVirtualAddress(this.GetAddress());
            }
        }
        return 0;
    }

    public string? GetDisplaySignature()
    {
        if (this.GetReturnType() != null && this.ParameterDescriptors != null && this.Name != null)
        {
            return $"{this.GetReturnType()}{StringTable2.Get(-1980135907)}{this.Name}{StringTable2.Get(-1980134370)}{string.Join(StringTable2.Get(-1980134379), this.ParameterDescriptors.AsEnumerable())}{StringTable2.Get(-1980134362)}";
        }
        return null;
    }

    public BlockEntry[]? RawParameters
    {
        get
        {
            if (ModuleLoader.Table == null || ModuleLoader.Index == null)
                return null;
            if (this.ParameterStart < 0 || this.ParameterCount == (ushort) 0)
                return Array.Empty<BlockEntry>();
            BlockEntry[] entries = new BlockEntry[(int) this.ParameterCount];
            Array.Copy(ModuleLoader.Table.Blocks, this.ParameterStart, entries, 0, (int) this.ParameterCount);
            return entries;
        }
    }

    public ConstraintSource[]? ResolvedParameters
    {
        get
        {
            BlockEntry[]? rawParameters = this.RawParameters;
            if (rawParameters == null)
                return null;
            return rawParameters.Select(entry => ModuleLoader.Index!.GetConstraint(entry.TypeIndex)).ToArray();
        }
    }

    public ParameterDescriptor[]? ParameterDescriptors
    {
        get
        {
            if (this.parameterDescriptors == null && this.RawParameters != null)
                this.parameterDescriptors = this.RawParameters.Select<BlockEntry, ParameterDescriptor>(this.BuildParameterDescriptor).ToArray();
            return this.parameterDescriptors;
        }
    }

    public ImportEntry? GetOwner()
    {
        if (this.OwnerIndex >= 0)
        {
            DataFile? table = ModuleLoader.Table;
            if (table == null)
                return null;
            return table.Imports[this.OwnerIndex];
        }
        return null;
    }

    public List<byte> CodeBytes
    {
        get
        {
            List<byte> byteList = new List<byte>();
            if (this.GetFileOffset() == 0L)
                return byteList;
            ulong position = (ulong) this.GetFileOffset();
            while (true)
            {
                byte value = ModuleLoader.Index!.ReadByte(position);
                if (value == (byte) 195 && ModuleLoader.Index.ReadByte(position + 1UL) == (byte) 204)
                {
                    byteList.Add(value);
                    break;
                }
                if (value == (byte) 204 && byteList.Count > 0 && byteList[byteList.Count - 1] == (byte) 195)
                    break;
                byteList.Add(value);
                ++position;
            }
            return byteList;
        }
    }

    public override string ToString()
    {
        return ModuleLoader.Table == null ? base.ToString() : StringTable2.Get(-1980215552) + this.Name + StringTable2.Get(-1980215508);
    }

    private ParameterDescriptor BuildParameterDescriptor(BlockEntry entry, int position)
    {
        ConstraintSource constraint = ModuleLoader.Index!.GetConstraint(entry.TypeIndex);

        ParameterAttributes parameterAttributes = (ParameterAttributes) constraint.GetAttributes();
        ConstantValue? defaultValue = (parameterAttributes & ParameterAttributes.HasDefault) != ParameterAttributes.None ? ModuleLoader.Table!.FindScope(this.ParameterStart + position) : null;

        ParameterDescriptor descriptor = new ParameterDescriptor();
        descriptor.ParameterType = ReflectionHelpers.ResolveType(constraint);
        descriptor.Name = ModuleLoader.Table!.GetCachedString(entry.NameIndex);
        descriptor.Attributes = parameterAttributes;
        descriptor.Constraint = constraint;

        descriptor.DefaultValue = defaultValue == null ? null : ReflectionHelpers.ConvertConstant(defaultValue.Kind, defaultValue.Data);
        return descriptor;
    }
}
