/*
 * Builds the solid model of a square flange with four corner bolts, plus an optional insulation
 * shell and a center line. All sizes come from the catalog LENGTH, OUTSIDE_DIAMETER and
 * WALL_THICKNESS. Create3DElements first runs Setup, which reads those values in millimetres,
 * derives every other dimension as a fixed fraction of LENGTH and initializes the ports from the
 * body thickness. The plate is then cut by four corner holes and a central bore. Each bolt is
 * added as a hexagonal head, a shank and a tapered tip, and insulation is built as oversized
 * shells minus the bare solids. Body and insulation are rotated 180 degrees about Z and offset by
 * the wall thickness, appended after the untransformed center line, and symbology is applied to
 * the whole list last.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.Building.Mechanical.ComponentLibrary;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Common.Manufacturing;
using Bentley.Building.Mechanical.ComponentLibrary.Common.Manufacturing.Enums;
using Bentley.Building.Mechanical.ComponentLibrary.Common.catalogData;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.ComponentLibrary.Common.Utilities;
using Bentley.Building.Mechanical.ComponentLibrary.Common.Utilities.SlopedPortUtilities;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.Components.ElementDrawers;
using Bentley.Building.Mechanical.Components.Local;
using Bentley.Building.Mechanical.Components.Manufacturing;
using Bentley.Building.Mechanical.Components.Positioning;
using Bentley.Building.Mechanical.Components.Symbology;
using Bentley.Common.Enum;
using OP = Bentley.OpenPlant.Modeler.Api;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.OpenPlant.ClientLogic.BoltDatabase;
using MELSANOR_ZYJC_CLR;
namespace JallaVex
{
    /// <summary>
    /// Every dimension field stays zero until Setup runs, so geometry methods are only meaningful
    /// after it; Create3DElements calls it itself before calling Insulation_Layer and
    /// Create_CenterLines.
    /// </summary>
    class Square_Flange : Flanges 
    {
        /// <summary>
        /// Instance application object created in the constructor, used here only to rotate and
        /// move the finished body and insulation lists.
        /// </summary>
        BMApplication app;
        //Parameter
        #region Parameter
        public double Radius;
        /// <summary>
        /// Axial length of each hexagonal bolt head, 0.52 of BodyHeight.
        /// </summary>
        public double PrismHeight;
        public double SpanHeight;
        public double PrismSize;
        public double WallThickness;
        public double OverallLength;
        public double FlangeLength;
        public double NominalDiameter;
        /// <summary>
        /// Plate thickness along X, also used as componentLength for the ports and the center line.
        /// </summary>
        public double BodyHeight;
        /// <summary>
        /// Side of the square plate; bolt centers sit at 0.37 and 0.36 of it off the axis in Y and
        /// Z.
        /// </summary>
        public double BodyWidth;
        public double FlangeThickness;
        public double δ;
        /// <summary>
        /// Read directly from OUTSIDE_DIAMETER rather than scaled from LENGTH, and passed into the
        /// bore cylinder.
        /// </summary>
        public double OD;
        /// <summary>
        /// Only 0.4 of this is used, as the length of each tapered bolt tip.
        /// </summary>
        public double CylinderLength;
        public double LENGTH; 
        #endregion
        //Calculation
        #region Calculation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            // Recreated on each call, so generating again does not append to geometry from an
            // earlier run.
            elements = new List<ElementHolder>();

            // Must come first: every dimension used below is zero until Setup has read the catalog
            // values.
            this.Setup();
            // Collects every body solid so they can all be rotated and moved together at the end.
            List<ElementHolder> elementHolder_List = new List<ElementHolder>();
            List<ElementHolder> eh5 = new List<ElementHolder>();
            List<ElementHolder> eh4 = new List<ElementHolder>();
            List<ElementHolder> eh3 = new List<ElementHolder>();
            List<ElementHolder> eh2 = new List<ElementHolder>();

            // The hole cylinders that cut this plate start at x = -(BodyHeight + WallThickness)
            // and run BodyHeight along +X, ending at -WallThickness.
            Plate plate = new Plate(BodyWidth, BodyHeight, BodyWidth, 0, DPoint3d.FromXYZ(-(BodyHeight * 0.5 + WallThickness), -(BodyWidth * 0.5), 0), DVector3d.FromXYZ(0, 1, 0));
            // Corner holes sit at (±0.37·BodyWidth, ±0.36·BodyWidth) in Y and Z; with LENGTH 100,
            // BodyWidth is 63, so the centers are at y ±23.31 and z ±22.68.
            SolidCylinder cylinder = new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> element_holder_list1 = plate.Create3DElements();
            List<ElementHolder> element_holder_list2 = cylinder.Create3DElements();
            // Subtractions are chained, each result becoming the base for the next, so
            // elementHolder5 is the plate with all four holes and the bore removed.
            ElementHolder elementHolder1 = PublicMethod.solid_subtract(element_holder_list1[0], element_holder_list2[0]);
            SolidCylinder cylinder2 = new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> element_holder_list3 = cylinder2.Create3DElements();
            ElementHolder elementHolder2 = PublicMethod.solid_subtract(elementHolder1, element_holder_list3[0]);
            SolidCylinder cylinder3 = new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> element_holder_list4 = cylinder3.Create3DElements();
            ElementHolder elementHolder3 = PublicMethod.solid_subtract(elementHolder2, element_holder_list4[0]);
            SolidCylinder cylinder4 = new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> element_holder_list5 = cylinder4.Create3DElements();
            ElementHolder elementHolder4 = PublicMethod.solid_subtract(elementHolder3, element_holder_list5[0]);
            SolidCylinder cylinder5 = new SolidCylinder(OD, OD, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0, 0), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> element_holder_list6 = cylinder5.Create3DElements();
            ElementHolder elementHolder5 = PublicMethod.solid_subtract(elementHolder4, element_holder_list6[0]);
            elementHolder_List.Add(elementHolder5);//第一层（法兰）

            // First bolt, at the +Y,+Z corner: a six-sided head of side PrismSize placed one
            // PrismHeight further out than the plate face, a Radius shank 2.4·BodyHeight long
            // through the hole, and a tip tapering from 0.9 to 0.75 of Radius.
            ElementHolder prism = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder6 = new SolidCylinder(Radius, Radius, 2.4 * BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            // The tip starts where the shank ends; with LENGTH 100 the shank is 2.4·22 = 52.8 long
            // and the tip 0.4·27 = 10.8.
            SolidCylinder cylinder7 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.4 * CylinderLength, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness) + 2.4 * BodyHeight, 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            eh5.AddRange(cylinder6.Create3DElements());
            eh5.AddRange(cylinder7.Create3DElements());
            eh5.Add(prism);
            elementHolder_List.AddRange(eh5);

            // The other three bolts repeat the first with only the Y and Z signs changed; a change
            // to bolt shape or position must be made in all four blocks and in the matching heads
            // in Insulation_Layer.
            ElementHolder prism2 = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder8 = new SolidCylinder(Radius, Radius, 2.4 * BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder9 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.4 * CylinderLength, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness) + 2.4 * BodyHeight, 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            eh4.AddRange(cylinder8.Create3DElements());
            eh4.AddRange(cylinder9.Create3DElements());
            eh4.Add(prism2);
            elementHolder_List.AddRange(eh4);

            ElementHolder prism3 = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder10 = new SolidCylinder(Radius, Radius, 2.4 * BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder11 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.4 * CylinderLength, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness) + 2.4 * BodyHeight, -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            eh3.AddRange(cylinder10.Create3DElements());
            eh3.AddRange(cylinder11.Create3DElements());
            eh3.Add(prism3);
            elementHolder_List.AddRange(eh3);

            ElementHolder prism4 = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder12 = new SolidCylinder(Radius, Radius, 2.4 * BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder13 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.4 * CylinderLength, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness) + 2.4 * BodyHeight, -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            eh2.AddRange(cylinder12.Create3DElements());
            eh2.AddRange(cylinder13.Create3DElements());
            eh2.Add(prism4);
            elementHolder_List.AddRange(eh2);
            // Insulation is built in the same untransformed frame as the body, so it must get the
            // same rotation and offset below to stay aligned.
            List<ElementHolder> insulationLayer_List = this.Insulation_Layer();//绝热层的生成
            foreach(ElementHolder element in insulationLayer_List)
            {
                element.SetGraphicsType(BMdGraphicsType.Insulation);

            }
            // The center line comes from the main port position and is added as is, without the
            // 180-degree rotation applied to the solids.
            List<ElementHolder> Line= this.Create_CenterLines();//中心线的定义
            elements.AddRange(Line);
            // A 180-degree turn about Z maps (x, y, z) to (-x, -y, z), so geometry built on
            // negative X ends up on positive X; the bolt pattern is symmetric in Y, so the corners
            // still line up.
            insulationLayer_List = app.TranslateElement(insulationLayer_List, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 0, 1), Angle.FromDegrees(180)), DPoint3d.FromXYZ( -WallThickness, 0, 0));
            elements.AddRange(insulationLayer_List);//加上绝热层
            elementHolder_List = app.TranslateElement(elementHolder_List, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 0, 1), Angle.FromDegrees(180)), DPoint3d.FromXYZ( -WallThickness, 0, 0));
            elements.AddRange(elementHolder_List);
            // Runs last, over the whole list, so center line, insulation and body all receive
            // symbology.
            BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, Bentley.OpenPlant.Modeler.Api.BMSymbolBasisType.OnFluid, _bmECObject);//赋予颜色
            return elements;
        }
        #endregion

        //Get the parameter from the catalog
        #region GetParameter
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            // Base setup runs before the catalog reads so the object and inherited state are
            // ready.
            base.Setup();

            // Everything scales from LENGTH: with LENGTH 100 you get BodyHeight 22, BodyWidth 63,
            // NominalDiameter 32, Radius 7.68 and PrismHeight 11.44.
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");//获得表格中的长度数据
            OverallLength = LENGTH;//长度
            FlangeLength = LENGTH * 0.51;
            NominalDiameter = LENGTH * 0.32; //OD of two side flange
            BodyHeight = LENGTH * 0.22;
            BodyWidth = LENGTH * 0.63;
            FlangeThickness = LENGTH * 0.63;
            CylinderLength = LENGTH * 0.27;
            OD = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");//管道外径
            Radius = 0.24 * NominalDiameter;
            PrismSize = Radius;
            PrismHeight = 0.52 * BodyHeight;
            SpanHeight = 1.4 * BodyHeight;
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");//管壁厚度
            δ = NominalDiameter - 0;
            // componentLength must be set before port setup, which splits it; with LENGTH 100 the
            // ports get 22, so the main and run lengths are 11 each.
            componentLength = BodyHeight;
            portInitializationSetup(componentLength);


        }
        #endregion

        //Prism create
        #region Prism_create
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            // Static method, so it makes its own application object instead of using the instance
            // one.
            BMApplication bm = new BMApplication();
            List<ElementHolder> elementHolders = new List<ElementHolder>();
            DPoint3d[] dPoint3Ds = new DPoint3d[numSides];
            double halfAngle = Math.PI / numSides;
            // Circumradius = side / (2·sin(π/n)); for six sides sin(π/6) = 0.5, so the
            // circumradius equals the side, e.g. side 7.68 gives radius 7.68.
            double circumradius = length / (2 * Math.Sin(halfAngle));
            double centralAngle = Math.PI * 2 / numSides;
            Angle vertexAngle = new Angle();
            // Starts at half a step and is advanced before each vertex, so for six sides the
            // vertices fall at 90°, 150°, … 390° (30°), still an evenly spaced ring.
            vertexAngle.Radians = centralAngle / 2;
            for (int i = 0; i < numSides; i++)
            {
                vertexAngle.Radians += centralAngle;
                dPoint3Ds[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }
            ElementHolder polygon = bm.CreateShapeElement(dPoint3Ds);

            // The sweep path runs from z = -height to 0, so the swept solid is one height long.
            var wire = bm.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);

            elementHolders.Add(PublicMethod.solid_sweepbodywire(polygon, wire));

            // The solid is reoriented twice, first with the Z axis and origin, then with the
            // caller's direction and location, and the single swept solid is returned from the
            // list.
            var temp = bm.TranslateElement(elementHolders, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero);
            return bm.TranslateElement(temp, direction, LocationInMM)[0];
    }
        #endregion

        //Insulation layer create
        #region Insulation_layer_create
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer()
        {
            // Returns an empty list when insulationThickness is 0.001 or less, so the caller can
            // add the result unconditionally.
            List<ElementHolder> elementHolder_List = new List<ElementHolder>();
            if (insulationThickness > .001)
            {
                // Outer plate is wider by twice the insulation in both in-plane sizes but keeps
                // BodyHeight thickness, so subtracting the bare plate leaves a band around the
                // four sides only, not over the faces; with BodyWidth 63 and insulation 10 it is
                // 83 across.
                Plate plate = new Plate((BodyWidth + insulationThickness * 2), BodyHeight, (BodyWidth + insulationThickness * 2), 0, DPoint3d.FromXYZ(-(BodyHeight * 0.5 + WallThickness), -((BodyWidth + insulationThickness * 2) * 0.5), 0), DVector3d.FromXYZ(0, 1, 0));
                Plate plate2 = new Plate(BodyWidth, BodyHeight, BodyWidth, 0, DPoint3d.FromXYZ(-(BodyHeight * 0.5 + WallThickness), -(BodyWidth * 0.5), 0), DVector3d.FromXYZ(0, 1, 0));
                List<ElementHolder> element_holder_list1 = plate.Create3DElements();
                List<ElementHolder> element_holder_list2 = plate2.Create3DElements();
                ElementHolder elementHolder1 = PublicMethod.solid_subtract(element_holder_list1[0], element_holder_list2[0]);
                elementHolder_List.Add(elementHolder1);//底座绝热层

                // Head insulation is a hexagon of side PrismSize + insulationThickness minus the
                // bare head; since circumradius equals side for six sides, each flat moves out by
                // about 0.866·insulationThickness. Shanks and tips get no insulation.
                ElementHolder prism = create_prism_solid((PrismSize + insulationThickness), PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder prism_S = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder element_prism = PublicMethod.solid_subtract(prism, prism_S);
                elementHolder_List.Add(element_prism);

                ElementHolder prism2 = create_prism_solid((PrismSize + insulationThickness), PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder prism2_S = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder element_prism2 = PublicMethod.solid_subtract(prism2, prism2_S);
                elementHolder_List.Add(element_prism2);

                ElementHolder prism3 = create_prism_solid((PrismSize + insulationThickness), PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder prism3_S = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder element_prism3 = PublicMethod.solid_subtract(prism3, prism3_S);
                elementHolder_List.Add(element_prism3);

                ElementHolder prism4 = create_prism_solid((PrismSize + insulationThickness), PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder prism4_S = create_prism_solid(PrismSize, PrismHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + PrismHeight), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder element_prism4 = PublicMethod.solid_subtract(prism4, prism4_S);
                elementHolder_List.Add(element_prism4);
            }//小凸起绝热层
            return elementHolder_List;
        }
        #endregion

        //Port initialization
        #region PortInitialization
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {

            // The body thickness is split evenly between main and run, and both angles and the
            // offset are zeroed, giving a straight in-line part before portsinitialization is
            // called.
            _mainLength = length / 2;
            _runLength = length / 2;
            _angle.Degrees = 0;
            _angleDir.Degrees = 0;
            _portOffset = 0;
            portsinitialization();


        }
        #endregion

        //Create Center Line
        #region CreateCenterLine
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()//创建中线
        {
            List<ElementHolder> eh = new List<ElementHolder>();
            FluidPort mainPort = this.mainPort;
            Port runPort = this.runPort;
            List<ElementHolder> l = new List<ElementHolder>();
            // The line starts at the main port and runs componentLength along +X, the plate
            // thickness, whatever way the port faces.
            var endMain = DPoint3d.FromXYZ(mainPort.LocationInMM.X + componentLength, mainPort.LocationInMM.Y, mainPort.LocationInMM.Z);
            var startMain = DPoint3d.FromXYZ(mainPort.LocationInMM.X, mainPort.LocationInMM.Y, mainPort.LocationInMM.Z);
            l.Add(_app.CreateLineElement(startMain, endMain));
            foreach (var item in l)
            {
                // A null holder is not typed but still passes into the returned list.
                if (item != null)
                    item.SetGraphicsType(BMdGraphicsType.CenterLine);
            }
            eh.AddRange(l);
            return eh;
        }
        #endregion 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Square_Flange()
        {
            // Instance application used by Create3DElements for the final rotation and offset.
            app = new BMApplication();
        }
    }
}
