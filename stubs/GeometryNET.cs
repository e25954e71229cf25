// Stand-in for the host SDK (Bentley GeometryNET): holds only what src/ calls. Its geometry math is real.
namespace Bentley.GeometryNET
{
    public struct DPoint3d
    {
        public double X, Y, Z;

        public DPoint3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static DPoint3d Zero => new DPoint3d(0, 0, 0);

        public static DPoint3d FromXYZ(double x, double y, double z) => new DPoint3d(x, y, z);

        internal DPoint3d Plus(DPoint3d b) => new DPoint3d(X + b.X, Y + b.Y, Z + b.Z);
        internal DPoint3d Minus(DPoint3d b) => new DPoint3d(X - b.X, Y - b.Y, Z - b.Z);
        internal DPoint3d Scaled(double s) => new DPoint3d(s * X, s * Y, s * Z);
        internal double Dot(DPoint3d b) => X * b.X + Y * b.Y + Z * b.Z;
        internal DPoint3d Cross(DPoint3d b) => new DPoint3d(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);
        internal double Magnitude => Math.Sqrt(Dot(this));
        internal DPoint3d Normalized => Scaled(1 / Magnitude);
    }

    public struct DVector3d
    {
        public double X, Y, Z;

        public static DVector3d FromXYZ(double x, double y, double z) => new DVector3d { X = x, Y = y, Z = z };

        internal DPoint3d AsPoint => new DPoint3d(X, Y, Z);
    }

    public struct Angle
    {
        public double Radians { get; set; }

        public double Degrees
        {
            get => Radians * 180 / Math.PI;
            set => Radians = value * Math.PI / 180;
        }

        public double Cos => Math.Cos(Radians);

        public double Sin => Math.Sin(Radians);

        public static Angle FromDegrees(double degrees) => new Angle { Degrees = degrees };
    }

    public struct DMatrix3d
    {
        private double xx, xy, xz, yx, yy, yz, zx, zy, zz;

        /// <summary>The right-handed turn by the angle about the axis.</summary>
        public static DMatrix3d Rotation(DVector3d axis, Angle angle) => Rotation(axis.AsPoint, angle.Radians);

        internal static DMatrix3d Rotation(DPoint3d axis, double radians)
        {
            DPoint3d u = axis.Normalized;
            double c = Math.Cos(radians), s = Math.Sin(radians), t = 1 - c;
            return new DMatrix3d
            {
                xx = t * u.X * u.X + c, xy = t * u.X * u.Y - s * u.Z, xz = t * u.X * u.Z + s * u.Y,
                yx = t * u.X * u.Y + s * u.Z, yy = t * u.Y * u.Y + c, yz = t * u.Y * u.Z - s * u.X,
                zx = t * u.X * u.Z - s * u.Y, zy = t * u.Y * u.Z + s * u.X, zz = t * u.Z * u.Z + c,
            };
        }

        /// <summary>The turn that takes +X onto the direction.</summary>
        internal static DMatrix3d TurnXOnto(DPoint3d direction)
        {
            DPoint3d x = new DPoint3d(1, 0, 0), d = direction.Normalized;
            DPoint3d axis = x.Cross(d);
            if (axis.Magnitude > 1e-12)
                return Rotation(axis, Math.Atan2(axis.Magnitude, x.Dot(d)));
            return Rotation(new DPoint3d(0, 0, 1), d.X > 0 ? 0 : Math.PI);
        }

        internal DPoint3d Multiply(DPoint3d p) => new DPoint3d(
            xx * p.X + xy * p.Y + xz * p.Z,
            yx * p.X + yy * p.Y + yz * p.Z,
            zx * p.X + zy * p.Y + zz * p.Z);
    }

    /// <summary>Named by an alias in src/ and otherwise unused.</summary>
    public struct DEllipse3d
    {
    }
}

namespace Bentley.GeometryNET.Graphics { internal static class NamespaceMarker { } }
namespace Bentley.GeometryNET.Structs { internal static class NamespaceMarker { } }
namespace Bentley.GeometryNET.Transform { internal static class NamespaceMarker { } }
namespace Bentley.GeometryNET.Symbology { internal static class NamespaceMarker { } }
namespace Bentley.GeometryNET.Utilities { internal static class NamespaceMarker { } }
