/*
 * Builds the 3D model of a flange component. Setup reads LENGTH, OUTSIDE_DIAMETER and
 * WALL_THICKNESS from the component's EC object, derives the plate, hub and stud sizes from
 * LENGTH, picks the component length from port 1's end preparation, and initializes the ports.
 * Create3DElements joins an extruded rounded plate to a tapered hub, cuts the pipe bore, groove
 * and four bolt holes, and adds a stud with nut at each plate corner. Optional insulation shells
 * are built from the same sizes, everything is flipped half a turn about Y, and a centre line is
 * appended. The curved plate sides go through the MicroStation COM interop, while solids and
 * Boolean operations come from SolidCylinder and MELSANOR_ZYJC_CLR.PublicMethod.
 */
using System;
using System.Collections.Generic;
using System.Resources;

using Bentley.ECObjects.Instance;

using Bentley.GeometryNET;
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;

using Bentley.MicroStation.Manipulators;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.Building.Mechanical.Numbering;
using BMOPApi = Bentley.OpenPlant.Modeler.Api;
using Bentley.Building.Mechanical.ComponentLibrary.CommandState;
using Bentley.Building.Mechanical.UserExceptions;
using Bentley.ECObjects.Schema;
using Bentley.OpenPlant.Modeler.Api;
using Bentley.Building.Mechanical.CreationPositionIntentFoundation;

using Bentley.MstnPlatformNET;
using Bentley.Interop.MicroStationDGN;

namespace JallaVex
{
    /// <summary>
    /// Every geometry method reads the public dimension fields, so Setup must run first;
    /// Create3DElements calls it before building anything.
    /// </summary>
    class A_AFLA_Flange : Flanges
    {
        /// <summary>
        /// Dimensions in millimetres, filled by Setup. The two stud spacings put the studs at
        /// (±StudSpacingA1/2, ±StudSpacingA/2) in the Y-Z plane, and those points are also the
        /// centres of the plate's rounded corners.
        /// </summary>
        public double StudSpacingA;
        public double StudSpacingA1;
        public double FlangeDiameter;
        public double HubDiameter;
        public double BaseDiameter;
        public double HubHeight;
        public double GrooveDepth;
        public double LengthToEnd;
        public double OutsideDiameter;
        public double NutSize;
        public double WallThickness;
        public bool connector;
        /// <summary>
        /// Read from the active model on every access rather than cached. Flange_body multiplies
        /// spline coordinates by it and ceDpoint_v8Point divides it back out, so those points keep
        /// the same values as the DPoint3d inputs.
        /// </summary>
        private static double UorPerMas => Bentley.MstnPlatformNET.Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;
        private BMApplication BM_APP = new BMApplication();
        public double LENGTH;
        public override List<ElementHolder> Create3DElements()
        {
            // Resetting the inherited list keeps a repeated call from piling new geometry on top
            // of an earlier build.
            elements = new List<ElementHolder>();

            Setup();

            List<ElementHolder> allElements = new List<ElementHolder>();


            allElements.AddRange(Flange_groove(StudSpacingA, StudSpacingA1, FlangeDiameter, HubDiameter, BaseDiameter, HubHeight, LengthToEnd, GrooveDepth, OutsideDiameter));

            // One stud per corner, at the same (Y, Z) positions as the bolt holes cut in
            // Flange_plate and the corner-arc centres of Flange_body.
            allElements.AddRange(Stud(StudSpacingA1 * 0.5, +StudSpacingA * 0.5, BaseDiameter, HubHeight, NutSize));
            allElements.AddRange(Stud(-StudSpacingA1 * 0.5, +StudSpacingA * 0.5, BaseDiameter, HubHeight, NutSize));
            allElements.AddRange(Stud(-StudSpacingA1 * 0.5, -StudSpacingA * 0.5, BaseDiameter, HubHeight, NutSize));
            allElements.AddRange(Stud(StudSpacingA1 * 0.5, -StudSpacingA * 0.5, BaseDiameter, HubHeight, NutSize));
            elements.AddRange(allElements);


            // insulationThickness is inherited; when it is 0.001 or less this list is empty, so
            // the loop and AddRange do nothing.
            List<ElementHolder> insulation_1 = Insulation_Layer(StudSpacingA, StudSpacingA1, FlangeDiameter, HubDiameter, BaseDiameter, HubHeight, LengthToEnd, GrooveDepth, OutsideDiameter, insulationThickness);
            foreach (ElementHolder element in insulation_1)
            {
                element.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }
            elements.AddRange(insulation_1);


            // A 180° rotation about Y negates X and Z, so the hub, built on negative X, moves to
            // the same side as the plate, and HubHeight is passed as the placement point along X.
            // Insulation is already in the list, so it moves with the solids.
            elements = BM_APP.TranslateElement(elements, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Angle.FromDegrees(180)), DPoint3d.FromXYZ(HubHeight, 0, 0));

            // Added after the rotation, so the centre line keeps its +X direction from the port
            // and is not flipped.
            elements.AddRange(Create_CenterLines());

            BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, BMSymbolBasisType.BySystem, _bmECObject);

            return elements;
        }
        public override void Setup()
        {
            base.Setup();

            // With LENGTH = 100: StudSpacingA 142.2, StudSpacingA1 84.6, FlangeDiameter 185.4,
            // HubDiameter 174.6, BaseDiameter 76, HubHeight 46.8, LengthToEnd 84.6, GrooveDepth
            // 52.2 and NutSize 9.88. LengthToEnd and StudSpacingA1 share the factor 0.47 * 1.8, so
            // they are always equal.
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            StudSpacingA = LENGTH * 0.79 * 1.8;
            StudSpacingA1 = LENGTH * 0.47 * 1.8;
            FlangeDiameter = LENGTH * 1.03 * 1.8;
            HubDiameter = LENGTH * 0.97 * 1.8;
            BaseDiameter = LENGTH * 0.76;
            HubHeight = LENGTH * 0.26 * 1.8;
            LengthToEnd = LENGTH * 0.47 * 1.8;
            GrooveDepth = LENGTH * 0.29 * 1.8;
            NutSize = BaseDiameter * 0.13;
            OutsideDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            // Index 1 is the second port. Only an exact THREADED_FEMALE match selects HubHeight;
            // any other value keeps LengthToEnd, which is the longer of the two for a positive
            // LENGTH (46.8 against 84.6 at LENGTH 100).
            connector = _bmECObject.Ports[1].Instance["END_PREPARATION"].StringValue == "THREADED_FEMALE";
            if (connector == false)
            {
                componentLength = LengthToEnd;
            }
            else
            {
                componentLength = HubHeight;
            }


            // Must come after componentLength is chosen, because the port lengths are set from it.
            portInitializationSetup(componentLength);
        }
        public List<ElementHolder> Insulation_Layer(double A, double A1, double B, double B1, double d, double h, double L, double l, double OD, double insulationThickness1)
        {


            List<ElementHolder> insulation = new List<ElementHolder>();
            // A thickness of 0.001 or less counts as none and returns an empty list.
            if (insulationThickness1 > 0.001)
            {
                insulation.AddRange(Flange_body_Insulation(A, A1, B, B1, d, h, OD, insulationThickness1));

                // Nut shells go at the same four corner positions as the studs in
                // Create3DElements.
                insulation.AddRange(Nut_Insulation(A1 * 0.5, A * 0.5, d, h, insulationThickness1));
                insulation.AddRange(Nut_Insulation(-A1 * 0.5, A * 0.5, d, h, insulationThickness1));
                insulation.AddRange(Nut_Insulation(-A1 * 0.5, -A * 0.5, d, h, insulationThickness1));
                insulation.AddRange(Nut_Insulation(A1 * 0.5, -A * 0.5, d, h, insulationThickness1));

                // Insulation
                SolidCylinder solidCylinder_insulation = new SolidCylinder(d * 1.1 + insulationThickness1 * 1.5, d * 1.25 + insulationThickness1 * 1.5, L - h, 0, DPoint3d.FromXYZ(-(L - h), 0, 0), DVector3d.FromXYZ(1, 0, 0));
                List<ElementHolder> solidCylinder_element_insulation = solidCylinder_insulation.Create3DElements();

                SolidCylinder solidCylinder = new SolidCylinder(d * 1.1, d * 1.25, L - h, 0, DPoint3d.FromXYZ(-(L - h), 0, 0), DVector3d.FromXYZ(1, 0, 0));
                List<ElementHolder> solidCylinder_element = solidCylinder.Create3DElements();

                // The outer taper is the Flange_groove hub grown by 1.5 times the thickness at
                // both ends; removing the bare hub leaves a sleeve over it between x = -(L - h)
                // and 0.
                ElementHolder newElement = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solidCylinder_element_insulation[0], solidCylinder_element[0]);

                insulation.Add(newElement);

            }
            return insulation;
        }
        /// <summary>
        /// Draws a closed profile in the Y-Z plane and sweeps it along +X for h. The corners are
        /// quarter arcs of radius (B - A)/2 centred on the stud positions (±A1/2, ±A/2). The top
        /// and bottom are straight at z = ±B/2, and each side is a spline through y = ±B1/2 at z =
        /// 0. Every profile coordinate is multiplied by aa, so aa = 1 gives the plate outline and a
        /// larger aa gives a uniformly enlarged one, while the sweep length h is not scaled.
        /// </summary>
        public ElementHolder Flange_body(double aa, double A, double A1, double B, double B1, double h)
        {

            ElementHolder[] elements1 = new ElementHolder[8];

            //Line
            DPoint3d[] points1 = new DPoint3d[2];
            points1[0] = new DPoint3d(0, A1 * 0.5 * aa, -B * 0.5 * aa);
            points1[1] = new DPoint3d(0, -A1 * 0.5 * aa, -B * 0.5 * aa);
            ElementHolder element1 = BM_APP.CreateLineElement(points1[0], points1[1]);

            //Arc
            DPoint3d[] points2 = new DPoint3d[3];
            points2[0] = new DPoint3d(0, -A1 * 0.5 * aa, -A * 0.5 * aa);
            points2[1] = new DPoint3d(0, -A1 * 0.5 * aa, -B * 0.5 * aa);
            points2[2] = new DPoint3d(0, -(A1 * 0.5 + (B - A) * 0.5) * aa, -A * 0.5 * aa);
            // Arguments run start, centre, end: points2[0] lies (B - A)/2 from both other points.
            // With A = 142.2 and B = 185.4 the radius is 21.6.
            ElementHolder element2 = BM_APP.CreateArcElement(points2[1], points2[0], points2[2]);
            
            //BSpline
            Point3d[] points3 = new Point3d[7];
            // The scale-up by UorPerMas cancels the division in ceDpoint_v8Point, so the spline
            // ends land on the same values the neighbouring arcs use and the profile stays closed.
            points3[0] = ceDpoint_v8Point(new DPoint3d(0, -(A1 * 0.5 + (B - A) * 0.5) * aa * UorPerMas, -A * 0.5 * aa * UorPerMas));
            points3[1] = ceDpoint_v8Point(new DPoint3d(0, -((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, -A * 0.49 * aa * UorPerMas));
            points3[2] = ceDpoint_v8Point(new DPoint3d(0, -((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, -A * 0.49 * aa * UorPerMas));
            points3[3] = ceDpoint_v8Point(new DPoint3d(0, -B1 * 0.5 * aa * UorPerMas, 0));
            points3[4] = ceDpoint_v8Point(new DPoint3d(0, -((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, A * 0.49 * aa * UorPerMas));
            points3[5] = ceDpoint_v8Point(new DPoint3d(0, -((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, A * 0.49 * aa * UorPerMas));
            points3[6] = ceDpoint_v8Point(new DPoint3d(0, -(A1 * 0.5 + (B - A) * 0.5) * aa * UorPerMas, A * 0.5 * aa * UorPerMas));
            Application app = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            InterpolationCurve intc = new InterpolationCurveClass();
            // The interpolation curve fits through the seven points, so the side passes through
            // its midpoint (-B1/2, 0).
            intc.SetFitPoints(ref points3);
            BsplineCurveElement buildingspline3 = app.CreateBsplineCurveElement2(null, intc);
            ElementHolder element3 = MELSANOR_ZYJC_CLR.PublicMethod.convertToElementHolder(buildingspline3);
            
            //Arc
            DPoint3d[] points4 = new DPoint3d[3];
            points4[0] = new DPoint3d(0, -A1 * 0.5 * aa, A * 0.5 * aa);
            points4[1] = new DPoint3d(0, -(A1 * 0.5 + (B - A) * 0.5) * aa, A * 0.5 * aa);
            points4[2] = new DPoint3d(0, -A1 * 0.5 * aa, B * 0.5 * aa);
            ElementHolder element4 = BM_APP.CreateArcElement(points4[1], points4[0], points4[2]);

            //Line
            DPoint3d[] points5 = new DPoint3d[2];
            points5[0] = new DPoint3d(0, -A1 * 0.5 * aa, B * 0.5 * aa);
            points5[1] = new DPoint3d(0, A1 * 0.5 * aa, B * 0.5 * aa);
            ElementHolder element5 = BM_APP.CreateLineElement(points5[0], points5[1]);

            //Arc
            DPoint3d[] points6 = new DPoint3d[3];
            points6[0] = new DPoint3d(0, A1 * 0.5 * aa, A * 0.5 * aa);
            points6[1] = new DPoint3d(0, A1 * 0.5 * aa, B * 0.5 * aa);
            points6[2] = new DPoint3d(0, (A1 * 0.5 + (B - A) * 0.5) * aa, A * 0.5 * aa);
            ElementHolder element6 = BM_APP.CreateArcElement(points6[1], points6[0], points6[2]);
            
            //BSpline
            Point3d[] points7 = new Point3d[7];
            points7[0] = ceDpoint_v8Point(new DPoint3d(0, (A1 * 0.5 + (B - A) * 0.5) * aa * UorPerMas, A * 0.5 * aa * UorPerMas));
            points7[1] = ceDpoint_v8Point(new DPoint3d(0, ((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, A * 0.49 * aa * UorPerMas));
            points7[2] = ceDpoint_v8Point(new DPoint3d(0, ((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, A * 0.49 * aa * UorPerMas));
            points7[3] = ceDpoint_v8Point(new DPoint3d(0, B1 * 0.5 * aa * UorPerMas, 0));
            points7[4] = ceDpoint_v8Point(new DPoint3d(0, ((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, -A * 0.49 * aa * UorPerMas));
            points7[5] = ceDpoint_v8Point(new DPoint3d(0, ((A1 + B - A) * 0.5 + (A1 + B - A - B1) * 0) * aa * UorPerMas, -A * 0.49 * aa * UorPerMas));
            points7[6] = ceDpoint_v8Point(new DPoint3d(0, (A1 * 0.5 + (B - A) * 0.5) * aa * UorPerMas, -A * 0.5 * aa * UorPerMas));
            InterpolationCurve intc2 = new InterpolationCurveClass();
            intc.SetFitPoints(ref points7);
            BsplineCurveElement buildingspline4 = app.CreateBsplineCurveElement2(null, intc);
            ElementHolder element7 = MELSANOR_ZYJC_CLR.PublicMethod.convertToElementHolder(buildingspline4);

            //Arc
            DPoint3d[] points8 = new DPoint3d[3];
            points8[0] = new DPoint3d(0, A1 * 0.5 * aa, -A * 0.5 * aa);
            points8[1] = new DPoint3d(0, (A1 * 0.5 + (B - A) * 0.5) * aa, -A * 0.5 * aa);
            points8[2] = new DPoint3d(0, A1 * 0.5 * aa, -B * 0.5 * aa);
            ElementHolder element8 = BM_APP.CreateArcElement(points8[1], points8[0], points8[2]);

            // The order forms one chain, with each element starting where the previous one ends:
            // bottom line, lower-left corner, left side, upper-left corner, top line, upper-right
            // corner, right side, lower-right corner, and back to the bottom line's start. This
            // gives CreateComplexShapeElement a closed loop.
            elements1[0] = element1;
            elements1[1] = element2;
            elements1[2] = element3;
            elements1[3] = element4;
            elements1[4] = element5;
            elements1[5] = element6;
            elements1[6] = element7;
            elements1[7] = element8;

            //Body
            ElementHolder line1 = BM_APP.CreateLineElement(DPoint3d.Zero, DPoint3d.FromXYZ(h, 0, 0));
            ElementHolder flangeBodyProfile = BM_APP.CreateComplexShapeElement(elements1, 2);
            // The sweep runs from x = 0 to x = h, which is the plate's thickness.
            ElementHolder flangeBody = MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(flangeBodyProfile, line1);

            return flangeBody;
        }
        /// <summary>
        /// Cuts a pipe bore of size OD and four holes of size d * 0.23 at the corner-arc centres,
        /// each through the full thickness h along +X. This is the same size as the stud shanks.
        /// Each subtraction takes the previous result, so the returned list holds one solid.
        /// </summary>
        public List<ElementHolder> Flange_plate(double A, double A1, double B, double B1, double d, double h, double OD)
        {
            List<ElementHolder> elements0 = new List<ElementHolder>();

            //Exterior
            SolidCylinder solidCylinder0 = new SolidCylinder(OD, OD, h, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder_element0 = solidCylinder0.Create3DElements();
            ElementHolder newElement0 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(Flange_body(1, A, A1, B, B1, h), solidCylinder_element0[0]);

            //Circular bore
            SolidCylinder solidCylinder1 = new SolidCylinder(d * 0.23, d * 0.23, h, 0, DPoint3d.FromXYZ(0, A1 * 0.5, A * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder_element1 = solidCylinder1.Create3DElements();
            ElementHolder newElement1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(newElement0, solidCylinder_element1[0]);

            //Circular bore
            SolidCylinder solidCylinder2 = new SolidCylinder(d * 0.23, d * 0.23, h, 0, DPoint3d.FromXYZ(0, -A1 * 0.5, A * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder_element2 = solidCylinder2.Create3DElements();
            ElementHolder newElement2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(newElement1, solidCylinder_element2[0]);

            //Circular bore
            SolidCylinder solidCylinder3 = new SolidCylinder(d * 0.23, d * 0.23, h, 0, DPoint3d.FromXYZ(0, -A1 * 0.5, -A * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder_element3 = solidCylinder3.Create3DElements();
            ElementHolder newElement3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(newElement2, solidCylinder_element3[0]);

            //Circular bore
            SolidCylinder solidCylinder4 = new SolidCylinder(d * 0.23, d * 0.23, h, 0, DPoint3d.FromXYZ(0, A1 * 0.5, -A * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder_element4 = solidCylinder4.Create3DElements();
            ElementHolder newElement4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(newElement3, solidCylinder_element4[0]);

            elements0.Add(newElement4);
            return elements0;

        }
        /// <summary>
        /// Builds one stud at (y1, z1): a nut cylinder of size d * 0.35 running 0.45h toward -X,
        /// recessed by a hexagon of side S and by a cone, plus a shank of size d * 0.23 running
        /// 2.6h toward +X with a tapered tip. With h = 46.8 the nut spans -21.06 to 0, the hexagon
        /// recess -21.06 to -14.04, the cone recess -14.04 to -4.68, the shank 0 to 121.68 and the
        /// tip 121.68 to 131.04.
        /// </summary>
        public List<ElementHolder> Stud(double y1, double z1, double d, double h, double S)
        {
            List<ElementHolder> elements1 = new List<ElementHolder>();

            //Cylinder
            SolidCylinder solidCylinder = new SolidCylinder(d * 0.35, d * 0.35, h * 0.45, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> solidCylinder_element = solidCylinder.Create3DElements();

            //Prism
            ElementHolder prism = create_prism_solid(S, h * 0.15, 6, DPoint3d.FromXYZ(-h * 0.45, y1, z1), DVector3d.FromXYZ(1, 0, 0));

            //Cylinder
            SolidCylinder solidCylinder1 = new SolidCylinder(d * 0.23, 0, h * 0.2, 0, DPoint3d.FromXYZ(-h * 0.3, y1, z1), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder1_element = solidCylinder1.Create3DElements();

            ElementHolder newElement = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solidCylinder_element[0], prism);
            ElementHolder newElement1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(newElement, solidCylinder1_element[0]);


            //Cylinder
            SolidCylinder solidCylinder2 = new SolidCylinder(d * 0.23, d * 0.23, h * 2.6, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(1, 0, 0));

            //Cone
            SolidCylinder solidCylinder3 = new SolidCylinder(d * 0.23, d * 0.18, h * 0.2, 0, DPoint3d.FromXYZ(h * 2.6, y1, z1), DVector3d.FromXYZ(1, 0, 0));


            // Three elements in order: recessed nut, shank, tip.
            elements1.Add(newElement1);
            elements1.AddRange(solidCylinder2.Create3DElements());
            elements1.AddRange(solidCylinder3.Create3DElements());
            return elements1;
        }
        /// <summary>
        /// A plain ring, outer size d * 0.35 and inner d * 0.23, over the same 0.45h toward -X as
        /// the nut in Stud, but without the hexagon or cone recesses.
        /// </summary>
        public List<ElementHolder> Nut(double y1, double z1, double d, double h)
        {
            List<ElementHolder> elements0 = new List<ElementHolder>();

            //Nut Cylinder 1
            SolidCylinder solidCylinder4 = new SolidCylinder(d * 0.35, d * 0.35, h * 0.45, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> solidCylinder_element4 = solidCylinder4.Create3DElements();

            //Nut Cylinder 2
            SolidCylinder solidCylinder5 = new SolidCylinder(d * 0.23, d * 0.23, h * 0.45, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> solidCylinder_element5 = solidCylinder5.Create3DElements();

            //Subtract 1
            ElementHolder newElement7 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solidCylinder_element4[0], solidCylinder_element5[0]);

            elements0.Add(newElement7);

            return elements0;
        }
        /// <summary>
        /// Joins the drilled plate to a hub that tapers from d * 1.1 at x = -(L - h) to d * 1.25 at
        /// x = 0, then cuts a cylinder of size d and length 1.4l from the hub's end. With LENGTH =
        /// 100, L - h = 37.8 and 1.4l = 73.08, so the cut runs from -37.8 to 35.28 and stops 11.52
        /// short of the plate's far face at 46.8.
        /// </summary>
        public List<ElementHolder> Flange_groove(double A, double A1, double B, double B1, double d, double h, double L, double l, double OD)
        {
            List<ElementHolder> elements0 = new List<ElementHolder>();

            SolidCylinder solidCylinder10 = new SolidCylinder(d * 1.1, d * 1.25, L - h, 0, DPoint3d.FromXYZ(-(L - h), 0, 0), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder_element10 = solidCylinder10.Create3DElements();

            SolidCylinder solidCylinder11 = new SolidCylinder(d * 1, d * 1, l * 1.4, 0, DPoint3d.FromXYZ(-(L - h), 0, 0), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> solidCylinder_element11 = solidCylinder11.Create3DElements();

            ElementHolder flangeWithHub = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(Flange_plate(A, A1, B, B1, d, h, OD)[0], solidCylinder_element10[0]);
            ElementHolder groovedFlange = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(flangeWithHub, solidCylinder_element11[0]);

            elements0.Add(groovedFlange);
            return elements0;
        }
        /// <summary>
        /// A ring over the nut's span whose inner size is exactly the nut's d * 0.35, so the nut
        /// itself is left out. With d = 76 and t = 25 the sizes are 64.1 outer and 26.6 inner.
        /// </summary>
        public List<ElementHolder> Nut_Insulation(double y1, double z1, double d, double h, double insulationThickness1)
        {
            List<ElementHolder> elements1 = new List<ElementHolder>();

            SolidCylinder solidCylinder7 = new SolidCylinder(d * 0.35 + insulationThickness1 * 1.5, d * 0.35 + insulationThickness1 * 1.5, h * 0.45, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> solidCylinder_element7 = solidCylinder7.Create3DElements();
            SolidCylinder solidCylinder8 = new SolidCylinder(d * 0.35, d * 0.35, h * 0.45, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> solidCylinder_element8 = solidCylinder8.Create3DElements();
            ElementHolder newElement = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solidCylinder_element7[0], solidCylinder_element8[0]);
            elements1.Add(newElement);
            return elements1;
        }
        public List<ElementHolder> Flange_body_Insulation(double A, double A1, double B, double B1, double d, double h, double OD, double insulationThickness1)
        {
            List<ElementHolder> insulation = new List<ElementHolder>();

            // A scale that moves the top and bottom edges, at ±B/2, out by exactly the insulation
            // thickness. With B = 185.4 and t = 25, UI = (92.7 + 25) / 92.7 ≈ 1.27. The other
            // edges grow by the same ratio, not by t.
            double UI = (B * 0.5 + insulationThickness1) / (B * 0.5);

            // Flange_body scales only the profile, so removing the unscaled body leaves a rim
            // around the outline with the same thickness h along X.
            ElementHolder element1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(Flange_body(UI, A, A1, B, B1, h), Flange_body(1, A, A1, B, B1, h));

            insulation.Add(element1);
            return insulation;
        }
        /// <summary>
        /// The main and run lengths are each half the component length, so componentLength 84.6
        /// gives 42.3 for both. Angles and offset are zeroed before portsinitialization uses them.
        /// </summary>
        public override void portInitializationSetup(double length)
        {
            _mainLength = length / 2;
            _runLength = length / 2;
            _angle.Degrees = 0;
            _angleDir.Degrees = 0;
            _portOffset = 0;

            portsinitialization();
        }
        public List<ElementHolder> Create_CenterLines()
        {

            List<ElementHolder> centerLineElements = new List<ElementHolder>();

            FluidPort components = mainPort;
            Port components1 = runPort;
            List<ElementHolder> centerLines = new List<ElementHolder>();
            // The line runs from the main port's location for componentLength along +X.
            DPoint3d x = DPoint3d.FromXYZ(components.LocationInMM.X + componentLength, components.LocationInMM.Y, components.LocationInMM.Z);
            DPoint3d x1 = DPoint3d.FromXYZ(components.LocationInMM.X, components.LocationInMM.Y, components.LocationInMM.Z);
            centerLines.Add(_app.CreateLineElement(x1, x));

            foreach (ElementHolder item in centerLines)
            {
                // Null entries skip the graphics type but are still added to the result.
                if (item != null)
                    item.SetGraphicsType(BMdGraphicsType.CenterLine, false);
            }
            centerLineElements.AddRange(centerLines);

            return centerLineElements;
        }
        /// <summary>
        /// Builds a COM Point3d by dividing each coordinate by the active model's UOR per master,
        /// read on every call; Flange_body pre-multiplies by the same factor, so the two cancel.
        /// </summary>
        public static Point3d ceDpoint_v8Point(DPoint3d dpoint3d)
        {
            double UorPerMas = Bentley.MstnPlatformNET.Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;

            Application app = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            Point3d point3d = app.Point3dFromXYZ(dpoint3d.X / UorPerMas, dpoint3d.Y / UorPerMas, dpoint3d.Z / UorPerMas);
            return point3d;
        }
        /// <summary>
        /// circumradius = length / (2 sin(π/n)) makes length the polygon's side length. For six
        /// sides sin 30° = 0.5, so the circumradius equals length; NutSize 9.88 gives 9.88.
        /// </summary>
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            BMApplication BM_APP = new BMApplication();
            List<ElementHolder> elementHolders = new List<ElementHolder>();
            DPoint3d[] points = new DPoint3d[numSides];
            double halfAngle = Math.PI / numSides;
            double circumradius = length / (2 * Math.Sin(halfAngle));
            double centralAngle = 2 * Math.PI / numSides;
            Angle vertexAngle = new Angle();
            vertexAngle.Radians = centralAngle / 2;

            for (int i = 0; i < numSides; i++)
            {
                // The angle grows before each use, so the first vertex sits at 1.5 central angles
                // (90° for a hexagon) and the last wraps round to half a central angle (30°).
                vertexAngle.Radians += centralAngle;
                points[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }

            ElementHolder prismProfile = BM_APP.CreateShapeElement(points, -1);
            // The profile is swept along a wire of length height parallel to Z, so the prism's
            // depth equals height.
            ElementHolder reference = BM_APP.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);
            elementHolders.Add(MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(prismProfile, reference));
            // The outer call takes direction and LocationInMM, which is how Stud sets the hexagon
            // recess at x = -0.45h along +X.
            return BM_APP.TranslateElement(BM_APP.TranslateElement(elementHolders, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero), direction, LocationInMM)[0];
        }
        static A_AFLA_Flange()
        {
        }
    }
}
