/*
 * Builds the 3D graphics of a flange component. Setup reads LENGTH and OUTSIDE_DIAMETER in
 * millimetres from the component's EC object, derives the groove, width, hub, shoulder and collar
 * sizes from LENGTH, and sets the component length and ports. Create3DElements calls Setup, gets
 * the body, four nuts and an insulation layer from an A_AFLA_Flange helper, turns that set 180
 * degrees about Y with an offset of HubLength along X, and then adds a center line from the main
 * port. Setup must run before Create_CenterLines, because the center line reads mainPort and
 * componentLength.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bentley.Building.Mechanical.Components.Graphics.BMEC;
using Bentley.Building.Mechanical.ComponentLibrary.Common.BasicComponent;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round.Reducers;
using Bentley.Building.Mechanical.Components.Graphics;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
#region Default References
using Bentley.ECObjects.Instance;
using Bentley.ECObjects.Schema;
using Bentley.ECObjects.XML;
using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using Bentley.GeometryNET.Symbology;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.OpenPlant.Modeler.Api;
#endregion
namespace JallaVex
{
    class A_AFL_Flange : Flanges
    {
        #region Public Fields 

        public double GrooveWidthA;
        public double GrooveWidthA1;
        public double FlangeWidthB;
        public double FlangeWidthB1;
        public double BoltCircleDiameter;
        public double HubLength;
        public double ShoulderLength;
        public double CollarLength;
        public double OutsideDiameter;
        public double SealDepth;
        /// <summary>
        /// True when the second port's END_PREPARATION is THREADED_FEMALE; it chooses the component
        /// length in Setup.
        /// </summary>
        public bool connector;

        #endregion

        private BMApplication BM_APP;
        public double LENGTH;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public A_AFL_Flange()
        {
            BM_APP = new BMApplication();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            elements = new List<ElementHolder>();
            // Setup fills every dimension and the ports, and the calls below read them.
            Setup();
            List<ElementHolder> Elements = new List<ElementHolder>();
            A_AFLA_Flange aflaFlange = new A_AFLA_Flange();
            Elements.AddRange(aflaFlange.Flange_groove(GrooveWidthA, GrooveWidthA1, FlangeWidthB, FlangeWidthB1, BoltCircleDiameter, HubLength, ShoulderLength, CollarLength, OutsideDiameter));
            // These four calls place nuts at every sign pairing of half GrooveWidthA1 and half
            // GrooveWidthA, so they sit at the corners of a rectangle centred on the axis.
            Elements.AddRange(aflaFlange.Nut(GrooveWidthA1 * 0.5, GrooveWidthA * 0.5, BoltCircleDiameter, HubLength));
            Elements.AddRange(aflaFlange.Nut(-GrooveWidthA1 * 0.5, GrooveWidthA * 0.5, BoltCircleDiameter, HubLength));
            Elements.AddRange(aflaFlange.Nut(-GrooveWidthA1 * 0.5, -GrooveWidthA * 0.5, BoltCircleDiameter, HubLength));
            Elements.AddRange(aflaFlange.Nut(GrooveWidthA1 * 0.5, -GrooveWidthA * 0.5, BoltCircleDiameter, HubLength));
            elements.AddRange(Elements);
            // Insulation is built from the same sizes plus the inherited insulationThickness, then
            // marked as Insulation graphics so it stays apart from the body.
            List<ElementHolder> insulationL = aflaFlange.Insulation_Layer(GrooveWidthA, GrooveWidthA1, FlangeWidthB, FlangeWidthB1, BoltCircleDiameter, HubLength, ShoulderLength, CollarLength, OutsideDiameter,insulationThickness);
            foreach(ElementHolder item in insulationL)
            {
                item.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }
            elements.AddRange(insulationL);
            // Only the body, nuts and insulation get this rotation and offset; center lines are
            // added afterwards and keep their port-based position.
            elements = BM_APP.TranslateElement(elements, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Angle.FromDegrees(180)), DPoint3d.FromXYZ(HubLength, 0, 0));
            elements.AddRange(Create_CenterLines());
            // Symbology by level is applied to the whole list, center lines included.
            BaseGeometry.SetSymbologyForElementTypes(elements,0, -1,BMSymbolBasisType.ByLevel, _bmECObject);
            return elements;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            base.Setup();
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            // Each size scales with LENGTH: for LENGTH 100, GrooveWidthA is 142.2, GrooveWidthA1
            // 84.6, FlangeWidthB 185.4, FlangeWidthB1 174.6, BoltCircleDiameter 76, HubLength
            // 46.8, ShoulderLength 84.6 and CollarLength 52.2.
            GrooveWidthA = LENGTH * .79 * 1.8;
            GrooveWidthA1 = LENGTH * .47 * 1.8;
            FlangeWidthB = LENGTH * 1.03 * 1.8;
            FlangeWidthB1 = LENGTH * .97 * 1.8;
            BoltCircleDiameter = LENGTH * .76;
            HubLength = LENGTH * .26 * 1.8;
            ShoulderLength = LENGTH * .47 * 1.8;
            CollarLength = LENGTH * .29 * 1.8;
            OutsideDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            // With LENGTH 100, SealDepth is 0.13 times 76, which is 9.88.
            SealDepth = BoltCircleDiameter * 0.13;
            connector = _bmECObject.Ports[1].Instance["END_PREPARATION"].StringValue == "THREADED_FEMALE";
            // A non-threaded end uses ShoulderLength and a threaded female end uses HubLength; for
            // LENGTH 100 that is 84.6 or 46.8.
            if (!connector)
            {
                componentLength = ShoulderLength;
            }
            else
            {
                componentLength = HubLength ;
            }
             portInitializationSetup(componentLength);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {
            // The length is split evenly between the main and run sides, with no angle or offset,
            // before portsinitialization places the ports.
            _mainLength = length / 2;
            _runLength = length / 2;
            _angle.Degrees = 0;
            _angleDir.Degrees = 0;
            _portOffset = 0;
            portsinitialization();
        }

        #region CenterLine

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            List<ElementHolder> TotalElements = new List<ElementHolder>();
            FluidPort MainPort = mainPort;
            Port RunPort = runPort;
            List<ElementHolder> Elements_C = new List<ElementHolder>();
            // The center line starts at the main port and runs componentLength along +X in
            // millimetres.
            DPoint3d MtoAP1 = DPoint3d.FromXYZ(MainPort.LocationInMM.X + componentLength, MainPort.LocationInMM.Y, MainPort.LocationInMM.Z);
            DPoint3d MtoAP = DPoint3d.FromXYZ(MainPort.LocationInMM.X, MainPort.LocationInMM.Y, MainPort.LocationInMM.Z);
            Elements_C.Add(_app.CreateLineElement(MtoAP, MtoAP1));
            foreach (ElementHolder item in Elements_C)
            {
                // A null element is skipped rather than tagged, but it stays in the returned list.
                if (item != null)
                {
                    item.SetGraphicsType(BMdGraphicsType.CenterLine, false);
                }
            }
            TotalElements.AddRange(Elements_C);
            return TotalElements;
        }

        #endregion

    }
}
