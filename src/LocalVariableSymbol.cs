/*
 * Exposes one local variable from debug metadata; a nested resolver holding the symbol and its
 * handle reads the record and name on demand, and reading the name also resolves the record.
 */
using System.Reflection.Metadata;

public sealed class LocalVariableSymbol : NamedItemBase
{
    private LazyValue<LocalVariable> variable;
    private LazyValue<string> name;
    private readonly ModuleContext owner;

    public ModuleContext GetOwner()
    {
        return owner;
    }

    public LocalVariable GetVariable()
    {
        return variable.Value;
    }

    /// <summary>
    /// The slot index comes from the resolved record, so the first call triggers the metadata read.
    /// </summary>
    public int GetVariableIndex()
    {
        return GetVariable().Index;
    }

    public string Name
    {
        get { return name.Value; }
    }

    private sealed class LocalVariableResolver
    {
        public LocalVariableSymbol owner;
        public LocalVariableHandle handle;

        internal LocalVariable ResolveVariable()
        {
            MetadataReader reader = owner.GetOwner().GetModule().GetPEFile().GetMetadataReader();
            return reader.GetLocalVariable(handle);
        }

        /// <summary>
        /// Takes the name offset from the symbol's resolved record and looks it up in the string
        /// heap.
        /// </summary>
        internal string ResolveName()
        {
            MetadataReader reader = owner.GetOwner().GetModule().GetPEFile().GetMetadataReader();
            LocalVariable localVariable = owner.GetVariable();
            return reader.GetString(localVariable.Name);
        }
    }
}
