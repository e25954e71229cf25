/*
 * Builds the 3D solid model of a flanged inline component from three catalogue values (LENGTH,
 * OUTSIDE_DIAMETER and WALL_THICKNESS) and returns element holders with a center line and optional
 * insulation. Setup reads those values, derives every other dimension as a fixed ratio of
 * LENGTH*1.5, and initialises the ports, so it must run before any geometry method;
 * Create3DElements calls it first. Flange_surface draws a closed outline in the YZ plane,
 * Flange_body sweeps it along X and bores four bolt holes, and Create3DElements places two such
 * flanges a WallThickness apart with lugs, studs and a hub sleeve around them. Insulation_Layer
 * rebuilds the lugs, flanges and sleeve as hollow shells thickened by insulationThickness.
 * create_prism_solid and ceDpoint_v8Point are static helpers: one builds a hexagonal cutter, the
 * other converts points to the COM point type used for B-spline fitting.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.ECObjects.Schema;
using System;
using MELSANOR_ZYJC_CLR;
using Type = System.Type;

namespace JallaVex
{
    /// <summary>
    /// Flange component whose geometry is driven entirely by the public dimension fields filled in
    /// Setup; local X runs along the component, with the near flange at x = 0..NeckLength and the
    /// far flange ending at componentLength.
    /// </summary>
    internal class A_AFKB_Flange : Flanges
    {
        /// <summary>
        /// Setup assigns all of these from GetDoubleValueInMM results. The four bolt positions used
        /// throughout are (±Width/2, ±Height/2) in the YZ plane, and 2*CoreRadius is the size given
        /// to every bolt hole, bore and stud cylinder, so the studs match the holes.
        /// </summary>
        public double OutsideDiameter, HubDiameter, δ, HalfFlangeRadius, SealDiameter, TotalLength, BodyLength, NeckLength, Width, Height, FlangeDiameter, InnerFlangeDiameter, CoreRadius, WallThickness, PrismSize, PipeRadius, BendRadius, SmallLength, OffsetLength, TabLength, FlangeRadius, CoreDiameter;

        /// <summary>
        /// Units of resolution per master unit of the active model, read afresh on every access;
        /// Flange_surface multiplies fit-point coordinates by it and ceDpoint_v8Point divides by
        /// the same value, so the two cancel.
        /// </summary>
        private static double UorPerMas =>
            Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;

        /// <summary>
        /// Shared instance used for line creation and for the TranslateElement placements in
        /// Create3DElements, Flange_body and Insulation_Layer.
        /// </summary>
        private BMApplication BM_APP = new BMApplication();
        /// <summary>
        /// Raw LENGTH from the catalogue object; every proportional dimension in Setup is scaled
        /// from it.
        /// </summary>
        public double LENGTH;

        /// <summary>
        /// Assembles the component in a fixed order: near lugs with studs, their upper copies, near
        /// flange, far lugs and their copies, far flange, then the hub sleeve. The body list is
        /// appended to elements before the center line and insulation, so the final symbology call
        /// covers all of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            elements = new List<ElementHolder>();
            // Setup must precede all geometry, because it fills the dimension fields and the port
            // that Create_CenterLines reads.
            Setup();
            var lugSet1Copy = new List<ElementHolder>();
            var body = new List<ElementHolder>();
            var lugSet2Copy = new List<ElementHolder>();
            var farLugsCopy = new List<ElementHolder>();
            var farFlange = new List<ElementHolder>();
            var lugSet2 = new List<ElementHolder>();
            var lugSet1 = new List<ElementHolder>();
            // Near lug at the lower bolt position (y=+Width/2, z=-Height/2). It is a PipeRadius
            // cylinder that starts at the flange face (x=0) and runs along -X for
            // BodyLength-NeckLength. With LENGTH=100 that gives 46.5-31.5 = 15 in length and about
            // 20.66 in radius.
            var lugCylinder1 = new SolidCylinder(PipeRadius, PipeRadius,
                BodyLength - NeckLength, 0,
                DPoint3d.FromXYZ(0, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0)
            );
            var lugCylinder1_elements = lugCylinder1.Create3DElements();
            // Hexagonal cutter with side PrismSize (1.15*CoreRadius), placed at x=-PrismSize
            // facing -X; it is subtracted from the lug's outer end to leave a hexagonal recess.
            var socketPrism1 = create_prism_solid(PrismSize, PrismSize * 1.4, 6,
                DPoint3d.FromXYZ(-PrismSize, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0));
            // Cone narrowing to a point over SmallLength (0.12*BodyLength), starting at the recess
            // and pointing +X; it is cut after the prism, so the recess ends in a conical bottom.
            var socketCone1 = new SolidCylinder(
                2 * CoreRadius,
                0,
                SmallLength, 0,
                DPoint3d.FromXYZ(-PrismSize, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            var socketCone1_elements = socketCone1.Create3DElements();
            // Order matters: the prism is cut from the lug first, then the cone from that result;
            // each subtraction uses element [0] of the corresponding Create3DElements list.
            var socketedLug1 = PublicMethod.solid_subtract(lugCylinder1_elements[0], socketPrism1);
            var lug1 = PublicMethod.solid_subtract(socketedLug1, socketCone1_elements[0]);
            // Stud of bolt-hole size that starts at the near face and runs +X for OffsetLength =
            // 1.8*BodyLength. With LENGTH=100 and WallThickness 5 it spans x=0..83.7, passing both
            // flanges (which end at 68) and the far lug (which ends at 83).
            var stud1 = new SolidCylinder(
                2 * CoreRadius,
                2 * CoreRadius,
                OffsetLength, 0,
                DPoint3d.FromXYZ(0, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            // Pointed tip of length TabLength (0.2*BodyLength) that begins where the stud ends, at
            // x=OffsetLength.
            var studTip1 = new SolidCylinder(
                2 * CoreRadius,
                0,
                TabLength, 0,
                DPoint3d.FromXYZ(OffsetLength, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            // lugSet1 keeps lug, stud and tip as separate pieces for body; the same list is also
            // united below to make the upper copy.
            lugSet1.Add(lug1);
            lugSet1.AddRange(stud1.Create3DElements());
            lugSet1.AddRange(studTip1.Create3DElements());
            body.AddRange(lugSet1);
            // Second near lug, identical to the first but at y=-Width/2.
            var lugCylinder2 = new SolidCylinder(PipeRadius, PipeRadius,
                BodyLength - NeckLength, 0,
                DPoint3d.FromXYZ(0, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0));
            var lugCylinder2_elements = lugCylinder2.Create3DElements();
            var socketPrism2 = create_prism_solid(PrismSize, PrismSize * 1.4, 6,
                DPoint3d.FromXYZ(-PrismSize, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0));
            var socketCone2 = new SolidCylinder(
                2 * CoreRadius,
                0,
                SmallLength, 0,
                DPoint3d.FromXYZ(-PrismSize, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            var socketCone2_elements = socketCone2.Create3DElements();
            var socketedLug2 = PublicMethod.solid_subtract(lugCylinder2_elements[0], socketPrism2);
            var lug2 = PublicMethod.solid_subtract(socketedLug2, socketCone2_elements[0]);
            var stud2 = new SolidCylinder(
                2 * CoreRadius,
                2 * CoreRadius,
                OffsetLength, 0,
                DPoint3d.FromXYZ(0, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            var studTip2 = new SolidCylinder(
                2 * CoreRadius,
                0,
                TabLength, 0,
                DPoint3d.FromXYZ(OffsetLength, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            lugSet2.Add(lug2);
            lugSet2.AddRange(stud2.Create3DElements());
            lugSet2.AddRange(studTip2.Create3DElements());
            body.AddRange(lugSet2);
            // Each lug set is united into one solid and cloned, and the clone is repositioned with
            // offset point (0,0,Height), which is the distance from the lower holes at z=-Height/2
            // to the upper holes at z=+Height/2 bored in Flange_body. The originals stay in body
            // as separate pieces.
            var lugSet1Solid = PublicMethod.solid_unite(lugSet1.ToArray());
            lugSet1Copy.Add(lugSet1Solid.Clone());
            lugSet1Copy = BM_APP.TranslateElement(lugSet1Copy, DVector3d.FromXYZ(1, 0, 0),
                DPoint3d.FromXYZ(0, 0, Height));
            body.AddRange(lugSet1Copy);
            var lugSet2Solid = PublicMethod.solid_unite(lugSet2.ToArray());
            lugSet2Copy.Add(lugSet2Solid.Clone());
            lugSet2Copy = BM_APP.TranslateElement(lugSet2Copy, DVector3d.FromXYZ(1, 0, 0),
                DPoint3d.FromXYZ(0, 0, Height));
            body.AddRange(lugSet2Copy);
            // Near flange, occupying x=0..NeckLength.
            body.Add(Flange_body());
            // Far lug: it starts at x=BodyLength+NeckLength+WallThickness and runs -X for
            // BodyLength-NeckLength, so its near end is exactly 2*NeckLength+WallThickness, the
            // outer face of the far flange. Instead of the hex-and-cone cut, it is bored through
            // by a cylinder of stud size and the same length.
            var farLugCylinder1 = new SolidCylinder(PipeRadius, PipeRadius,
                BodyLength - NeckLength, 0,
                DPoint3d.FromXYZ(BodyLength + NeckLength + WallThickness, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0)
            );
            var farLugCylinder1_elements = farLugCylinder1.Create3DElements();
            var farBoreCylinder1 = new SolidCylinder(2 * CoreRadius, 2 * CoreRadius,
                BodyLength - NeckLength, 0,
                DPoint3d.FromXYZ(BodyLength + NeckLength + WallThickness, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0)
            );
            var farBoreCylinder1_elements = farBoreCylinder1.Create3DElements();
            var farLug1 = PublicMethod.solid_subtract(farLugCylinder1_elements[0], farBoreCylinder1_elements[0]);
            body.Add(farLug1);
            var farLugCylinder2 = new SolidCylinder(PipeRadius, PipeRadius,
                BodyLength - NeckLength, 0,
                DPoint3d.FromXYZ(BodyLength + NeckLength + WallThickness, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0)
            );
            var farLugCylinder2_elements = farLugCylinder2.Create3DElements();
            var farBoreCylinder2 = new SolidCylinder(
                2 * CoreRadius, 2 * CoreRadius,
                BodyLength - NeckLength, 0,
                DPoint3d.FromXYZ(BodyLength + NeckLength + WallThickness, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(-1, 0, 0)
            );
            var farBoreCylinder2_elements = farBoreCylinder2.Create3DElements();
            var farLug2 = PublicMethod.solid_subtract(farLugCylinder2_elements[0], farBoreCylinder2_elements[0]);
            body.Add(farLug2);
            // The two far lugs are united, cloned, and given an upper copy at the same Height
            // offset used for the near lugs.
            var farLugs = PublicMethod.solid_unite(farLug1, farLug2);
            farLugsCopy.Add(farLugs.Clone());
            farLugsCopy = BM_APP.TranslateElement(farLugsCopy, DVector3d.FromXYZ(1, 0, 0),
                DPoint3d.FromXYZ(0, 0, Height));
            body.AddRange(farLugsCopy);
            // A second flange body is built from scratch and shifted NeckLength+WallThickness
            // along X. This leaves a WallThickness gap between the flanges, and the far flange
            // ends at componentLength.
            farFlange.Add(Flange_body());
            farFlange = BM_APP.TranslateElement(farFlange, DVector3d.FromXYZ(1, 0, 0),
                DPoint3d.FromXYZ(NeckLength + WallThickness, 0, 0));
            body.AddRange(farFlange);
            // Hub sleeve of HubDiameter on the near side, ending at x=0, with length
            // 0.49*(TotalLength-2*NeckLength). With LENGTH=100: 0.49*37 ≈ 18.13, so it spans
            // x=-18.13..0.
            var sleeve = new SolidCylinder(
                HubDiameter, HubDiameter, (TotalLength - 2 * NeckLength) * 0.49, 0,
                DPoint3d.FromXYZ(-(TotalLength - 2 * NeckLength) * 0.49, 0, 0),
                DVector3d.FromXYZ(1, 0, 0)
            );
            // Taper 0.1*(TotalLength-2*NeckLength) long, set just beyond the sleeve
            // (x≈-21.83..-18.13 for LENGTH=100), widening from 0.9*HubDiameter to HubDiameter
            // where it meets the sleeve.
            var sleeveTaper = new SolidCylinder(
                HubDiameter * 0.9, HubDiameter, (TotalLength - 2 * NeckLength) * 0.1, 0,
                DPoint3d.FromXYZ(-(TotalLength - 2 * NeckLength) * 0.59, 0, 0),
                DVector3d.FromXYZ(1, 0, 0)
            );
            body.AddRange(sleeve.Create3DElements());
            body.AddRange(sleeveTaper.Create3DElements());
            elements.AddRange(body);
            elements.AddRange(Create_CenterLines());
            // Insulation shells are retagged after creation so they draw as insulation; the list
            // is empty when insulationThickness is at most 0.001.
            var insulation = Insulation_Layer();
            foreach (var item in insulation)
                item.SetGraphicsType(BMdGraphicsType.Insulation, false);
            elements.AddRange(insulation);
            // Symbology is applied once over body, center line and insulation together, so this
            // has to stay the last step before returning.
            BaseGeometry.SetSymbologyForElementTypes(elements,
                0, -1, 0, _bmECObject);
            return elements;
        }

        /// <summary>
        /// Reads three catalogue values and derives each dimension as LENGTH*1.5 times a fixed
        /// ratio. For LENGTH=100: BodyLength 46.5, NeckLength 31.5, Width 94.5, Height 40.5,
        /// FlangeDiameter 127.5, InnerFlangeDiameter 100.5, CoreRadius 5.25, HubDiameter 46.5.
        /// Ports are set at the end from componentLength, so they depend on WallThickness too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            base.Setup();
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            OutsideDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            HubDiameter = LENGTH * 0.31 * 1.5;
            δ = LENGTH * 0.05 * 1.5;
            FlangeRadius = LENGTH * 0.35 * 1.5;
            SealDiameter = LENGTH * 0.42 * 1.5;
            // TotalLength is LENGTH itself, without the 1.5 factor that every other proportional
            // value carries; for LENGTH=100 the hub-sleeve length base TotalLength-2*NeckLength is
            // 100-63 = 37.
            TotalLength = LENGTH;
            BodyLength = LENGTH * 0.31 * 1.5;
            NeckLength = LENGTH * 0.21 * 1.5;
            Width = LENGTH * 0.63 * 1.5;
            Height = LENGTH * 0.27 * 1.5;
            FlangeDiameter = LENGTH * 0.85 * 1.5;
            InnerFlangeDiameter = LENGTH * 0.67 * 1.5;
            CoreDiameter = LENGTH * 0.07 * 1.5;
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            HalfFlangeRadius = FlangeRadius * 0.5;  
            CoreRadius = CoreDiameter * 0.5;
            // 95% of the gap from a bolt centre to the FlangeDiameter/2 edge, plus CoreRadius. For
            // LENGTH=100: ((127.5-94.5)*0.5 + 5.25)*0.95 = 21.75*0.95 ≈ 20.66.
            PipeRadius = ((FlangeDiameter - Width) * 0.5 + CoreRadius) * 0.95;
            // For LENGTH=100 these give PrismSize ≈ 6.04, SmallLength ≈ 5.58, OffsetLength = 83.7
            // and TabLength = 9.3.
            PrismSize = CoreRadius * 1.15;
            SmallLength = 0.12 * BodyLength;
            OffsetLength = 1.8 * BodyLength;
            TabLength = 0.2 * BodyLength;
            // Spans both flanges and the gap between them, e.g. 2*31.5 + 5 = 68 when WallThickness
            // is 5; both the port setup and the center line use it.
            componentLength = (NeckLength * 2)+WallThickness;

            portInitializationSetup(componentLength);
        }

        /// <summary>
        /// Draws one closed flange outline in the x=0 plane and returns it as a complex shape; aa
        /// scales most coordinates so insulation can sweep an enlarged outline. The boundary runs:
        /// slot-top line at z=+WallThickness/2, arc, upper-left boss arc, top B-spline, upper-right
        /// boss, right-side arc, lower-right boss, bottom B-spline, lower-left boss, arc, and
        /// slot-bottom line at z=-WallThickness/2. Only when aa == 1 are two arcs about the origin
        /// appended, which is why the array grows to 13.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementHolder Flange_surface(double aa)
        {
            var app = new BMApplication();
            var arr = new ElementHolder[11];
            // An exact floating comparison: Flange_body and Insulation_Layer pass the literal 1
            // for the bare flange, and Insulation_Layer passes a factor b above 1 for the enlarged
            // outline.
            if (aa == 1)
            {
                arr = new ElementHolder[13];
            }
            var arr1 = new DPoint3d[3];
            var arr2 = new DPoint3d[3];
            var arr3 = new Point3d[7];
            var arr4 = new DPoint3d[3];
            var arr5 = new DPoint3d[3];
            var arr6 = new DPoint3d[3];
            var arr7 = new Point3d[7];
            var arr8 = new DPoint3d[3];
            var arr9 = new DPoint3d[3];
            var arr10 = new DPoint3d[2];
            var arr11 = new DPoint3d[3];
            var arr12 = new DPoint3d[3];
            var arr13 = new DPoint3d[2];
            // Two y extents recur below. (FlangeDiameter+3*Width+6*CoreRadius)/8 is where the slot
            // meets the outer edge (55.31 for LENGTH=100). (3*FlangeDiameter+Width+2*CoreRadius)/8
            // is the outermost y of the bosses (60.94).
            arr10[0] = new DPoint3d(0, -HalfFlangeRadius, (WallThickness * 0.5));
            // Only the outer end's y is scaled by aa; its z and the inner end at -HalfFlangeRadius
            // are not, so the slot keeps height WallThickness at any aa.
            arr10[1] = new DPoint3d(0, -(FlangeDiameter + 3 * Width + 6 * CoreRadius) / 8 * aa, (WallThickness * 0.5));
            var eh2 = app.CreateLineElement(arr10[0], arr10[1]);
            // arr1[0] is passed as the middle argument of CreateArcElement, the slot that receives
            // the bolt centre (-Width/2, Height/2) in eh4, so it acts as the arc centre while
            // arr1[1] and arr1[2] are the ends.
            arr1[0] = new DPoint3d(0, (-(CoreRadius - Height + WallThickness) * (CoreRadius - Height + WallThickness) /
                                       (2 * (FlangeDiameter - Width - 2 * CoreRadius)) -
                                       (FlangeDiameter + Width + 2 * CoreRadius) / 4) * aa,
                (WallThickness * 0.5) * aa);
            arr1[1] = new DPoint3d(0, -(FlangeDiameter + 3 * Width + 6 * CoreRadius) / 8 * aa,
                (WallThickness * 0.5));
            arr1[2] = new DPoint3d(0, -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (Height - CoreRadius) / 2 * aa);
            var eh3 = app.CreateArcElement(arr1[1], arr1[0], arr1[2]);
            // Boss arc around the upper-left bolt centre, at the outermost y, from
            // z=(Height-CoreRadius)/2 to (CoreRadius+Height)/2: 17.63 to 22.88 around a centre at
            // z=20.25 for LENGTH=100.
            arr2[0] = new DPoint3d(0, -(Width * 0.5) * aa, (Height * 0.5) * aa);
            arr2[1] = new DPoint3d(0, -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (Height - CoreRadius) / 2 * aa);
            arr2[2] = new DPoint3d(0, -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (CoreRadius + Height) / 2 * aa);
            var eh4 = app.CreateArcElement(arr2[1], arr2[0], arr2[2]);
            // Seven fit points for the top curve, symmetric in y. They rise from the boss ends at
            // z=(CoreRadius+Height)/2 to a crest of InnerFlangeDiameter/2 at y=0 (50.25 for
            // LENGTH=100). The intermediate points sit at 39/48 and 4/8 of the outer y, with
            // heights raised by 1.05. The left operand is already a double, so 39/48 evaluates to
            // 0.8125 rather than integer 0.
            arr3[0] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 *
                aa * UorPerMas,
                (CoreRadius + Height) / 2 * aa * UorPerMas));
            arr3[1] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 *
                aa * 39 / 48 * UorPerMas,
                (InnerFlangeDiameter + 2 * (Height + CoreRadius)) / 6 * 1.05 * aa *
                UorPerMas));
            arr3[2] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 *
                aa * 4 / 8 * UorPerMas,
                (2 * InnerFlangeDiameter + Height + CoreRadius) / 6 * 1.05 * aa * UorPerMas));
            arr3[3] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                0 * UorPerMas,
                InnerFlangeDiameter * 0.5 * aa * UorPerMas));
            arr3[4] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 *
                aa * 4 / 8 * UorPerMas,
                (2 * InnerFlangeDiameter + Height + CoreRadius) / 6 * 1.05 * aa * UorPerMas));
            arr3[5] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa *
                39 / 48 * UorPerMas,
                (InnerFlangeDiameter + 2 * (Height + CoreRadius)) / 6 * 1.05 * aa * UorPerMas));
            arr3[6] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa *
                UorPerMas,
                (CoreRadius + Height) / 2 * aa * UorPerMas));
            // SetFitPoints takes Point3d values, so the curve goes through the COM
            // InterpolationCurve and CreateBsplineCurveElement2 and is then wrapped as an
            // ElementHolder to sit among the .NET lines and arcs.
            var app3 = Utilities.ComApp;
            InterpolationCurve itc =
                new InterpolationCurveClass();
            itc.SetFitPoints(ref arr3);
            var cvel = app3.CreateBsplineCurveElement2(null, itc);
            var eh5 = PublicMethod.convertToElementHolder(cvel);
            // Upper-right boss arc, the mirror of eh4 about y=0.
            arr4[0] = new DPoint3d(0, (Width * 0.5) * aa, (Height * 0.5) * aa);
            arr4[1] = new DPoint3d(0, (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (CoreRadius + Height) / 2 * aa);
            arr4[2] = new DPoint3d(0, (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (Height - CoreRadius) / 2 * aa);
            var eh6 = app.CreateArcElement(arr4[1], arr4[0], arr4[2]);
            // Right-side arc between the two right bosses, centred on z=0 at the mirrored y of the
            // left-side centre formula. With no slot on this side, one arc runs from
            // (Height-CoreRadius)/2 down to (CoreRadius-Height)/2.
            arr5[0] = new DPoint3d(0, ((CoreRadius - Height + WallThickness) * (CoreRadius - Height + WallThickness) /
                                       (2 * (FlangeDiameter - Width - 2 * CoreRadius)) +
                                       (FlangeDiameter + Width + 2 * CoreRadius) / 4) * aa, 0);
            arr5[1] = new DPoint3d(0, (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (Height - CoreRadius) / 2 * aa);
            arr5[2] = new DPoint3d(0, (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (CoreRadius - Height) / 2 * aa);
            var eh7 = app.CreateArcElement(arr5[1], arr5[0], arr5[2]);
            arr6[0] = new DPoint3d(0, (Width * 0.5) * aa,
                (-Height * 0.5) * aa);
            arr6[1] = new DPoint3d(0, (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (CoreRadius - Height) / 2 * aa);
            arr6[2] = new DPoint3d(0, (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                -(CoreRadius + Height) / 2 * aa);
            var eh8 = app.CreateArcElement(arr6[1], arr6[0], arr6[2]);
            // Bottom curve fit points: the top curve's points with z negated, listed from +y to -y
            // so the boundary keeps running in one direction.
            arr7[0] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 *
                aa * UorPerMas,
                -(CoreRadius + Height) / 2 * aa * UorPerMas));
            arr7[1] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 *
                aa * 39 / 48 * UorPerMas,
                -(InnerFlangeDiameter + 2 * (Height + CoreRadius)) / 6 * 1.05 * aa *
                UorPerMas));
            arr7[2] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                (3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 *
                aa * 4 / 8 * UorPerMas,
                -(2 * InnerFlangeDiameter + Height + CoreRadius) / 6 * 1.05 * aa * UorPerMas));
            arr7[3] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                0 * UorPerMas,
                -InnerFlangeDiameter * 0.5 * aa * UorPerMas));
            arr7[4] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * 4 / 8 *
                aa * UorPerMas,
                -(2 * InnerFlangeDiameter + Height + CoreRadius) / 6 * 1.05 * aa * UorPerMas));
            arr7[5] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * 39 / 48 *
                aa * UorPerMas,
                -(InnerFlangeDiameter + 2 * (Height + CoreRadius)) / 6 * 1.05 * aa * UorPerMas));
            arr7[6] = ceDpoint_v8Point(new DPoint3d(
                0 * UorPerMas,
                -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa * UorPerMas,
                -(CoreRadius + Height) / 2 * aa * UorPerMas));
            InterpolationCurve itc1 =
                new InterpolationCurveClass();
            itc1.SetFitPoints(ref arr7);
            var cvel1 = app3.CreateBsplineCurveElement2(null, itc1);
            var eh9 = PublicMethod.convertToElementHolder(cvel1);
            arr8[0] = new DPoint3d(0, -(Width * 0.5) * aa, -(Height * 0.5) * aa);
            arr8[1] = new DPoint3d(0, -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                -(CoreRadius + Height) / 2 * aa);
            arr8[2] = new DPoint3d(0, -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (CoreRadius - Height) / 2 * aa);
            var eh10 = app.CreateArcElement(arr8[1], arr8[0], arr8[2]);
            // Lower-left arc from the boss back to the slot bottom, centred at
            // z=-WallThickness/2*aa, mirroring eh3.
            arr9[0] = new DPoint3d(0, (-(CoreRadius - Height + WallThickness) * (CoreRadius - Height + WallThickness) /
                                       (2 * (FlangeDiameter - Width - 2 * CoreRadius)) -
                                       (FlangeDiameter + Width + 2 * CoreRadius) / 4) * aa,
                -WallThickness * 0.5 * aa);
            arr9[1] = new DPoint3d(0, -(3 * FlangeDiameter + Width + 2 * CoreRadius) / 8 * aa,
                (CoreRadius - Height) / 2 * aa);
            arr9[2] = new DPoint3d(0, -(FlangeDiameter + 3 * Width + 6 * CoreRadius) / 8 * aa,
                -WallThickness * 0.5);
            var eh11 = app.CreateArcElement(arr9[1], arr9[0], arr9[2]);
            arr13[0] = new DPoint3d(0, -(FlangeDiameter + 3 * Width + 6 * CoreRadius) / 8 * aa,
                -WallThickness * 0.5);
            arr13[1] = new DPoint3d(0, -HalfFlangeRadius, -WallThickness * 0.5);
            var eh14 = app.CreateLineElement(arr13[0], arr13[1]);
            // Array order is traversal order: each element ends where the next begins, from the
            // slot top around the outside to the slot bottom.
            arr[0] = eh2;
            arr[1] = eh3;
            arr[2] = eh4;
            arr[3] = eh5;
            arr[4] = eh6;
            arr[5] = eh7;
            arr[6] = eh8;
            arr[7] = eh9;
            arr[8] = eh10;
            arr[9] = eh11;
            arr[10] = eh14;
            // eh12 runs from the slot-bottom end around the origin to (0,HalfFlangeRadius,0), and
            // eh13 continues back to the slot-top end, closing the contour through an inner bore.
            // Slots 0–10 are reassigned with the same elements before the two arcs are appended.
            if (aa == 1)
            {
                arr11[0] = DPoint3d.Zero;
                arr11[1] = new DPoint3d(0, -HalfFlangeRadius, -WallThickness * 0.5);
                arr11[2] = new DPoint3d(0, HalfFlangeRadius, 0);
                var eh12 = app.CreateArcElement(arr11[1], arr11[0], arr11[2]);
                arr11[0] = DPoint3d.Zero;
                arr11[1] = new DPoint3d(0, HalfFlangeRadius, 0);
                arr11[2] = new DPoint3d(0, -HalfFlangeRadius, WallThickness * 0.5);
                var eh13 = app.CreateArcElement(arr11[1], arr11[0], arr11[2]);
                arr[0] = eh2;
                arr[1] = eh3;
                arr[2] = eh4;
                arr[3] = eh5;
                arr[4] = eh6;
                arr[5] = eh7;
                arr[6] = eh8;
                arr[7] = eh9;
                arr[8] = eh10;
                arr[9] = eh11;
                arr[10] = eh14;
                arr[11] = eh12;
                arr[12] = eh13;
            }
            // Joins the array, in order, into a single complex shape.
            var eh15 = app.CreateComplexShapeElement(arr, 2);
            return eh15;
        }

        /// <summary>
        /// Sweeps the aa=1 outline along +X for NeckLength, then subtracts four stud-size
        /// cylinders, NeckLength long, at (±Width/2, ±Height/2). Each subtraction works on the
        /// previous result, and the returned solid sits at x=0..NeckLength; Create3DElements moves
        /// a second copy for the far flange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementHolder Flange_body()
        {
            var el = BM_APP.CreateLineElement(
                DPoint3d.Zero,
                DPoint3d.FromXYZ(NeckLength, 0, 0));
            var eh = PublicMethod.solid_sweepbodywire(Flange_surface(1), el);
            var cy = new SolidCylinder(
                2 * CoreRadius, 2 * CoreRadius,
                NeckLength, 0,
                DPoint3d.FromXYZ(0, Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            var c1 = cy.Create3DElements();
            var eh2 = PublicMethod.solid_subtract(eh, c1[0]);
            var cy1 = new SolidCylinder(
                2 * CoreRadius, 2 * CoreRadius,
                NeckLength, 0,
                DPoint3d.FromXYZ(0, -Width * 0.5, -Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            var c2 = cy1.Create3DElements();
            var eh3 = PublicMethod.solid_subtract(eh2, c2[0]);
            var cy2 = new SolidCylinder(
                2 * CoreRadius, 2 * CoreRadius,
                NeckLength, 0,
                DPoint3d.FromXYZ(0, Width * 0.5, Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            var c3 = cy2.Create3DElements();
            var eh4 = PublicMethod.solid_subtract(eh3, c3[0]);
            var cy3 = new SolidCylinder(
                2 * CoreRadius, 2 * CoreRadius,
                NeckLength, 0,
                DPoint3d.FromXYZ(0, -Width * 0.5, Height * 0.5),
                DVector3d.FromXYZ(1, 0, 0)
            );
            var c4 = cy3.Create3DElements();
            var eh5 = PublicMethod.solid_subtract(eh4, c4[0]);
            return eh5;
        }

        /// <summary>
        /// Returns an empty list unless insulationThickness exceeds 0.001. Each shell is an
        /// enlarged solid minus the matching bare one: four lug tubes at the near bolt positions,
        /// one flange shell spanning both flanges and the gap, those lug tubes carried to the far
        /// side, and tubes around the hub sleeve and taper. Lug and hub tubes pass each size plus
        /// 2*insulationThickness to SolidCylinder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer()
        {
            ElementHolder tp_eh;
            var eh_list = new List<ElementHolder>();
            var eh_list1 = new List<ElementHolder>();
            var sh_list = new List<ElementHolder>();
            if (insulationThickness > 0.001)
            {
                var c =  new SolidCylinder(
                    PipeRadius + 2 * insulationThickness, PipeRadius + 2*insulationThickness,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, Width * 0.5, -Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var c1 = new SolidCylinder(
                    PipeRadius, PipeRadius,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, Width * 0.5, -Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var cc = c.Create3DElements();
                var cc1 = c1.Create3DElements();
                var eh = PublicMethod.solid_subtract(cc[0], cc1[0]);
                sh_list.Add(eh);
                var c2 =  new SolidCylinder(
                    PipeRadius + 2 * insulationThickness, PipeRadius + 2*insulationThickness,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, -Width * 0.5, -Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var c3 = new SolidCylinder(
                    PipeRadius, PipeRadius,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, -Width * 0.5, -Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var cc2 = c2.Create3DElements();
                var cc3 = c3.Create3DElements();
                var eh1 = PublicMethod.solid_subtract(cc2[0], cc3[0]);
                sh_list.Add(eh1);
                var c4 =  new SolidCylinder(
                    PipeRadius + 2 * insulationThickness, PipeRadius + 2*insulationThickness,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, Width * 0.5, Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var c5 = new SolidCylinder(
                    PipeRadius, PipeRadius,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, Width * 0.5, Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var cc4 = c4.Create3DElements();
                var cc5 = c5.Create3DElements();
                var eh2 = PublicMethod.solid_subtract(cc4[0], cc5[0]);
                sh_list.Add(eh2);
                var c6 =  new SolidCylinder(
                    PipeRadius + 2 * insulationThickness, PipeRadius + 2*insulationThickness,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, -Width * 0.5, Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var c7 = new SolidCylinder(
                    PipeRadius, PipeRadius,
                    BodyLength - NeckLength, 0,
                    DPoint3d.FromXYZ(0, -Width * 0.5, Height * 0.5),
                    DVector3d.FromXYZ(-1, 0, 0)
                );
                var cc6 = c6.Create3DElements();
                var cc7 = c7.Create3DElements();
                var eh3 = PublicMethod.solid_subtract(cc6[0], cc7[0]);
                sh_list.Add(eh3);
                eh_list.AddRange(sh_list);
                // Enlarges the outline so its half diameter grows by 1.2*insulationThickness: for
                // FlangeDiameter 127.5 and thickness 10, b = (63.75+12)/63.75 ≈ 1.188.
                // Flange_surface scales only the coordinates multiplied by aa.
                var b = (FlangeDiameter*0.5 + insulationThickness*1.2)/(FlangeDiameter*0.5);
                // Sweeping over componentLength lets one shell cover both flanges and the
                // WallThickness gap.
                var el = BM_APP.CreateLineElement(
                    DPoint3d.Zero,
                    DPoint3d.FromXYZ(NeckLength*2 + WallThickness, 0, 0));
                var eh_outer = PublicMethod.solid_sweepbodywire(Flange_surface(b), el);
                var eh4 = PublicMethod.solid_sweepbodywire(Flange_surface(1), el);
                var eh5 = PublicMethod.solid_subtract(eh_outer, eh4);
                eh_list.Add(eh5);
                // The four near lug tubes are united and cloned, then placed with a 180° rotation
                // about Z and the point (componentLength,0,0). Under that rotation x becomes
                // componentLength-x, so the span -(BodyLength-NeckLength)..0 lands on
                // componentLength..componentLength+BodyLength-NeckLength, where the far lugs are;
                // y changes sign, which swaps the symmetric positions.
                tp_eh = PublicMethod.solid_unite(sh_list.ToArray());
                eh_list1.Add(tp_eh.Clone());
                eh_list1 = BM_APP.TranslateElement(eh_list1,
                    DMatrix3d.Rotation(
                    DVector3d.FromXYZ(0,0,1),Angle.FromDegrees(180)),
                    DPoint3d.FromXYZ(NeckLength*2 + WallThickness, 0, 0));
                eh_list.AddRange(eh_list1);
                // The hub tubes reuse the sleeve's and taper's exact lengths and start points, so
                // each inner cylinder coincides with the solid it wraps.
                var c8 =  new SolidCylinder(
                    HubDiameter + 2 * insulationThickness, HubDiameter + 2 * insulationThickness,
                    (TotalLength - 2 * NeckLength) * 0.49, 0,
                    DPoint3d.FromXYZ(-(TotalLength - 2 * NeckLength) * 0.49, 0, 0),
                    DVector3d.FromXYZ(1, 0, 0)
                );
                var c9 =  new SolidCylinder(
                    HubDiameter, HubDiameter,
                    (TotalLength - 2 * NeckLength) * 0.49, 0,
                    DPoint3d.FromXYZ(-(TotalLength - 2 * NeckLength) * 0.49, 0, 0),
                    DVector3d.FromXYZ(1, 0, 0)
                );
                var cc8 = c8.Create3DElements();
                var cc9 = c9.Create3DElements();
                var eh6 = PublicMethod.solid_subtract(cc8[0], cc9[0]);
                eh_list.Add(eh6);
                var c10 =  new SolidCylinder(
                    HubDiameter*0.9 + 2 * insulationThickness, HubDiameter + 2 * insulationThickness,
                    (TotalLength - 2 * NeckLength) * 0.1, 0,
                    DPoint3d.FromXYZ(-(TotalLength - 2 * NeckLength) * 0.59, 0, 0),
                    DVector3d.FromXYZ(1, 0, 0)
                );
                var c11 =  new SolidCylinder(
                    HubDiameter*0.9, HubDiameter,
                    (TotalLength - 2 * NeckLength) * 0.1, 0,
                    DPoint3d.FromXYZ(-(TotalLength - 2 * NeckLength) * 0.59, 0, 0),
                    DVector3d.FromXYZ(1, 0, 0)
                );
                var cc10 = c10.Create3DElements();
                var cc11 = c11.Create3DElements();
                var eh7 = PublicMethod.solid_subtract(cc10[0], cc11[0]);
                eh_list.Add(eh7);
            }
            return eh_list;
        }
        /// <summary>
        /// Splits the given length evenly between _mainLength and _runLength, zeroes both angles
        /// and the port offset, then calls portsinitialization. Setup passes componentLength, so
        /// for LENGTH=100 and WallThickness 5 each half is 34.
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
        /// Builds one center line from the mainPort location along +X for componentLength and tags
        /// it as a center line; it reads mainPort, which Setup initialises. The null-conditional
        /// skips tagging if CreateLineElement returned null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            var eh_list = new List<ElementHolder>();
            var p1 = mainPort;
            var lineList = new List<ElementHolder>();
            var lpt1 = DPoint3d.FromXYZ(p1.LocationInMM.X + this.componentLength, p1.LocationInMM.Y, p1.LocationInMM.Z);
            var lpt3 = DPoint3d.FromXYZ(p1.LocationInMM.X, p1.LocationInMM.Y, p1.LocationInMM.Z);
            lineList.Add(_app.CreateLineElement(lpt3, lpt1));
            foreach (var item in lineList)
                item?.SetGraphicsType(BMdGraphicsType.CenterLine, false);
            eh_list.AddRange(lineList);
            return eh_list;
        }
        /// <summary>
        /// Converts to the COM Point3d type by dividing each coordinate by the active model's
        /// UorPerMaster, so callers that pre-multiply by UorPerMas get their original values back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3d ceDpoint_v8Point(DPoint3d dpoint3d)
        {
            var net1 = Session.Instance.GetActiveDgnModel()
                .GetModelInfo().UorPerMaster;
            var com2 = Utilities.ComApp;
            Point3d nei =
                com2.Point3dFromXYZ(dpoint3d.X / net1,
                    dpoint3d.Y / net1, dpoint3d.Z / net1);
            return nei;
        }
        /// <summary>
        /// Builds a prism on a regular polygon with numSides edges of length `length`, using
        /// circumradius = length/(2*sin(π/numSides)); for 6 sides that equals length. The angle
        /// starts at half the central angle and is advanced before each vertex, so a hexagon's
        /// vertices fall at 90°, 150°, …, 390°, six distinct points. Each vertex comes from
        /// Utils.FromCylindrical with the circumradius, the angle and `height`; the polygon is
        /// swept along a wire of length height and placed twice (+Z at the origin, then direction
        /// at LocationInMM), and only element [0] is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height,
            int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            var app = new BMApplication();
            var solid = new List<ElementHolder>();
            var pts = new DPoint3d[numSides];
            var halfAngle = Math.PI/numSides;
            var circumradius = length / (2 * Math.Sin(halfAngle)) ;
            var centralAngle = 2 * Math.PI / numSides;
            var vertexAngle = new Angle
            {
                Radians = centralAngle/2
            };
            for (var i = 0; i < numSides; i++)
            {
                vertexAngle.Radians += centralAngle;
                pts[i] = Utils.FromCylindrical(circumradius,
                    vertexAngle, height);
            }
            var shape = app.CreateShapeElement(pts);
            var line = app.CreateLineElement(DPoint3d.FromXYZ(0, 0,-height),
                DPoint3d.Zero);
            solid.Add(PublicMethod.solid_sweepbodywire(shape, line));
            var solid1 = app.TranslateElement(solid,
                DVector3d.FromXYZ(0, 0, 1),
                DPoint3d.Zero);
            var solid2 =
                app.TranslateElement(solid1, direction, LocationInMM);
            return solid2[0];
        }
    }
}
