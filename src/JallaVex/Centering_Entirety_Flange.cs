/*
 * Builds the 3D model of a two-part flange fitting around the X axis from the component's LENGTH,
 * OUTSIDE_DIAMETER and WALL_THICKNESS values. Create3DElements first runs Setup, which derives
 * every dimension from LENGTH and sets the port lengths, then calls the builders. Left_Flange and
 * Right_Flange each cut an annular body, pierce it with eight off-axis holes at 45° steps and add
 * eight hexagonal prisms; the right side also adds a ring and rod-like cylinders. When insulation
 * thickness is above 0.001, each side's united flange is cut from a surrounding shell and both
 * shells are united. The result holds the insulation, fresh flange solids and one center line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.GeometryNET;
using Bentley.OpenPlant.Modeler.Api;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;

namespace JallaVex
{
    /// <summary>
    /// Inherits the Flanges inline-device base, which supplies elements, _bmECObject,
    /// insulationThickness, componentLength, the ports and _app used below. This class overrides
    /// Create3DElements, Setup and portInitializationSetup.
    /// </summary>
    class Centering_Entirety_Flange : Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round.Flanges //定心整体法兰
    {
        /// <summary>
        /// Application handle created in the constructor. Every rotation and placement in the
        /// builders goes through its TranslateElement, so it must exist before Create3DElements
        /// runs.
        /// </summary>
        Bentley.Building.Mechanical.Components.BMApplication app;
        /// <summary>
        /// Dimensions in millimetres, filled by Setup. All except OD and WallThickness are
        /// fractions of LENGTH, so building geometry before Setup would leave them at zero.
        /// </summary>
        public double HubDiameter, FlangeHeight, BodyLength, NeckDiameter, StepLength, ShoulderLength, OverallLength, BoreDiameter, δ, WallThickness, OD, PrismLength, InnerRadius, PrismHeight, LENGTH;

        /// <summary>
        /// Entry point that returns the full element list. It calls Setup itself, so the dimensions
        /// and port lengths are refreshed on every call.
        /// </summary>
        public override List<ElementHolder> Create3DElements()
        {
            // Resets the inherited list so a repeated call does not carry over elements from a
            // previous build.
            elements = new List<ElementHolder>();
            Setup();//调用设备的Setup()

            // The left parts are united into one solid only to serve as the cutter for the
            // insulation shell. The solids placed in the output are rebuilt later by a second
            // Left_Flange call.
            ElementHolder Left_Flange_union = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(Left_Flange().ToArray());
            // Returns one shell when insulation is above the threshold and an empty list
            // otherwise, in which case the loop below does nothing.
            List<ElementHolder> InsulateLeftEles = Insulation_Layer_Left(Left_Flange_union);
            foreach (ElementHolder InsulateLeftEle in InsulateLeftEles)
            {
                // Marks the per-side shell; the united result added below is marked again by the
                // loop further down.
                InsulateLeftEle.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }



            // Same role as the left union: a cutter for the right shell, with the displayed right
            // solids built again later.
            ElementHolder Right_Flange_union = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(Right_Flange().ToArray());
            List<ElementHolder> InsulateRightEles = Insulation_Layer_Right(Right_Flange_union);
            foreach (ElementHolder InsulateRightEle in InsulateRightEles)
            {
                InsulateRightEle.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }

            // Uses the same 0.001 threshold as both insulation builders, so here each list holds
            // exactly one element and index 0 exists. A thickness of 0, for example, skips both
            // the union and the add.
            if (insulationThickness > 0.001)
            {
                // Left and right shells are merged into one solid so the insulation appears as a
                // single element.
                ElementHolder solid_insulationlayer = MELSANOR_ZYJC_CLR.PublicMethod.solid_unite(InsulateLeftEles[0], InsulateRightEles[0]);
                elements.Add(solid_insulationlayer);
            }

            // At this point the list holds at most the united insulation solid, so only that solid
            // is marked. The flange and center-line parts are added afterwards and keep their own
            // graphics types.
            foreach (ElementHolder ele in elements)
            {
                ele.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }
            // Fresh sets of flange solids for display, separate from those handed to solid_unite
            // above. Both builders rely on the dimensions Setup has just filled.
            elements.AddRange(Left_Flange());
            elements.AddRange(Right_Flange());
            // The center line is already typed CenterLine by its builder and is added after the
            // insulation marking loop, so that loop does not change it.
            elements.AddRange(Create_CenterLines());
            // Applies default symbology across the finished list, so it must come after every
            // element has been added.
            BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, BMSymbolBasisType.ApplicationDefault, _bmECObject);

            return elements;//elements一定要Add

        }


        /// <summary>
        /// Reads the component properties and derives every dimension. For example, LENGTH = 100
        /// gives HubDiameter 90, BoreDiameter 27, FlangeHeight 22, NeckDiameter 50 and StepLength
        /// 13.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            // All further sizes except OD and WallThickness scale from this one value, so a LENGTH
            // of 0 collapses the flange bodies, holes and prisms to zero size.
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            HubDiameter = LENGTH * 0.9;
            BoreDiameter = LENGTH * 0.27;
            FlangeHeight = LENGTH * 0.22;
            BodyLength = LENGTH * 0.8;
            NeckDiameter = LENGTH * 0.5;
            ShoulderLength = LENGTH * 0.4;
            OverallLength = LENGTH * 0.8;
            StepLength = LENGTH * 0.13;
            // OD and WallThickness come straight from the component rather than from LENGTH. OD
            // sizes the bore cut through both flange bodies and the insulation.
            OD = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            // Hole size, prism side and prism height share one value, 0.45 × FlangeHeight; with
            // FlangeHeight 22 all three are 9.9.
            InnerRadius = PrismHeight = PrismLength = 0.45 * FlangeHeight;
            δ = BoreDiameter - 0;

            // Total length spans both flange bodies plus the 2 × WallThickness gap between them.
            // For example, FlangeHeight 22 and WallThickness 5 give 54.
            componentLength = 2 * FlangeHeight + 2 * WallThickness;
            // Called after componentLength is set because it receives that value; with 54 it
            // assigns 27 to each of the main and run lengths.
            portInitializationSetup(componentLength);
        }


        /// <summary>
        /// 左侧法兰部分，主要是主体+肋尖部
        /// </summary>
        public List<ElementHolder> Left_Flange()
        {
            // Collects the holed body and the eight prisms. Every part is built around the X axis,
            // with the body on the −X side of the origin, before the final placement.
            List<ElementHolder> elements_sub = new List<ElementHolder>();
            //定义基准体和内孔
            SolidCylinder SolidF11 = new SolidCylinder(HubDiameter, HubDiameter, FlangeHeight, 0, DPoint3d.Zero, DVector3d.FromXYZ(-1, 0, 0));
            // OD cylinder over the same length, subtracted from the HubDiameter cylinder to leave
            // an annular body whose bore matches the pipe outside diameter.
            SolidCylinder SolidF12 = new SolidCylinder(OD, OD, FlangeHeight, 0, DPoint3d.Zero, DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles1 = SolidF11.Create3DElements();
            List<ElementHolder> eles2 = SolidF12.Create3DElements();
            ElementHolder elements1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(eles1[0], eles2[0]);



            #region 主体中的八个小圆
            //八个小圆
            SolidCylinder SolidF13 = new SolidCylinder(InnerRadius, InnerRadius, FlangeHeight, 0, DPoint3d.FromXYZ(0, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            // The first hole cylinder sits at y = z = 0.27 × HubDiameter, about 0.38 × HubDiameter
            // off the axis. With HubDiameter 90 that is y = z = 24.3, about 34.4 from the axis.
            List<ElementHolder> eles3 = SolidF13.Create3DElements();
            ElementHolder elements2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements1, eles3[0]);//八个小圆的第一个



            // Each further hole is a new cylinder from the same definition, rotated about the X
            // axis through the origin by a further 45°. It is subtracted from the result of the
            // previous cut, so the chain carries one body through every step.
            List<ElementHolder> eles_copy2 = SolidF13.Create3DElements();
            eles_copy2 = app.TranslateElement(eles_copy2, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(45)), DPoint3d.Zero);
            ElementHolder elements3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements2, eles_copy2[0]);//八个小圆的第二个


            List<ElementHolder> eles_copy3 = SolidF13.Create3DElements();
            eles_copy3 = app.TranslateElement(eles_copy3, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(90)), DPoint3d.Zero);
            ElementHolder elements4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements3, eles_copy3[0]);//八个小圆的第三个


            List<ElementHolder> eles_copy4 = SolidF13.Create3DElements();
            eles_copy4 = app.TranslateElement(eles_copy4, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(135)), DPoint3d.Zero);
            ElementHolder elements5 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements4, eles_copy4[0]);//八个小圆的第四个


            List<ElementHolder> eles_copy5 = SolidF13.Create3DElements();
            eles_copy5 = app.TranslateElement(eles_copy5, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);
            ElementHolder elements6 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements5, eles_copy5[0]);//八个小圆的第五个



            List<ElementHolder> eles_copy6 = SolidF13.Create3DElements();
            eles_copy6 = app.TranslateElement(eles_copy6, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(225)), DPoint3d.Zero);
            ElementHolder elements7 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements6, eles_copy6[0]);//八个小圆的第六个




            List<ElementHolder> eles_copy7 = SolidF13.Create3DElements();
            eles_copy7 = app.TranslateElement(eles_copy7, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(270)), DPoint3d.Zero);
            ElementHolder elements8 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements7, eles_copy7[0]);//八个小圆的第七个


            List<ElementHolder> eles_copy8 = SolidF13.Create3DElements();
            eles_copy8 = app.TranslateElement(eles_copy8, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(315)), DPoint3d.Zero);
            ElementHolder elements9 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements8, eles_copy8[0]);//八个小圆的第八个


            List<ElementHolder> eles_copy9 = SolidF13.Create3DElements();
            eles_copy9 = app.TranslateElement(eles_copy9, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(360)), DPoint3d.Zero);
            ElementHolder elements10 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements9, eles_copy9[0]);//八个小圆的第九个
            // Only the final result of the chain of cuts is added; the intermediate solids are
            // not.
            elements_sub.Add(elements10);
            #endregion



            #region 创建肋尖
            // First prism: a hexagon with side PrismLength, extruded by PrismHeight. It is placed
            // at the far face x = −FlangeHeight on the same off-axis centre as the first hole and
            // points further along −X.
            ElementHolder solid1 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            // Hole cylinder of the same size and length as the prism. It hollows the prism so the
            // prism's bore lines up with the body hole behind it.
            SolidCylinder SolidF131 = new SolidCylinder(InnerRadius, InnerRadius, PrismHeight, 0, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles4 = SolidF131.Create3DElements();
            ElementHolder elements11 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid1, eles4[0]);
            // The first prism stays at 0°. The seven that follow are each rebuilt before rotating
            // through 45° to 315°, giving eight prisms that match the eight holes.
            elements_sub.Add(elements11);

            ElementHolder solid2 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles5 = SolidF131.Create3DElements();//不用创建了，倒一遍就行
            ElementHolder elements12 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid2, eles5[0]);//肋尖第二个肋
            // Rotation is applied to the hollowed prism after the cut, so the prism and its hole
            // turn together.
            List<ElementHolder> elements12_copy = app.TranslateElement(new List<ElementHolder>() { elements12 }, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(45)), DPoint3d.Zero);
            elements_sub.AddRange(elements12_copy);


            ElementHolder solid3 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles6 = SolidF131.Create3DElements();//不用创建了，倒一遍就行
            ElementHolder elements13 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid3, eles6[0]);//肋尖第三个肋
            List<ElementHolder> elements13_copy = app.TranslateElement(new List<ElementHolder>() { elements13 }, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(90)), DPoint3d.Zero);
            elements_sub.AddRange(elements13_copy);

            ElementHolder solid4 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles7 = SolidF131.Create3DElements();
            ElementHolder elements14 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid4, eles7[0]);//肋尖第四个
            List<ElementHolder> elements14_copy = app.TranslateElement(new List<ElementHolder>() { elements14 }, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(135)), DPoint3d.Zero);
            elements_sub.AddRange(elements14_copy);

            ElementHolder solid5 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles8 = SolidF131.Create3DElements();
            ElementHolder elements15 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid5, eles8[0]);
            List<ElementHolder> elements15_copy = app.TranslateElement(new List<ElementHolder>() { elements15 }, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);
            elements_sub.AddRange(elements15_copy);

            ElementHolder solid6 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles9 = SolidF131.Create3DElements();
            ElementHolder elements16 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid6, eles9[0]);
            List<ElementHolder> elements16_copy = app.TranslateElement(new List<ElementHolder>() { elements16 }, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(225)), DPoint3d.Zero);
            elements_sub.AddRange(elements16_copy);

            ElementHolder solid7 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles10 = SolidF131.Create3DElements();
            ElementHolder elements17 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid7, eles10[0]);
            List<ElementHolder> elements17_copy = app.TranslateElement(new List<ElementHolder>() { elements17 }, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(270)), DPoint3d.Zero);
            elements_sub.AddRange(elements17_copy);

            ElementHolder solid8 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> eles11 = SolidF131.Create3DElements();
            ElementHolder elements18 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(solid8, eles11[0]);
            List<ElementHolder> elements18_copy = app.TranslateElement(new List<ElementHolder>() { elements18 }, DMatrix3d.Rotation(DVector3d.FromXYZ(-1, 0, 0), Angle.FromDegrees(315)), DPoint3d.Zero);
            elements_sub.AddRange(elements18_copy);

            #endregion

            //平移至要求坐标
            elements_sub = app.TranslateElement(elements_sub, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(FlangeHeight, 0, 0));


            // Holds the body first, then the eight prisms in angle order. The set has already been
            // placed by TranslateElement with direction +X and point (FlangeHeight, 0, 0), the
            // same placement the left insulation shell uses, so the two line up when subtracted.
            return elements_sub;
        }


        /// <summary>
        /// 右侧法兰部分，包括主体+肋尖部+凸台
        /// </summary>
        public List<ElementHolder> Right_Flange()
        {
            // Accumulates the holed body, the connecting ring and eight groups, each made of a
            // prism plus two cylinders.
            List<ElementHolder> elements_add = new List<ElementHolder>();//现在已经存在的

            // One list per angle group; each is filled once and then appended to elements_add.
            List<ElementHolder> elements_add1 = new List<ElementHolder>();
            List<ElementHolder> elements_add2 = new List<ElementHolder>();
            List<ElementHolder> elements_add3 = new List<ElementHolder>();
            List<ElementHolder> elements_add4 = new List<ElementHolder>();
            List<ElementHolder> elements_add5 = new List<ElementHolder>();
            List<ElementHolder> elements_add6 = new List<ElementHolder>();
            List<ElementHolder> elements_add7 = new List<ElementHolder>();
            List<ElementHolder> elements_add8 = new List<ElementHolder>();

            //定义基准体和内孔
            SolidCylinder SolidF11 = new SolidCylinder(HubDiameter, HubDiameter, FlangeHeight, 0, DPoint3d.FromXYZ(2 * WallThickness, 0, 0), DVector3d.FromXYZ(1, 0, 0));
            // Mirror of the left body: it starts at x = 2 × WallThickness and runs along +X. This
            // leaves a span of 2 × WallThickness next to the origin, for example 10 when
            // WallThickness is 5.
            SolidCylinder SolidF12 = new SolidCylinder(OD, OD, FlangeHeight, 0, DPoint3d.FromXYZ(2 * WallThickness, 0, 0), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles1 = SolidF11.Create3DElements();
            List<ElementHolder> eles2 = SolidF12.Create3DElements();
            ElementHolder elements1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(eles1[0], eles2[0]);



            #region 主体中的八个小圆
            //八个小圆
            SolidCylinder SolidF13 = new SolidCylinder(InnerRadius, InnerRadius, FlangeHeight, 0, DPoint3d.FromXYZ(2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            // Holes use the same off-axis centre as on the left side but start at x = 2 ×
            // WallThickness. The rotations below are about +X; over the full set of 45° steps they
            // land on the same eight positions as the left side's −X rotations.
            List<ElementHolder> eles3 = SolidF13.Create3DElements();
            ElementHolder elements2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements1, eles3[0]);//八个小圆的第一个



            List<ElementHolder> eles_copy2 = SolidF13.Create3DElements();
            eles_copy2 = app.TranslateElement(eles_copy2, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(45)), DPoint3d.Zero);
            ElementHolder elements3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements2, eles_copy2[0]);//八个小圆的第二个


            List<ElementHolder> eles_copy3 = SolidF13.Create3DElements();
            eles_copy3 = app.TranslateElement(eles_copy3, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(90)), DPoint3d.Zero);
            ElementHolder elements4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements3, eles_copy3[0]);//八个小圆的第三个


            List<ElementHolder> eles_copy4 = SolidF13.Create3DElements();
            eles_copy4 = app.TranslateElement(eles_copy4, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(135)), DPoint3d.Zero);
            ElementHolder elements5 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements4, eles_copy4[0]);//八个小圆的第四个


            List<ElementHolder> eles_copy5 = SolidF13.Create3DElements();
            eles_copy5 = app.TranslateElement(eles_copy5, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);
            ElementHolder elements6 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements5, eles_copy5[0]);//八个小圆的第五个



            List<ElementHolder> eles_copy6 = SolidF13.Create3DElements();
            eles_copy6 = app.TranslateElement(eles_copy6, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(225)), DPoint3d.Zero);
            ElementHolder elements7 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements6, eles_copy6[0]);//八个小圆的第六个




            List<ElementHolder> eles_copy7 = SolidF13.Create3DElements();
            eles_copy7 = app.TranslateElement(eles_copy7, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(270)), DPoint3d.Zero);
            ElementHolder elements8 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements7, eles_copy7[0]);//八个小圆的第七个


            List<ElementHolder> eles_copy8 = SolidF13.Create3DElements();
            eles_copy8 = app.TranslateElement(eles_copy8, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(315)), DPoint3d.Zero);
            ElementHolder elements9 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements8, eles_copy8[0]);//八个小圆的第八个


            List<ElementHolder> eles_copy9 = SolidF13.Create3DElements();
            eles_copy9 = app.TranslateElement(eles_copy9, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(360)), DPoint3d.Zero);
            ElementHolder elements10 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements9, eles_copy9[0]);//八个小圆的第九个
            // Only the final result of the chain of cuts is added.
            elements_add.Add(elements10);


            #endregion
            #region 连接2a段
            // Ring with outer size 1.5 × OD and bore OD, filling the 2 × WallThickness span
            // between the origin and the start of the right body.
            SolidCylinder SolidAdd7 = new SolidCylinder(1.5 * OD, 1.5 * OD, 2 * WallThickness, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));//生成一个长为2a的圆柱体
            SolidCylinder SolidAdd8 = new SolidCylinder(OD, OD, 2 * WallThickness, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));//生成一个长为2a的圆柱体
            List<ElementHolder> addlist8 = SolidAdd7.Create3DElements();
            List<ElementHolder> addlist9 = SolidAdd8.Create3DElements();
            ElementHolder addsolid5 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(addlist8[0], addlist9[0]);
            elements_add.Add(addsolid5);
            #endregion


            #region 创建六棱柱及其上的两凸台
            // Prism on the outer face x = FlangeHeight + 2 × WallThickness, pointing +X away from
            // the body. Unlike the left prisms, it is left solid rather than hollowed.
            ElementHolder solidt1 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));

            // Cylinder of the hole size, running back along −X from the prism's base for 4 ×
            // StepLength. With LENGTH 100 and WallThickness 5 it spans x = 32 down to x = −20,
            // passing through the body and past the origin.
            SolidCylinder SolidF14 = new SolidCylinder(InnerRadius, InnerRadius, StepLength * 4, 0, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
            // Tapered cylinder, going from 0.78 × InnerRadius to InnerRadius over 0.5 ×
            // StepLength. It starts at FlangeHeight + 2 × WallThickness − 4.5 × StepLength and
            // runs +X, so it ends exactly where the long cylinder ends; in the example it spans x
            // = −26.5 to −20.
            SolidCylinder SolidF15 = new SolidCylinder(0.78 * InnerRadius, InnerRadius, StepLength * 0.5, 0, DPoint3d.FromXYZ(-(4 * StepLength - FlangeHeight + StepLength * 0.5) + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            elements_add1.Add(solidt1);
            elements_add1.AddRange(SolidF14.Create3DElements());
            elements_add1.AddRange(SolidF15.Create3DElements());
            // These three solids are added as separate elements; nothing is united with or
            // subtracted from them.
            elements_add.AddRange(elements_add1);

            // The remaining seven groups repeat this build. Each rotates the prism and both
            // cylinders together by the same angle, 45° to 315°, so every group stays aligned with
            // its hole.
            ElementHolder solidt2 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles_add1 = SolidF14.Create3DElements();
            List<ElementHolder> eles_add2 = SolidF15.Create3DElements();
            List<ElementHolder> elements_add1_copy = app.TranslateElement(new List<ElementHolder>() { solidt2 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(45)), DPoint3d.Zero);
            eles_add1 = app.TranslateElement(eles_add1, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(45)), DPoint3d.Zero);
            eles_add2 = app.TranslateElement(eles_add2, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(45)), DPoint3d.Zero);
            elements_add2.AddRange(elements_add1_copy);
            elements_add2.AddRange(eles_add1);
            elements_add2.AddRange(eles_add2);
            elements_add.AddRange(elements_add2);


            ElementHolder solidt3 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles_add3 = SolidF14.Create3DElements();
            List<ElementHolder> eles_add4 = SolidF15.Create3DElements();
            List<ElementHolder> elements_add2_copy = app.TranslateElement(new List<ElementHolder>() { solidt3 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(90)), DPoint3d.Zero);
            eles_add3 = app.TranslateElement(eles_add3, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(90)), DPoint3d.Zero);
            eles_add4 = app.TranslateElement(eles_add4, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(90)), DPoint3d.Zero);
            elements_add3.AddRange(elements_add2_copy);
            elements_add3.AddRange(eles_add3);
            elements_add3.AddRange(eles_add4);
            elements_add.AddRange(elements_add3);


            ElementHolder solidt4 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles_add5 = SolidF14.Create3DElements();
            List<ElementHolder> eles_add6 = SolidF15.Create3DElements();
            List<ElementHolder> elements_add4_copy = app.TranslateElement(new List<ElementHolder>() { solidt4 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(135)), DPoint3d.Zero);
            eles_add5 = app.TranslateElement(eles_add5, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(135)), DPoint3d.Zero);
            eles_add6 = app.TranslateElement(eles_add6, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(135)), DPoint3d.Zero);
            elements_add4.AddRange(elements_add4_copy);
            elements_add4.AddRange(eles_add5);
            elements_add4.AddRange(eles_add6);
            elements_add.AddRange(elements_add4);



            ElementHolder solidt5 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles_add7 = SolidF14.Create3DElements();
            List<ElementHolder> eles_add8 = SolidF15.Create3DElements();
            List<ElementHolder> elements_add5_copy = app.TranslateElement(new List<ElementHolder>() { solidt5 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);
            eles_add7 = app.TranslateElement(eles_add7, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);
            eles_add8 = app.TranslateElement(eles_add8, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);
            elements_add5.AddRange(elements_add5_copy);
            elements_add5.AddRange(eles_add7);
            elements_add5.AddRange(eles_add8);
            elements_add.AddRange(elements_add5);


            ElementHolder solidt6 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles_add9 = SolidF14.Create3DElements();
            List<ElementHolder> eles_add10 = SolidF15.Create3DElements();
            List<ElementHolder> elements_add6_copy = app.TranslateElement(new List<ElementHolder>() { solidt6 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(225)), DPoint3d.Zero);
            eles_add9 = app.TranslateElement(eles_add9, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(225)), DPoint3d.Zero);
            eles_add10 = app.TranslateElement(eles_add10, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(225)), DPoint3d.Zero);
            elements_add6.AddRange(elements_add6_copy);
            elements_add6.AddRange(eles_add9);
            elements_add6.AddRange(eles_add10);
            elements_add.AddRange(elements_add6);



            ElementHolder solidt7 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles_add11 = SolidF14.Create3DElements();
            List<ElementHolder> eles_add12 = SolidF15.Create3DElements();
            List<ElementHolder> elements_add7_copy = app.TranslateElement(new List<ElementHolder>() { solidt7 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(270)), DPoint3d.Zero);
            eles_add11 = app.TranslateElement(eles_add11, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(270)), DPoint3d.Zero);
            eles_add12 = app.TranslateElement(eles_add12, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(270)), DPoint3d.Zero);
            elements_add7.AddRange(elements_add7_copy);
            elements_add7.AddRange(eles_add11);
            elements_add7.AddRange(eles_add12);
            elements_add.AddRange(elements_add7);



            ElementHolder solidt8 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + 2 * WallThickness, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> eles_add13 = SolidF14.Create3DElements();
            List<ElementHolder> eles_add14 = SolidF15.Create3DElements();
            List<ElementHolder> elements_add8_copy = app.TranslateElement(new List<ElementHolder>() { solidt8 }, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(315)), DPoint3d.Zero);
            eles_add13 = app.TranslateElement(eles_add13, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(315)), DPoint3d.Zero);
            eles_add14 = app.TranslateElement(eles_add14, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(315)), DPoint3d.Zero);
            elements_add8.AddRange(elements_add8_copy);
            elements_add8.AddRange(eles_add13);
            elements_add8.AddRange(eles_add14);
            elements_add.AddRange(elements_add8);

            #endregion
            //平移至要求坐标
            elements_add = app.TranslateElement(elements_add, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(FlangeHeight, 0, 0));
            // Already placed with the same +X / (FlangeHeight, 0, 0) transform as the left side
            // and the right insulation shell.
            return elements_add;
        }


        //生成绝热层元素，一起放在左右法兰列表中
        public List<ElementHolder> Insulation_Layer_Left(ElementHolder eleholde)
        {
            // Stays empty when insulation is at or below 0.001, which Create3DElements checks
            // before indexing the result.
            List<ElementHolder> InsulateEles = new List<ElementHolder>();

            #region 绝热层生成代码
            if (insulationThickness > 0.001)
            {
                // Outer size is HubDiameter plus twice the thickness, for example 90 + 2 × 25 =
                // 140. The length FlangeHeight + PrismHeight covers the body and the prisms: 22 +
                // 9.9 = 31.9 for LENGTH 100.
                SolidCylinder insulationCylinder = new SolidCylinder(HubDiameter + insulationThickness * 2, HubDiameter + insulationThickness * 2, FlangeHeight + PrismHeight, 0, DPoint3d.Zero, DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder SolidF13 = new SolidCylinder(OD, OD, FlangeHeight + PrismHeight, 0, DPoint3d.Zero, DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> eles1 = insulationCylinder.Create3DElements();
                List<ElementHolder> eles2 = SolidF13.Create3DElements();
                // Subtracting the OD cylinder leaves a tube, so the pipe bore stays open through
                // the insulation.
                ElementHolder elements = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(eles1[0], eles2[0]);
                // Uses the same placement Left_Flange applies to its parts, so the shell and the
                // united flange share one frame before the next subtraction.
                List<ElementHolder> elements_copy = app.TranslateElement(new List<ElementHolder>() { elements }, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(FlangeHeight, 0, 0));
                // Cutting the united flange out of the shell leaves insulation that wraps the body
                // and prisms without overlapping them.
                ElementHolder subtract_F11 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements_copy[0], eleholde);


                // Hole cylinder over the shell's full length, placed at x = FlangeHeight on the
                // hole centre and extending along −X. It and seven copies at 45° steps about +X
                // are cut in turn.
                SolidCylinder S1 = new SolidCylinder(InnerRadius, InnerRadius, FlangeHeight + PrismHeight, 0, DPoint3d.FromXYZ(FlangeHeight, 0.27 * HubDiameter, 0.27 * HubDiameter), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> eles3 = S1.Create3DElements();
                ElementHolder subtract_S1 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_F11, eles3[0]);
                List<ElementHolder> eles3_copy2 = S1.Create3DElements();

                eles3_copy2 = app.TranslateElement(eles3_copy2, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(45)), DPoint3d.Zero);
                ElementHolder subtract_S2 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_S1, eles3_copy2[0]);

                List<ElementHolder> eles3_copy3 = S1.Create3DElements();
                eles3_copy3 = app.TranslateElement(eles3_copy3, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(90)), DPoint3d.Zero);
                ElementHolder subtract_S3 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_S2, eles3_copy3[0]);

                List<ElementHolder> eles3_copy4 = S1.Create3DElements();
                eles3_copy4 = app.TranslateElement(eles3_copy4, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(135)), DPoint3d.Zero);
                ElementHolder subtract_S4 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_S3, eles3_copy4[0]);

                List<ElementHolder> eles3_copy5 = S1.Create3DElements();
                eles3_copy5 = app.TranslateElement(eles3_copy5, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(180)), DPoint3d.Zero);
                ElementHolder subtract_S5 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_S4, eles3_copy5[0]);

                List<ElementHolder> eles3_copy6 = S1.Create3DElements();
                eles3_copy6 = app.TranslateElement(eles3_copy6, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(225)), DPoint3d.Zero);
                ElementHolder subtract_S6 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_S5, eles3_copy6[0]);

                List<ElementHolder> eles3_copy7 = S1.Create3DElements();
                eles3_copy7 = app.TranslateElement(eles3_copy7, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(270)), DPoint3d.Zero);
                ElementHolder subtract_S7 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_S6, eles3_copy7[0]);

                List<ElementHolder> eles3_copy8 = S1.Create3DElements();
                eles3_copy8 = app.TranslateElement(eles3_copy8, DMatrix3d.Rotation(DVector3d.FromXYZ(1, 0, 0), Angle.FromDegrees(315)), DPoint3d.Zero);
                ElementHolder subtract_S8 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(subtract_S7, eles3_copy8[0]);
                // Only the last result of the chain is returned, as the single insulation element.
                InsulateEles.Add(subtract_S8);
                #endregion

            }
            return InsulateEles;

        }

        //生成绝热层元素，一起放在左右法兰列表中
        public List<ElementHolder> Insulation_Layer_Right(ElementHolder eeholde)
        {
            #region 绝热层生成代码
            // Empty unless thickness exceeds 0.001, matching the left builder and the check in
            // Create3DElements.
            List<ElementHolder> InsulateEles = new List<ElementHolder>();
            if (insulationThickness > 0.001)
            {
                // The length FlangeHeight + PrismHeight + 2 × WallThickness along +X from the
                // origin adds the gap span to the body and prisms, for example 22 + 9.9 + 10 =
                // 41.9.
                SolidCylinder insulationCylinder = new SolidCylinder(HubDiameter + insulationThickness * 2, HubDiameter + insulationThickness * 2, FlangeHeight + PrismHeight + 2 * WallThickness, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));
                SolidCylinder SolidF13 = new SolidCylinder(OD, OD, FlangeHeight + PrismHeight + 2 * WallThickness, 0, DPoint3d.Zero, DVector3d.FromXYZ(1, 0, 0));
                List<ElementHolder> eles1 = insulationCylinder.Create3DElements();
                List<ElementHolder> eles2 = SolidF13.Create3DElements();
                ElementHolder elements = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(eles1[0], eles2[0]);
                // Same +X / (FlangeHeight, 0, 0) placement as Right_Flange, so the subtraction of
                // the united flange below works in one frame.
                List<ElementHolder> elements_copy = app.TranslateElement(new List<ElementHolder>() { elements }, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(FlangeHeight, 0, 0));
                // Unlike the left shell, no separate hole cylinders are cut here; only the united
                // right flange is removed.
                ElementHolder subtract_F11 = MELSANOR_ZYJC_CLR.PublicMethod.solid_subtract(elements_copy[0], eeholde);
                InsulateEles.Add(subtract_F11);


            }
            return InsulateEles;

            #endregion


        }
        #region 重写端口数量等属性
        /// <summary>
        /// Splits the given length equally between the main and run lengths, with no angle or
        /// offset, then rebuilds the ports. Setup passes componentLength, so 54 gives 27 each.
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
        #endregion

        /// <summary>
        /// Builds a single line along X, starting at the main port and running componentLength
        /// further in +X, and types it as a center line.
        /// </summary>
        public List<ElementHolder> Create_CenterLines()
        {
            List<ElementHolder> listEleholder = new List<ElementHolder>();
            #region center_lines
            FluidPort mport = this.mainPort;
            Port port = this.runPort;
            List<ElementHolder> CenterlineEles = new List<ElementHolder>();
            // The end point is the main port shifted by componentLength along X. For example, a
            // main port at X = −27 with length 54 gives a line ending at X = 27.
            DPoint3d mpoint = DPoint3d.FromXYZ(mport.LocationInMM.X + this.componentLength, mport.LocationInMM.Y, mport.LocationInMM.Z);
            DPoint3d mpoint2 = DPoint3d.FromXYZ(mport.LocationInMM.X, mport.LocationInMM.Y, mport.LocationInMM.Z);
            // Uses the inherited _app rather than this class's app field.
            CenterlineEles.Add(this._app.CreateLineElement(mpoint2, mpoint));

            foreach (ElementHolder elementHolder in CenterlineEles)
            {
                // Guards only the type assignment; the entry is passed on to the result either
                // way.
                if (elementHolder != null)
                {
                    elementHolder.SetGraphicsType(BMdGraphicsType.CenterLine, false);
                }
            }
            listEleholder.AddRange(CenterlineEles);
            #endregion
            return listEleholder;
        }


        /// <summary>
        /// Static helper that builds a regular polygonal prism whose sides each measure length. It
        /// creates its own BMApplication because a static method has no instance app.
        /// </summary>
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            BMApplication BM_app1 = new BMApplication();
            List<ElementHolder> listEleholder = new List<ElementHolder>();

            DPoint3d[] dPoint3DS = new DPoint3d[numSides];
            double halfAngle = Math.PI / numSides;
            // Circumradius from the side length is length / (2 sin(π/n)). For a hexagon sin 30° =
            // 0.5, so the circumradius equals the side; a side of 9.9 gives 9.9.
            double circumradius = length / (2.0 * Math.Sin(halfAngle));
            double centralAngle = 2.0 * Math.PI / numSides;
            Bentley.GeometryNET.Angle vertexAngle = new Bentley.GeometryNET.Angle();
            // Starts at half a central angle and is advanced before the first vertex is placed.
            // For six sides the vertices fall at 90°, 150°, … 390°, i.e. 30° + 60°·k, so the edge
            // between the 330° and 30° vertices is bisected by the 0° direction.
            vertexAngle.Radians = centralAngle / 2.0;
            for (int index = 0; index < numSides; ++index)
            {
                vertexAngle.Radians += centralAngle;
                // Each vertex comes from Utils.FromCylindrical, called with the circumradius, the
                // current angle and height.
                dPoint3DS[index] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }

            ElementHolder shapeElement = BM_app1.CreateShapeElement(dPoint3DS);
            // Sweep path of length height along Z, ending at the origin, which gives the prism its
            // extrusion length.
            ElementHolder sweepPath = BM_app1.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);

            listEleholder.Add(MELSANOR_ZYJC_CLR.PublicMethod.solid_sweepbodywire(shapeElement, sweepPath));
            // The first placement call uses +Z at the origin. The second then orients the prism
            // along direction at LocationInMM, which is how callers put prisms on ±X at the hole
            // centres.
            listEleholder = BM_app1.TranslateElement(listEleholder, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero);//此处开始重新建立坐标系
            listEleholder = BM_app1.TranslateElement(listEleholder, direction, LocationInMM);
            // The sweep result is the single entry in the list.
            return listEleholder[0];
        }



        /// <summary>
        /// Creates the app field used by every builder. The geometry itself is only made when
        /// Create3DElements is called.
        /// </summary>
        public Centering_Entirety_Flange()
        {
            app = new BMApplication();
        }




    }

}
