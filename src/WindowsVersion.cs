using Microsoft.Win32;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

public readonly struct WindowsVersion
{
	private readonly int major;

	private readonly int minor;

	private readonly int build;

	public WindowsVersion(int major, int minor, int build)
	{
		this.major = major;
		this.minor = minor;
		this.build = build;
	}

	public static WindowsVersion Windows10Rtm()
	{
		return new WindowsVersion(10, 0, 10240);
	}

	public static WindowsVersion Windows10Version1809()
	{
		return new WindowsVersion(10, 0, 17763);
	}

	public static WindowsVersion Windows10Version1903()
	{
		return new WindowsVersion(10, 0, 18362);
	}

	public static WindowsVersion Windows11()
	{
		return new WindowsVersion(10, 0, 22000);
	}

	public int Major()
	{
		return major;
	}

	public int Minor()
	{
		return minor;
	}

	public int Build()
	{
		return build;
	}

	public bool IsSameAs(WindowsVersion other)
	{
		if (Major() == other.Major() && Minor() == other.Minor())
		{
			return Build() == other.Build();
		}
		return false;
	}

	public override bool Equals(object? obj)
	{
		if (obj is WindowsVersion other)
		{
			return IsSameAs(other);
		}
		return false;
	}

	public override int GetHashCode()
	{
		return Major().GetHashCode() ^ Minor().GetHashCode() ^ Build().GetHashCode();
	}

	public static bool operator ==(WindowsVersion left, WindowsVersion right)
	{
		return left.IsSameAs(right);
	}

	public static bool operator !=(WindowsVersion left, WindowsVersion right)
	{
		return !(left == right);
	}

	public int CompareTo3(WindowsVersion other)
	{
		if (Major() != other.Major())
		{
			return Major().CompareTo(other.Major());
		}
		if (Minor() != other.Minor())
		{
			return Minor().CompareTo(other.Minor());
		}
		if (Build() != other.Build())
		{
			return Build().CompareTo(other.Build());
		}
		return 0;
	}

	public int CompareTo2(object? obj)
	{
		WindowsVersion other = ((obj is WindowsVersion) ? ((WindowsVersion)obj) : throw new ArgumentException());
		return CompareTo3(other);
	}

	public static bool operator <(WindowsVersion left, WindowsVersion right)
	{
		return left.CompareTo3(right) < 0;
	}

	public static bool operator <=(WindowsVersion left, WindowsVersion right)
	{
		return left.CompareTo3(right) <= 0;
	}

	public static bool operator >(WindowsVersion left, WindowsVersion right)
	{
		return left.CompareTo3(right) > 0;
	}

	public static bool operator >=(WindowsVersion left, WindowsVersion right)
	{
		return left.CompareTo3(right) >= 0;
	}

	public override string ToString()
	{
		return $"{Major()}.{Minor()}.{Build()}";
	}
}
