/*
 * Builds the 3D solids for a pair of flange plates: Setup turns the LENGTH and WALL_THICKNESS
 * attributes into every dimension, then Create3DElements assembles the plates, side bosses and
 * rods, a centreline and optional insulation into the list it returns. The plate cross-section
 * comes from create_flange_shape, which chains eight curve helpers into a closed outline in the x
 * = 0 plane and sweeps it along +X. Insulation_Layer reuses five of those helpers with a scale
 * factor. The helpers write into shared point-array fields and read the dimension fields, so Setup
 * must run before any of them, which Create3DElements does first. Each group of solids is united
 * and a copy rotated 180 degrees supplies the opposite half.
 */
using System;
using System.Collections.Generic;
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.ComponentLibrary.Logics.AttributeComputation;
using Bentley.OpenPlant.Modeler.Api;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;

namespace JallaVex
{
    /// <summary>
    /// The geometry is laid out along +X from the origin: a first plate from x 0 to NeckHeight, a
    /// WallThickness gap, then a second plate ending at componentLength, with bosses reaching past
    /// each outer face.
    /// </summary>
    public class A_AFA_Flange : Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round.Flanges
    {
        /// <summary>
        /// Scratch point arrays, one per outline helper. Each helper overwrites its array on every
        /// call, so the contents reflect only the most recent call, including the scaled calls made
        /// by Insulation_Layer.
        /// </summary>
        DPoint3d[] line_segment1 = new DPoint3d[2];
        DPoint3d[] concave_arc1 = new DPoint3d[3];
        DPoint3d[] convex_arc1 = new DPoint3d[3];
        DPoint3d[] ptArr = new DPoint3d[7];
        DPoint3d[] concave_arc2 = new DPoint3d[3];
        DPoint3d[] convex_arc2 = new DPoint3d[3];
        DPoint3d[] line_segment2 = new DPoint3d[2];
        DPoint3d[] semicircle = new DPoint3d[3];
        /// <summary>
        /// Read from the active model on every access. create_bsplinecurve multiplies by it, and
        /// ceDpoint_v8Point divides by the same value, so the fit points reach the COM call with
        /// the same values the other helpers use.
        /// </summary>
        static double UorPerMas => Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;

        /// <summary>
        /// Shared builder for the line and arc calls in the instance helpers. Insulation_Layer,
        /// create_flange_shape and create_prism_solid each create their own BMApplication instead.
        /// </summary>
        BMApplication BM_APP = new BMApplication();

        /// <summary>
        /// All zero until Setup runs. Setup sets them as fixed fractions of LENGTH; see Setup for a
        /// worked set of values.
        /// </summary>
        public double LENGTH, OD, FlangeDiameterA, δ, HalfBore, BoltCircleDiameter, LengthSpan,OverallHeight, NeckHeight, FlangeWidth, FlangeDepth, OuterWidth,  InnerWidth,  RibRadius, WallThickness, SideOffset, CylinderRadius, ProfileRadius,Height3,Height4,Height5,BoreDiameter,InnerRibDiameter;

        /// <summary>
        /// Resets elements, runs Setup, then builds four groups in order: the first plate with its
        /// side parts (eh), a rotated copy of their union (prt_1), the second plate with its end
        /// tubes (prt_create1), and a rotated copy of that union (prt_2). The centreline and
        /// insulation are appended after the solids, and symbology is applied last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override List<Bentley.Building.Mechanical.Components.ElementHolder> Create3DElements()
        {
            elements = new List<ElementHolder>();

            // Must come first: every dimension below is zero until Setup fills it. Setup also sets
            // componentLength and the ports that Create_CenterLines reads.
            Setup();

            List<ElementHolder> eh = new List<ElementHolder>();//法兰实体
            List<ElementHolder> eh1 = new List<ElementHolder>();//法兰侧面多余部分
            List<ElementHolder> eh2 = new List<ElementHolder>();//法兰侧面

            List<ElementHolder> prt_1 = new List<ElementHolder>();
            List<ElementHolder> prt_2 = new List<ElementHolder>();
            List<ElementHolder> prt_create1 = new List<ElementHolder>();
            List<ElementHolder> prt_temp = new List<ElementHolder>();

            // Boss on the +Y side, centred on (0, FlangeWidth/2, -FlangeDepth/2), the same axis as
            // the hole cut in create_flange_shape. It runs along -X for OverallHeight -
            // NeckHeight, e.g. 30 - 20 = 10 for LENGTH 100, so from x 0 to -10.
            SolidCylinder prt1_temp_cylinder1 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(0, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> prt1_cylinder1 = prt1_temp_cylinder1.Create3DElements();
            // Hexagonal prism with side SideOffset, placed at x = -SideOffset and oriented along
            // -X. It is subtracted from the boss at 55.
            ElementHolder prt1_solid1 = create_prism_solid(SideOffset, SideOffset * 1.4, 6, DPoint3d.FromXYZ(-SideOffset, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            // Built with 0 as its second size argument and length Height3 (3.6 for LENGTH 100),
            // running +X from x = -SideOffset.
            SolidCylinder prt1_temp_cylinder2 = new SolidCylinder(2 * RibRadius, 0, Height3, 0, DPoint3d.FromXYZ(-SideOffset, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> prt1_cylinder2 = prt1_temp_cylinder2.Create3DElements();
            // Each solid_subtract takes the previous result, so the order is: boss, minus prism,
            // minus tapered solid. Only element [0] of each SolidCylinder result is used.
            ElementHolder prt1_temp_element1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt1_cylinder1[0], prt1_solid1);
            ElementHolder prt1_temp_element2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt1_temp_element1, prt1_cylinder2[0]);

            // Rod of size 2*RibRadius on the same axis, from x 0 to Height4 (54 for LENGTH 100).
            // The next line adds a Height5 tip (6) with 0 as its second size, so the pair reaches
            // x 60, just past the far boss end at x 55 when WallThickness is 5.
            SolidCylinder prt1_cylinder3 = new SolidCylinder(2 * RibRadius, 2 * RibRadius, Height4, 0, DPoint3d.FromXYZ(0, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder prt1_cylinder4 = new SolidCylinder(2 * RibRadius, 0, Height5, 0, DPoint3d.FromXYZ(Height4, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));


            // Same construction on the -Y side; only the sign of the Y coordinate differs from the
            // lines above.
            SolidCylinder prt2_temp_cylinder1 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(0, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> prt2_cylinder1 = prt2_temp_cylinder1.Create3DElements();
            ElementHolder prt2_solid1 = create_prism_solid(SideOffset, SideOffset * 1.4, 6, DPoint3d.FromXYZ(-SideOffset, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            SolidCylinder prt2_temp_cylinder2 = new SolidCylinder(2 * RibRadius, 0, Height3, 0, DPoint3d.FromXYZ(-SideOffset, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> prt2_cylinder2 = prt2_temp_cylinder2.Create3DElements();
            ElementHolder prt2_temp_element1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt2_cylinder1[0], prt2_solid1);
            ElementHolder prt2_temp_element2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt2_temp_element1, prt2_cylinder2[0]);

            SolidCylinder prt2_cylinder3 = new SolidCylinder(2 * RibRadius, 2 * RibRadius, Height4, 0, DPoint3d.FromXYZ(0, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder prt2_cylinder4 = new SolidCylinder(2 * RibRadius, 0, Height5, 0, DPoint3d.FromXYZ(Height4, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));


            eh1.Add(prt1_temp_element2);
            eh1.AddRange(prt1_cylinder3.Create3DElements());
            eh1.AddRange(prt1_cylinder4.Create3DElements());

            eh2.Add(prt2_temp_element2);
            eh2.AddRange(prt2_cylinder3.Create3DElements());
            eh2.AddRange(prt2_cylinder4.Create3DElements());

            // eh holds the first plate and both side groups as separate elements. The plate here
            // comes from its own create_flange_shape call, separate from the one at 92.
            eh.AddRange(eh1);
            eh.AddRange(eh2);
            eh.Add(create_flange_shape());

            // Only a clone of the union is rotated. A 180-degree turn about the X axis through the
            // origin maps (x, y, z) to (x, -y, -z), so the copy sits on the opposite Z side, with
            // the ±Y bosses swapped onto each other's positions.
            ElementHolder final_shape_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(eh.ToArray());
            prt_1.Add(final_shape_1.Clone());
            prt_1 = BM_APP.TranslateElement(prt_1, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);



            // Second plate: the same outline sweep, moved to start at x = NeckHeight +
            // WallThickness (25 for LENGTH 100 and WallThickness 5). That leaves a WallThickness
            // gap after the first plate and ends the plate at componentLength (45).
            prt_create1.Add(create_flange_shape());
            prt_create1 = BM_APP.TranslateElement(prt_create1, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(NeckHeight + WallThickness, 0, 0));
            // Hollow end boss on +Y: a CylinderRadius solid minus a 2*RibRadius solid. Both start
            // at x = OverallHeight + NeckHeight + WallThickness (55) and run -X for OverallHeight
            // - NeckHeight (10), so the tube ends exactly at componentLength (45), on the second
            // plate's outer face.
            SolidCylinder prt_create1_cylinder1 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> prt_create1_cylinder1_list = prt_create1_cylinder1.Create3DElements();
            SolidCylinder prt_create1_cylinder2 = new SolidCylinder(2 * RibRadius, 2 * RibRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> prt_create1_cylinder2_list = prt_create1_cylinder2.Create3DElements();
            ElementHolder prt_create1_element1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt_create1_cylinder1_list[0], prt_create1_cylinder2_list[0]);
            prt_create1.Add(prt_create1_element1);

            // Same hollow boss on the -Y side.
            SolidCylinder prt_create2_cylinder1 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> prt_create2_cylinder1_list = prt_create2_cylinder1.Create3DElements();
            SolidCylinder prt_create2_cylinder2 = new SolidCylinder(2 * RibRadius, 2 * RibRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> prt_create2_cylinder2_list = prt_create2_cylinder2.Create3DElements();
            ElementHolder prt_create2_element1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt_create2_cylinder1_list[0], prt_create2_cylinder2_list[0]);
            prt_create1.Add(prt_create2_element1);

            // Union of the second plate and its two tubes. As with final_shape_1, the parts stay
            // in prt_create1 and only the rotated clone goes into prt_2.
            ElementHolder final_shape_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(prt_create1.ToArray());

            prt_2.Add(final_shape_2.Clone());
            // A -180 degree turn about +X gives the same (x, -y, -z) mapping as the turn applied
            // to prt_1.
            prt_2 = BM_APP.TranslateElement(prt_2, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(-180)), DPoint3d.Zero);

            // Order in elements: first-plate parts, their mirrored union, second-plate parts,
            // their mirrored union, then the centreline and insulation.
            prt_temp.AddRange(eh);
            prt_temp.AddRange(prt_1);
            prt_temp.AddRange(prt_create1);
            prt_temp.AddRange(prt_2);

            elements.AddRange(prt_temp);
            elements.AddRange( Create_CenterLines());

            // Empty when insulationThickness is not above 0.001, in which case nothing is
            // appended.
            List<Bentley.Building.Mechanical.Components.ElementHolder> ins_eh = Insulation_Layer();
            foreach (Bentley.Building.Mechanical.Components.ElementHolder eh5 in ins_eh)
            {
                eh5.SetGraphicsType(BMdGraphicsType.Insulation);
            }
            elements.AddRange(ins_eh);

            // Runs after the insulation is added, so this call receives every element, including
            // those retagged as Insulation above.
            Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry.BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, BMSymbolBasisType.BySymbol, _bmECObject);
            return elements;
        }

        /// <summary>
        /// Reads LENGTH and WALL_THICKNESS in millimetres and scales the other dimensions from
        /// LENGTH. For LENGTH 100 and WALL_THICKNESS 5: BoreDiameter 39, OverallHeight 30,
        /// NeckHeight 20, FlangeWidth 60, FlangeDepth 30, OuterWidth 88, InnerWidth 68 and
        /// InnerRibDiameter 18. That gives HalfBore 19.5, RibRadius 9 and componentLength 45.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            base.Setup();

            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            OD = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            FlangeDiameterA = LENGTH * 0.32;
            δ = LENGTH * 0.009;           
            BoreDiameter  = LENGTH * 0.39;
            BoltCircleDiameter = LENGTH * 0.36;
            LengthSpan = LENGTH * 0.48;
            OverallHeight = LENGTH * 0.3;
            NeckHeight = LENGTH * 0.2;
            FlangeWidth = LENGTH * 0.6;
            FlangeDepth = LENGTH * 0.3;
            OuterWidth = LENGTH * 0.88;
            InnerWidth = LENGTH * 0.68;
            InnerRibDiameter = LENGTH * 0.18;
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");

            HalfBore = BoreDiameter * 0.5;
            RibRadius = InnerRibDiameter * 0.5;

            // For the example values: ((88 - 60) * 0.5 + 9) * 0.95 = 23 * 0.95 = 21.85.
            CylinderRadius = ((OuterWidth - FlangeWidth) * 0.5 + RibRadius) * 0.95;//0.979已经接近1，可能会重合，在此修改为0.95
            // For the example values, SideOffset is 10.35, and OverallHeight 30 gives Height3 3.6,
            // Height4 54 and Height5 6.
            SideOffset = RibRadius * 1.15;
            Height3 = 0.12 * OverallHeight; //大圆柱
            Height4 = 1.8 * OverallHeight; //大六面体
            Height5 = 0.2 * OverallHeight; //小圆柱
            // Two plate thicknesses plus the gap between them. portInitializationSetup must
            // follow, because it splits this value between the two ports.
            componentLength = NeckHeight*2 + WallThickness;

            portInitializationSetup(componentLength);
        }

        /// <summary>
        /// Builds an insulation shell around the plates' outer edge and tubes around the four
        /// bosses. It returns those parts plus a rotated copy of their union, or an empty list when
        /// insulationThickness is 0.001 or less.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer()
        {
            List<ElementHolder> eh = new List<ElementHolder>();
            List<ElementHolder> prt_temp = new List<ElementHolder>();
            if (insulationThickness > 0.001)
            {
                // Uniform scale about the origin that pushes the outline's half-width OuterWidth/2
                // out by 1.2 times the insulation thickness: with OuterWidth 88 and thickness 10,
                // (44 + 12) / 44 ≈ 1.273. Every point scales by the same factor, so the shell's
                // thickness varies; the bottom point at z = -34 moves only to about -43.3.
                double temp = (OuterWidth * 0.5 + insulationThickness*1.2)/(OuterWidth*0.5);

                // Only the five outer curves are used, without the straight segments and the bore
                // arc. The chain's ends therefore lie at y = ±(OuterWidth + 3*FlangeWidth +
                // 6*RibRadius)/8 times the factor, which is ±40.25 unscaled.
                ElementHolder[] arcElements3 = new ElementHolder[5];
                arcElements3[0] = create_concave_arc1(temp);
                arcElements3[1] = create_convex_arc1(temp);
                arcElements3[2] = create_bsplinecurve(temp);
                arcElements3[3] = create_convex_arc2(temp);
                arcElements3[4] = create_concave_arc2(temp);

                BMApplication bmAPP = new BMApplication();
                // The sweep path covers the full componentLength (2*NeckHeight + WallThickness),
                // so one solid spans both plates and the gap.
                ElementHolder line_temp = bmAPP.CreateLineElement(DPoint3d.Zero, DPoint3d.FromXYZ(2 * NeckHeight+WallThickness, 0, 0));
                ElementHolder complex_element_temp = bmAPP.CreateComplexShapeElement(arcElements3);
                ElementHolder sweep_shape_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(complex_element_temp, line_temp);

                // The same five curves, unscaled. Subtracting this sweep from the scaled one
                // leaves only the shell outside the plate outline.
                ElementHolder[] arcElements4 = new ElementHolder[5];
                arcElements4[0] = create_concave_arc1(1);
                arcElements4[1] = create_convex_arc1(1);
                arcElements4[2] = create_bsplinecurve(1);
                arcElements4[3] = create_convex_arc2(1);
                arcElements4[4] = create_concave_arc2(1);
                ElementHolder complex_element_temp2 = bmAPP.CreateComplexShapeElement(arcElements4);
                ElementHolder sweep_shape_2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(complex_element_temp2, line_temp);
                ElementHolder prt_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(sweep_shape_1, sweep_shape_2);

                // Boss insulation tubes: outer size CylinderRadius + 2*insulationThickness minus
                // inner CylinderRadius, matching the bosses' positions and length. prt2 and prt3
                // sit at the far end (x 55 back to 45); prt4 and prt5 sit at the near end (x 0 to
                // -10).
                SolidCylinder prt2_cylinder1 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder prt2_cylinder2 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> prt2_cylinder1_list = prt2_cylinder1.Create3DElements();
                List<ElementHolder> prt2_cylinder2_list = prt2_cylinder2.Create3DElements();
                ElementHolder prt2_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt2_cylinder1_list[0], prt2_cylinder2_list[0]);

                SolidCylinder prt3_cylinder1 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder prt3_cylinder2 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(OverallHeight + NeckHeight + WallThickness, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> prt3_cylinder1_list = prt3_cylinder1.Create3DElements();
                List<ElementHolder> prt3_cylinder2_list = prt3_cylinder2.Create3DElements();
                ElementHolder prt3_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt3_cylinder1_list[0], prt3_cylinder2_list[0]);

                SolidCylinder prt4_cylinder1 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(0, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder prt4_cylinder2 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(0, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> prt4_cylinder1_list = prt4_cylinder1.Create3DElements();
                List<ElementHolder> prt4_cylinder2_list = prt4_cylinder2.Create3DElements();
                ElementHolder prt4_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt4_cylinder1_list[0], prt4_cylinder2_list[0]);

                SolidCylinder prt5_cylinder1 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(0, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder prt5_cylinder2 = new SolidCylinder(CylinderRadius, CylinderRadius, OverallHeight - NeckHeight, 0, DPoint3d.FromXYZ(0, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> prt5_cylinder1_list = prt5_cylinder1.Create3DElements();
                List<ElementHolder> prt5_cylinder2_list = prt5_cylinder2.Create3DElements();
                ElementHolder prt5_1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(prt5_cylinder1_list[0], prt5_cylinder2_list[0]);


                eh.Add(prt_1);
                eh.Add(prt2_1);
                eh.Add(prt3_1);
                eh.Add(prt4_1);
                eh.Add(prt5_1);
                // The five parts stay in eh individually. Only a clone of their union is rotated
                // 180 degrees about Y, which reverses both X and Z, with (componentLength, 0, 0)
                // passed as the placement point, and then appended.
                ElementHolder final_shape = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(eh.ToArray());
                prt_temp.Add(final_shape.Clone());
                prt_temp = bmAPP.TranslateElement(prt_temp, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Angle.FromDegrees(180)), DPoint3d.FromXYZ(2 * NeckHeight+WallThickness, 0, 0));
                eh.AddRange(prt_temp);
            }
            return eh;
        }

        /// <summary>
        /// Splits the length evenly between the main and run ends: componentLength 45 gives 22.5
        /// each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {
            //Port initialization.
            // Length to end of fitting.
            _mainLength = length / 2;
            _runLength = length / 2;
            // Run direction is always parallel to the Main direction so we do not need to set an angle for the run direction.
            _angle.Degrees = 0;
            // The angle that the run port sticks out from the main axis. In the case of a Straight this should always be 0 as the
            // run port is always on the same axis as the Main run.
            _angleDir.Degrees = 0;
            // The rotation about the main run axis that the port is offset. For our fitting this should always be 0.
            _portOffset = 0;

            // Called last so the lengths and angles assigned above are in place when it runs.
            this.portsinitialization();
        }

        /// <summary>
        /// Draws one line from the main port's location along +X for componentLength and tags it as
        /// a centre line. It depends on Setup having set componentLength and the ports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            //Center Line
            List<ElementHolder> elems_comp = new List<ElementHolder>();
            Port p1 = mainPort;
            Port p2 = runPort;
            List<ElementHolder> centerline_elems = new List<ElementHolder>();
            // Only the main port's position is used; the end point is offset along X alone,
            // matching the +X layout of the solids.
            DPoint3d endPoint = DPoint3d.FromXYZ(p1.LocationInMM.X + componentLength, p1.LocationInMM.Y, p1.LocationInMM.Z);
            DPoint3d startPoint = DPoint3d.FromXYZ(p1.LocationInMM.X, p1.LocationInMM.Y, p1.LocationInMM.Z);
            centerline_elems.Add(_app.CreateLineElement(startPoint, endPoint));
            foreach (ElementHolder elem in centerline_elems)
            {
                if (elem != null)
                {
                    elem.SetGraphicsType(BMdGraphicsType.CenterLine);
                }
            }
            elems_comp.AddRange(centerline_elems);
            return elems_comp;
        }

        /// <summary>
        /// First edge of the outline, at z = -WallThickness/2, from the bore radius out to y =
        /// (OuterWidth + 3*FlangeWidth + 6*RibRadius)/8. For LENGTH 100 that is 19.5 to 40.25,
        /// where create_concave_arc1 starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_line_segment1()
        {
            line_segment1[0] = new DPoint3d(0, HalfBore, -WallThickness*0.5);             
            line_segment1[1] = new DPoint3d(0, (OuterWidth + 3 * FlangeWidth + 6 * RibRadius) / 8, -WallThickness * 0.5);
            ElementHolder lineElement  = BM_APP.CreateLineElement(line_segment1[0], line_segment1[1]);
            return lineElement;
        }

        /// <summary>
        /// Every arc helper passes element [1] first, [0] second and [2] third; create_semicircle
        /// puts the origin second, so [0] is the centre. Here the arc runs from (y 40.25, z -2.5)
        /// to (42.75, -10.5). The centre y gives equal distances: 256 / (2 * 10) + 166 / 4 = 12.8 +
        /// 41.5 = 54.3, so the radius is 14.05 to both ends. Every coordinate is multiplied by aa.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_concave_arc1(double aa)
        {
            //仅在insulation Layer中调用aa
            concave_arc1[0] = new DPoint3d(0, ((RibRadius - FlangeDepth+WallThickness) * (RibRadius - FlangeDepth+WallThickness)/ (2 * (OuterWidth - FlangeWidth - 2 * RibRadius)) + (OuterWidth + FlangeWidth + 2 * RibRadius) / 4)*aa,  -WallThickness*0.5*aa);
            concave_arc1[1] = new DPoint3d(0, (OuterWidth + 3 * FlangeWidth + 6 * RibRadius) / 8 * aa,  -WallThickness*0.5 * aa);
            concave_arc1[2] = new DPoint3d(0, (3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * aa, (RibRadius - FlangeDepth) / 2 * aa);
            ElementHolder arcElement = BM_APP.CreateArcElement(concave_arc1[1], concave_arc1[0], concave_arc1[2]);

            return arcElement;
        }

        /// <summary>
        /// The centre sits at (FlangeWidth/2, -FlangeDepth/2), the boss axis, i.e. (30, -15). The
        /// arc runs from (42.75, -10.5), where the concave arc ends, to (42.75, -19.5), symmetric
        /// about z = -15, with a radius of about 13.52.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_convex_arc1(double bb)
        {
            convex_arc1[0] = new DPoint3d(0, FlangeWidth * 0.5 * bb, -FlangeDepth * 0.5 * bb);             
            convex_arc1[1] = new DPoint3d(0, (3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * bb, (RibRadius - FlangeDepth) / 2 * bb);           
            convex_arc1[2] = new DPoint3d(0, (3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * bb,  -(RibRadius + FlangeDepth) / 2 * bb);
            ElementHolder arcElement = BM_APP.CreateArcElement(convex_arc1[1], convex_arc1[0], convex_arc1[2]);

            return arcElement;
        }

        /// <summary>
        /// Lower edge as an interpolated B-spline through seven fit points mirrored about y = 0. It
        /// runs from (42.75, -19.5), the end of create_convex_arc1, through (0, -InnerWidth/2) =
        /// (0, -34), to (-42.75, -19.5), the start of create_convex_arc2. The curve is built
        /// through the MicroStation COM interface and converted back to an ElementHolder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_bsplinecurve(double cc)
        {
            //呈现上下对称
            ptArr[0] = new DPoint3d(0 * UorPerMas, (3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * cc * UorPerMas,  -(RibRadius + FlangeDepth) / 2 * cc * UorPerMas);
            // Intermediate fit points: y at 39/48 and 4/8 of the end point's y, with z deepened by
            // 1.05. For the example values they are (34.73, -25.55) and (21.38, -30.63).
            ptArr[1] = new DPoint3d(0 * UorPerMas, (3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * cc * 39 / 48 * UorPerMas, -(InnerWidth + 2 * (FlangeDepth+RibRadius)) / 6 * 1.05 * cc * UorPerMas);
            ptArr[2] = new DPoint3d(0 * UorPerMas, (3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * 4 / 8 * cc * UorPerMas, -(2 * InnerWidth + FlangeDepth + RibRadius) / 6 * 1.05 * cc * UorPerMas);
            ptArr[3] = new DPoint3d(0 * UorPerMas, 0 * UorPerMas, -InnerWidth * 0.5 * cc * UorPerMas);
            ptArr[4] = new DPoint3d(0 * UorPerMas, -(3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * 4 / 8 * cc * UorPerMas, -(2 * InnerWidth + FlangeDepth + RibRadius) / 6 * 1.05 * cc * UorPerMas);
            ptArr[5] = new DPoint3d(0 * UorPerMas, -(3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * 39 / 48 * cc * UorPerMas, -(InnerWidth + 2 * (FlangeDepth+RibRadius)) / 6 * 1.05 * cc * UorPerMas);
            ptArr[6] = new DPoint3d(0 * UorPerMas, -(3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * cc * UorPerMas, -(RibRadius + FlangeDepth) / 2 * cc * UorPerMas);
            


            // ceDpoint_v8Point divides each coordinate by UorPerMaster, undoing the multiplication
            // above.
            global::Bentley.Interop.MicroStationDGN.Point3d[] pPoints = new global::Bentley.Interop.MicroStationDGN.Point3d[7];
            pPoints[0] = ceDpoint_v8Point(ptArr[0]);
            pPoints[1] = ceDpoint_v8Point(ptArr[1]);
            pPoints[2] = ceDpoint_v8Point(ptArr[2]);
            pPoints[3] = ceDpoint_v8Point(ptArr[3]);
            pPoints[4] = ceDpoint_v8Point(ptArr[4]);
            pPoints[5] = ceDpoint_v8Point(ptArr[5]);
            pPoints[6] = ceDpoint_v8Point(ptArr[6]);


            global::Bentley.Interop.MicroStationDGN.Application oApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            global::Bentley.Interop.MicroStationDGN.InterpolationCurve oICurve;
            oICurve = new global::Bentley.Interop.MicroStationDGN.InterpolationCurveClass();

            oICurve.SetFitPoints(ref pPoints);

            global::Bentley.Interop.MicroStationDGN.BsplineCurveElement oCurveElem;
            oCurveElem = oApp.CreateBsplineCurveElement2(null, oICurve);

            return MELSANOR_ZYJC_CLR.PublicMethod.convertToElementHolder(oCurveElem);
        }


        /// <summary>
        /// Converts a DPoint3d to a COM Point3d by dividing each coordinate by the active model's
        /// UorPerMaster. A point already multiplied by UorPerMas comes back to its unscaled values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::Bentley.Interop.MicroStationDGN.Point3d ceDpoint_v8Point( DPoint3d dpoint3d)
        {
            double m_UorPerM = Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;
            Bentley.Interop.MicroStationDGN.Application oApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            global::Bentley.Interop.MicroStationDGN.Point3d point3D = oApp.Point3dFromXYZ(dpoint3d.X / m_UorPerM, dpoint3d.Y / m_UorPerM, dpoint3d.Z / m_UorPerM);
            return point3D;
        }

        /// <summary>
        /// Mirror of create_convex_arc1 in y, with start and end swapped so the outline keeps
        /// running the same way. It goes from (-42.75, -19.5), where the spline ends, to (-42.75,
        /// -10.5), about the centre (-30, -15).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_convex_arc2(double dd)
        {
            convex_arc2[0] = new DPoint3d(0, -FlangeWidth * 0.5 * dd, -FlangeDepth * 0.5 * dd);             
            convex_arc2[1] = new DPoint3d(0, -(3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * dd, -(RibRadius + FlangeDepth) / 2 * dd);          
            convex_arc2[2] = new DPoint3d(0, -(3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * dd, (RibRadius - FlangeDepth) / 2 * dd);          
            ElementHolder arcElement = BM_APP.CreateArcElement(convex_arc2[1], convex_arc2[0], convex_arc2[2]);

            return arcElement;
        }

        /// <summary>
        /// Mirror of create_concave_arc1: centre y = -54.3, running from (-42.75, -10.5) to
        /// (-40.25, -2.5) for the example values. The ends are in reverse order so the loop
        /// continues.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_concave_arc2(double ee)
        {
            concave_arc2[0] = new DPoint3d(0, (-((RibRadius - FlangeDepth + WallThickness) * (RibRadius - FlangeDepth + WallThickness)) / (2 * (OuterWidth - FlangeWidth - 2 * RibRadius)) - (OuterWidth + FlangeWidth + 2 * RibRadius) / 4)*ee, -WallThickness * 0.5 * ee);
            concave_arc2[1] = new DPoint3d(0, -(3 * OuterWidth + FlangeWidth + 2 * RibRadius) / 8 * ee, (RibRadius - FlangeDepth) / 2 * ee);
            concave_arc2[2] = new DPoint3d(0, -(OuterWidth + 3 * FlangeWidth + 6 * RibRadius) / 8 * ee, -WallThickness*0.5*ee);
            ElementHolder arcElement = BM_APP.CreateArcElement(concave_arc2[1], concave_arc2[0], concave_arc2[2]);

            return arcElement;
        }

        /// <summary>
        /// Runs from y = -40.25, the end of create_concave_arc2, back in to the bore at -HalfBore
        /// (-19.5), at z = -WallThickness/2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_line_segment2()
        {           
            line_segment2[0] = new DPoint3d(0, -(OuterWidth + 3 * FlangeWidth + 6 * RibRadius) / 8, -WallThickness * 0.5);
            line_segment2[1] = new DPoint3d(0, -HalfBore, -WallThickness*0.5);            
            ElementHolder lineElement = BM_APP.CreateLineElement(line_segment2[0], line_segment2[1]);
            return lineElement;
        }

        /// <summary>
        /// Closes the outline across the bore: an arc about the origin from (-HalfBore,
        /// -WallThickness/2) to (HalfBore, -WallThickness/2), ending where create_line_segment1
        /// starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_semicircle()
        {
            semicircle[0] = DPoint3d.Zero;
            semicircle[1] = new DPoint3d(0, -HalfBore, -WallThickness * 0.5);
            semicircle[2] = new DPoint3d(0, HalfBore, -WallThickness * 0.5);           
            ElementHolder arcElement = BM_APP.CreateArcElement(semicircle[1], semicircle[0], semicircle[2]);

            return arcElement;
        }

        /// <summary>
        /// Chains the eight curves so each starts where the previous one ends, forming a closed
        /// loop in the x = 0 plane; moving any helper's end point breaks the chain. The loop is
        /// swept along +X by NeckHeight. Two 2*RibRadius holes are then cut through it on the boss
        /// axes at (±FlangeWidth/2, -FlangeDepth/2).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementHolder create_flange_shape()
        {
            
            ElementHolder[] arcElements = new ElementHolder[8];
            arcElements[0] = create_line_segment1();
            arcElements[1] = create_concave_arc1(1);
            arcElements[2] = create_convex_arc1(1);
            arcElements[3] = create_bsplinecurve(1);
            arcElements[4] = create_convex_arc2(1);
            arcElements[5] = create_concave_arc2(1);
            arcElements[6] = create_line_segment2();
            arcElements[7] = create_semicircle();


            BMApplication bmAPP = new BMApplication();
            ElementHolder line_temp = bmAPP.CreateLineElement(DPoint3d.Zero, DPoint3d.FromXYZ(NeckHeight, 0, 0));
            
            ElementHolder complex_element_temp = bmAPP.CreateComplexShapeElement(arcElements);
            
            ElementHolder sweep_shape = MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(complex_element_temp, line_temp);
            
            // Each hole solid spans exactly NeckHeight along +X from x 0, matching the plate's
            // thickness. The second subtract works on the result of the first.
            SolidCylinder temp_cylinder1 = new SolidCylinder(2 * RibRadius, 2 * RibRadius, NeckHeight, 0, DPoint3d.FromXYZ(0, FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> cylinder1 = temp_cylinder1.Create3DElements();
            
            ElementHolder temp_final_element1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(sweep_shape, cylinder1[0]);
            SolidCylinder temp_cylinder2 = new SolidCylinder(2 * RibRadius, 2 * RibRadius, NeckHeight, 0, DPoint3d.FromXYZ(0, -FlangeWidth * 0.5, -FlangeDepth * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> cylinder2 = temp_cylinder2.Create3DElements();
          
            ElementHolder temp_final_element2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(temp_final_element1, cylinder2[0]);


            return temp_final_element2;
        }

        /// <summary>
        /// Regular numSides-gon with side length, where circumradius = length / (2
        /// sin(pi/numSides)); for a hexagon this equals the side, so SideOffset 10.35 gives 10.35.
        /// The polygon gets height as the third cylindrical coordinate and is swept along a line of
        /// that length. The result is placed along +Z at the origin, then along direction at
        /// LocationInMM, and only the first element is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            BMApplication BM_APP = new BMApplication();
            List<ElementHolder> solid_element_list = new List<ElementHolder>();
            DPoint3d[] polygon = new DPoint3d[numSides];     
            double halfAngle = Math.PI / numSides;
            double circumradius = length / (2 * Math.Sin(halfAngle));
            double centralAngle = 2.0 * Math.PI / numSides;
            Angle vertexAngle;
            vertexAngle = new Angle();          
            vertexAngle.Radians = centralAngle / 2;            
            ElementHolder shape_temp, line_intersect;         
            for (int i = 0; i < numSides; i++)
            {
                // The angle is incremented before use, so the first vertex sits at 1.5 central
                // angles: for 6 sides the vertices fall at 90, 150, 210, 270, 330 and 390 degrees.
                vertexAngle.Radians += centralAngle;
                polygon[i] = Utils.FromCylindrical(circumradius,vertexAngle, height);
            }
            shape_temp = BM_APP.CreateShapeElement(polygon);           
            line_intersect = BM_APP.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);            
            solid_element_list.Add(MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(shape_temp, line_intersect));
            return BM_APP.TranslateElement(BM_APP.TranslateElement(solid_element_list, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero), direction, LocationInMM)[0];

        }
    }
}
