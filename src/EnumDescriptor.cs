/*
 * Freely settable pair with no checks, so either member may be null; Value accepts any enumeration
 * type.
 */
using System;

public sealed class EnumDescriptor
{
    private string description;
    private Enum value;

    public string Description
    {
        get => this.description;
        set => this.description = value;
    }

    public Enum Value
    {
        get => this.value;
        set => this.value = value;
    }
}
