/*
 * Builds the 3D model of a square flange component: a square plate pierced by four off-center
 * holes and a central bore, with four hexagonal prisms standing on its face, one over each hole,
 * plus an optional insulation shell and a center line. Create3DElements drives everything. It
 * first calls Setup, which reads LENGTH, OUTSIDE_DIAMETER and WALL_THICKNESS from the EC object,
 * derives nearly every dimension as a fraction of LENGTH, and initializes the ports. The geometry
 * and the center line, which reads mainPort, therefore depend on Setup having run. The body is
 * modelled in a frame that ends near x = 0 and is then shifted along +X to meet the insulation,
 * which is built directly in the shifted frame. The static create_prism_solid builds the hexagonal
 * prisms for both the body and the insulation rings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
using Bentley.OpenPlant.Modeler.Api;
using MELSANOR_ZYJC_CLR;
using Bentley.Building.Mechanical.ComponentLibrary;

namespace JallaVex
{
	internal class Square_Flange_Left : Flanges
	{
        /// <summary>
        /// The constructor creates the BMApplication that Create3DElements later uses to translate
        /// the united body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Square_Flange_Left()
        {
            app = new BMApplication();
        }       
        /// <summary>
        /// 模型编写
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            // Starts from a fresh list on each call, so repeated calls do not accumulate elements.
            // Setup must run before any geometry, because every dimension below is a field it
            // assigns.
            elements = new List<ElementHolder>();
            Setup();

            List<ElementHolder> solids = new List<ElementHolder>();
            // The plate's origin is at x = -(BodyHeight/2 + WallThickness), the midpoint of the
            // span the hole cylinders cover, and at -BodyWidth/2 in Y.
            Plate plate = new Plate(BodyWidth, BodyHeight, BodyWidth, 0, DPoint3d.FromXYZ(-(BodyHeight * 0.5 + WallThickness), -(BodyWidth * 0.5), 0), DVector3d.FromXYZ(0, 1, 0));
            // Each hole cylinder starts at x = -(BodyHeight + WallThickness) and runs BodyHeight
            // along +X, ending at -WallThickness, where the prisms begin. The holes sit at (±0.37,
            // ±0.36) × BodyWidth in Y and Z; with LENGTH 100, BodyWidth 63 gives Y = ±23.31 and Z
            // = ±22.68.
            SolidCylinder cylinder13 = new SolidCylinder(CylinderRadius, CylinderRadius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs1 = plate.Create3DElements();
            List<ElementHolder> ehs2 = cylinder13.Create3DElements();
            // Subtractions are chained, each result becoming the left operand of the next, and
            // only element [0] of each primitive's output is used.
            ElementHolder temp1 = PublicMethod.solid_subtract(ehs1[0], ehs2[0]);
            SolidCylinder cylinder12 = new SolidCylinder(CylinderRadius, CylinderRadius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs3 = cylinder12.Create3DElements();
            ElementHolder temp2 = PublicMethod.solid_subtract(temp1, ehs3[0]);
            SolidCylinder cylinder11 = new SolidCylinder(CylinderRadius, CylinderRadius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs4 = cylinder11.Create3DElements();
            ElementHolder temp3 = PublicMethod.solid_subtract(temp2, ehs4[0]);
            SolidCylinder cylinder10 = new SolidCylinder(CylinderRadius, CylinderRadius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs5 = cylinder10.Create3DElements();
            ElementHolder temp4 = PublicMethod.solid_subtract(temp3, ehs5[0]);
            SolidCylinder cylinder9 = new SolidCylinder(OutsideDiameter, OutsideDiameter, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0, 0), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs6 = cylinder9.Create3DElements();
            // The central bore is removed last, so the finished plate becomes the first entry in
            // solids.
            ElementHolder temp5 = PublicMethod.solid_subtract(temp4, ehs6[0]);
            solids.Add(temp5);
            // Each hexagonal prism starts at x = -WallThickness, at the same Y/Z position as a
            // hole, and extends InnerHeight along +X. Its own cylinder is subtracted before it is
            // collected.
            ElementHolder temp6 = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(-WallThickness, 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder8 = new SolidCylinder(CylinderRadius, CylinderRadius, InnerHeight, 0, DPoint3d.FromXYZ(-WallThickness, 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs7 = cylinder8.Create3DElements();
            ElementHolder temp7 = PublicMethod.solid_subtract(temp6, ehs7[0]);
            solids.Add(temp7);
            ElementHolder temp8 = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(-WallThickness, 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder7 = new SolidCylinder(CylinderRadius, CylinderRadius, InnerHeight, 0, DPoint3d.FromXYZ(-WallThickness, 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs8 = cylinder7.Create3DElements();
            ElementHolder temp9 = PublicMethod.solid_subtract(temp8, ehs8[0]);
            solids.Add(temp9);
            ElementHolder temp10 = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(-WallThickness, -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder6 = new SolidCylinder(CylinderRadius, CylinderRadius, InnerHeight, 0, DPoint3d.FromXYZ(-WallThickness, -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs10 = cylinder6.Create3DElements();
            ElementHolder temp11 = PublicMethod.solid_subtract(temp10, ehs10[0]);
            solids.Add(temp11);
            ElementHolder temp12 = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(-WallThickness, -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder cylinder5 = new SolidCylinder(CylinderRadius, CylinderRadius, InnerHeight, 0, DPoint3d.FromXYZ(-WallThickness, -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> ehs12 = cylinder5.Create3DElements();
            ElementHolder temp13 = PublicMethod.solid_subtract(temp12, ehs12[0]);
            solids.Add(temp13);
            // The plate and the four prisms are united into one solid; solids is cleared because
            // only Solid_11 is used from here.
            ElementHolder Solid_11 = PublicMethod.solid_unite(solids.ToArray());
            solids.Clear();

            List<ElementHolder> solids2 = new List<ElementHolder>();
            // Shifts the body by WallThickness + BodyHeight along X, so the span that began at
            // -(BodyHeight + WallThickness) now starts at x = 0 and the prisms start at x =
            // BodyHeight. Insulation_Layer builds its shells at exactly these positions.
            List<ElementHolder> tempStaying2 = app.TranslateElement(new List<ElementHolder> { Solid_11 }, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(WallThickness + BodyHeight, 0, 0));
            solids2.AddRange(tempStaying2);
            // Insulation pieces are tagged with the insulation graphics type. The list is empty
            // when insulationThickness is at most 0.001.
            List<ElementHolder> IL = Insulation_Layer();
            foreach (ElementHolder e in IL)
            {
                e.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }
            // Output order is center line, then insulation, then body, and
            // SetSymbologyForElementTypes is applied once to the whole list.
            elements.AddRange(Create_CenterLines());
            elements.AddRange(IL);
            elements.AddRange(solids2);
            
            BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, default(BMSymbolBasisType), _bmECObject);

            return elements;
        }
        /// <summary>
        /// 产生所需参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            // The base setup runs before the derived dimensions are assigned. Nearly every size is
            // a fixed fraction of LENGTH; with LENGTH 100 this gives BodyHeight 22, BodyWidth 63,
            // BaseDiameter 32, CylinderRadius 0.24 × 32 = 7.68, PrismSize 7.68 and InnerHeight
            // 0.52 × 22 = 11.44. Only OutsideDiameter and WallThickness are read independently.
            base.Setup();
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            TotalLength = LENGTH;
            FlangeLength = LENGTH*0.51;
            BaseDiameter = LENGTH * 0.32;
            BodyHeight = LENGTH * 0.22;
            BodyWidth = LENGTH * 0.63;
            Thickness = LENGTH * 0.63;
            SecondarySpacing = LENGTH * 0.27;
            OutsideDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            CylinderRadius = 0.24*BaseDiameter;
            PrismSize = CylinderRadius;
            InnerHeight = 0.52 * BodyHeight;
            ExtendedHeight = 1.4 * BodyHeight;
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            δ = BaseDiameter - 0;

            // The ports use BodyHeight rather than LENGTH as the component length; with LENGTH 100
            // that is 22, which Create_CenterLines also uses as the line length.
            componentLength = BodyHeight;
            portInitializationSetup(componentLength);
        }
        /// <summary>
        /// Builds insulation only when insulationThickness exceeds 0.001, and otherwise returns an
        /// empty list. The plate shell is a plate of width BodyWidth + 2 × thickness minus one of
        /// BodyWidth, both BodyHeight deep and centered at x = BodyHeight/2, so it wraps the
        /// shifted body's sides. Each prism gets a hexagonal ring made from a prism of side
        /// PrismSize + thickness minus one of side PrismSize, starting at x = BodyHeight. Because a
        /// hexagon's circumradius equals its side, a thickness of 5 over PrismSize 7.68 puts the
        /// outer vertices at 12.68.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer()
        {
            List<ElementHolder> IL = new List<ElementHolder>();
            if (insulationThickness > 0.001)
            {
                Plate outerPlate = new Plate(BodyWidth + insulationThickness * 2, BodyHeight, BodyWidth + insulationThickness * 2, 0, DPoint3d.FromXYZ(BodyHeight*0.5, -((BodyWidth + insulationThickness * 2) * 0.5), 0), DVector3d.FromXYZ(0, 1, 0));
                Plate innerPlate = new Plate(BodyWidth, BodyHeight, BodyWidth, 0, DPoint3d.FromXYZ(BodyHeight*0.5, -(BodyWidth*0.5), 0), DVector3d.FromXYZ(0, 1, 0));
                List<ElementHolder> outerElements = outerPlate.Create3DElements();
                List<ElementHolder> innerElements = innerPlate.Create3DElements();
                ElementHolder ILP3 = PublicMethod.solid_subtract(outerElements[0], innerElements[0]);
                IL.Add(ILP3);
                ElementHolder E_L32 = create_prism_solid(PrismSize + insulationThickness, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder E_L33 = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder IL1 = PublicMethod.solid_subtract(E_L32, E_L33);
                IL.Add(IL1);
                ElementHolder E_L31 = create_prism_solid(PrismSize + insulationThickness, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder E_L33A = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder IL2 = PublicMethod.solid_subtract(E_L31, E_L33A);
                IL.Add(IL2);
                ElementHolder E_L30 = create_prism_solid(PrismSize + insulationThickness, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder E_L37 = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder IL3 = PublicMethod.solid_subtract(E_L30, E_L37);
                IL.Add(IL3);
                ElementHolder E_L36 = create_prism_solid(PrismSize + insulationThickness, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder E_L37A = create_prism_solid(PrismSize, InnerHeight, 6, DPoint3d.FromXYZ(BodyHeight, -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder IL4 = PublicMethod.solid_subtract(E_L36, E_L37A);
                IL.Add(IL4);
            }
            return IL;
        }
        /// <summary>
        /// Main and run lengths are each half the given length, and the angles and port offset are
        /// zero. The inherited portsinitialization then places the ports from these values. Setup
        /// calls this last, after componentLength is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {
            _mainLength = length / 2;
            _runLength = length / 2;
            _angle.Degrees = 0;
            _angleDir.Degrees = 0;
            _portOffset = 0;
            portsinitialization();
        }
        /// <summary>
        /// Draws one line from the main port's location to the point componentLength further along
        /// +X and marks it as a center line. It reads mainPort, so Setup must have initialized the
        /// ports first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            List<ElementHolder> centerLine = new List<ElementHolder>();
            FluidPort mp = mainPort;
            Port p1 = runPort;
            List<ElementHolder> centerlines = new List<ElementHolder>();
            DPoint3d RP = DPoint3d.FromXYZ(mp.LocationInMM.X + componentLength, mp.LocationInMM.Y, mp.LocationInMM.Z);
            DPoint3d MP = DPoint3d.FromXYZ(mp.LocationInMM.X, mp.LocationInMM.Y, mp.LocationInMM.Z);
            centerlines.Add(_app.CreateLineElement(MP, RP));
            foreach (ElementHolder centerline in centerlines)
            {
                if (centerline != null)
                {
                    centerline.SetGraphicsType(BMdGraphicsType.CenterLine, false);
                }
            }
            centerLine.AddRange(centerlines);
            return centerLine;
        }
        /// <summary>
        /// Builds a regular prism whose base polygon has sides of the given length. The
        /// circumradius is length / (2 sin(π/numSides)); for six sides sin(π/6) = 0.5, so it equals
        /// length. The vertex angle starts at half the central angle and is advanced before each
        /// vertex is placed, so six sides put vertices at 90°, 150°, 210°, 270°, 330° and 30°. The
        /// polygon, built at the given height, is swept along a line of that length. The two
        /// TranslateElement calls then place the result along direction at LocationInMM, and the
        /// first element is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            BMApplication _app = new BMApplication();
            List<ElementHolder> temps = new List<ElementHolder>();
            DPoint3d[] vertices = new DPoint3d[numSides];
            double halfAngle = Math.PI / numSides;
            double circumradius = length / (2 * Math.Sin(halfAngle));
            double centralAngle = 2 * Math.PI / numSides;
            Angle vertexAngle = new Angle();
            vertexAngle.Radians = centralAngle / 2;
            for (int i = 0; i < numSides; i++)
            {
                vertexAngle.Radians = vertexAngle.Radians + centralAngle;
                vertices[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }
            ElementHolder eh = _app.CreateShapeElement(vertices, -1);
            ElementHolder eh2 = _app.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);
            temps.Add(PublicMethod.solid_sweepbodywire(eh, eh2));
            return _app.TranslateElement(_app.TranslateElement(temps, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero), direction, LocationInMM)[0];
        }
        #region  成员变量
        /// <summary>
        /// Created in the constructor and used to translate the united body; Create_CenterLines
        /// uses the inherited _app instead.
        /// </summary>
        private BMApplication app; //global variable for MDL API functionality
        /// <summary>
        /// Assigned in Setup and read by the geometry methods, so they hold meaningful values only
        /// after Setup has run.
        /// </summary>
        public double CylinderRadius, InnerHeight, ExtendedHeight, PrismSize, WallThickness, TotalLength, FlangeLength, BaseDiameter, BodyHeight, BodyWidth, Thickness;//尺寸参数
        public double δ;
        /// <summary>
        /// Read from OUTSIDE_DIAMETER and used as the size of the central bore cylinder.
        /// </summary>
        public double OutsideDiameter;
        public double SecondarySpacing;
        /// <summary>
        /// The LENGTH parameter in millimetres, from which Setup derives the other dimensions.
        /// </summary>
        public double LENGTH;
        #endregion
    }
}
