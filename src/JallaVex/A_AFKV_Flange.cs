/*
 * Builds the 3D geometry of a flanged inline component. Setup reads LENGTH, OUTSIDE_DIAMETER and
 * WALL_THICKNESS from the EC object, derives the other dimensions as fixed fractions of LENGTH,
 * and sets up the ports over componentLength. Create3DElements then assembles the parts: two
 * copies of a body swept from the closed outline drawn by Flange_surface and bored by Flange_body,
 * four lugs at the near end, four rings at the far end, a centre line, and, when insulation is
 * set, the solids from Insulation_Layer. Setup must run before any geometry method, because each
 * of them reads the fields it fills.
 */
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using System;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;
using Point3d = Bentley.Interop.MicroStationDGN.Point3d;
using System.Collections.Generic;
using Arc3d = Bentley.GeometryNET.DEllipse3d;
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;
using Bentley.OpenPlant.Modeler.Api;
using MELSANOR_ZYJC_CLR;
using static MELSANOR_ZYJC_CLR.PublicMethod;

namespace JallaVex
{
    /// <summary>
    /// Inherits the round-flange component base, which supplies _bmECObject, insulationThickness,
    /// componentLength, the ports, _app and the elements list that the overrides here fill.
    /// </summary>
    class A_AFKV_Flange : Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round.Flanges
    {
        #region 尺寸定义
        //定义参数
        public double OuterDiameter ;
        ////法兰外径
        public double FlangeDiameter ;

        /// <summary>
        /// Set to 5% of LENGTH in Setup.
        /// </summary>
        public double δ;


        /// <summary>
        /// Half of RingDiameter. The inner ends of the Flange_surface outline sit at y =
        /// -RingRadius, and its inner arcs pass through y = +RingRadius.
        /// </summary>
        public double RingRadius ;
        //法兰颈部、法兰颈部
        public double ConnectionDiameter ;
        ////法兰厚度
        public double Length ;

        /// <summary>
        /// 31% of LENGTH. Lug and ring cylinders are FaceLength - SocketDepth long, which is 10% of
        /// LENGTH and so positive for any positive LENGTH.
        /// </summary>
        public double FaceLength;


        /// <summary>
        /// 21% of LENGTH. It is the sweep length of one flange body, and doubled plus WallThickness
        /// it gives componentLength.
        /// </summary>
        public double SocketDepth;
        //法兰颈距
        public double SealWidth ;
        //突面法兰外径
        public double SealHeight;
        //突面法兰的厚度
        public double BoltCircleDiameter ;
        //突面法兰外径
        public double RaisedFaceWidth;
        /// <summary>
        /// Half of ThinDiameter, so 3.5% of LENGTH. The bores, pins and inner ring cores are all
        /// built from 2 * NeckRadius.
        /// </summary>
        public double NeckRadius;
        //突面分半径
        public double WallThickness;
        //法兰壁厚

        public double PrismSize;
        /// <summary>
        /// ((BoltCircleDiameter - SealWidth) / 2 + NeckRadius) * 0.95. It is the outer size of the
        /// lug and ring cylinders and the inner size of the insulation rings.
        /// </summary>
        public double CylinderRadius;
        public double OuterRadius;

        /// <summary>
        /// 12% of FaceLength: the length of the pointed cut inside each near lug.
        /// </summary>
        public double ProbeLength;
        /// <summary>
        /// 1.8 times FaceLength: the length of the pin along +X, and the x where its tip starts.
        /// </summary>
        public double FlangeOffset;

        /// <summary>
        /// 20% of FaceLength: the length of the pin tip.
        /// </summary>
        public double StubLength;
        /// <summary>
        /// 35% of LENGTH; halved into RingRadius.
        /// </summary>
        public double RingDiameter;
        /// <summary>
        /// 7% of LENGTH; halved into NeckRadius.
        /// </summary>
        public double ThinDiameter;
        //单位转换系数
        private static double UorPerMas;
        //BM_IFC_Flange接口，连接法兰
        private Bentley.Building.Mechanical.Components.BMApplication BM_APP;
        /// <summary>
        /// Raw LENGTH in millimetres from the EC object; Setup scales most derived dimensions from
        /// it.
        /// </summary>
        public double LENGTH;

        #endregion

        /// <summary>
        /// Each instance gets its own BMApplication in BM_APP, which the geometry methods use for
        /// lines and TranslateElement calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public A_AFKV_Flange()
        {
            BM_APP = new BMApplication();
        }

        /// <summary>
        /// Runs once before the type is first used and caches UorPerMaster of the active DGN model,
        /// so an active model must exist at that point. Flange_surface reads the value again on
        /// each call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static A_AFKV_Flange()
        {
            UorPerMas = Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;
        }

        /// <summary>
        /// 重载 CreateSolids ，创建实体
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            // Starts a fresh elements list on each call. Setup is called first because every
            // dimension used below is filled there.
            elements = new List<ElementHolder>();
            Setup();  //算长度，设置port位置
            ///****************加载层-连接法兰
            List<ElementHolder> Layer1 = new List<ElementHolder>();

            // CLayer1 receives the moved copy of the far rings and CLayer2 the second flange body.
            List<ElementHolder> CLayer1 = new List<ElementHolder>();
            List<ElementHolder> CLayer2 = new List<ElementHolder>();//创建Cover
            // tmp_list5 and tmp_list9 collect the three parts of each lower near lug. out1 and
            // tmp_list1 hold the moved clones of those two lugs.
            List<ElementHolder> out1 = new List<ElementHolder>();
           
            ///**************端口1层
            //端口1外面体
            List<ElementHolder> tmp_list1 = new List<ElementHolder>();//走行腔体
            List<ElementHolder> tmp_list5 = new List<ElementHolder>();//走行腔体
            List<ElementHolder> tmp_list9 = new List<ElementHolder>();//走行腔体

           
            ///**************新建圆柱
            //按照每次切割大于最大面法兰的直径，切割两个 3个圆柱，得到一个端面
            SolidCylinder shape7 = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, SealWidth*0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            // Lower near lug on the +Y side: a cylinder of CylinderRadius running from x = 0 along
            // -X for FaceLength - SocketDepth (10 for LENGTH 100), on the bore axis at
            // (SealWidth/2, -SealHeight/2).
            List<ElementHolder> elementholders7 = shape7.Create3DElements();
            // A six-sided prism with side PrismSize and height 1.4 * PrismSize, placed at x =
            // -PrismSize and pointing -X. It is the first cut taken from the lug cylinder.
            ElementHolder socketPrism1 = create_prism_solid(PrismSize, PrismSize * 1.4, 6, DPoint3d.FromXYZ(-PrismSize, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            // Cylinder from 2 * NeckRadius down to a second radius of 0 over ProbeLength, starting
            // at x = -PrismSize and pointing +X. It is the second cut.
            SolidCylinder shape10 = new SolidCylinder(2.0 * NeckRadius,  0, ProbeLength, 0.0, DPoint3d.FromXYZ(-PrismSize, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> elementholders10 = shape10.Create3DElements();
            // The prism is subtracted first, and the cone is then subtracted from that result.
            // Indexing [0] relies on Create3DElements returning at least one element.
            ElementHolder socketedLug1 = PublicMethod.solid_subtract(elementholders7[0], socketPrism1);
            ElementHolder lug1 = PublicMethod.solid_subtract(socketedLug1, elementholders10[0]);
            // Pin from x = 0 to FlangeOffset along +X on the same axis (0 to 55.8 for LENGTH 100),
            // followed by a tip of StubLength with second radius 0 (55.8 to 62).
            SolidCylinder shape11 = new SolidCylinder(2.0 * NeckRadius, 2 * NeckRadius, FlangeOffset, 0.0, DPoint3d.FromXYZ(0, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder shape12 = new SolidCylinder(2.0 * NeckRadius, 0, StubLength, 0.0, DPoint3d.FromXYZ(FlangeOffset, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            // The three lug parts go into Layer1 separately here. They are also united below, only
            // to make the upper copy.
            tmp_list5.Add(lug1);
            tmp_list5.AddRange(shape11.Create3DElements());
            tmp_list5.AddRange(shape12.Create3DElements());
            Layer1.AddRange(tmp_list5);

            // The same lug on the -Y side, at (-SealWidth/2, -SealHeight/2); only the sign of Y
            // differs from the +Y lug.
            SolidCylinder shape17 = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> elementholders17 = shape17.Create3DElements();
            ElementHolder socketPrism2 = create_prism_solid(PrismSize, PrismSize * 1.4, 6, DPoint3d.FromXYZ(-PrismSize, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            SolidCylinder shape18 = new SolidCylinder(2.0 * NeckRadius, 0, ProbeLength, 0.0, DPoint3d.FromXYZ(-PrismSize, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> elementholders18 = shape18.Create3DElements();
            ElementHolder socketedLug2 = PublicMethod.solid_subtract(elementholders17[0], socketPrism2);
            ElementHolder lug2 = PublicMethod.solid_subtract(socketedLug2, elementholders18[0]);
            SolidCylinder shape19 = new SolidCylinder(2.0 * NeckRadius,  2 * NeckRadius, FlangeOffset, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder shape20 = new SolidCylinder(2.0 * NeckRadius, 0, StubLength, 0.0, DPoint3d.FromXYZ(FlangeOffset, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            tmp_list9.Add(lug2);
            tmp_list9.AddRange(shape19.Create3DElements());
            tmp_list9.AddRange(shape20.Create3DElements());
            Layer1.AddRange(tmp_list9);

           

            //合并外面体，此为只带突面法兰的第一个零件
            ElementHolder eh1_2a = PublicMethod.solid_unite(tmp_list5.ToArray());
            
            // A clone of the united +Y lug is moved with the point (0, 0, SealHeight). This lifts
            // it from z = -SealHeight/2 to +SealHeight/2, into the upper bore on that side: from
            // -13.5 to 13.5 for LENGTH 100.
            out1.Add(eh1_2a.Clone());
            out1 = BM_APP.TranslateElement(out1, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(0, 0, SealHeight));

            Layer1.AddRange(out1);
            // The -Y lug is united and copied to the upper row in the same way.
            ElementHolder eh1_2b = PublicMethod.solid_unite(tmp_list9.ToArray());

            tmp_list1.Add(eh1_2b.Clone());
            tmp_list1 = BM_APP.TranslateElement(tmp_list1, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(0, 0, SealHeight));

            Layer1.AddRange(tmp_list1);
            // First flange body, spanning x = 0 to SocketDepth.
            Layer1.Add(Flange_body());



            //***********添加带保温层的法兰及Cover************
            //新建符合尺寸的圆柱
            //按照每次切割大于最大面法兰的直径，得到一个端面
            SolidCylinder shape21 = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(FaceLength + SocketDepth + WallThickness, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            // Far ring on the +Y side. The cylinder starts at x = FaceLength + SocketDepth +
            // WallThickness and runs back along -X for FaceLength - SocketDepth, so its inner face
            // lands at 2 * SocketDepth + WallThickness, which is componentLength. For LENGTH 100
            // and wall 4 it spans x = 46 to 56.
            List<ElementHolder> elementholders21 = shape21.Create3DElements();
            //按照每次切割大于最小面法兰的直径，得到一个端面
            SolidCylinder shape22 = new SolidCylinder(2 * NeckRadius, 2 * NeckRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(FaceLength + SocketDepth + WallThickness, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            // Core of 2 * NeckRadius with the same axis and length. Subtracting it from the larger
            // cylinder leaves a ring.
            List<ElementHolder> elementholders22 = shape22.Create3DElements();
            //对上述端面做切割，留保温层
            
            ElementHolder farLug1 = PublicMethod.solid_subtract(elementholders21[0], elementholders22[0]);
            Layer1.Add(farLug1);
            
            //按照每次切割大于最大面法兰的直径，得到一个端面
            SolidCylinder shape31 = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(FaceLength + SocketDepth + WallThickness, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            // The same far ring on the -Y side.
            List<ElementHolder> elementholders31 = shape31.Create3DElements();
            //按照每次切割大于最小面法兰的直径，得到一个端面
            SolidCylinder shape32 = new SolidCylinder(2 * NeckRadius, 2 * NeckRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(FaceLength + SocketDepth + WallThickness, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
            List<ElementHolder> elementholders32 = shape32.Create3DElements();
            //对上述端面做切割，留保温层
            ElementHolder farLug2 = PublicMethod.solid_subtract(elementholders31[0], elementholders32[0]);
            Layer1.Add(farLug2);
            // Both lower far rings stay in Layer1 individually. Their union is used only for the
            // copy moved up by SealHeight into the upper row.
            ElementHolder farLugs = PublicMethod.solid_unite(farLug1, farLug2);
            
            CLayer1.Add(farLugs.Clone());
            CLayer1 = BM_APP.TranslateElement
                (CLayer1, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(0, 0, SealHeight));
            Layer1.AddRange(CLayer1);

            // Flange_body is called again to build a second body. It is moved by SocketDepth +
            // WallThickness along X, so it spans 25 to 46 for LENGTH 100 and wall 4. This leaves a
            // WallThickness gap after the first body and ends the body at componentLength.
            CLayer2.Add(Flange_body());
            CLayer2 = BM_APP.TranslateElement
                (CLayer2, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(SocketDepth + WallThickness, 0, 0));
            Layer1.AddRange(CLayer2);

            // Final order of the list: solids, then the centre line, then insulation.
            elements.AddRange(Layer1);
            elements.AddRange(Create_CenterLines());
            // Empty when insulationThickness is not above 0.001, in which case the loop does
            // nothing.
            List<ElementHolder> insulation = Insulation_Layer();
            foreach (ElementHolder insulationElement in insulation)
            {
                insulationElement.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }

            elements.AddRange(insulation);

            // Symbology is applied last so that it covers every element added above, including the
            // centre line and the insulation.
            BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, BMSymbolBasisType.BMSymbolBasisType_LevelByGeomType, _bmECObject);
            return elements;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            // base.Setup runs first so that _bmECObject is ready. The values read from it are in
            // millimetres.
            base.Setup();
            LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
            OuterDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");

            //----根据工艺专业原有参数-----


            FlangeDiameter = LENGTH * 0.31;
            
            δ = LENGTH * 0.05;
            RingDiameter = LENGTH * 0.35;
            ConnectionDiameter = LENGTH * 0.42;
            Length = LENGTH;
            // For LENGTH 100: FaceLength 31, SocketDepth 21, SealWidth 63, SealHeight 27,
            // BoltCircleDiameter 85, RaisedFaceWidth 67, ThinDiameter 7.
            FaceLength = LENGTH * 0.31;
            SocketDepth = LENGTH * 0.21;
            SealWidth = LENGTH * 0.63;
            SealHeight = LENGTH * 0.27;
            BoltCircleDiameter = LENGTH * 0.85;
            RaisedFaceWidth = LENGTH * 0.67;
            ThinDiameter = LENGTH * 0.07;
            // WallThickness comes from the EC object, not from LENGTH, and sets the gap between
            // the two bodies.
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");

            RingRadius = RingDiameter * 0.5;
            NeckRadius = ThinDiameter * 0.5;
            // For LENGTH 100: ((85 - 63) * 0.5 + 3.5) * 0.95 = 14.5 * 0.95 = 13.775.
            CylinderRadius = ((BoltCircleDiameter - SealWidth) * 0.5 + NeckRadius) * 0.95;
            // For LENGTH 100: PrismSize 4.025, ProbeLength 3.72, FlangeOffset 55.8, StubLength
            // 6.2.
            PrismSize = NeckRadius * 1.15;
            ProbeLength = 0.12 * FaceLength;
            FlangeOffset = 1.8 * FaceLength;
            StubLength = 0.2 * FaceLength;
            // Two socket depths plus the wall: 21 * 2 + 4 = 46 for LENGTH 100 and wall 4. The far
            // rings, the second body, the insulation sweep and the centre line all end at this x.
            componentLength = SocketDepth * 2.0 + WallThickness;
            // Ports are set after componentLength so that they match the length of the geometry.
            portInitializationSetup(componentLength);
        }
        #region 消隐线
        /// <summary>
        /// Builds a closed outline in the plane x = 0 from lines, arcs and two interpolated
        /// splines; aa scales most Y and Z coordinates. Only aa exactly 1 adds the two inner arcs
        /// that close the outline. Flange_body uses aa = 1, and Insulation_Layer uses both ratio
        /// and 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bentley.Building.Mechanical.Components.ElementHolder Flange_surface(Double aa)
        {
            var bMApplication = new BMApplication();
            // UorPerMas is read again here because the spline points below are scaled by it.
            UorPerMas = Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;
            // Eleven slots for the outline pieces, or thirteen when aa is 1 to hold the two inner
            // arcs.
            ElementHolder[] p1 = new ElementHolder[11];
            if (aa == 1)
            {
                p1 = new ElementHolder[13];
            }
            DPoint3d[] dp = new DPoint3d[3];
            DPoint3d[] dp1 = new DPoint3d[3];
            Point3d[] vP3 = new Point3d[7];
            DPoint3d[] dp2 = new DPoint3d[3];
            DPoint3d[] dp3 = new DPoint3d[3];
            DPoint3d[] dp4 = new DPoint3d[3];
            Point3d[] vP4 = new Point3d[7];
            DPoint3d[] dp5 = new DPoint3d[3];
            DPoint3d[] dp6 = new DPoint3d[3];
            DPoint3d[] dp7 = new DPoint3d[2];
            DPoint3d[] dp10 = new DPoint3d[2];

            //定义端点
            //端面1，最右边
            dp7[0] = new DPoint3d(0, -RingRadius, WallThickness * 0.5);
            // Inner line from y = -RingRadius to -(BoltCircleDiameter + 3 * SealWidth + 6 *
            // NeckRadius) / 8 * aa at z = WallThickness / 2. For LENGTH 100, wall 4 and aa 1 that
            // is -17.5 to -36.875 at z = 2. The z value is not scaled, so it matches the start of
            // the next arc.
            dp7[1] = new DPoint3d(0, -(BoltCircleDiameter + 3 * SealWidth + 6 * NeckRadius) / 8 * aa, WallThickness * 0.5);
            //画线
            ElementHolder eh =bMApplication.CreateLineElement(dp7[0], dp7[1]);
            //端点
            dp[0] = new DPoint3d(0, (-(NeckRadius - SealHeight + WallThickness) * (NeckRadius - SealHeight + WallThickness) / (2 * (BoltCircleDiameter - SealWidth - 2 * NeckRadius)) - (BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 4) * aa, WallThickness * 0.5 * aa);
            // dp[1] repeats the end of the line so the arc joins it. The y value -(3 *
            // BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, which is -325 / 8 =
            // -40.625 for LENGTH 100, is shared by the side arcs and the spline ends.
            dp[1] = new DPoint3d(0, -(BoltCircleDiameter + 3 * SealWidth + 6 * NeckRadius) / 8 * aa, WallThickness * 0.5);
            // For LENGTH 100 this end is (-40.625, 11.75). The middle point dp[0] is at y =
            // -(380.25 / 30 + 38.75) = -51.425, z = 2, and lies about 14.55 from both ends.
            dp[2] = new DPoint3d(0, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (SealHeight - NeckRadius) / 2 * aa);
            //画弧
            ElementHolder eh1 = bMApplication.CreateArcElement(dp[1], dp[0], dp[2]);
            //端点
            dp1[0] = new DPoint3d(0, -SealWidth * 0.5 * aa, SealHeight * 0.5 * aa);
            // Arc around the bore position (-SealWidth/2, SealHeight/2), where Flange_body drills.
            // For LENGTH 100 the middle point (-31.5, 13.5) is about 9.29 from both ends,
            // (-40.625, 11.75) and (-40.625, 15.25).
            dp1[1] = new DPoint3d(0, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (SealHeight - NeckRadius) / 2 * aa);
            dp1[2] = new DPoint3d(0, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (NeckRadius + SealHeight) / 2 * aa);
            //画弧
            ElementHolder eh2 = bMApplication.CreateArcElement(dp1[1], dp1[0], dp1[2]);
            //定义点
            vP3[0] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa * UorPerMas, (NeckRadius + SealHeight) / 2 * aa * UorPerMas));
            // Seven fit points of the upper spline, from (-40.625, 15.25) through (-33.008, 22.4),
            // (-20.3125, 28.79) and the top (0, 33.5), then mirrored in Y (values for LENGTH 100).
            vP3[1] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * 39 / 48 * aa * UorPerMas, (RaisedFaceWidth + 2 * (SealHeight + NeckRadius)) / 6 * 1.05 * aa * UorPerMas));
            // Coordinates are multiplied by UorPerMas, and ceDpoint_v8Point divides by
            // UorPerMaster of the same active model. The two cancel, so the spline is in the same
            // units as the arcs.
            vP3[2] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * 4 / 8 * aa * UorPerMas, (2 * RaisedFaceWidth + SealHeight + NeckRadius) / 6 * 1.05 * aa * UorPerMas));
            vP3[3] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, 0 * UorPerMas, RaisedFaceWidth * 0.5 * aa * UorPerMas));
            vP3[4] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * 4 / 8 * aa * UorPerMas, (2 * RaisedFaceWidth + SealHeight + NeckRadius) / 6 * 1.05 * aa * UorPerMas));
            vP3[5] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa * 39 / 48 * UorPerMas, (RaisedFaceWidth + 2 * (SealHeight + NeckRadius)) / 6 * 1.05 * aa * UorPerMas));
            vP3[6] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa * UorPerMas, (NeckRadius + SealHeight) / 2 * aa * UorPerMas));
            // The splines are made through the MicroStation COM interface: an InterpolationCurve
            // takes the fit points, becomes a B-spline element, and
            // PublicMethod.convertToElementHolder converts it to an ElementHolder.
            Application app = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            //画样条曲线
            Bentley.Interop.MicroStationDGN.InterpolationCurve sampleCurve = new InterpolationCurveClass();
            sampleCurve.SetFitPoints(ref vP3);
            BsplineCurveElement bCurve = app.CreateBsplineCurveElement2(null, sampleCurve);
            //变成holder
            ElementHolder eh3 = PublicMethod.convertToElementHolder(bCurve);
            //端点
            dp2[0] = new DPoint3d(0, SealWidth * 0.5 * aa, SealHeight * 0.5 * aa);
            // Right upper arc, mirroring the left one: from the spline end (40.625, 15.25) down to
            // (40.625, 11.75), around (31.5, 13.5).
            dp2[1] = new DPoint3d(0, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (NeckRadius + SealHeight) / 2 * aa);
            dp2[2] = new DPoint3d(0, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (SealHeight - NeckRadius) / 2 * aa);
            //画弧
            ElementHolder eh4 = bMApplication.CreateArcElement(dp2[1], dp2[0], dp2[2]);
            //端点
            dp3[0] = new DPoint3d(0, ((NeckRadius - SealHeight + WallThickness) * (NeckRadius - SealHeight + WallThickness) / (2 * (BoltCircleDiameter - SealWidth - 2 * NeckRadius)) + (BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 4) * aa, 0);
            // Right vertical arc from (40.625, 11.75) to (40.625, -11.75). Its middle point
            // (51.425, 0) is about 15.96 from both ends; unlike the left arcs, its z is 0.
            dp3[1] = new DPoint3d(0, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (SealHeight - NeckRadius) / 2 * aa);
            dp3[2] = new DPoint3d(0, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (NeckRadius - SealHeight) / 2 * aa);
            //画弧
            ElementHolder eh5 = bMApplication.CreateArcElement(dp3[1], dp3[0], dp3[2]);
            //端点
            dp4[0] = new DPoint3d(0, SealWidth * 0.5 * aa, -SealHeight * 0.5 * aa);
            // Right lower arc around (31.5, -13.5), ending at the start of the lower spline.
            dp4[1] = new DPoint3d(0, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (NeckRadius - SealHeight) / 2 * aa);
            dp4[2] = new DPoint3d(0, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, -(NeckRadius + SealHeight) / 2 * aa);
            //画弧
            ElementHolder eh6 = bMApplication.CreateArcElement(dp4[1], dp4[0], dp4[2]);
            //定义点
            vP4[0] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa * UorPerMas, -(NeckRadius + SealHeight) / 2 * aa * UorPerMas));
            // The lower spline mirrors the upper one in Z and runs from +Y back to -Y, so the
            // chain stays continuous.
            vP4[1] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * 39 / 48 * aa * UorPerMas, -(RaisedFaceWidth + 2 * (SealHeight + NeckRadius)) / 6 * 1.05 * aa * UorPerMas));
            vP4[2] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, (3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * 4 / 8 * aa * UorPerMas, -(2 * RaisedFaceWidth + SealHeight + NeckRadius) / 6 * 1.05 * aa * UorPerMas));
            vP4[3] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, 0 * UorPerMas, -RaisedFaceWidth * 0.5 * aa * UorPerMas));
            vP4[4] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * 4 / 8 * aa * UorPerMas, -(2 * RaisedFaceWidth + SealHeight + NeckRadius) / 6 * 1.05 * aa * UorPerMas));
            vP4[5] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * 39 / 48 * aa * UorPerMas, -(RaisedFaceWidth + 2 * (SealHeight + NeckRadius)) / 6 * 1.05 * aa * UorPerMas));
            vP4[6] = ceDpoint_v8Point(new DPoint3d(0 * UorPerMas, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa * UorPerMas, -(NeckRadius + SealHeight) / 2 * aa * UorPerMas));

            Bentley.Interop.MicroStationDGN.InterpolationCurve sampleCurve1 = new InterpolationCurveClass();
            sampleCurve1.SetFitPoints(ref vP4);
            BsplineCurveElement bCurve1 = app.CreateBsplineCurveElement2(null, sampleCurve1);
            ElementHolder eh7 = PublicMethod.convertToElementHolder(bCurve1);
            // Left lower arc around (-31.5, -13.5), from the end of the lower spline up to
            // (-40.625, -11.75).
            dp5[0] = new DPoint3d(0, -SealWidth * 0.5 * aa, -SealHeight * 0.5 * aa);
            dp5[1] = new DPoint3d(0, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, -(NeckRadius + SealHeight) / 2 * aa);
            dp5[2] = new DPoint3d(0, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (NeckRadius - SealHeight) / 2 * aa);
            ElementHolder eh8 = bMApplication.CreateArcElement(dp5[1], dp5[0], dp5[2]);
            dp6[0] = new DPoint3d(0, (-(NeckRadius - SealHeight + WallThickness) * (NeckRadius - SealHeight + WallThickness) / (2 * (BoltCircleDiameter - SealWidth - 2 * NeckRadius)) - (BoltCircleDiameter + SealWidth + 2 *
            NeckRadius) / 4) * aa, -WallThickness * 0.5 * aa);
            // Last arc, from (-40.625, -11.75) to (-36.875, -2), mirroring the first arc in Z. Its
            // end z is not scaled by aa.
            dp6[1] = new DPoint3d(0, -(3 * BoltCircleDiameter + SealWidth + 2 * NeckRadius) / 8 * aa, (NeckRadius - SealHeight) / 2 * aa);
            dp6[2] = new DPoint3d(0, -(BoltCircleDiameter + 3 * SealWidth + 6 * NeckRadius) / 8 * aa, -WallThickness * 0.5);
            ElementHolder eh9 = bMApplication.CreateArcElement(dp6[1], dp6[0], dp6[2]);
            //端点
            dp10[0] = new DPoint3d(0, -(BoltCircleDiameter + 3 * SealWidth + 6 * NeckRadius) / 8 * aa, -WallThickness * 0.5);
            dp10[1] = new DPoint3d(0, -RingRadius, -WallThickness * 0.5);
            ElementHolder eh10 = bMApplication.CreateLineElement(dp10[0], dp10[1]);

            //将多端形按元素顺序组成一个数组
            p1[0] = eh;
            // Keep this order: each piece starts where the one before it ends.
            p1[1] = eh1;
            p1[2] = eh2;
            p1[3] = eh3;
            p1[4] = eh4;
            p1[5] = eh5;
            p1[6] = eh6;
            p1[7] = eh7;
            p1[8] = eh8;
            p1[9] = eh9;
            p1[10] = eh10;


            ElementHolder eh11;
            // Exact floating-point compare, so only the call with a literal 1 takes this branch.
            // The insulation ratio is above 1 for positive BoltCircleDiameter, because
            // insulationThickness > 0.001 there.
            if (aa == 1)
            {
                // Two inner arcs, both with the origin as middle point: from (-RingRadius,
                // -WallThickness/2) to (RingRadius, 0), then back to (-RingRadius,
                // WallThickness/2). This returns the outline to its first point.
                dp[0] = DPoint3d.Zero;
                dp[1] = new DPoint3d(0, -RingRadius, -WallThickness * 0.5);
                dp[2] = new DPoint3d(0, RingRadius, 0);
                ElementHolder eh12 = bMApplication.CreateArcElement(dp[1], dp[0], dp[2]);
                dp[0] = DPoint3d.Zero;
                dp[1] = new DPoint3d(0, RingRadius, 0);
                dp[2] = new DPoint3d(0, -RingRadius, WallThickness * 0.5);
                ElementHolder eh13 = bMApplication.CreateArcElement(dp[1], dp[0], dp[2]);

                // The same eleven pieces in the same slots, followed by the two inner arcs.
                p1[0] = eh;
                p1[1] = eh1;
                p1[2] = eh2;
                p1[3] = eh3;
                p1[4] = eh4;
                p1[5] = eh5;
                p1[6] = eh6;
                p1[7] = eh7;
                p1[8] = eh8;
                p1[9] = eh9;
                p1[10] = eh10;
                p1[11] = eh12;
                p1[12] = eh13;
            }

            // Joins the pieces in array order into one complex shape, which the callers pass to
            // solid_sweepbodywire.
            eh11 = bMApplication.CreateComplexShapeElement(p1, 2);
            return eh11;
        }
        #endregion

        #region 三维美化
        /// <summary>
        /// Sweeps the aa = 1 outline along +X for SocketDepth and drills four holes at
        /// (±SealWidth/2, ±SealHeight/2), which is (±31.5, ±13.5) for LENGTH 100. Each hole is a 2
        /// * NeckRadius cylinder, SocketDepth long, from x = 0. Each subtraction works on the
        /// previous result, so the returned solid has all four holes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bentley.Building.Mechanical.Components.ElementHolder Flange_body()
        {
            ElementHolder sweepPath = BM_APP.CreateLineElement(DPoint3d.Zero, DPoint3d.FromXYZ(SocketDepth, 0, 0));
            ElementHolder sweptBody = PublicMethod.solid_sweepbodywire(Flange_surface(1), sweepPath);
            SolidCylinder shp = new SolidCylinder(2 * NeckRadius, 2 * NeckRadius, SocketDepth, 0.0, DPoint3d.FromXYZ(0, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> shp1 = shp.Create3DElements();
            ElementHolder boredBody1 = PublicMethod.solid_subtract(sweptBody, shp1[0]);
            SolidCylinder shp7 = new SolidCylinder(2 * NeckRadius, 2 * NeckRadius, SocketDepth, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> shp8 = shp7.Create3DElements();
            ElementHolder boredBody2 = PublicMethod.solid_subtract(boredBody1, shp8[0]);
            SolidCylinder shp9 = new SolidCylinder(2 * NeckRadius, 2 * NeckRadius, SocketDepth, 0.0, DPoint3d.FromXYZ(0, SealWidth * 0.5, SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> shp10 = shp9.Create3DElements();
            ElementHolder boredBody3 = PublicMethod.solid_subtract(boredBody2, shp10[0]);
            SolidCylinder shp11 = new SolidCylinder(2 * NeckRadius, 2 * NeckRadius, SocketDepth, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, SealHeight * 0.5), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> shp12 = shp11.Create3DElements();
            ElementHolder boredBody4 = PublicMethod.solid_subtract(boredBody3, shp12[0]);
            return boredBody4;
        }
        #endregion
        #region 保温层
        /// <summary>
        /// Returns an empty list unless insulationThickness exceeds 0.001. Otherwise it returns
        /// four rings around the near lugs, a shell over the full body length, and a copy of the
        /// rings at the far end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer()
        {
            
            var list0 = new List<ElementHolder>();//定义一个保温层列表
            var list1 = new List<ElementHolder>();//定义一个突面保温层列表
            var list3 = new List<ElementHolder>();//定义一个六边形的保温列表
            
            if (insulationThickness > 0.001)
            {
                //列出包括保温层的法兰
                SolidCylinder shape1 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                // Each ring is the cylinder enlarged by 2 * insulationThickness minus the
                // CylinderRadius cylinder at the same lug position. It covers the lug over its
                // length of FaceLength - SocketDepth.
                SolidCylinder shape7c = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> elh1 = shape1.Create3DElements();
                List<ElementHolder> elh2 = shape7c.Create3DElements();
                ElementHolder ring1 = PublicMethod.solid_subtract(elh1[0], elh2[0]);
                list1.Add(ring1);
                //得到列表
                SolidCylinder shape23 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder shape24 = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, -SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> elh3 = shape23.Create3DElements();
                List<ElementHolder> elh4 = shape24.Create3DElements();
                ElementHolder ring2 = PublicMethod.solid_subtract(elh3[0], elh4[0]);

                list1.Add(ring2);


                // Upper-row rings are built directly at z = +SealHeight/2 rather than copied.
                SolidCylinder shape2 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, SealWidth * 0.5, SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder shape7d = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, SealWidth * 0.5, SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> elh5 = shape2.Create3DElements();
                List<ElementHolder> elh6 = shape7d.Create3DElements();
                ElementHolder ring3 = PublicMethod.solid_subtract(elh5[0], elh6[0]);
        
                list1.Add(ring3);

                SolidCylinder shape3 = new SolidCylinder(CylinderRadius + 2 * insulationThickness, CylinderRadius + 2 * insulationThickness, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                SolidCylinder shape7e = new SolidCylinder(CylinderRadius, CylinderRadius, FaceLength - SocketDepth, 0.0, DPoint3d.FromXYZ(0, -SealWidth * 0.5, SealHeight * 0.5), DVector3d.FromXYZ(-1, 0, 0));
                List<ElementHolder> elh7 = shape3.Create3DElements();
                List<ElementHolder> elh8 = shape7e.Create3DElements();
                ElementHolder ring4 = PublicMethod.solid_subtract(elh7[0], elh8[0]);
                list1.Add(ring4);
                //合并成一个端面
                list0.AddRange(list1);


                //画六边形
                double ratio = (BoltCircleDiameter * 0.5 + insulationThickness * 1.2) / (BoltCircleDiameter * 0.5);
                // ratio enlarges the outline so that half the bolt circle grows by 1.2 *
                // insulationThickness; for LENGTH 100 and thickness 10 it is (42.5 + 12) / 42.5 ≈
                // 1.282. Both outlines are swept over componentLength, from 0 to 46 for wall 4.
                ElementHolder sweepPath = this.BM_APP.CreateLineElement(DPoint3d.Zero, DPoint3d.FromXYZ(SocketDepth * 2.0 + WallThickness, 0, 0));
                ElementHolder outerBody = PublicMethod.solid_sweepbodywire(Flange_surface(ratio), sweepPath);

                ElementHolder innerBody = PublicMethod.solid_sweepbodywire(Flange_surface(1), sweepPath);

                // The scaled sweep minus the unscaled one leaves a shell around both bodies and
                // the gap between them.
                ElementHolder bodyInsulation = PublicMethod.solid_subtract(outerBody, innerBody);
                list0.Add(bodyInsulation);
                //建立法兰外部突面保温部分
                var eh1_1 = PublicMethod.solid_unite(list1.ToArray());
                
                // A clone of the united rings is turned 180° about Z and placed at x =
                // componentLength. The turn sends the -X rings to +X and swaps the ±Y rows, which
                // are identical, so the copy sits at the far end.
                list3.Add(eh1_1.Clone());
                list3 = this.BM_APP.TranslateElement(list3, DMatrix3d.Rotation(DVector3d.FromXYZ(0.0, 0.0, 1.0), Angle.FromDegrees(180)), DPoint3d.FromXYZ(SocketDepth * 2.0 + WallThickness, 0, 0));
                list0.AddRange(list3);
            }
            return list0;
        }
        #endregion
        #region 中心线
        /// <summary>
        /// Splits the length evenly between the main and run legs (23 and 23 for componentLength
        /// 46) with zero angles and offset, then portsinitialization places the ports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {
            //外观尺寸：
            _mainLength = length * 0.5;
            _runLength = length * 0.5;

            _angle.Degrees = 0.0;
            _angleDir.Degrees = 0.0;
            _portOffset = 0.0;

            this.portsinitialization();
        }
        /// <summary>
        /// Draws one centre-line segment from the main port location to the same point moved
        /// componentLength along +X.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            List<ElementHolder> result = new List<ElementHolder>();
            FluidPort _center = this.mainPort;
            Port _center2 = this.runPort;
            List<ElementHolder> cl = new List<ElementHolder>();
            DPoint3d point1 = DPoint3d.FromXYZ(_center.LocationInMM.X + componentLength, _center.LocationInMM.Y, _center.LocationInMM.Z);
            DPoint3d point2 = DPoint3d.FromXYZ(_center.LocationInMM.X , _center.LocationInMM.Y, _center.LocationInMM.Z);
            cl.Add(this._app.CreateLineElement(point2, point1));
            foreach (ElementHolder centerLine in cl)
            {
                // Skips a null element before setting its graphics type.
                if (!object.ReferenceEquals(centerLine, null))
                {
                    centerLine.SetGraphicsType(BMdGraphicsType.CenterLine, false);
                }
            }

            result.AddRange(cl);

            return result;
        }
        /// <summary>
        /// Converts a DPoint3d to an interop Point3d by dividing each coordinate by UorPerMaster of
        /// the active model.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Point3d ceDpoint_v8Point(DPoint3d dpoint3d)
        {
            var unitPoints = Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;
            Application app = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;
            Point3d v8Point = app.Point3dFromXYZ(dpoint3d.X / unitPoints, dpoint3d.Y / unitPoints, dpoint3d.Z / unitPoints);
            return v8Point;

        }
        #endregion



        #region 中心实体
        //提供一个边长，一个高度，一个点和一个向量，构造出一个正多边形棱柱
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            // Builds the regular polygon at z = height in local coordinates and sweeps it.
            // TranslateElement is then applied with (0, 0, 1) at the origin, and again with
            // direction and LocationInMM. The first resulting element is returned.
            var app = new BMApplication();
            List<ElementHolder> el = new List<ElementHolder> { };
            DPoint3d[] dp = new DPoint3d[numSides];
            double halfAngle = System.Math.PI / numSides;//求每一角度所占弧度
            // Circumradius from the side length: length / (2 sin(π/n)). For six sides sin(30°) =
            // 0.5, so the circumradius equals the side: 4.025 for LENGTH 100.
            double circumradius = length / (2.0 * System.Math.Sin(halfAngle));//构造出来的多边形为正多边形
            // 确认顶点在底面的位置
            double centralAngle = 2.0 * System.Math.PI / numSides;//求出旋转一周后，各等分的角度
            Angle vertexAngle = new Angle();
            // The angle starts at half a sector and is increased before each vertex. For six sides
            // the vertices sit at 90°, 150°, 210°, 270°, 330° and 390° (= 30°).
            vertexAngle.Radians = centralAngle / 2.0;//六边形的一边出发
            //确认各个顶点的坐标值
            for (int i = 0; i < numSides; ++i)
            {
                vertexAngle.Radians += centralAngle;//逐个角度加等分值
                dp[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);//圆柱坐标X,Y,Z
            }
            ElementHolder eh1 = app.CreateShapeElement(dp, -1);
            // The sweep path is height long, so the prism is height deep: 5.635 for LENGTH 100.
            ElementHolder eh2 = app.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);
            el.Add(PublicMethod.solid_sweepbodywire(eh1, eh2));
            el = app.TranslateElement(el, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero);
            el = app.TranslateElement(el, direction, LocationInMM);
            return el[0];
        }
        #endregion
    }
}
