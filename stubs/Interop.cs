// Stand-in for the host SDK (MicroStation's COM interop): holds only what src/ calls. Points are in master units.
namespace Bentley.Interop.MicroStationDGN
{
    public struct Point3d
    {
        internal double X, Y, Z;
    }

    public interface Element
    {
    }

    public interface BsplineCurveElement : Element
    {
    }

    public interface InterpolationCurve
    {
        void SetFitPoints(ref Point3d[] points);
    }

    /// <summary>Keeps a copy of its fit points.</summary>
    public class InterpolationCurveClass : InterpolationCurve
    {
        internal Point3d[] FitPoints = new Point3d[0];

        public void SetFitPoints(ref Point3d[] points) => FitPoints = (Point3d[])points.Clone();
    }

    public interface Application
    {
        Point3d Point3dFromXYZ(double x, double y, double z);

        BsplineCurveElement CreateBsplineCurveElement2(Element template, InterpolationCurve curve);
    }

    internal class BsplineCurve : BsplineCurveElement
    {
        internal Point3d[] FitPoints;
    }

    internal class ComApplication : Application
    {
        public Point3d Point3dFromXYZ(double x, double y, double z) => new Point3d { X = x, Y = y, Z = z };

        /// <summary>
        /// This stub ignores the template and copies only the fit points; in the MicroStation
        /// interop, the template element supplies the new element's settings.
        /// </summary>
        public BsplineCurveElement CreateBsplineCurveElement2(Element template, InterpolationCurve curve) =>
            new BsplineCurve { FitPoints = (Point3d[])((InterpolationCurveClass)curve).FitPoints.Clone() };
    }
}
