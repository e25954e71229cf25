// Stand-in for the host SDK (Bentley Building Mechanical ComponentLibrary): holds only what src/ calls.
using Bentley.Building.Mechanical.Components;
using Bentley.ECObjects.Instance;
using Bentley.GeometryNET;
using Bentley.OpenPlant.Modeler.Api;

namespace Bentley.Building.Mechanical.ComponentLibrary.Common
{
    /// <summary>The base of a component with a main port and a run port. The host hands it the catalog object.</summary>
    public abstract class TwoPortPipingComponent
    {
        protected CatalogObject _bmECObject;
        protected BMApplication _app = new BMApplication();
        protected List<ElementHolder> elements;
        protected List<PlacementPoint> _placementPoints = new List<PlacementPoint>();
        protected double insulationThickness;
        protected double componentLength;
        protected double _mainLength, _runLength, _portOffset;
        protected Angle _angle, _angleDir;
        protected FluidPort mainPort;
        protected Port runPort;

        /// <summary>How the host hands the component its catalog object.</summary>
        public void SetCatalogObject(CatalogObject catalogObject) => _bmECObject = catalogObject;

        public abstract List<ElementHolder> Create3DElements();

        public virtual void Setup()
        {
            insulationThickness = _bmECObject.GetDoubleValueInMM("INSULATION_THICKNESS");
            mainPort = _bmECObject.Ports[0];
            runPort = _bmECObject.Ports[1];
        }

        public virtual void portInitializationSetup(double length)
        {
        }

        public virtual void portInitializationSetup(double mainLength, double runLength)
        {
        }

        /// <summary>The main port at the origin facing -X; the run port at the end of the run leg.</summary>
        public virtual void portsinitialization()
        {
            mainPort.LocationInMM = DPoint3d.Zero;
            mainPort.Direction = DVector3d.FromXYZ(-1, 0, 0);
            runPort.LocationInMM = DPoint3d.FromXYZ(_mainLength + _runLength * _angle.Cos, _runLength * _angle.Sin - _portOffset, 0);
            runPort.Direction = DVector3d.FromXYZ(_angleDir.Cos, -_angleDir.Sin, 0);
        }

        /// <summary>Changes nothing: the stand-in has no end-preparation data.</summary>
        protected void LengthAdjustment()
        {
        }
    }
}

namespace Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round
{
    public abstract class Flanges : Common.TwoPortPipingComponent
    {
    }
}

namespace Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry
{
    public static class BaseGeometry
    {
        /// <summary>Plain: the stand-in sets no colours.</summary>
        public static void SetSymbologyForElementTypes(List<ElementHolder> elements, int colorIndex, int lineWeight, BMSymbolBasisType basis, CatalogObject ecObject)
        {
        }
    }
}

namespace Bentley.Building.Mechanical.ComponentLibrary.Equipment
{
    /// <summary>A solid from a circle of startDiameter at origin to one of endDiameter at origin + length·direction.</summary>
    public class SolidCylinder
    {
        private readonly double startDiameter, endDiameter, length;
        private readonly DPoint3d origin;
        private readonly DVector3d direction;

        public SolidCylinder(double startDiameter, double endDiameter, double length, double _, DPoint3d origin, DVector3d direction)
        {
            this.startDiameter = startDiameter;
            this.endDiameter = endDiameter;
            this.length = length;
            this.origin = origin;
            this.direction = direction;
        }

        public List<ElementHolder> Create3DElements()
        {
            DMatrix3d turn = DMatrix3d.TurnXOnto(direction.AsPoint);
            DPoint3d u = turn.Multiply(new DPoint3d(0, 1, 0)), v = turn.Multiply(new DPoint3d(0, 0, 1));
            DPoint3d end = origin.Plus(direction.AsPoint.Normalized.Scaled(length));
            var outline = new List<DPoint3d>();
            for (int i = 0; i < BMApplication.CircleSteps; i++)
            {
                double t = 2 * Math.PI * i / BMApplication.CircleSteps;
                DPoint3d radial = u.Scaled(Math.Cos(t)).Plus(v.Scaled(Math.Sin(t)));
                outline.Add(origin.Plus(radial.Scaled(startDiameter / 2)));
                outline.Add(end.Plus(radial.Scaled(endDiameter / 2)));
            }
            return new List<ElementHolder> { new ElementHolder("Solid", outline) };
        }
    }

    /// <summary>A box running length along direction from origin, thickness across X and width across Z, both centred on origin.</summary>
    public class Plate
    {
        private readonly double length, thickness, width;
        private readonly DPoint3d origin;
        private readonly DVector3d direction;

        public Plate(double length, double thickness, double width, double _, DPoint3d origin, DVector3d direction)
        {
            this.length = length;
            this.thickness = thickness;
            this.width = width;
            this.origin = origin;
            this.direction = direction;
        }

        public List<ElementHolder> Create3DElements()
        {
            var outline = new List<DPoint3d>();
            foreach (double along in new[] { 0, length })
                foreach (double x in new[] { -thickness / 2, thickness / 2 })
                    foreach (double z in new[] { -width / 2, width / 2 })
                        outline.Add(origin.Plus(direction.AsPoint.Normalized.Scaled(along)).Plus(new DPoint3d(x, 0, z)));
            return new List<ElementHolder> { new ElementHolder("Solid", outline) };
        }
    }

    public static class Utils
    {
        public static DPoint3d FromCylindrical(double radius, Angle theta, double z) => DPoint3d.FromXYZ(radius * theta.Cos, radius * theta.Sin, z);
    }
}

namespace Bentley.Building.Mechanical.ComponentLibrary.CommandState { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Common.Attributes { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Common.BasicComponent { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Common.Geometry { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Common.Manufacturing.Enums { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Common.Utilities.SlopedPortUtilities { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Common.catalogData { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Connections { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Mechanical { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round.Reducers { internal static class NamespaceMarker { } }
namespace Bentley.Building.Mechanical.ComponentLibrary.Logics.AttributeComputation { internal static class NamespaceMarker { } }
