using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

[Guid("4D8A9A1A-D5CC-414e-8356-5A025EDA098D")]
[ComVisible(true)]
public abstract class PluginDescriptor : ProviderBase
{
    public abstract string GetName2();

    public abstract string GetDescription();

    public abstract string GetAuthor();

    public abstract int GetFlags();

    public abstract int GetOrder();

    public abstract int GetSize();

    public abstract int GetRevision();

    public abstract int GetBuildCode();

    public abstract int GetMajorVersion();

    public ChunkStream CreatePlugin()
    {
        return (ChunkStream)(object)Get();
    }

    public ChunkStream CreatePlugin(PropertyBag properties)
    {
        return (ChunkStream)(object)Get(properties);
    }

    public virtual byte[] GetPayload()
    {
        throw new NotSupportedException();
    }

    public virtual string[] GetTags()
    {
        throw new NotSupportedException();
    }

    public override string ToString()
    {
        string name = StringTable2.GetString(-1980128650);
        try
        {
            name = GetName2();
        }
        catch
        {
        }

        string description = StringTable2.GetString(-1980128757);
        try
        {
            description = GetDescription();
        }
        catch
        {
        }

        string author = StringTable2.GetString(-1980128733);
        try
        {
            author = GetAuthor();
        }
        catch
        {
        }

        return string.Format(
            CultureInfo.InvariantCulture,
            StringTable2.GetString(-1980127804),
            name,
            description,
            author,
            GetMajorVersion(),
            GetRevision(),
            GetVersion());
    }

    public bool TryCreatePlugin(out ChunkStream plugin)
    {
        return TryCreatePlugin(null, out plugin);
    }

    public bool TryCreatePlugin(PropertyBag properties, out ChunkStream plugin)
    {
        bool created = TryGet(properties, out WrappedStream stream);
        plugin = (ChunkStream)(object)stream;
        return created;
    }

    public override bool SupportsType(Guid typeId)
    {
        if (base.SupportsType(typeId))
        {
            return true;
        }

        return typeId == GuidRegistry.GetFifthGuid();
    }

    public Version GetVersion()
    {
        return VersionConverter.ToVersion(GetBuildCode());
    }

    public virtual int GetBuildNumber()
    {
        return GetBuildCode();
    }

    public virtual string GetNameOrEmpty()
    {
        try
        {
            return GetName2() ?? string.Empty;
        }
        catch (IOException)
        {
            return string.Empty;
        }
        catch (UnauthorizedAccessException)
        {
            return string.Empty;
        }
    }

    public virtual string GetDescriptionOrEmpty()
    {
        try
        {
            return GetDescription() ?? string.Empty;
        }
        catch (IOException)
        {
            return string.Empty;
        }
        catch (UnauthorizedAccessException)
        {
            return string.Empty;
        }
    }

    public virtual string GetAuthorOrEmpty()
    {
        try
        {
            return GetAuthor() ?? string.Empty;
        }
        catch (IOException)
        {
            return string.Empty;
        }
        catch (UnauthorizedAccessException)
        {
            return string.Empty;
        }
    }

    public virtual int GetFlagsOrZero()
    {
        try
        {
            return GetFlags();
        }
        catch (IOException)
        {
            return 0;
        }
        catch (UnauthorizedAccessException)
        {
            return 0;
        }
    }

    public virtual int GetOrderOrZero()
    {
        try
        {
            return GetOrder();
        }
        catch (IOException)
        {
            return 0;
        }
        catch (UnauthorizedAccessException)
        {
            return 0;
        }
    }

    public virtual int GetSizeOrZero()
    {
        try
        {
            return GetSize();
        }
        catch (IOException)
        {
            return 0;
        }
        catch (UnauthorizedAccessException)
        {
            return 0;
        }
    }
}
