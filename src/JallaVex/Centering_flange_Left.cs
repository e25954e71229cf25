/*
 * Builds the solid model of a round flange with a bolt pattern, with every size taken from the
 * catalogue LENGTH and OUTSIDE_DIAMETER values. Create3DElements first runs Setup, which turns
 * LENGTH into all dimensions and lays out the ports. It then cuts an annular disc along +X and
 * punches bolt holes by rotating one hole cylinder about the X axis in 45° steps. It also adds a
 * hollow hexagonal prism on the far face at each of eight of those angles. The disc and prisms are
 * united into one solid that Insulation_Layer uses as a cutter when an insulation thickness is
 * set, and a centre line of componentLength from the main port completes the returned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.Building.Mechanical.ComponentLibrary.Mechanical;
using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using Bentley.GeometryNET.Utilities;
using Bentley.Building.Mechanical.ComponentLibrary.Connections;
using Bentley.OpenPlant.Modeler.Api;

namespace JallaVex
{
    /// <summary>
    /// Overrides the base flange's geometry, setup and port layout; the constructor creates the app
    /// field that the hole and prism rotation steps depend on.
    /// </summary>
    class Centering_flange_Left : Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round.Flanges
    {
        #region 定义尺寸类
        /// <summary>
        /// Used by every rotation in Create3DElements and Insulation_Layer; create_prism_solid
        /// builds its own instance because it is static.
        /// </summary>
        BMApplication app;//创建直线等操作类
        /// <summary>
        /// Set in Setup to 0.9 × LENGTH; it sizes the outer disc and is the base for the bolt
        /// offset of 0.27 × BodyDiameter.
        /// </summary>
        public double BodyDiameter;
        /// <summary>
        /// Set to 0.22 × LENGTH; it is the disc thickness along X, the X at which the prisms start,
        /// and the componentLength used for the ports.
        /// </summary>
        public double Height;
        public double TotalThickness;
        public double SecondaryDiameter;
        public double ClearanceLength;
        public double SocketLength;
        public double OverallLength;
        public double Allowance;
        public double δ;
        public double WallThickness;
        public double OutsideDiameter;
        public double PrismLength;
        /// <summary>
        /// Shares one chained assignment in Setup with SecondaryHeight and PrismLength, so hole
        /// size, prism height and prism side all equal 0.45 × Height.
        /// </summary>
        public double BoreRadius;
        public double SecondaryHeight;
        /// <summary>
        /// Raw LENGTH property in millimetres; every other dimension except OutsideDiameter and
        /// WallThickness is a fixed ratio of it.
        /// </summary>
        public double LENGTH;
        #endregion

        #region 生成立体元件以及配管所需端口和中心线

        ///生成立体元件
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.Collections.Generic.List<Bentley.Building.Mechanical.Components.ElementHolder> Create3DElements()
        {
            // A new list on each call, so repeated calls do not pile geometry onto an earlier
            // result.
            elements = new List<ElementHolder>();
            // Must run first: until Setup runs, every dimension field still holds zero.
            Setup();

            #region 法兰盘
            ///法兰盘
            List<ElementHolder> fltelement = new List<ElementHolder>();//法兰盘
            // The disc and the OutsideDiameter cylinder share origin, axis and length, so
            // subtracting the second from the first leaves a ring whose bore follows the pipe
            // size.
            SolidCylinder fltcylinder1 = new SolidCylinder(BodyDiameter, BodyDiameter, Height, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            SolidCylinder fltcylinder2 = new SolidCylinder(OutsideDiameter, OutsideDiameter, Height, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> fltcylinderelements1 = fltcylinder1.Create3DElements();
            List<ElementHolder> fltcylinderelements2 = fltcylinder2.Create3DElements();
            // Takes the first element of each list as the body; this ring is the starting body
            // that every hole cut below refines.
            ElementHolder flt_subtract1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(fltcylinderelements1[0], fltcylinderelements2[0]);

            

            
            // Template hole, offset by 0.27 × BodyDiameter in both Y and Z so it sits on the 45°
            // diagonal; with LENGTH 100 that is 24.3 in each, about 34.4 from the axis, with
            // BoreRadius 9.9.
            SolidCylinder holecylinder_1 = new SolidCylinder(BoreRadius, BoreRadius, Height, 0.0, DPoint3d.FromXYZ(0, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> holecylinderelements_1 = holecylinder_1.Create3DElements();
            // The cuts form a chain: each result becomes the body for the next subtraction.
            ElementHolder hole_subtract1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(flt_subtract1, holecylinderelements_1[0]);

            List<ElementHolder> hole_translate_2 = holecylinder_1.Create3DElements();
            // A fresh copy of the template is rotated about the X axis through the origin; since X
            // is the disc axis, each copy keeps the same distance from it, giving holes 45° apart.
            hole_translate_2 = app.TranslateElement(hole_translate_2, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(45)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder hole_subtract2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract1, hole_translate_2[0]);

            List<ElementHolder> hole_translate_3 = holecylinder_1.Create3DElements();
            hole_translate_3 = app.TranslateElement(hole_translate_3, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(90)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder hole_subtract3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract2, hole_translate_3[0]);

            List<ElementHolder> hole_translate_4 = holecylinder_1.Create3DElements();
            hole_translate_4 = app.TranslateElement(hole_translate_4, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(135)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder hole_subtract4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract3, hole_translate_4[0]);

            List<ElementHolder> hole_translate_5 = holecylinder_1.Create3DElements();
            hole_translate_5 = app.TranslateElement(hole_translate_5, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(180)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder hole_subtract5 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract4, hole_translate_5[0]);

            List<ElementHolder> hole_translate_6 = holecylinder_1.Create3DElements();
            hole_translate_6 = app.TranslateElement(hole_translate_6, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(225)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder hole_subtract6 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract5, hole_translate_6[0]);

            List<ElementHolder> hole_translate_7 = holecylinder_1.Create3DElements();
            hole_translate_7 = app.TranslateElement(hole_translate_7, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(270)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder hole_subtract7 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract6, hole_translate_7[0]);

            List<ElementHolder> hole_translate_8 = holecylinder_1.Create3DElements();
            hole_translate_8 = app.TranslateElement(hole_translate_8, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(315)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder hole_subtract8 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract7, hole_translate_8[0]);

            List<ElementHolder> hole_translate_9 = holecylinder_1.Create3DElements();
            hole_translate_9 = app.TranslateElement(hole_translate_9, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(360)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            // The 360° copy lands where the unrotated template did, so this cut repeats the first
            // hole's position and the disc ends up with eight distinct holes.
            ElementHolder flange_final =  MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract8, hole_translate_9[0]);
            // The finished disc is the first entry of fltelement; the prisms added below follow
            // it.
            fltelement.Add(flange_final);
            #endregion
            #region 连接区
            // Six-sided prism with side PrismLength and height SecondaryHeight, placed at X =
            // Height so it starts on the disc's far face over the first hole position.
            ElementHolder cylindercone1 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            // Same radius and centre as the disc holes, so subtracting it carries each bolt hole
            // through its prism; each Create3DElements call on it yields a new solid, so it serves
            // as the cutter for all eight prisms.
            SolidCylinder cylindercone2 = new SolidCylinder(BoreRadius, BoreRadius, SecondaryHeight, 0.0, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements1 = cylindercone2.Create3DElements();
            // The first prism stays unrotated, matching the template hole's position.
            ElementHolder subtractcylindercone_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone1, subtractelements1[0]);
            fltelement.Add(subtractcylindercone_1);

            ElementHolder cylindercone3 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements2 = cylindercone2.Create3DElements();
            ElementHolder subtractcylindercone_2_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone3, subtractelements2[0]);
            // The hollow prism is rotated about the X axis by the same step as the holes, which
            // keeps each prism over its hole.
            List<ElementHolder> subtractcylindercone_2 = app.TranslateElement(new List<ElementHolder> { subtractcylindercone_2_2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(45)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));

            // AddRange because TranslateElement returns a list; only the unrotated first prism was
            // added with Add.
            fltelement.AddRange(subtractcylindercone_2);

            ElementHolder cylindercone_3_1 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements3 = cylindercone2.Create3DElements();
            ElementHolder subtractcylindercone_3_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone_3_1, subtractelements3[0]);
            List<ElementHolder> subtractcylindercone_3 = app.TranslateElement(new List<ElementHolder> { subtractcylindercone_3_2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(90)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));

            fltelement.AddRange(subtractcylindercone_3);

            ElementHolder cylindercone_4_1 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements4 = cylindercone2.Create3DElements();
            ElementHolder subtractcylindercone_4_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone_4_1, subtractelements4[0]);
            List<ElementHolder> subtractcylindercone_4 = app.TranslateElement(new List<ElementHolder> { subtractcylindercone_4_2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(135)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));

            fltelement.AddRange(subtractcylindercone_4);

            ElementHolder cylindercone_5_1 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements5 = cylindercone2.Create3DElements();
            ElementHolder subtractcylindercone_5_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone_5_1, subtractelements5[0]);
            List<ElementHolder> subtractcylindercone_5 = app.TranslateElement(new List<ElementHolder> { subtractcylindercone_5_2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(180)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));

            fltelement.AddRange(subtractcylindercone_5);

            ElementHolder cylindercone_6_1 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements6 = cylindercone2.Create3DElements();
            ElementHolder subtractcylindercone_6_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone_6_1, subtractelements6[0]);
            List<ElementHolder> subtractcylindercone_6 = app.TranslateElement(new List<ElementHolder> { subtractcylindercone_6_2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(225)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));

            fltelement.AddRange(subtractcylindercone_6);

            ElementHolder cylindercone_7_1 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements7 = cylindercone2.Create3DElements();
            ElementHolder subtractcylindercone_7_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone_7_1, subtractelements7[0]);
            List<ElementHolder> subtractcylindercone_7 = app.TranslateElement(new List<ElementHolder> { subtractcylindercone_7_2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(270)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));

            fltelement.AddRange(subtractcylindercone_7);

            ElementHolder cylindercone_8_1 = create_prism_solid(PrismLength, SecondaryHeight, 6, DPoint3d.FromXYZ(Height, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> subtractelements8 = cylindercone2.Create3DElements();
            ElementHolder subtractcylindercone_8_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(cylindercone_8_1, subtractelements8[0]);
            List<ElementHolder> subtractcylindercone_8 = app.TranslateElement(new List<ElementHolder> { subtractcylindercone_8_2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(315)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));

            fltelement.AddRange(subtractcylindercone_8);

            // Unites the disc and all eight prisms into one solid; this union is used only as the
            // cutter passed to Insulation_Layer, while the separate pieces in fltelement are what
            // get returned.
            ElementHolder fltcontact = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(fltelement.ToArray());

            #endregion

            // Comes back empty when the insulation thickness is not above 0.001, and then nothing
            // is added.
            List<ElementHolder> insulation = Insulation_Layer(fltcontact);
            foreach (ElementHolder element in insulation)
            {
                element.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }

            // Output order is insulation, then the disc and prisms, then the centre line.
            elements.AddRange(insulation);
            elements.AddRange(fltelement);
            elements.AddRange(Create_CenterLines());
            // Applies piping-component symbology, using the component's EC object, to the
            // assembled list.
            BaseGeometry.SetSymbologyForElementTypes(this.elements, 0, -1, BMSymbolBasisType.PipingComponent, _bmECObject);
            return elements;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            base.Setup();
            // All sizes scale from this one value; with LENGTH 100 the disc is 90 across and 22
            // thick, and the bore, prism height and prism side are each 9.9.
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            BodyDiameter = LENGTH * 0.9;//定义法兰直径
            Allowance=LENGTH * 0.27;
            Height = LENGTH * 0.22;//定义法兰高度
            TotalThickness = LENGTH * 0.8;
            SecondaryDiameter = LENGTH * 0.5;
            SocketLength = LENGTH * 0.4;
            OverallLength = LENGTH * 0.8;
            ClearanceLength = LENGTH * 0.15;
            OutsideDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");//管径
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");//壁厚
            // Chained assignment gives all three fields 0.45 × Height, which is 0.099 × LENGTH;
            // Height has to be set above before this runs.
            BoreRadius = SecondaryHeight = PrismLength = 0.45 * Height;;
            δ = Allowance;
            // The component length is the disc thickness alone; the prisms beyond it are not
            // counted in the port span or the centre line.
            this.componentLength = Height;
            // Must come after Height is set, because the port layout uses componentLength.
            portInitializationSetup(componentLength);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {
            // The span is split evenly between the main and run sides; with Height 22 each gets
            // 11.
            this._mainLength = length / 2.0;
            this._runLength = length / 2.0;
            this._angle.Degrees = 0.0;
            this._angleDir.Degrees = 0.0;
            this._portOffset = 0.0;
            // Base routine that places the ports from the lengths, angles and offset just set.
            portsinitialization();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            List<ElementHolder> CenterLineElement = new List<ElementHolder>();
            // Relies on the ports already being laid out; Create3DElements calls Setup before
            // reaching this.
            Bentley.Building.Mechanical.Components.FluidPort port1 = this.mainPort;
            Bentley.Building.Mechanical.Components.Port port2 = this.runPort;

            List<ElementHolder> line11 = new List<ElementHolder>();
            // The line runs along +X from the main port for componentLength, the same direction as
            // the disc axis.
            DPoint3d LocationInMM2_1 = DPoint3d.FromXYZ(port1.LocationInMM.X + this.componentLength, port1.LocationInMM.Y, port1.LocationInMM.Z);
            DPoint3d LocationInMM2_0 = DPoint3d.FromXYZ(port1.LocationInMM.X, port1.LocationInMM.Y, port1.LocationInMM.Z);
            // Uses the base class's _app, not this class's app field.
            line11.Add(_app.CreateLineElement(LocationInMM2_0, LocationInMM2_1));
            foreach (ElementHolder element in line11)
            {
                // The null-conditional call skips a null line element instead of throwing.
                element?.SetGraphicsType(BMdGraphicsType.CenterLine, false);
            }

            CenterLineElement.AddRange(line11);

            return CenterLineElement;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer(ElementHolder eleholde)
        {
            List<ElementHolder> insulation = new List<ElementHolder>();
            // Skips insulation for zero or negligible thickness, so the list returns empty.
            if (insulationThickness > 0.001)
            {
                // Outer shell is the disc size plus the insulation thickness on each side, and
                // Height + SecondaryHeight long so it covers the disc and the prisms; with LENGTH
                // 100 that is 31.9.
                SolidCylinder inslcylinder1 = new SolidCylinder(BodyDiameter + insulationThickness * 2.0, BodyDiameter + insulationThickness * 2.0, Height + SecondaryHeight, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
                SolidCylinder inslcylinder2 = new SolidCylinder(OutsideDiameter, OutsideDiameter, Height + SecondaryHeight, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
                List<ElementHolder> inslcylinder1elements = inslcylinder1.Create3DElements();
                List<ElementHolder> inslcylinder2elements = inslcylinder2.Create3DElements();
                // Removing the pipe-size core and then the united flange solid leaves only the
                // material around the flange.
                ElementHolder inslcylinder_subtract1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(inslcylinder1elements[0], inslcylinder2elements[0]);
                ElementHolder inslcylinder_subtract2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(inslcylinder_subtract1, eleholde);


                // Same offset as the flange holes but Height + SecondaryHeight long, so the holes
                // pass through the full insulation length.
                SolidCylinder holecylinder_1 = new SolidCylinder(BoreRadius, BoreRadius, Height + SecondaryHeight, 0.0, DPoint3d.FromXYZ(0, 0.27 * BodyDiameter, 0.27 * BodyDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
                List<ElementHolder> holecylinderelements_1 = holecylinder_1.Create3DElements();
                // As in Create3DElements, each cut feeds the next; this chain stops at 315°,
                // giving eight holes.
                ElementHolder hole_subtract1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(inslcylinder_subtract2, holecylinderelements_1[0]);

                List<ElementHolder> hole_translate_2 = holecylinder_1.Create3DElements();
                hole_translate_2 = app.TranslateElement(hole_translate_2, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(45)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
                ElementHolder hole_subtract2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract1, hole_translate_2[0]);

                List<ElementHolder> hole_translate_3 = holecylinder_1.Create3DElements();
                hole_translate_3 = app.TranslateElement(hole_translate_3, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(90)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
                ElementHolder hole_subtract3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract2, hole_translate_3[0]);

                List<ElementHolder> hole_translate_4 = holecylinder_1.Create3DElements();
                hole_translate_4 = app.TranslateElement(hole_translate_4, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(135)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
                ElementHolder hole_subtract4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract3, hole_translate_4[0]);

                List<ElementHolder> hole_translate_5 = holecylinder_1.Create3DElements();
                hole_translate_5 = app.TranslateElement(hole_translate_5, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(180)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
                ElementHolder hole_subtract5 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract4, hole_translate_5[0]);

                List<ElementHolder> hole_translate_6 = holecylinder_1.Create3DElements();
                hole_translate_6 = app.TranslateElement(hole_translate_6, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(225)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
                ElementHolder hole_subtract6 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract5, hole_translate_6[0]);

                List<ElementHolder> hole_translate_7 = holecylinder_1.Create3DElements();
                hole_translate_7 = app.TranslateElement(hole_translate_7, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(270)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
                ElementHolder hole_subtract7 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract6, hole_translate_7[0]);

                List<ElementHolder> hole_translate_8 = holecylinder_1.Create3DElements();
                hole_translate_8 = app.TranslateElement(hole_translate_8, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(315)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
                ElementHolder hole_subtract8 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(hole_subtract7, hole_translate_8[0]);

                // Only the final body of the chain is kept, so the list holds one element.
                insulation.Add(hole_subtract8);


            }
            return insulation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            // A local BMApplication, because a static method cannot reach the instance field.
            BMApplication app = new BMApplication();
            List<ElementHolder> elements = new List<ElementHolder>();
            DPoint3d[] pts = new DPoint3d[numSides];
            // With numSides 6, halfAngle is π/6 and its sine is 0.5, so circumradius equals
            // length.
            double halfAngle = (Math.PI / numSides);
            // Circumradius of a regular polygon with side length 'length' (r = s / (2 sin(π/n))),
            // so each polygon edge comes out exactly length long.
            double circumradius = length / (2.0 * Math.Sin(halfAngle));
            double centralAngle = ((2.0 * Math.PI) / numSides);
            Angle vertexAngle = default(Angle);
            // Starts at half a central angle and adds a full one before each vertex, so a
            // hexagon's vertices fall at 90°, 150°, 210°, 270°, 330° and 390°.
            vertexAngle.Radians = centralAngle / 2;
            for (int i = 0; i < numSides; ++i)
            {
                vertexAngle.Radians += centralAngle;
                // Every vertex is placed by FromCylindrical with the same height argument, so all
                // lie in one plane.
                pts[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }
            ElementHolder shape = app.CreateShapeElement(pts, -1);
            // Sweep path of length height, running from z = -height up to the origin.
            ElementHolder path = app.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);
            // Sweeps the polygon along the path to form the prism solid.
            elements.Add(MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(shape, path));
            // 逆时针旋转总有问题，应该也是先把面移到原点Z轴处旋转，再平移过去
            List<ElementHolder> a1 = app.TranslateElement(elements, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero);
            // The second step orients the solid along the caller's direction and moves it to
            // LocationInMM, after the first step set it up about the Z axis at the origin.
            List<ElementHolder> a2 = app.TranslateElement(a1, direction, LocationInMM);
            // Returns the first element, which holds the single swept solid.
            return a2[0];
        }
        #endregion

        #region 构造函数

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Centering_flange_Left()
        {

            // Creates the app used by the rotation steps; the TranslateElement calls in
            // Create3DElements and Insulation_Layer go through this instance.
            app = new BMApplication();
        }
        #endregion
    }
}
