/*
 * Builds the 3D solid model of a centering flange: a drilled disk, a bolt-like set of parts in
 * each of its holes, an optional insulation shell, and an axial center line. Setup reads LENGTH,
 * OUTSIDE_DIAMETER and WALL_THICKNESS from the component's EC object and derives every other
 * dimension from them. Setup then sizes the ports from AxialLength. Create3DElements calls Setup
 * before it builds any geometry, and that order is needed because the solids, the insulation and
 * the center line all read those fields and ports. All solids are laid along the X axis from the
 * origin, and copies are rotated about that axis to spread them around the disk.
 */
namespace JallaVex
{
    using Bentley.Building.Mechanical.ComponentLibrary.Common;
    using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
    using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
    using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
    using Bentley.Building.Mechanical.Components;
    using Bentley.GeometryNET;
    using Bentley.OpenPlant.Modeler.Api;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Flange component whose dimensions are fields filled by Setup. All of them stay zero until
    /// Setup runs.
    /// </summary>
    internal class Centering_flange : Flanges
    {
        /// <summary>
        /// Own application instance, used only for rotating copies of solids in Create3DElements.
        /// The center line goes through the inherited _app instead.
        /// </summary>
        private BMApplication app;
        public double FlangeDiameter;
        public double AxialLength;
        public double FlangeThickness;
        public double SecondaryDiameter;
        public double RingSpacing;
        public double Projection;
        public double OverallLength;
        public double Inset;
        public double δ;
        public double WallThickness;
        public double OuterDiameter;
        public double SpigotLength;
        public double Radius;
        public double CollarHeight;
        public double LENGTH;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Centering_flange()
        {
            // Created once per component so each TranslateElement call in Create3DElements can
            // reuse it.
            this.app = new BMApplication();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            // Replaced on each call, so building the geometry twice does not append a second copy
            // of every element.
            this.elements = new List<ElementHolder>();
            this.Setup();
            // Collects every finished solid piece: the drilled disk first, then three parts for
            // each of the eight hole positions, 25 entries in all.
            List<ElementHolder> collection = new List<ElementHolder>();

            // One list per hole angle, 0° through 315° in 45° steps, each holding that angle's
            // prism, shank and tip.
            List<ElementHolder> collection2 = new List<ElementHolder>();
            List<ElementHolder> collection3 = new List<ElementHolder>();
            List<ElementHolder> collection4 = new List<ElementHolder>();
            List<ElementHolder> collection5 = new List<ElementHolder>();
            List<ElementHolder> collection6 = new List<ElementHolder>();
            List<ElementHolder> collection7 = new List<ElementHolder>();
            List<ElementHolder> collection8 = new List<ElementHolder>();
            List<ElementHolder> collection9 = new List<ElementHolder>();

            // Both cylinders start at the origin and run AxialLength along +X. Subtracting the
            // OuterDiameter one from the FlangeDiameter one leaves a ring-shaped disk with a bore.
            SolidCylinder cylinder = new SolidCylinder(this.FlangeDiameter, this.FlangeDiameter, this.AxialLength, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            SolidCylinder cylinder2 = new SolidCylinder(this.OuterDiameter, this.OuterDiameter, this.AxialLength, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> list12 = cylinder.Create3DElements();
            List<ElementHolder> list13 = cylinder2.Create3DElements();
            // Uses only the first element of each generated list, so an empty result from
            // Create3DElements would throw ArgumentOutOfRangeException here.
            ElementHolder holder = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(list12[0], list13[0]);
            // Hole tool, off the X axis by 0.27*FlangeDiameter in both Y and Z, on the diagonal
            // between +Y and +Z. With LENGTH 100, FlangeDiameter is 90, the offset is 24.3 per
            // axis and the distance from the axis is about 34.4.
            SolidCylinder cylinder3 = new SolidCylinder(this.Radius, this.Radius, this.AxialLength, 0.0, DPoint3d.FromXYZ(0.0, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> list14 = cylinder3.Create3DElements();
            ElementHolder holder2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder, list14[0]);
            // Each Create3DElements call yields a fresh copy of the hole tool. It is rotated about
            // the X axis through the origin and subtracted from the previous result, so the holder
            // chain carries every earlier hole forward.
            List<ElementHolder> list15 = cylinder3.Create3DElements();
            list15 = this.app.TranslateElement(list15, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(45.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder2, list15[0]);
            List<ElementHolder> list16 = cylinder3.Create3DElements();
            list16 = this.app.TranslateElement(list16, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(90.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder3, list16[0]);
            List<ElementHolder> list17 = cylinder3.Create3DElements();
            list17 = this.app.TranslateElement(list17, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(135.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder5 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder4, list17[0]);
            List<ElementHolder> list18 = cylinder3.Create3DElements();
            list18 = this.app.TranslateElement(list18, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(180.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder6 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder5, list18[0]);
            List<ElementHolder> list19 = cylinder3.Create3DElements();
            list19 = this.app.TranslateElement(list19, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(225.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder7 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder6, list19[0]);
            List<ElementHolder> list20 = cylinder3.Create3DElements();
            list20 = this.app.TranslateElement(list20, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(270.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder8 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder7, list20[0]);
            List<ElementHolder> list21 = cylinder3.Create3DElements();
            list21 = this.app.TranslateElement(list21, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(315.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder9 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder8, list21[0]);
            List<ElementHolder> list22 = cylinder3.Create3DElements();
            // A 360° turn puts this copy back where the unrotated tool of the first subtraction
            // sat, so the holes occupy eight distinct positions 45° apart.
            list22 = this.app.TranslateElement(list22, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(360.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            ElementHolder holder10 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder9, list22[0]);
            

            // The fully drilled disk is the first entry of the output pieces.
            collection.Add(holder10);

            //创建外部多边形
            ElementHolder NewPrism = create_prism_solid(SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            // The shank shares the hole's axis and Radius. It starts at the disk's front face x =
            // AxialLength and runs 4*RingSpacing toward -X. With LENGTH 100 it runs from x = 22 to
            // x = -30, through the 22-long hole and out the back.
            SolidCylinder cylinder4 = new SolidCylinder(Radius, Radius, this.RingSpacing * 4.0, 0.0, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(-1.0, 0.0, 0.0));
            // The tapered tip starts at x = AxialLength - 4.5*RingSpacing and runs 0.5*RingSpacing
            // along +X. With LENGTH 100 that is -36.5 to -30, ending exactly where the shank ends.
            SolidCylinder cylinder5 = new SolidCylinder(0.78 * Radius, Radius, this.RingSpacing * 0.5, 0.0, DPoint3d.FromXYZ(-(this.RingSpacing * 4.0 - this.AxialLength + this.RingSpacing * 0.5), 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            // The 0° group is left unrotated, matching the unrotated hole.
            collection2.Add(NewPrism);
            collection2.AddRange(cylinder4.Create3DElements());
            collection2.AddRange(cylinder5.Create3DElements());

            collection.AddRange(collection2);

            // Each later group rebuilds the prism and both cylinders fresh, then rotates all three
            // by the same angle about the X axis through the origin. That keeps each part aligned
            // with the hole drilled at that angle.
            ElementHolder NewPrism2 = create_prism_solid(SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> collection13 = cylinder4.Create3DElements();
            List<ElementHolder> collection14 = cylinder5.Create3DElements();

            // The single prism is wrapped in a list because TranslateElement takes and returns
            // lists.
            List<ElementHolder> list27 = app.TranslateElement(new List<ElementHolder>() { NewPrism2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(45.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection13 = app.TranslateElement(collection13, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(45.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection14 = app.TranslateElement(collection14, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(45.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection3.AddRange(list27);
            collection3.AddRange(collection13);
            collection3.AddRange(collection14);
            collection.AddRange(collection3);

            ElementHolder NewPrism3 = create_prism_solid(this.SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> collection15 = cylinder4.Create3DElements();
            List<ElementHolder> collection16 = cylinder5.Create3DElements();

            List<ElementHolder> list28 = app.TranslateElement(new List<ElementHolder>() { NewPrism3 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(90.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection15 = app.TranslateElement(collection15, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(90.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection16 = app.TranslateElement(collection16, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(90.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection4.AddRange(list28);
            collection4.AddRange(collection15);
            collection4.AddRange(collection16);
            collection.AddRange(collection4);

            ElementHolder NewPrism4 = create_prism_solid(SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> collection17 = cylinder4.Create3DElements();
            List<ElementHolder> collection18 = cylinder5.Create3DElements();

            List<ElementHolder> list29 = app.TranslateElement(new List<ElementHolder>() { NewPrism4 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(135.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection17 = app.TranslateElement(collection17, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(135.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection18 = app.TranslateElement(collection18, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(135.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection5.AddRange(list29);
            collection5.AddRange(collection17);
            collection5.AddRange(collection18);
            collection.AddRange(collection5);

            ElementHolder NewPrism5 = create_prism_solid(SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> collection19 = cylinder4.Create3DElements();
            List<ElementHolder> collection20 = cylinder5.Create3DElements();

            List<ElementHolder> list30 = app.TranslateElement(new List<ElementHolder>() { NewPrism5 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(180.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection19 = app.TranslateElement(collection19, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(180.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection20 = app.TranslateElement(collection20, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(180.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection6.AddRange(list30);
            collection6.AddRange(collection19);
            collection6.AddRange(collection20);
            collection.AddRange(collection6);

            ElementHolder NewPrism6 = create_prism_solid(SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> collection21 = cylinder4.Create3DElements();
            List<ElementHolder> collection22 = cylinder5.Create3DElements();

            List<ElementHolder> list31 = app.TranslateElement(new List<ElementHolder>() { NewPrism6 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(225.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection21 = app.TranslateElement(collection21, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(225.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection22 = app.TranslateElement(collection22, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(225.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection7.AddRange(list31);
            collection7.AddRange(collection21);
            collection7.AddRange(collection22);
            collection.AddRange(collection7);

            ElementHolder NewPrism7 = create_prism_solid(SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> collection23 = cylinder4.Create3DElements();
            List<ElementHolder> collection24 = cylinder5.Create3DElements();

            List<ElementHolder> list32 = app.TranslateElement(new List<ElementHolder>() { NewPrism7 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(270.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection23 = app.TranslateElement(collection23, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(270.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection24 = app.TranslateElement(collection24, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(270.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection8.AddRange(list32);
            collection8.AddRange(collection23);
            collection8.AddRange(collection24);
            collection.AddRange(collection8);

            ElementHolder NewPrism8 = create_prism_solid(SpigotLength, this.CollarHeight, 6, DPoint3d.FromXYZ(this.AxialLength, 0.27 * this.FlangeDiameter, 0.27 * this.FlangeDiameter), DVector3d.FromXYZ(1.0, 0.0, 0.0));
            List<ElementHolder> collection25 = cylinder4.Create3DElements();
            List<ElementHolder> collection26 = cylinder5.Create3DElements();

            List<ElementHolder> list33 = app.TranslateElement(new List<ElementHolder>() { NewPrism8 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(315.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection25 = app.TranslateElement(collection25, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(315.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection26 = app.TranslateElement(collection26, DMatrix3d.Rotation(DVector3d.FromXYZ(1.0, 0.0, 0.0), Angle.FromDegrees(315.0)), DPoint3d.FromXYZ(0.0, 0.0, 0.0));
            collection9.AddRange(list33);
            collection9.AddRange(collection25);
            collection9.AddRange(collection26);
            collection.AddRange(collection9);

            // Unites all 25 pieces into one solid. That union serves only as the cutting tool for
            // the insulation; the output keeps the separate pieces in collection.
            ElementHolder holder11 = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(collection.ToArray());

            // Returns an empty list when insulation is off, in which case the loop below does
            // nothing.
            List<ElementHolder> collection27 = Insulation_Layer(holder11);

            foreach (ElementHolder holder12 in collection27)
            {
                // Marks the shell as insulation graphics before it joins the output, so it can be
                // told apart from the solid pieces.
                holder12.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }
            // Output order is insulation shell, then the disk and bolt parts, then the center
            // line.
            this.elements.AddRange(collection27);
            this.elements.AddRange(collection);
            this.elements.AddRange(Create_CenterLines());
            // Runs after every element has been added, so the symbology covers insulation, solids
            // and the center line alike.
            BaseGeometry.SetSymbologyForElementTypes(this.elements, 0, -1, BMSymbolBasisType.ByLevel, this._bmECObject);
            return this.elements;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            // Base setup runs first; the reads below use _bmECObject.
            base.Setup();
            // Every derived size below scales with this single value. With LENGTH 100:
            // FlangeDiameter 90, Inset 27, AxialLength 22, FlangeThickness 80, SecondaryDiameter
            // 50, Projection 40, OverallLength 80, RingSpacing 13.
            this.LENGTH = this._bmECObject.GetDoubleValueInMM("LENGTH");
            this.FlangeDiameter = LENGTH * 0.9;
            this.Inset = LENGTH * 0.27;
            this.AxialLength = LENGTH * 0.22;
            this.FlangeThickness = LENGTH * 0.8;
            this.SecondaryDiameter = LENGTH * 0.5;
            this.Projection = LENGTH * 0.4;
            this.OverallLength = LENGTH * 0.8;
            this.RingSpacing = LENGTH * 0.13;

            // These two are read directly and do not scale with LENGTH.
            this.OuterDiameter = this._bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            this.WallThickness = this._bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            // The chained assignment makes the hole and shank size, the prism height and the prism
            // side length all equal to 0.45*AxialLength, which is 9.9 for LENGTH 100.
            this.Radius = this.CollarHeight = this.SpigotLength = 0.45 * AxialLength;
            δ = this.Inset - 0.0;

            // Ports and the center line span the disk's axial length, 22 for LENGTH 100, rather
            // than the whole bolt assembly.
            this.componentLength = this.AxialLength;
            this.portInitializationSetup(this.componentLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {
            // Splits the length evenly between main and run sides, for example 22 gives 11 and 11.
            // The angles and offset are zeroed so the ports stay straight on the X axis.
            this._mainLength = length / 2.0;
            this._runLength = length / 2.0;
            this._angle.Degrees = 0.0;
            this._angleDir.Degrees = 0.0;
            this._portOffset = 0.0;
            // Called last, after all port parameters are set.
            this.portsinitialization();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            List<ElementHolder> collection = new List<ElementHolder>();
            // Depends on portsinitialization having run through Setup. Calling this before Setup
            // leaves the port fields unset.
            FluidPort mainPort = this.mainPort;
            Port runPort = this.runPort;
            List<ElementHolder> collection2 = new List<ElementHolder>();
            // One line from the main port's location, extending componentLength along +X, the same
            // axis the solids use. If the main port sits at the origin with LENGTH 100, it ends at
            // x = 22.
            collection2.Add(this._app.CreateLineElement(DPoint3d.FromXYZ(mainPort.LocationInMM.X, mainPort.LocationInMM.Y, mainPort.LocationInMM.Z), DPoint3d.FromXYZ((mainPort.LocationInMM.X + this.componentLength), mainPort.LocationInMM.Y, mainPort.LocationInMM.Z)));
            foreach (ElementHolder holder in collection2)
            {
                // Elements that came back null are skipped instead of being styled.
                if (holder != null)
                {
                    holder.SetGraphicsType(BMdGraphicsType.CenterLine, false);
                }
            }
            collection.AddRange(collection2);
            return collection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer(ElementHolder eeholder)
        {
            List<ElementHolder> collection = new List<ElementHolder>();
            // Any thickness of 0.001 or less counts as no insulation and yields an empty list.
            if (this.insulationThickness > 0.0010)
            {
                // The outer diameter grows by the thickness on both sides; FlangeDiameter 90 with
                // thickness 25 gives 140. The length AxialLength + CollarHeight, 31.9 for LENGTH
                // 100, reaches CollarHeight past the disk's front face, where the prisms are
                // placed.
                SolidCylinder cylinder = new SolidCylinder(FlangeDiameter + this.insulationThickness * 2.0, FlangeDiameter + this.insulationThickness * 2.0, AxialLength + CollarHeight, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
                SolidCylinder cylinder2 = new SolidCylinder(OuterDiameter, OuterDiameter, AxialLength + CollarHeight, 0.0, DPoint3d.FromXYZ(0.0, 0.0, 0.0), DVector3d.FromXYZ(1.0, 0.0, 0.0));
                List<ElementHolder> holder = cylinder.Create3DElements();
                List<ElementHolder> holder2 = cylinder2.Create3DElements();
                // The bore is removed first, then the whole flange assembly. That leaves a shell
                // wrapped around the parts instead of overlapping them.
                ElementHolder holder3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder[0], holder2[0]);
                ElementHolder holder4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(holder3, eeholder);
                collection.Add(holder4);
            }
            return collection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            // The method is static, so it builds its own application instance instead of using the
            // instance field.
            BMApplication application = new BMApplication();
            List<ElementHolder> holders = new List<ElementHolder>();

            // numSides sets both the vertex count and the angles. A negative value throws when the
            // array is allocated.
            DPoint3d[] points = new DPoint3d[numSides];
            double halfAngle = Math.PI / numSides;
            // Makes length the side length of a regular polygon. For 6 sides, sin(π/6) = 0.5, so
            // the circumradius equals length: 9.9 for LENGTH 100.
            double circumradius = length / (2.0 * Math.Sin(halfAngle));
            double centralAngle = (2.0 * Math.PI) / numSides;
            Angle vertexAngle = default(Angle);
            // Starts at half a step and is incremented before first use, so for 6 sides the
            // vertices fall at 90°, 150°, 210°, 270°, 330° and 390°, that is at 30° plus multiples
            // of 60°.
            vertexAngle.Radians = centralAngle / 2.0;
            for (int i = 0; i < numSides; i++)
            {

                vertexAngle.Radians += centralAngle;
                // Every vertex is built with the same height argument, so the profile is a flat
                // polygon.
                points[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }

            ElementHolder Shape = application.CreateShapeElement(points, -1);
            // A path of length height along Z, ending at the origin. The sweep along it gives the
            // prism a thickness equal to height.
            ElementHolder hold = application.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);

            holders.Add(MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(Shape, hold));

            // TranslateElement is applied twice: first with the +Z vector at the origin, then with
            // the caller's direction and LocationInMM. Only the first element of the result is
            // returned.
            ElementHolder hold2 = application.TranslateElement(application.TranslateElement(holders, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero), direction, LocationInMM)[0];

            return hold2;
        }
    }
}
