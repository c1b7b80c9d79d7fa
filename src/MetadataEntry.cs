using System;
using Mono.Cecil;

#nullable enable

/// <summary>
/// Entries order by Offset alone, so sorting arranges them by position, and two entries at the same
/// offset compare as equal whatever their other fields hold.
/// </summary>
public struct MetadataEntry : IComparable<MetadataEntry> {
	public string MemberName;

	public TypeReference? ReferencedType;

	public ulong Offset;

	public bool IsResolved;

	public object? Payload;

	public TypeDefinition DefinedType;

	public FieldDefinition DefinedField;

	public int CompareTo(MetadataEntry other) {
		return Offset.CompareTo(other.Offset);
	}
}
