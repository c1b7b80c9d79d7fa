#nullable enable
using System.Windows.Media;

internal static class PathExtensions
{
	public static bool IsStrokeSegment(this PathSegment seg)
	{
		return seg.IsStroked;
	}

	public static PathGeometry? AsPathGeometry(this Geometry? geo) {
		if (geo == null)
			return null;
		else if (geo is PathGeometry ret)
			return ret;
		return PathGeometry . CreateFromGeometry (geo);
	}

	internal static Geometry Normalize(Geometry pathGeometry)
	{
		return pathGeometry;
	}
}
