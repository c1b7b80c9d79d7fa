/// <summary>
/// Immutable base holding a module, format, access scope, name and 64-bit token, all fixed at
/// construction. Its constructor is internal, so only types in the same assembly can derive from
/// it, and each accessor just returns the stored field.
/// </summary>
public abstract class ResourceDescriptor
{
    private readonly EntryList3 _module;

    private readonly AccessFlags _scope;

    private readonly string _name;

    private readonly ulong _token;

    private readonly StatusCode _format;

    internal ResourceDescriptor(EntryList3 module, StatusCode format, AccessFlags scope, string name, ulong token)
    {
        _module = module;
        _scope = scope;
        _format = format;
        _name = name;
        _token = token;
    }

    public EntryList3 GetModule()
    {
        return _module;
    }

    public AccessFlags GetScope()
    {
        return _scope;
    }

    public string Name => _name;

    public ulong GetToken()
    {
        return _token;
    }

    public StatusCode GetFormat()
    {
        return _format;
    }
}
