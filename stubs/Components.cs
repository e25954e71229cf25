// Stand-in for the host SDK (Bentley Building Mechanical Components): holds only what src/ calls.
// An element records its kind, its graphics type and its outline, the points in mm that bound it.
using Bentley.ECObjects.Instance;
using Bentley.GeometryNET;

namespace Bentley.Building.Mechanical.Components
{
    public enum BMdGraphicsType
    {
        Insulation,
        CenterLine,
    }

    public class ElementHolder
    {
        internal readonly List<DPoint3d> Outline;
        internal readonly List<ElementHolder> Tools = new List<ElementHolder>();
        internal DPoint3d? ArcCentre;

        internal ElementHolder(string kind, IEnumerable<DPoint3d> outline)
        {
            Kind = kind;
            Outline = outline.ToList();
        }

        public string Kind { get; }

        /// <summary>Null where nothing tagged the element.</summary>
        public BMdGraphicsType? GraphicsType { get; private set; }

        public int LineWeight { get; set; }

        public int LineStyle { get; set; }

        public DPoint3d Low => new DPoint3d(Outline.Min(p => p.X), Outline.Min(p => p.Y), Outline.Min(p => p.Z));

        public DPoint3d High => new DPoint3d(Outline.Max(p => p.X), Outline.Max(p => p.Y), Outline.Max(p => p.Z));

        public void SetGraphicsType(BMdGraphicsType graphicsType, bool _ = false) => GraphicsType = graphicsType;

        public ElementHolder Clone() => Map(p => p);

        internal ElementHolder Map(Func<DPoint3d, DPoint3d> turn)
        {
            var copy = new ElementHolder(Kind, Outline.Select(turn))
            {
                GraphicsType = GraphicsType,
                LineWeight = LineWeight,
                LineStyle = LineStyle,
                ArcCentre = ArcCentre.HasValue ? turn(ArcCentre.Value) : null,
            };
            copy.Tools.AddRange(Tools.Select(t => t.Map(turn)));
            return copy;
        }
    }

    public class BMApplication
    {
        internal const int CircleSteps = 36;

        public ElementHolder CreateLineElement(DPoint3d start, DPoint3d end) => new ElementHolder("Line", new[] { start, end });

        /// <summary>The minor arc about the centre from start to end; the two radii may differ slightly.</summary>
        public ElementHolder CreateArcElement(DPoint3d start, DPoint3d centre, DPoint3d end)
        {
            // This stub keeps the arc as a point list: the start, up to 35 sampled points and the
            // end, so Low and High bound only those points. A MicroStation arc element is an exact
            // curve, not a point list.
            DPoint3d a = start.Minus(centre), b = end.Minus(centre), normal = a.Cross(b);
            var points = new List<DPoint3d> { start };
            if (normal.Magnitude > 1e-12)
            {
                double sweep = Math.Atan2(normal.Magnitude, a.Dot(b));
                for (int i = 1; i < CircleSteps; i++)
                {
                    double t = (double)i / CircleSteps;
                    DPoint3d radial = DMatrix3d.Rotation(normal, t * sweep).Multiply(a).Normalized;
                    points.Add(centre.Plus(radial.Scaled(a.Magnitude + t * (b.Magnitude - a.Magnitude))));
                }
            }
            points.Add(end);
            return new ElementHolder("Arc", points) { ArcCentre = centre };
        }

        public ElementHolder CreateEllipseElement(DPoint3d centre, double radius1, double radius2, DMatrix3d rotation, int _)
        {
            var points = Enumerable.Range(0, CircleSteps).Select(i => 2 * Math.PI * i / CircleSteps)
                .Select(t => centre.Plus(rotation.Multiply(new DPoint3d(radius1 * Math.Cos(t), radius2 * Math.Sin(t), 0))));
            return new ElementHolder("Ellipse", points);
        }

        public ElementHolder CreateShapeElement(DPoint3d[] points, int _ = -1) => new ElementHolder("Shape", points);

        public ElementHolder CreateComplexShapeElement(ElementHolder[] parts, int _ = -1) =>
            new ElementHolder("ComplexShape", parts.SelectMany(part => part.Outline));

        /// <summary>Copies of the elements, each point q turned to rotation·q + origin.</summary>
        public List<ElementHolder> TranslateElement(List<ElementHolder> elements, DMatrix3d rotation, DPoint3d origin) =>
            elements.Select(e => e.Map(q => rotation.Multiply(q).Plus(origin))).ToList();

        /// <summary>As above, with the turn that takes +X onto the direction.</summary>
        public List<ElementHolder> TranslateElement(List<ElementHolder> elements, DVector3d direction, DPoint3d origin) =>
            TranslateElement(elements, DMatrix3d.TurnXOnto(direction.AsPoint), origin);
    }

    public class Port
    {
        public Port(PortInstance instance)
        {
            Instance = instance;
        }

        public PortInstance Instance { get; }

        public DPoint3d LocationInMM { get; set; }

        public DVector3d Direction { get; set; }

        public DVector3d Orientation { get; set; }
    }

    public class FluidPort : Port
    {
        public FluidPort(PortInstance instance) : base(instance)
        {
        }
    }

    public class PlacementPoint
    {
        public PlacementPoint(Port port)
        {
        }

        public bool IsPort { get; set; }
    }

    /// <summary>The stand-in has no end-preparation data: every engagement length is 0.</summary>
    public static class BMEndPrepHelper
    {
        public static double GetEngagementLength(Port port) => 0;

        public static DPoint3d PortLocation(Port port, DVector3d direction, double x, double y, double z) => DPoint3d.FromXYZ(x, y, z);
    }
}

namespace Bentley.Building.Mechanical.Components.ElementDrawers { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.Components.Local { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.Components.Manufacturing { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.Components.Positioning { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.Components.Symbology { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.Components.Graphics.BMEC { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.CreationPositionIntentFoundation { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.Numbering { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.UserExceptions { internal static class NamespaceMarker { } }
