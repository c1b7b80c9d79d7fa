#nullable enable
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

public sealed class RoughenEffect : OutlineEffect
{
	protected override OutlineEffect CreateInstance() => new RoughenEffect();

	private static void FitPointsAround(btg rand, double scale, IList<Point> pts, IList<Vector> tangents)
	{
		int count = pts.Count;
		for (int i = 1; i < count; i++)
		{
			double along = rand.uau(0.0, scale);
			double across = rand.uav(-0.5, 0.5) * scale;
			Point point = pts[i];
			Vector vector = tangents[i];
			Vector vector2 = tangents[i];
			Point point2 = pts[i];
			Vector vector3 = tangents[i];
			Vector vector4 = tangents[i];
			pts[i] = new Point(point.X + vector2.X * across - vector.Y * along, point2.Y + vector3.X * along + vector4.Y * across);
		}
	}

	public override bool IsSameKind(OutlineEffect ax) => ax is RoughenEffect;

	private IEnumerable<CurveSegment> SegmentsResolved(PathFigure path)
	{
		Point lastPoint = path.StartPoint;
		foreach (aqv segment in rq.htj(path))
		{
			foreach (CurveSegment curve in ano.mjz(segment.nee(), segment.nef()))
			{
				yield return curve;
				lastPoint = System.Linq.Enumerable.Last<Point>(curve.GetPoints());
			}
		}
		if (path.IsClosed)
		{
			yield return CurveSegment.Create(lastPoint, path.StartPoint);
		}
	}

	protected override bool ApplyToGeometry(Geometry? pathGeometry) {
		bool flag = false;
		PathGeometry? pathGeometry1 = pathGeometry.AsPathGeometry();
		if (pathGeometry1 != null) {
			return flag | this.CreatePath(pathGeometry1);
		}
		paz = pathGeometry;
		return flag;
	}

	private bool CreatePath(PathGeometry path)
	{
		bool flag = false;
		flag |= PointMath.fwn<PathGeometry>(out PathGeometry layer, ref paz, () => new PathGeometry());
		PathFigureCollection figures = layer.Figures;
		int count = path.Figures.Count;
		flag |= ait.lkd<PathFigure>(figures, count, () => new PathFigure());
		btg random = new btg(seed);
		for (int i = 0; i < path.Figures.Count; i++)
		{
			PathFigure pathFigure = path.Figures[i];
			bool isClosed = pathFigure.IsClosed;
			bool isFilled = pathFigure.IsFilled;
			if (pathFigure.Segments.Count == 0)
			{
				flag |= ait.lkc(layer.Figures[i], PathFigure.StartPointProperty, pathFigure.StartPoint);
				flag |= ait.lkd<PathSegment>(layer.Figures[i].Segments, 0, null);
			}
			else
			{
				List<Point> list = new List<Point>(pathFigure.Segments.Count * 3);
				foreach (CurveSegment curve in this.SegmentsResolved(pathFigure))
				{
					List<Point> polyline = new List<Point>() {
						curve.GetPoints()[0]
					};
					curve.Flatten(polyline, 0.0, null);
					Transform polylinePath = new Transform(polyline);
					if (polyline.Count > 1 && polylinePath.acge() > 4.0)
					{
						double divisionLength = polylinePath.acge() / 8.0;
						int segmentCount = (int)Math.Max(2.0, Math.Ceiling(divisionLength));
						double step = polylinePath.acge() / segmentCount;
						double magnitude = step / 8.0;
						List<Point> points = new List<Point>(segmentCount);
						List<Vector> vectors = new List<Vector>(segmentCount);
						int pointIndex = 0;
						PathSampler.TraversePath(polylinePath, 0.0, 0.0, sample =>
						{
							if (sample.GetCurve() == CurveData.Move)
								return double.NaN;
							if (sample.GetCurve() != CurveData.Line)
								return sample.GetOffset();
							if (pointIndex++ == segmentCount)
								return double.NaN;
							points.Add(sample.InterpolatePoint(polylinePath.acgd()));
							vectors.Add(sample.ComputeVector(polylinePath, 0.0));
							return step;
						});
						FitPointsAround(random, magnitude, points, vectors);
						list.AddRange(points);
						continue;
					}
					list.AddRange(polyline);
					ait.lkg<Point>(list);
				}
				if (!isClosed)
				{
					list.Add(ano.mjw(System.Linq.Enumerable.Last<PathSegment>(pathFigure.Segments)));
				}
				flag |= rq.htn(layer.Figures[i], list, isClosed, isFilled);
			}
		}
		if (flag)
		{
			paz = PathExtensions.Normalize(paz);
		}
		return flag;
	}

	private readonly long seed;
}
