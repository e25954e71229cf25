// Stand-in for the host SDK (MicroStation platform: session, model, solid modelling): holds only what src/ calls.
// The solid modelling keeps outlines: a sweep carries the profile's points along the path, a subtraction keeps
// the target's outline and records the tool, a union holds all operands' outlines.
using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;

namespace Bentley.DgnPlatformNET
{
    public class DgnModel
    {
        private readonly ModelInfo modelInfo = new ModelInfo();

        public ModelInfo GetModelInfo() => modelInfo;
    }

    /// <summary>A fixed model setting: the master unit is the mm, of 10000 units of resolution.</summary>
    public class ModelInfo
    {
        public double UorPerMaster => 10000;
    }

    public static class SolidModeler
    {
        public static ElementHolder Subtract(ElementHolder target, ElementHolder tool)
        {
            ElementHolder result = target.Clone();
            result.Tools.Add(tool.Clone());
            return result;
        }

        public static ElementHolder Unite(ElementHolder[] solids) => new ElementHolder("Solid", solids.SelectMany(s => s.Outline));

        /// <summary>
        /// The profile, moved along the path's start direction onto the plane through the path's start, carried along
        /// the path: by its vector for a line, turned about the centre for an arc.
        /// </summary>
        public static ElementHolder Sweep(ElementHolder profile, ElementHolder path)
        {
            DPoint3d start = path.Outline[0], end = path.Outline[path.Outline.Count - 1];
            DPoint3d normal = path.ArcCentre.HasValue ? start.Minus(path.ArcCentre.Value).Cross(end.Minus(path.ArcCentre.Value)) : DPoint3d.Zero;
            DPoint3d direction = normal.Magnitude > 1e-12 ? normal.Cross(start.Minus(path.ArcCentre.Value)).Normalized : end.Minus(start).Normalized;
            List<DPoint3d> moved = profile.Outline.Select(q => q.Plus(direction.Scaled(start.Minus(q).Dot(direction)))).ToList();
            if (normal.Magnitude <= 1e-12)
                return new ElementHolder("Solid", moved.Concat(moved.Select(q => q.Plus(end.Minus(start)))));

            DPoint3d centre = path.ArcCentre.Value;
            double sweep = Math.Atan2(normal.Magnitude, start.Minus(centre).Dot(end.Minus(centre)));
            var outline = new List<DPoint3d>();
            for (int i = 0; i <= BMApplication.CircleSteps; i++)
            {
                DMatrix3d turn = DMatrix3d.Rotation(normal, sweep * i / BMApplication.CircleSteps);
                outline.AddRange(moved.Select(q => centre.Plus(turn.Multiply(q.Minus(centre)))));
            }
            return new ElementHolder("Solid", outline);
        }

        /// <summary>A curve element through the B-spline's fit points; the master unit is the mm.</summary>
        public static ElementHolder CurveElement(Element curve) =>
            new ElementHolder("BsplineCurve", ((BsplineCurve)curve).FitPoints.Select(p => new DPoint3d(p.X, p.Y, p.Z)));
    }
}

namespace Bentley.DgnPlatformNET.Elements { internal static class NamespaceMarker { } }

namespace Bentley.MstnPlatformNET
{
    using Bentley.DgnPlatformNET;

    public class Session
    {
        private readonly DgnModel activeModel = new DgnModel();

        public static Session Instance { get; } = new Session();

        public DgnModel GetActiveDgnModel() => activeModel;
    }
}

namespace Bentley.MstnPlatformNET.InteropServices
{
    public static class Utilities
    {
        public static Application ComApp { get; } = new ComApplication();
    }
}

namespace Bentley.MicroStation.Manipulators { internal static class NamespaceMarker { } }
