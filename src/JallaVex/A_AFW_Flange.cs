/*
 * Builds the 3D model of a two-port piping fitting: a flange plate, a hollow right-angle elbow
 * with coaxial fittings stacked on its run leg, four studs, optional insulation, and centre lines.
 * Create3DElements calls Setup first. Setup reads LENGTH, OUTSIDE_DIAMETER and WALL_THICKNESS,
 * derives every other dimension into shared instance fields, and places the ports. The geometry
 * methods then read those fields. Solids are built in a local frame where the main leg runs from
 * the origin toward -X and the run leg along +Y. The assembled list is then rotated and moved, and
 * the centre lines, already in port coordinates, are added last.
 */
using System.Collections.Generic;
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.GeometryNET;
using Bentley.OpenPlant.Modeler.Api;
using MELSANOR_ZYJC_CLR;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace JallaVex
{
    internal class A_AFW_Flange  : TwoPortPipingComponent
    {
        /// <summary>
        /// Dimensions in millimetres. Setup sets OutsideDiameter and WallThickness from properties
        /// and all the others as fixed fractions of LENGTH; e.g. LENGTH 100 gives FlangeWidth 51,
        /// BoltSpacing 34, FlangeThickness 24, MainLegLength 30, RunLegLength 61, StudDiameter 42.
        /// </summary>
        public double StudDiameter, δ, FlangeThickness, StubLength, OverallLength, FlangeWidth, BoltSpacing, FlangeOuterDiameter, MainLegLength, RunLegLength, OutsideDiameter, WallThickness, HubLength, WeldSize, BendRadius, length;
        A_AFLA_Flange aflaFlange;
        BMApplication BM_APP;
        /// <summary>
        /// Raw LENGTH property in mm; every ratio-derived field in Setup scales with it, so zero
        /// collapses them all to zero.
        /// </summary>
        public double LENGTH;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public A_AFW_Flange()
        {
            // Both helpers are created once and reused by every geometry call on this instance.
            aflaFlange = new A_AFLA_Flange();
            BM_APP = new BMApplication();
        }

        /// <summary>
        /// 建模
        /// </summary>
        /// <returns></returns>
        #region Create3DElements
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            // Starting from a new list keeps repeated calls from accumulating earlier geometry.
            elements = new List<ElementHolder>();
            // Must run before any geometry: it fills all dimension fields and sets the ports that
            // Create_CenterLines reads at the end.
            Setup();
            //所有要建立的零件
            //法兰盘
            List<ElementHolder> HC = new List<ElementHolder>();
            HC.AddRange(aflaFlange.Flange_plate(FlangeWidth, BoltSpacing, FlangeOuterDiameter, HubLength, StudDiameter, FlangeThickness, OutsideDiameter));

            //弯头
            ElementHolder WT=PublicMethod.solid_subtract(Right_angle_bend(1)[0],Right_angle_bend_shear()[0]);
            HC.Add(WT);


            //螺柱
            HC.AddRange(Stud(BoltSpacing * 0.5, FlangeWidth * 0.5, StudDiameter, FlangeThickness, WeldSize));
            HC.AddRange(Stud(-BoltSpacing * 0.5, FlangeWidth * 0.5, StudDiameter, FlangeThickness, WeldSize));
            HC.AddRange(Stud(-BoltSpacing * 0.5, -FlangeWidth * 0.5, StudDiameter, FlangeThickness, WeldSize));
            HC.AddRange(Stud(BoltSpacing * 0.5, -FlangeWidth * 0.5, StudDiameter, FlangeThickness, WeldSize));
            elements.AddRange(HC);

            //绝热层
            List<ElementHolder> Z = Insulation_Layer(FlangeWidth, BoltSpacing, FlangeOuterDiameter, HubLength, StudDiameter, FlangeThickness, MainLegLength, OutsideDiameter, insulationThickness);
            foreach (ElementHolder e in Z)
            {
                e.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }
            elements.AddRange(Z);
            // This chain of rotations and offsets turns the local build frame into the port frame.
            // Rotations do not commute, so reordering these calls changes the final orientation.
            elements = BM_APP.TranslateElement(elements, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Bentley.GeometryNET.Angle.FromDegrees(180)), DPoint3d.FromXYZ(FlangeThickness, 0, 0));
            // Offsets use the same leg terms as portInitializationSetup: with LENGTH 100 and
            // OUTSIDE_DIAMETER 20, BendRadius is 30, X is -(30 + 12.3) = -42.3 and Y is -((61 -
            // 12.3)*0.88 + 12.3) = -55.156.
            elements = BM_APP.TranslateElement(elements, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(-(MainLegLength + BendRadius * 0.41), -((RunLegLength - BendRadius * 0.41) * 0.88 + 0.41 * BendRadius), 0));
            elements = BM_APP.TranslateElement(elements, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 0, 1), Bentley.GeometryNET.Angle.FromDegrees(-90)), DPoint3d.Zero);
            elements = BM_APP.TranslateElement(elements, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Bentley.GeometryNET.Angle.FromDegrees(90)), DPoint3d.Zero);
            elements = BM_APP.TranslateElement(elements, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Bentley.GeometryNET.Angle.FromDegrees(180)), DPoint3d.Zero);
            elements = BM_APP.TranslateElement(elements, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Bentley.GeometryNET.Angle.FromDegrees(-90)), DPoint3d.Zero);
            // Centre lines are added after the transforms because they are built from port
            // locations that are already in the final frame.
            elements.AddRange(Create_CenterLines());
            // Set the graphical variants on the cylinders.
            BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, BMSymbolBasisType.Legacy, _bmECObject);
            return elements;
        }
        #endregion
        //装配设置
        #region Assembly Setup
        //assembly setup properties
        //装置设定
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Setup()                 //calculating all the dimension from input size
        {
            // Order matters: the reads below use _bmECObject, and the port setup at the end uses
            // the dimensions computed here.
            base.Setup();
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            FlangeWidth = LENGTH * 0.51; BoltSpacing = LENGTH * 0.34; FlangeOuterDiameter = LENGTH * 0.90; StudDiameter = LENGTH * 0.42; FlangeThickness = LENGTH * 0.24; OverallLength = LENGTH; StubLength = LENGTH * 0.22;

            // MainLegLength - FlangeThickness is 0.06*LENGTH, positive for any positive LENGTH;
            // the elbow's main leg and the stud lengths are built on this difference.
            MainLegLength = LENGTH * 0.30; RunLegLength = LENGTH * 0.61; OutsideDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER"); δ = LENGTH * 0.05; WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            // HubLength works out to 0.88*0.78 = 0.6864*LENGTH (68.64 for 100); WeldSize is passed
            // to Stud as the size of its hex recess.
            HubLength = (OverallLength - StubLength) * 0.88; WeldSize = (StudDiameter) * 0.13;

            // BendRadius is OUTSIDE_DIAMETER plus 0.1*LENGTH; geometry mostly uses 0.41*BendRadius
            // as bend and profile radius (OD 20, LENGTH 100: 30 and 12.3).
            BendRadius = OutsideDiameter + (2.0 * δ); // 弯曲半径

            // The first argument, stored as _mainLength, is the run-leg extent, and the second,
            // _runLength, is MainLegLength + 0.41*BendRadius: 55.156 and 42.3 for the example,
            // matching the offsets in Create3DElements.
            portInitializationSetup((RunLegLength - (BendRadius * 0.410)) * 0.88 + 0.41 * BendRadius, MainLegLength + (BendRadius * 0.41));

            // The FlangeThickness terms cancel, leaving main leg + quarter arc π*r/2 with r =
            // 0.41*BendRadius + 88% of the reduced run leg: 30 + 19.32 + 42.856 ≈ 92.18 for the
            // example.
            length = MainLegLength - FlangeThickness + System.Math.PI * BendRadius * 0.41 * 0.5 + (RunLegLength - (BendRadius * 0.410)) * 0.88 + FlangeThickness;
        }
        #endregion

        //造绝热层
        #region Create Insulation Layer
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer(double A, double A1, double B, double B1, double d, double h, double l1, double OD, double insulationThickness1)
        {
            // 被加入的绝热层
            List<ElementHolder> Z = new List<ElementHolder>();

            // At 0.001 mm or below nothing is built and an empty list is returned.
            if (insulationThickness > 0.001)
            {
                // Outer flange radius plus thickness, over outer flange radius:
                // FlangeOuterDiameter 90 and thickness 9 give (45 + 9)/45 = 1.2.
                double insulationRatio = (FlangeOuterDiameter * 0.5 + insulationThickness1) / (FlangeOuterDiameter * 0.5);
                //添加本体处的绝热层
                Z.AddRange(aflaFlange.Flange_body_Insulation(FlangeWidth, BoltSpacing, FlangeOuterDiameter, HubLength, StudDiameter, FlangeThickness, OutsideDiameter, insulationThickness));
                //弯头
                ElementHolder WT = PublicMethod.solid_subtract(Right_angle_bend(insulationRatio)[0], Right_angle_bend(1)[0]);
                Z.Add(WT);
                //螺塞的绝热层
                Z.AddRange(Nut_Insulation(BoltSpacing * 0.5, FlangeWidth * 0.5, FlangeThickness, l1, insulationThickness));
                Z.AddRange(Nut_Insulation(-BoltSpacing * 0.5, FlangeWidth * 0.5, FlangeThickness, l1, insulationThickness));
                Z.AddRange(Nut_Insulation(-BoltSpacing * 0.5, -FlangeWidth * 0.5, FlangeThickness, l1, insulationThickness));
                Z.AddRange(Nut_Insulation(BoltSpacing * 0.5, -FlangeWidth * 0.5, FlangeThickness, l1, insulationThickness));
            }

            return Z;
        }
        #endregion

         //造本体处绝热层
        #region Create Right_angle_bend Insulation Layer
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Right_angle_bend(double aa)
        {
            // Outer elbow solid with profile and bend radius r = BendRadius*0.41*aa. Three wires
            // (main leg, quarter arc, run leg), each swept with its own circle, plus coaxial
            // fittings, are united and returned as a one-element list.
            List<ElementHolder> ww = new List<ElementHolder>();
            ElementHolder[] QQ = new ElementHolder[3];
            DPoint3d[] PP = new DPoint3d[2];
            DPoint3d[] MM = new DPoint3d[3];
            DPoint3d[] NN = new DPoint3d[2];
            PP[0] = DPoint3d.Zero;
            // The main leg ends at x0 = -(MainLegLength - FlangeThickness) + r1(aa - 1) with r1 =
            // 0.41*BendRadius. This keeps the run leg on x = -(MainLegLength - FlangeThickness) -
            // r1 for every aa; e.g. 30, 24, 12.3 and aa 1.2 give x0 = -3.54 and the run leg at
            // -18.3.
            PP[1] = new DPoint3d(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1), 0, 0);
            ElementHolder pipe1 = BM_APP.CreateLineElement(PP[0], PP[1]);
            // The three points lie on a quarter circle of radius r1*aa about MM[0], so the arc
            // meets both legs tangentially; the middle CreateArcElement argument is that centre,
            // as in the other arc calls.
            MM[0] = new DPoint3d(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1), BendRadius * 0.41 * aa, 0);
            MM[1] = new DPoint3d(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1), 0, 0);
            MM[2] = new DPoint3d(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1) - (BendRadius * 0.41 * aa), BendRadius * 0.41 * aa, 0);
            ElementHolder pipe2 = BM_APP.CreateArcElement(MM[1], MM[0], MM[2]);
            NN[0] = new DPoint3d(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1) - (BendRadius * 0.41 * aa), BendRadius * 0.41 * aa, 0);
            // The -r1(aa - 1) term cancels the growth, so the run leg always ends at y = r1 +
            // 0.2*(RunLegLength - r1), where the first fitting starts: 22.04 in the example for
            // any aa.
            NN[1] = new DPoint3d(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1) - (BendRadius * 0.41 * aa), BendRadius * 0.41 * aa + (RunLegLength - (BendRadius * 0.410)) * 0.20 - BendRadius * 0.41 * (aa - 1), 0);
            ElementHolder pipe3 = BM_APP.CreateLineElement(NN[0], NN[1]);
            QQ[0] = pipe1;
            QQ[1] = pipe2;
            QQ[2] = pipe3;
            ElementHolder hh = BM_APP.CreateEllipseElement(DPoint3d.Zero, (BendRadius * 0.41) * aa, (BendRadius * 0.41) * aa, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Bentley.GeometryNET.Angle.FromDegrees(90)), 1);
            ElementHolder kk = BM_APP.CreateEllipseElement(DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1), 0, 0), (BendRadius * 0.41) * aa, (BendRadius * 0.41) * aa, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Bentley.GeometryNET.Angle.FromDegrees(90)), 1);
            ElementHolder hh1 = BM_APP.CreateEllipseElement(DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness) + BendRadius * 0.41 * (aa - 1) - BendRadius * 0.41 * aa, BendRadius * 0.41 * aa, 0), (BendRadius * 0.41) * aa, (BendRadius * 0.41) * aa, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Bentley.GeometryNET.Angle.FromDegrees(90)), 1);
            ElementHolder ph1 = PublicMethod.solid_sweepbodywire(hh, QQ[0]);
            ElementHolder ph2 = PublicMethod.solid_sweepbodywire(kk, QQ[1]);
            ElementHolder ph3 = PublicMethod.solid_sweepbodywire(hh1, QQ[2]);

            //添加管配件
            //添加直管1
            SolidCylinder pipe4 = new SolidCylinder(BendRadius * 0.82 * aa, BendRadius * 1.05 * aa, (RunLegLength - (BendRadius * 0.410)) * 0.05, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> lst1 = pipe4.Create3DElements();
            // Built along X at the origin, then turned 90 degrees about Z onto +Y and moved onto
            // the run axis; pipe6 and pipe8 follow the same pattern.
            lst1 = BM_APP.TranslateElement(lst1, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 0, 1), Bentley.GeometryNET.Angle.FromDegrees(90)), DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41 + (RunLegLength - (BendRadius * 0.410)) * 0.2, 0));
            //添加垫圈
            SolidCylinder pipe5 = new SolidCylinder(BendRadius * 1.05 * aa, BendRadius * 1.05 * aa, (RunLegLength - (BendRadius * 0.410)) * 0.15, 0, DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41 + (RunLegLength - (BendRadius * 0.410)) * 0.25, 0), DVector3d.FromXYZ(0, 1, 0));
            SolidCylinder pipe6 = new SolidCylinder(BendRadius * 1.05 * aa, BendRadius * 1.01 * aa, (RunLegLength - (BendRadius * 0.410)) * 0.03, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> lst2 = pipe6.Create3DElements();
            lst2 = BM_APP.TranslateElement(lst2, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 0, 1), Bentley.GeometryNET.Angle.FromDegrees(90)), DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41 + (RunLegLength - (BendRadius * 0.410)) * 0.4, 0));
            //添加弯管2
            SolidCylinder pipe7 = new SolidCylinder(BendRadius * aa, BendRadius * aa, (RunLegLength - (BendRadius * 0.410)) * 0.35, 0, DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41 + (RunLegLength - (BendRadius * 0.410)) * 0.43, 0), DVector3d.FromXYZ(0, 1, 0));
            //添加分支管
            SolidCylinder pipe8 = new SolidCylinder(BendRadius * aa, StudDiameter * aa, (RunLegLength - (BendRadius * 0.410)) * 0.1, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));
            // The last fitting tapers from BendRadius*aa to StudDiameter*aa and ends at 0.88,
            // where the bore from Right_angle_bend_shear also stops.
            List<ElementHolder> lst3 = pipe8.Create3DElements();
            lst3 = BM_APP.TranslateElement(lst3, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 0, 1), Bentley.GeometryNET.Angle.FromDegrees(90)), DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41 + (RunLegLength - (BendRadius * 0.410)) * 0.78, 0));

            //添加堆砌层
            ww.Add(ph1);
            ww.Add(ph2);
            ww.Add(ph3);
            ww.AddRange(lst1);
            ww.AddRange(pipe5.Create3DElements());
            ww.AddRange(lst2);
            ww.AddRange(pipe7.Create3DElements());
            ww.AddRange(lst3);
            //合并为一个实体
            ElementHolder Right_angle_bend = PublicMethod.solid_unite(ww.ToArray());
            ww.Clear();
            ww.Add(Right_angle_bend);

            return ww;
        }
        #endregion

        //造本体
        #region Create Right_angle_bend
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Right_angle_bend_shear()
        {
            // Bore: the same path as Right_angle_bend with aa = 1, swept with radius
            // OutsideDiameter/2 and running the full 0.88*(RunLegLength - r1), so subtracting it
            // opens the swept legs and every stacked fitting.
            List<ElementHolder> ww = new List<ElementHolder>();
            ElementHolder[] QQ = new ElementHolder[3];
            DPoint3d[] PP = new DPoint3d[2];
            DPoint3d[] MM = new DPoint3d[3];
            DPoint3d[] NN = new DPoint3d[2];
            PP[0] = DPoint3d.Zero;
            PP[1] = new DPoint3d(-(MainLegLength - FlangeThickness), 0, 0);
            ElementHolder pipe1 = BM_APP.CreateLineElement(PP[0], PP[1]);
            MM[0] = new DPoint3d(-(MainLegLength - FlangeThickness), BendRadius * 0.41, 0);
            MM[1] = new DPoint3d(-(MainLegLength - FlangeThickness), 0, 0);
            MM[2] = new DPoint3d(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41, 0);
            ElementHolder pipe2 = BM_APP.CreateArcElement(MM[1], MM[0], MM[2]);
            NN[0] = new DPoint3d(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41, 0);
            NN[1] = new DPoint3d(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41 + (RunLegLength - (BendRadius * 0.410)) * 0.88, 0);
            ElementHolder pipe3 = BM_APP.CreateLineElement(NN[0], NN[1]);
            QQ[0] = pipe1;
            QQ[1] = pipe2;
            QQ[2] = pipe3;
            // A wall remains only while OutsideDiameter/2 < 0.41*BendRadius, i.e. OUTSIDE_DIAMETER
            // below about 0.456*LENGTH; in the example 10 < 12.3.
            ElementHolder hh = BM_APP.CreateEllipseElement(DPoint3d.Zero, OutsideDiameter * 0.5, OutsideDiameter * 0.5, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Bentley.GeometryNET.Angle.FromDegrees(90)), 1);
            ElementHolder kk = BM_APP.CreateEllipseElement(DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness), 0, 0), OutsideDiameter * 0.5, OutsideDiameter * 0.5, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Bentley.GeometryNET.Angle.FromDegrees(90)), 1);
            ElementHolder hh1 = BM_APP.CreateEllipseElement(DPoint3d.FromXYZ(-(MainLegLength - FlangeThickness + BendRadius * 0.41), BendRadius * 0.41, 0), OutsideDiameter * 0.5, OutsideDiameter * 0.5, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Bentley.GeometryNET.Angle.FromDegrees(90)), 1);
            ElementHolder ph1 = PublicMethod.solid_sweepbodywire(hh, QQ[0]);
            ElementHolder ph2 = PublicMethod.solid_sweepbodywire(kk, QQ[1]);
            ElementHolder ph3 = PublicMethod.solid_sweepbodywire(hh1, QQ[2]);
            //添加堆砌层
            ww.Add(ph1);
            ww.Add(ph2);
            ww.Add(ph3);
            //合并为一个实体
            ElementHolder Right_angle_bend = PublicMethod.solid_unite(ww.ToArray());
            ww.Clear();
            ww.Add(Right_angle_bend);


            return ww;
        }
        #endregion

        //造螺柱
        #region Create Stud
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Stud(double y1, double z1, double d, double h, double S)
        {
            // One stud at offset (y1, z1), with axial lengths from s = MainLegLength - h (6 for
            // LENGTH 100). On the -X side it has a collar and a body with a hex recess and conical
            // hole cut into its far end; on the +X side a shank with a tapered tip.
            List<ElementHolder> M = new List<ElementHolder>();
            //主要体
            SolidCylinder pipe1 = new SolidCylinder(StudDiameter * 0.35, StudDiameter * 0.35, (MainLegLength - h) * 0.85, 0, DPoint3d.FromXYZ(-(MainLegLength - h) * 0.15, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> lst1 = pipe1.Create3DElements();
            //内孔
            ElementHolder pipe5 = create_prism_solid(S, (MainLegLength - h) * 0.35, 6, DPoint3d.FromXYZ(-(MainLegLength - h), y1, z1), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder pipe6 = new SolidCylinder(StudDiameter * 0.23, 0, (MainLegLength - h) * 0.35, 0, DPoint3d.FromXYZ(-(MainLegLength - h) * 0.65, y1, z1), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> lst2 = pipe6.Create3DElements();
            //求差集        
            ElementHolder B = PublicMethod.solid_subtract(lst1[0], pipe5);
            ElementHolder A = PublicMethod.solid_subtract(B, lst2[0]);

            //下方体
            SolidCylinder pipe17 = new SolidCylinder(StudDiameter * 0.42, StudDiameter * 0.42, (MainLegLength - h) * 0.15, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            // The shank runs from x = 0 to 2.6h and the tip from 2.6h to 2.8h: 62.4 and 67.2 for h
            // 24.
            SolidCylinder pipe18 = new SolidCylinder(StudDiameter * 0.23, StudDiameter * 0.23, h * 2.6, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder pipe19 = new SolidCylinder(StudDiameter * 0.23, StudDiameter * 0.18, h * 0.2, 0, DPoint3d.FromXYZ(h * 2.6, y1, z1), DVector3d.FromXYZ(1, 0, 0));
            //添加堆砌层
            M.Add(A);
            M.AddRange(pipe17.Create3DElements());
            M.AddRange(pipe18.Create3DElements());
            M.AddRange(pipe19.Create3DElements());

            return M;
        }
        #endregion

        //造螺塞绝热层
        #region Create Nut
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Nut_Insulation(double y1, double z1, double h, double l1, double insulationThickness1)
        {
            // Two shells per stud, matching its collar and body with s = l1 - h; each is a
            // cylinder grown by 1.5*insulationThickness1, minus the bare one. The +X shank gets no
            // shell. Example: StudDiameter 42 and thickness 9 give a collar shell from 17.64 to
            // 31.14.
            List<ElementHolder> Y = new List<ElementHolder>();
            SolidCylinder pipe1 = new SolidCylinder(StudDiameter * 0.42 + 1.5 * insulationThickness1, StudDiameter * 0.42 + 1.5 * insulationThickness1, (l1 - h) * 0.15, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            SolidCylinder pipe2 = new SolidCylinder(StudDiameter * 0.42, StudDiameter * 0.42, (l1 - h) * 0.15, 0, DPoint3d.FromXYZ(0, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> lst1 = pipe1.Create3DElements();
            List<ElementHolder> lst2 = pipe2.Create3DElements();
            ElementHolder A1 = PublicMethod.solid_subtract(lst1[0], lst2[0]);
            SolidCylinder pipe3 = new SolidCylinder(StudDiameter * 0.35 + 1.5 * insulationThickness1, StudDiameter * 0.35 + 1.5 * insulationThickness1, (l1 - h) * 0.85, 0, DPoint3d.FromXYZ(-(l1 - h) * 0.15, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            SolidCylinder pipe4 = new SolidCylinder(StudDiameter * 0.35, StudDiameter * 0.35, (l1 - h) * 0.85, 0, DPoint3d.FromXYZ(-(l1 - h) * 0.15, y1, z1), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> lst3 = pipe3.Create3DElements();
            List<ElementHolder> lst4 = pipe4.Create3DElements();
            ElementHolder B1 = PublicMethod.solid_subtract(lst3[0], lst4[0]);
            Y.Add(A1);
            Y.Add(B1);
            return Y;
        }
        #endregion

        //端口建立
        #region PortInitialization
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double ML, double RL) //ports initialization
        {
            // These lengths feed the run-port position in portsinitialization; -90 degrees puts
            // the run port along -Y.
            _mainLength = ML; _runLength = RL;
            _angle.Degrees = -90;
            // portsinitialization replaces a zero _angleDir with _angle, so the run direction uses
            // -90 degrees.
            _angleDir.Degrees = 0;
            _portOffset = 0.0;
            portsinitialization();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void portsinitialization()
        {
            // Engagement lengths stay 0 when mainPort is null.
            double mainEnglength = 0.0, runEnglength = 0.0;
            if (mainPort != null)
            {
                mainEnglength = BMEndPrepHelper.GetEngagementLength(mainPort);
                runEnglength = BMEndPrepHelper.GetEngagementLength(mainPort);
                // The main port sits at the local origin, facing -X.
                mainPort.Orientation = DVector3d.FromXYZ(0, -1, 0);
                mainPort.Direction = DVector3d.FromXYZ(-1, 0, 0);
                mainPort.LocationInMM = DPoint3d.Zero;
                var placementPoint = new PlacementPoint(mainPort);
                placementPoint.IsPort = true;
                _placementPoints.Add(placementPoint);
            }
            if (runPort != null)
            {
                if (_angleDir.Degrees == 0.0)
                    _angleDir = _angle;
                Bentley.GeometryNET.Angle tempAngle;
                tempAngle = new Bentley.GeometryNET.Angle();
                // With _angleDir at -90, tempAngle is 0, so orientation is (-1, 0, 0) and
                // direction is (cos -90, -sin -90, 0) = (0, 1, 0).
                tempAngle.Degrees = _angleDir.Degrees + 90;
                runPort.Orientation = DVector3d.FromXYZ(-tempAngle.Cos, 0, tempAngle.Sin);
                runPort.Direction = DVector3d.FromXYZ(_angleDir.Cos, -_angleDir.Sin, 0);
                // cos(-90) ≈ 0 and sin(-90) = -1, so the raw run position is (_mainLength -
                // engagement, -_runLength, 0): (55.156, -42.3) for the example with zero
                // engagement, before PortLocation is applied.
                double runX = _mainLength - mainEnglength + (_runLength * _angle.Cos);//runport location x coordinate
                double runY = _runLength * _angle.Sin - _portOffset;//runport location y coordinate
                double runZ = 0;              //runPoint location z coordinate
                runPort.LocationInMM = BMEndPrepHelper.PortLocation(runPort, runPort.Direction, runX, runY, runZ);
                var placementPoint = new PlacementPoint(runPort);
                placementPoint.IsPort = true;
                _placementPoints.Add(placementPoint);
            }
            LengthAdjustment();
        }
        #endregion

        //造中心线
        #region Create CenterLines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            // Both ports must be non-null, since their locations are read directly. The path runs
            // from the main port to (MainLegLength, 0), then along a quarter arc about
            // (MainLegLength, -r1) to (MainLegLength + r1, -r1), then to the run port; e.g. (30,
            // 0), centre (30, -12.3), end (42.3, -12.3).
            List<ElementHolder> centerLines = new List<ElementHolder>();
            var startPort = mainPort;
            var endPort = runPort;

            var lines = new List<ElementHolder>();
            var point1 = DPoint3d.FromXYZ(startPort.LocationInMM.X, startPort.LocationInMM.Y, startPort.LocationInMM.Z);
            var point2 = DPoint3d.FromXYZ(MainLegLength, -BendRadius * 0.41, 0);
            var point3 = DPoint3d.FromXYZ(MainLegLength,0, 0);
            var point4 = DPoint3d.FromXYZ(MainLegLength + BendRadius * 0.41, -BendRadius * 0.41, 0);
            var point5 = DPoint3d.FromXYZ(endPort.LocationInMM.X, endPort.LocationInMM.Y, endPort.LocationInMM.Z);

            // These use the base _app rather than BM_APP.
            lines.Add(_app.CreateLineElement(point1,point3));
            lines.Add(_app.CreateArcElement(point3, point2, point4));
            lines.Add(_app.CreateLineElement(point4,point5));

            foreach (var line in lines)
            {
                // Null results stay in the returned list, untagged.
                if (line != null)
                {
                    line.SetGraphicsType(BMdGraphicsType.CenterLine, false);
                }
            }
            centerLines.AddRange(lines);
            return centerLines;
        }
        #endregion
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            //length为六边形长对边直径，height长度，numSides边数  
            var bmApp = new BMApplication();
            var ehs1 = new List<ElementHolder>();
            var pts = new DPoint3d[numSides];
            double halfAngle = System.Math.PI / numSides;// 中心角的一半   
            // A regular n-gon with side s has circumradius s/(2 sin(π/n)), so length acts as the
            // side length; for 6 sides sin 30° = 0.5 and the circumradius equals length (5.46 for
            // WeldSize 5.46).
            double circumradius = length / (2 * System.Math.Sin(halfAngle));      // 返回半径(顶点到中心点距离)   
            double centralAngle = 2 * System.Math.PI / numSides;  //中心角   
            var vertexAngle = new Bentley.GeometryNET.Angle();
            vertexAngle.Radians = centralAngle / 2;
            // The angle is advanced before use, so hexagon vertices fall at 90, 150, 210, 270, 330
            // and 390 (= 30) degrees.
            for (int i = 0; i < numSides; i++)
            {
                vertexAngle.Radians = vertexAngle.Radians + centralAngle;
                pts[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);  //第i个顶点的坐标   
            }
            ElementHolder ac1 = bmApp.CreateShapeElement(pts, -1);
            // Sweeping the polygon along a Z wire of length height gives a prism of that depth.
            // The two TranslateElement calls then orient it along direction and place it at
            // LocationInMM, returning the single solid.
            ElementHolder ac2 = bmApp.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);
            ehs1.Add(PublicMethod.solid_sweepbodywire(ac1, ac2));
            return bmApp.TranslateElement(bmApp.TranslateElement(ehs1, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero), direction, LocationInMM)[0];
        }
        #endregion
    }
}
