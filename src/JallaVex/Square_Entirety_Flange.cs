/*
 * Builds a solid model of a pair of square integral flanges and returns it as a list of element
 * holders. Create3DElements first calls Setup. Setup reads LENGTH, OUTSIDE_DIAMETER and
 * WALL_THICKNESS in millimetres from the component object, derives most other sizes as fixed
 * fractions of LENGTH, and sets up the ports. Left_Flange and Right_Flange each cut a square plate
 * with four corner holes and a central bore, add hexagonal prisms, unite the parts and shift the
 * result along X; the right side also adds bolt shafts, tapered tips and a short sleeve.
 * Insulation shells are built only when insulationThickness exceeds 0.001 and are flagged as
 * insulation graphics, and a centre line runs between the two port lengths. Every geometry method
 * reads the fields Setup fills, so Setup must run before any of them.
 */
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using System;
using System.Collections.Generic;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using MELSANOR_ZYJC_CLR;
using System.Runtime.CompilerServices;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;

namespace JallaVex
{
    /// <summary>
    /// Relies on inherited members not declared here (_bmECObject, insulationThickness, elements,
    /// the port fields and portsinitialization); the public size fields are all filled by Setup.
    /// </summary>
    class Square_Entirety_Flange : Flanges
    {
        #region 方形整体法兰
        /// <summary>
        /// Used only to translate the united flange bodies; create_prism_solid and
        /// Create_CenterLines make their own BMApplication.
        /// </summary>
        BMApplication app;
        /// <summary>
        /// Size passed to the corner-hole and bolt cylinders, 0.24 × FlangeDiameter; with LENGTH
        /// 100 that is 0.24 × 32 = 7.68.
        /// </summary>
        public double Radius;
        /// <summary>
        /// Axial thickness of every hexagonal prism, 0.52 × FlangeHeight; LENGTH 100 gives 11.44.
        /// </summary>
        public double PrismHeight;
        public double HubHeight;
        /// <summary>
        /// Side length passed to create_prism_solid; because it equals Radius and a hexagon's
        /// circumradius equals its side, the hexagon corners lie at distance Radius from the axis.
        /// </summary>
        public double PrismLength;
        /// <summary>
        /// Read from WALL_THICKNESS; both flanges are offset along X by this amount, and it also
        /// sets the sleeve length and the port run length.
        /// </summary>
        public double WallThickness;
        public double Length;
        public double HubLength;
        /// <summary>
        /// 0.32 × LENGTH; here it only feeds Radius.
        /// </summary>
        public double FlangeDiameter;
        /// <summary>
        /// Plate thickness along X, 0.22 × LENGTH; it also scales the prism height and the bolt
        /// shaft length.
        /// </summary>
        public double FlangeHeight;
        /// <summary>
        /// Side of the square plate, 0.63 × LENGTH; the corner holes sit at ±0.37 of it in Y and
        /// ±0.36 of it in Z.
        /// </summary>
        public double FlangeWidth;
        public double TotalWidth;
        public double δ;
        /// <summary>
        /// Size of the central bore cylinder, read directly rather than scaled from LENGTH, so the
        /// bore does not grow with the flange.
        /// </summary>
        public double OutsideDiameter;
        /// <summary>
        /// 0.27 × LENGTH; only used for the bolt tip length, which is 0.3 × SpigotLength.
        /// </summary>
        public double SpigotLength;
        /// <summary>
        /// Raw LENGTH value that drives every scaled dimension in Setup.
        /// </summary>
        public double LENGTH;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Square_Entirety_Flange()
        {
            // The instance this class keeps for the translate calls in Left_Flange and
            // Right_Flange.
            app = new BMApplication();
        }

        /// <summary>
        /// Generate the 3d elements that make up the BIM object
        /// </summary>
        /// <returns>Returns the list of 3d element holders representing the object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            //first, clear out any existing elements
            elements = new List<ElementHolder>();

            //Initial object setup
            this.Setup();

            // The left insulation is built before any flange geometry and retagged as insulation
            // graphics so it is shown apart from the body; it is an empty list when
            // insulationThickness is 0.001 or less.
            List<ElementHolder> insulationLayer_Left = Insulation_Layer_Left();
            foreach (ElementHolder eh in insulationLayer_Left)
            {
                eh.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }


            //first, clear out any existing elements
            elements = new List<ElementHolder>();

            //Initial object setup
            this.Setup();
            // Same retagging for the right insulation shells and frame.
            List<ElementHolder> insulationLayer_Right = Insulation_Layer_Right();
            foreach (ElementHolder eh in insulationLayer_Right)
            {
                eh.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }

            // The order of these AddRange calls sets the order of the returned list: left flange,
            // left insulation, right flange, right insulation, centre line.
            elements.AddRange(Left_Flange());
            elements.AddRange(insulationLayer_Left);
            elements.AddRange(Right_Flange());
            elements.AddRange(insulationLayer_Right);
            // Create_CenterLines reads _mainLength and _runLength, which portInitializationSetup
            // assigns during Setup, so the line depends on Setup having run.
            elements.AddRange(Create_CenterLines());



            //Setup the symbology for the elements
            BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, Bentley.OpenPlant.Modeler.Api.BMSymbolBasisType.SYMBOLOGY_BASIS_COMMODITY_SPECIFIC, _bmECObject);

            //Returns the list of ElementHolders representing the object
            return elements;
        }
        /// <summary>
        /// Gathers the properties from the component to build the object
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            base.Setup();
            base.Setup();
            // Every scaled size below comes from this value. With LENGTH 100: FlangeDiameter 32,
            // FlangeHeight 22, FlangeWidth 63, SpigotLength 27, Radius 7.68 and PrismHeight 11.44.
            this.LENGTH = this._bmECObject.GetDoubleValueInMM("LENGTH");
            this.Length = this.LENGTH;
            this.HubLength = this.LENGTH * 0.51;      //0.51
            this.FlangeDiameter = this.LENGTH * 0.32;     //0.32
            this.FlangeHeight = this.LENGTH * 0.22;      //0.22
            this.FlangeWidth = this.LENGTH * 0.63;      //0.63
            this.TotalWidth = this.LENGTH * 0.63;      //0.63
            this.SpigotLength = this.LENGTH * 0.27;
            // Read straight from the object, so the bore keeps its size even when LENGTH changes.
            this.OutsideDiameter = this._bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            // Worked value: FlangeDiameter 32 → Radius 7.68, which PrismLength then copies.
            this.Radius = 0.24 * this.FlangeDiameter;        //0.24
            this.PrismLength = this.Radius;
            this.PrismHeight = 0.52 * this.FlangeHeight;        //0.52
            this.HubHeight = 1.4 * this.FlangeHeight;
            // Needed before portInitializationSetup below, which uses it in the run length.
            this.WallThickness = this._bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            this.δ = this.FlangeDiameter - 0;

            // Main length 0 and run length 2 × (FlangeHeight + WallThickness); with FlangeHeight
            // 22 and WallThickness 5 the run length is 54, and the centre line later spans x = 0
            // to 54.
            this.portInitializationSetup(0.0, 2 * (this.FlangeHeight + this.WallThickness), 0);
        }
        /// <summary>
        /// 创建多边形棱柱实体
        /// </summary>
        /// <param name="length"></param>
        /// <param name="height"></param>
        /// <param name="numSides"></param>
        /// <param name="LocationInMM"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)
        {
            // The method is static and cannot use the instance app, so it makes its own.
            BMApplication app = new BMApplication();
            //创建多边形实体
            List<ElementHolder> Solid_Polygon = new List<ElementHolder>();

            // One vertex per side; numSides must be at least 3 for a closed shape, and 0 would
            // divide by zero below.
            DPoint3d[] pointList = new DPoint3d[numSides];

            //求多边形对应外接圆半径
            double halfAngle = Math.PI / numSides;
            // Circumradius = side / (2·sin(π/n)). For n = 6, sin(30°) = 0.5, so circumradius
            // equals the side length: 7.68 → 7.68.
            double circumradius = length / (2 * Math.Sin(halfAngle));

            // The angle between neighbouring vertices, 60° for a hexagon.
            double centralAngle = 2 * Math.PI / numSides;
            Angle vertexAngle;
            vertexAngle = default(Angle);
            // Starts at half a step, and the loop adds a full step before placing each vertex. For
            // a hexagon the vertices fall at 90°, 150°, 210°, 270°, 330° and 390° (30°), so one
            // corner points at 90°.
            vertexAngle.Radians = centralAngle / 2.0;

            for (int i = 0; i < numSides; i++)
            {
                vertexAngle.Radians += centralAngle;
                // Each vertex gets the polar radius and angle, with height passed as the third
                // cylindrical coordinate.
                pointList[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }

            // Closes the vertex ring into a planar shape that is the profile for the sweep.
            ElementHolder Solid_New_Shape = app.CreateShapeElement(pointList);

            //创立一端垂直于多边形向下的扫掠路径
            ElementHolder Solid_New_SweepPath = app.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);
            // Sweeping the profile along a line of length height gives a prism whose thickness
            // equals height.
            Solid_Polygon.Add(PublicMethod.solid_sweepbodywire(Solid_New_Shape, Solid_New_SweepPath));
            //平移正六边形实体;
            Solid_Polygon = app.TranslateElement(Solid_Polygon, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero);
            // Positions the prism using the caller's LocationInMM and direction; every caller
            // passes +X.
            List<ElementHolder> Solid_Polygon_T = app.TranslateElement(Solid_Polygon, direction, LocationInMM);
            // Only the first holder is returned, since the sweep put a single solid in the list.
            ElementHolder Solid_New_6 = Solid_Polygon_T[0];
            return Solid_New_6;
        }

        /// <summary>
        /// 创建左侧法兰盘          
        /// 组成的实体包括：
        ///（1）Flange_Body_1:单个法兰盘体  
        ///               1.1:独立的法兰盘，长方体去掉中间圆柱
        ///               1.2：去掉左边四个小圆柱体
        ///               1.3：去掉右边四个小圆柱体
        ///               1.4：去掉里面大圆柱
        ///               1.5：再创建一个大圆柱
        ///               1.6：将两部分合并为一体
        ///（2）Flange_Body_2:连接管         
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Left_Flange()
        {
            // Collects the cut plate and the four cut prisms so they can be united into one body.
            List<ElementHolder> Solid = new List<ElementHolder>();


            //创建长方体，后面进行切割
            Plate Solid_Body_Long_Cuboid = new Plate(FlangeWidth, FlangeHeight, FlangeWidth, 0, DPoint3d.FromXYZ(-(FlangeHeight * 0.5 + WallThickness), -FlangeWidth * 0.5, 0), DVector3d.FromXYZ(0, 1, 0));

            //创建与法兰盘平行的圆柱，用于切割长方体
            SolidCylinder Solid_Subtract_Cylinder_Long = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness), 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            // Only element [0] of each generated list is used as the operand of the boolean cuts.
            List<ElementHolder> ehL_Body_Long = Solid_Body_Long_Cuboid.Create3DElements();
            List<ElementHolder> ehL_Subtract_Long = Solid_Subtract_Cylinder_Long.Create3DElements();

            //切得第一个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_1 = PublicMethod.solid_subtract(ehL_Body_Long[0], ehL_Subtract_Long[0]);




            //复制一个上侧的小圆柱用
            SolidCylinder Solid_Subtract_Cylinder_Long_Up = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness), -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_Up = Solid_Subtract_Cylinder_Long_Up.Create3DElements();
            //切割第二个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_2 = PublicMethod.solid_subtract(Solid_New_Long_Connect_1, ehL_Subtract_Long_Up[0]);




            //复制一个前侧的小圆柱用
            SolidCylinder Solid_Subtract_Cylinder_Long_forward = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness), 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_Forward = Solid_Subtract_Cylinder_Long_forward.Create3DElements();
            //切割第三个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_3 = PublicMethod.solid_subtract(Solid_New_Long_Connect_2, ehL_Subtract_Long_Forward[0]);



            //复制一个上侧的小圆柱用
            SolidCylinder Solid_Subtract_Cylinder_Long_upforward = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness), -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_upforward = Solid_Subtract_Cylinder_Long_upforward.Create3DElements();
            //切割第四个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_4 = PublicMethod.solid_subtract(Solid_New_Long_Connect_3, ehL_Subtract_Long_upforward[0]);



            //复制一个大圆柱子，切除法兰盘中间部分用
            SolidCylinder Solid_Subtract_Cylinder_Long_big = new SolidCylinder(OutsideDiameter, OutsideDiameter, FlangeHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness), 0, 0), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_big = Solid_Subtract_Cylinder_Long_big.Create3DElements();
            //切除法兰盘中间部分
            ElementHolder Solid_New_Long_Connect_5 = PublicMethod.solid_subtract(Solid_New_Long_Connect_4, ehL_Subtract_Long_big[0]);





            // The plate has had five cuts: four corner holes at (Y, Z) = (±0.37W, ±0.36W) and the
            // central bore. With W = 63 the holes are at Y ±23.31 and Z ±22.68.
            Solid.Add(Solid_New_Long_Connect_5);
            //====================至此，单个法兰结束===========================================//



            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_01 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //复制小圆柱子，将柱子的端面抠除
            SolidCylinder Solid_Subtract_Cylinder_Long_01 = new SolidCylinder(Radius, Radius, PrismHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_01 = Solid_Subtract_Cylinder_Long_01.Create3DElements();
            //切割端面
            ElementHolder Solid_New_Long_Connect_01 = PublicMethod.solid_subtract(Solid_New_Prism_01, ehL_Subtract_Long_01[0]);
            // Each hexagonal prism sits just outside the plate at x = -(FlangeHeight +
            // WallThickness + PrismHeight), on the same axis as a corner hole, and a cylinder of
            // the same length is cut out of it.
            Solid.Add(Solid_New_Long_Connect_01);




            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_02 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //复制小圆柱子，将柱子的端面抠除
            SolidCylinder Solid_Subtract_Cylinder_Long_02 = new SolidCylinder(Radius, Radius, PrismHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_02 = Solid_Subtract_Cylinder_Long_02.Create3DElements();
            //切割端面
            ElementHolder Solid_New_Long_Connect_02 = PublicMethod.solid_subtract(Solid_New_Prism_02, ehL_Subtract_Long_02[0]);
            Solid.Add(Solid_New_Long_Connect_02);


            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_03 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //复制小圆柱子，将柱子的端面抠除
            SolidCylinder Solid_Subtract_Cylinder_Long_03 = new SolidCylinder(Radius, Radius, PrismHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_03 = Solid_Subtract_Cylinder_Long_03.Create3DElements();
            //切割端面
            ElementHolder Solid_New_Long_Connect_03 = PublicMethod.solid_subtract(Solid_New_Prism_03, ehL_Subtract_Long_03[0]);
            Solid.Add(Solid_New_Long_Connect_03);


            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_04 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //复制小圆柱子，将柱子的端面抠除
            SolidCylinder Solid_Subtract_Cylinder_Long_04 = new SolidCylinder(Radius, Radius, PrismHeight, 0, DPoint3d.FromXYZ(-(FlangeHeight + WallThickness + PrismHeight), -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_04 = Solid_Subtract_Cylinder_Long_04.Create3DElements();
            //切割端面
            ElementHolder Solid_New_Long_Connect_04 = PublicMethod.solid_subtract(Solid_New_Prism_04, ehL_Subtract_Long_04[0]);
            Solid.Add(Solid_New_Long_Connect_04);


            // Unites the plate and the four prisms into one solid so the translation below moves
            // them together.
            ElementHolder Solid_New_Long_Body = PublicMethod.solid_unite(Solid.ToArray());

            // The list is emptied so that on return it holds only the translated union, not the
            // pieces.
            Solid.Clear();



            //平移坐标，使得左侧法兰盘与原始模型定位点重叠
            List<ElementHolder> Solid_Long_Body_T = app.TranslateElement(new List<ElementHolder>() { Solid_New_Long_Body }, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(WallThickness + FlangeHeight, 0, 0));
            // The returned list holds exactly one solid.
            Solid.AddRange(Solid_Long_Body_T);



            // The caller adds this list to elements ahead of the left insulation.
            return Solid;
        }

        /// <summary>
        /// 创建右侧法兰盘          
        /// 组成的实体包括：
        ///（1）Flange_Body_1:单个法兰盘体  
        ///               1.1:独立的法兰盘，长方体去掉中间圆柱
        ///               1.2：去掉左边四个小圆柱体
        ///               1.3：去掉右边四个小圆柱体
        ///               1.4：去掉里面大圆柱
        ///               1.5：再创建一个大圆柱
        ///               1.6：将两部分合并为一体
        ///（2）Flange_Body_2:连接管         
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Right_Flange()
        {
            // Solid gathers every piece for the final union; Solid01 to Solid04 each group one
            // bolt's shaft, tip and prism before they are appended.
            List<ElementHolder> Solid = new List<ElementHolder>();
            // Group for the bolt at (+0.37W, +0.36W).
            List<ElementHolder> Solid01 = new List<ElementHolder>();
            // Group for the bolt at (+0.37W, -0.36W).
            List<ElementHolder> Solid02 = new List<ElementHolder>();
            // Group for the bolt at (-0.37W, +0.36W).
            List<ElementHolder> Solid03 = new List<ElementHolder>();
            // Group for the bolt at (-0.37W, -0.36W).
            List<ElementHolder> Solid04 = new List<ElementHolder>();


            //创建长方体，后面进行切割
            Plate Solid_Body_Long_Cuboid = new Plate(FlangeWidth, FlangeHeight, FlangeWidth, 0, DPoint3d.FromXYZ(FlangeHeight * 0.5 + WallThickness, -FlangeWidth * 0.5, 0), DVector3d.FromXYZ(0, 1, 0));

            //创建与法兰盘平行的圆柱，用于切割长方体
            SolidCylinder Solid_Subtract_Cylinder_Long = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(WallThickness, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            // This plate is placed at +(FlangeHeight/2 + WallThickness), and its hole and bore
            // cylinders start at x = WallThickness, mirroring the left flange's negative offsets.
            List<ElementHolder> ehL_Body_Long = Solid_Body_Long_Cuboid.Create3DElements();
            List<ElementHolder> ehL_Subtract_Long = Solid_Subtract_Cylinder_Long.Create3DElements();

            //切得第一个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_1 = PublicMethod.solid_subtract(ehL_Body_Long[0], ehL_Subtract_Long[0]);




            //复制一个上侧的小圆柱用
            SolidCylinder Solid_Subtract_Cylinder_Long_Up = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(WallThickness, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_Up = Solid_Subtract_Cylinder_Long_Up.Create3DElements();
            //切割第二个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_2 = PublicMethod.solid_subtract(Solid_New_Long_Connect_1, ehL_Subtract_Long_Up[0]);




            //复制一个前侧的小圆柱用
            SolidCylinder Solid_Subtract_Cylinder_Long_forward = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(WallThickness, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_Forward = Solid_Subtract_Cylinder_Long_forward.Create3DElements();
            //切割第三个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_3 = PublicMethod.solid_subtract(Solid_New_Long_Connect_2, ehL_Subtract_Long_Forward[0]);



            //复制一个上侧的小圆柱用
            SolidCylinder Solid_Subtract_Cylinder_Long_upforward = new SolidCylinder(Radius, Radius, FlangeHeight, 0, DPoint3d.FromXYZ(WallThickness, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_upforward = Solid_Subtract_Cylinder_Long_upforward.Create3DElements();
            //切割第四个法兰盘小柱子
            ElementHolder Solid_New_Long_Connect_4 = PublicMethod.solid_subtract(Solid_New_Long_Connect_3, ehL_Subtract_Long_upforward[0]);



            //复制一个大圆柱子，切除法兰盘中间部分用
            SolidCylinder Solid_Subtract_Cylinder_Long_big = new SolidCylinder(OutsideDiameter, OutsideDiameter, FlangeHeight, 0, DPoint3d.FromXYZ(WallThickness, 0, 0), DVector3d.FromXYZ(1, 0, 0));

            //与法兰盘连接
            List<ElementHolder> ehL_Subtract_Long_big = Solid_Subtract_Cylinder_Long_big.Create3DElements();
            //切除法兰盘中间部分
            ElementHolder Solid_New_Long_Connect_5 = PublicMethod.solid_subtract(Solid_New_Long_Connect_4, ehL_Subtract_Long_big[0]);





            // The right plate after the same five cuts as on the left.
            Solid.Add(Solid_New_Long_Connect_5);
            //====================至此，单个法兰结束===========================================//





            //复制一个圆柱子，向左延长阀体部分
            SolidCylinder Solid_Subtract_Cylinder_Long_right = new SolidCylinder(OutsideDiameter * 1.2, OutsideDiameter * 1.2, 2 * WallThickness, 0, DPoint3d.FromXYZ(WallThickness, 0, 0), DVector3d.FromXYZ(-1, 0, 0));
            //用于切割的大圆柱子，切除延长部分中间用
            SolidCylinder Solid_Subtract_Cylinder_Long_right_2 = new SolidCylinder(OutsideDiameter, OutsideDiameter, 2 * WallThickness, 0, DPoint3d.FromXYZ(WallThickness, 0, 0), DVector3d.FromXYZ(-1, 0, 0));
            //获取实体对象
            List<ElementHolder> ehL_Subtract_Long_right = Solid_Subtract_Cylinder_Long_right.Create3DElements();
            // The inner cylinder of the sleeve; it starts at the same point and has the same
            // length as the outer one.
            List<ElementHolder> ehL_Subtract_Long_right_2 = Solid_Subtract_Cylinder_Long_right_2.Create3DElements();

            //切割延长部分
            ElementHolder Solid_New_Long_Connect_right = PublicMethod.solid_subtract(ehL_Subtract_Long_right[0], ehL_Subtract_Long_right_2[0]);

            // The sleeve is a ring left after cutting the OutsideDiameter cylinder from the 1.2 ×
            // OutsideDiameter cylinder, both 2 × WallThickness long and running from x =
            // WallThickness toward -X; with WallThickness 5 the sleeve reaches x = -5.
            Solid.Add(Solid_New_Long_Connect_right);



            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_01 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + WallThickness, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //创建螺栓柱
            SolidCylinder Solid_Subtract_Cylinder_Long_01 = new SolidCylinder(Radius, Radius, 2.8 * FlangeHeight, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));
            // The tip starts where the shaft ends. The shaft runs from x = FlangeHeight +
            // WallThickness a distance 2.8 × FlangeHeight toward -X; with FlangeHeight 22,
            // WallThickness 5 and SpigotLength 27 it goes from 27 to -34.6, and the tip then runs
            // 8.1 further, its size going from 0.9 to 0.75 × Radius.
            SolidCylinder Solid_Subtract_Cylinder_Long_01_1 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.3 * SpigotLength, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness - 2.8 * FlangeHeight, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));

            //与法兰盘连接
            Solid01.AddRange(Solid_Subtract_Cylinder_Long_01.Create3DElements());
            // The shaft and the tip are added as separate solids; they are joined only by the
            // union at the end.
            Solid01.AddRange(Solid_Subtract_Cylinder_Long_01_1.Create3DElements());
            // Unlike on the left flange, no cylinder is cut out of this prism, so it stays solid
            // and overlaps the shaft.
            Solid01.Add(Solid_New_Prism_01);
            // Appends the first bolt group to the list for the union.
            Solid.AddRange(Solid01);




            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_02 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + WallThickness, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //创建螺栓柱
            SolidCylinder Solid_Subtract_Cylinder_Long_02 = new SolidCylinder(Radius, Radius, 2.8 * FlangeHeight, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));
            SolidCylinder Solid_Subtract_Cylinder_Long_02_1 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.3 * SpigotLength, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness - 2.8 * FlangeHeight, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));

            //与法兰盘连接
            Solid02.AddRange(Solid_Subtract_Cylinder_Long_02.Create3DElements());
            Solid02.AddRange(Solid_Subtract_Cylinder_Long_02_1.Create3DElements());
            // Second bolt group: shaft, tip, then prism, in the same order as the first.
            Solid02.Add(Solid_New_Prism_02);

            // Appends the second bolt group.
            Solid.AddRange(Solid02);



            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_03 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + WallThickness, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //创建螺栓柱
            SolidCylinder Solid_Subtract_Cylinder_Long_03 = new SolidCylinder(Radius, Radius, 2.8 * FlangeHeight, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));
            SolidCylinder Solid_Subtract_Cylinder_Long_03_1 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.3 * SpigotLength, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness - 2.8 * FlangeHeight, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));

            //与法兰盘连接
            Solid03.AddRange(Solid_Subtract_Cylinder_Long_03.Create3DElements());
            Solid03.AddRange(Solid_Subtract_Cylinder_Long_03_1.Create3DElements());
            // Third bolt group, built in the same order.
            Solid03.Add(Solid_New_Prism_03);

            // Appends the third bolt group.
            Solid.AddRange(Solid03);



            //创建六棱柱S高度为h1
            ElementHolder Solid_New_Prism_04 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(FlangeHeight + WallThickness, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
            //创建螺栓柱
            SolidCylinder Solid_Subtract_Cylinder_Long_04 = new SolidCylinder(Radius, Radius, 2.8 * FlangeHeight, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));
            SolidCylinder Solid_Subtract_Cylinder_Long_04_1 = new SolidCylinder(0.9 * Radius, 0.75 * Radius, 0.3 * SpigotLength, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness - 2.8 * FlangeHeight, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(-1, 0, 0));

            //与法兰盘连接
            Solid04.AddRange(Solid_Subtract_Cylinder_Long_04.Create3DElements());
            Solid04.AddRange(Solid_Subtract_Cylinder_Long_04_1.Create3DElements());
            // Fourth bolt group, built in the same order.
            Solid04.Add(Solid_New_Prism_04);

            // Solid now holds the plate, the sleeve and twelve bolt parts.
            Solid.AddRange(Solid04);





            // Everything is united into one body so that a single translation places the whole
            // right flange.
            ElementHolder Solid_New_Long_Body = PublicMethod.solid_unite(Solid.ToArray());

            // Cleared so the list returned holds only the translated body.
            Solid.Clear();



            //平移坐标，使得右侧法兰盘与原始模型定位点重叠
            List<ElementHolder> Solid_Long_Body_T = app.TranslateElement(new List<ElementHolder>() { Solid_New_Long_Body }, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(WallThickness + FlangeHeight, 0, 0));
            // Uses the same translation as the left flange, (WallThickness + FlangeHeight, 0, 0)
            // along +X.
            Solid.AddRange(Solid_Long_Body_T);



            // The caller adds this single-body list to elements ahead of the right insulation.
            return Solid;
        }

        /// <summary>
        /// 绝热层（左），六棱柱切割六棱柱，绝热层厚度注意不要太小
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer_Left()
        {
            // Stays empty when the insulation threshold below is not met, so the caller adds
            // nothing.
            List<ElementHolder> Solid = new List<ElementHolder>();


            // A thickness of 0.001 mm or less counts as no insulation; this also keeps the outer
            // and inner prisms from being almost the same solid.
            if (this.insulationThickness > 0.001)
            {
                // The outer prism's side is PrismLength + insulationThickness. Since a hexagon's
                // circumradius equals its side, the corners grow outward by exactly the thickness:
                // 7.68 + 2 → 9.68.
                ElementHolder Solid_01 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_02 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                // Outer minus inner prism leaves a hexagonal shell, for the corner at (+0.37W,
                // +0.36W).
                ElementHolder Solid_L_01 = PublicMethod.solid_subtract(Solid_01, Solid_02);
                // These shells are placed at x = -PrismHeight and are never translated, unlike the
                // flange body.
                Solid.Add(Solid_L_01);


                ElementHolder Solid_03 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_04 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_L_02 = PublicMethod.solid_subtract(Solid_03, Solid_04);
                // Shell for the corner at (+0.37W, -0.36W).
                Solid.Add(Solid_L_02);


                ElementHolder Solid_05 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_06 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_L_03 = PublicMethod.solid_subtract(Solid_05, Solid_06);
                // Shell for the corner at (-0.37W, +0.36W).
                Solid.Add(Solid_L_03);

                ElementHolder Solid_07 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_08 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(-PrismHeight, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_L_04 = PublicMethod.solid_subtract(Solid_07, Solid_08);
                // Shell for the corner at (-0.37W, -0.36W); the list now holds four shells.
                Solid.Add(Solid_L_04);
            }

            // Returns four shells or none; there is no other outcome.
            return Solid;

        }



        /// <summary>
        /// 绝热层（右）
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Insulation_Layer_Right()
        {
            // Holds the frame and the four shells, or stays empty under the same threshold as the
            // left side.
            List<ElementHolder> Solid = new List<ElementHolder>();

            // Same 0.001 threshold as Insulation_Layer_Left, so both sides appear or neither does.
            if (this.insulationThickness > 0.001)
            {
                //绝热层底座
                Plate Solid_Long_Cuboid_01 = new Plate(FlangeWidth + insulationThickness * 2, 2 * FlangeHeight + 2 * WallThickness, FlangeWidth + insulationThickness * 2, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness, -(FlangeWidth + insulationThickness * 2) * 0.5, 0), DVector3d.FromXYZ(0, 1, 0));
                // The inner plate has the flange's own width and the same thickness and X start, 2
                // × (FlangeHeight + WallThickness).
                Plate Solid_Long_Cuboid = new Plate(FlangeWidth, 2 * FlangeHeight + 2 * WallThickness, FlangeWidth, 0, DPoint3d.FromXYZ(FlangeHeight + WallThickness, -FlangeWidth * 0.5, 0), DVector3d.FromXYZ(0, 1, 0));

                //获取实体对象
                List<ElementHolder> ehL_Body_Long_01 = Solid_Long_Cuboid_01.Create3DElements();
                // Only [0] of each generated list is used in the cut.
                List<ElementHolder> ehL_Body_Long = Solid_Long_Cuboid.Create3DElements();

                //切出绝热层底座
                ElementHolder Solid_New_Long_Connect_01 = PublicMethod.solid_subtract(ehL_Body_Long_01[0], ehL_Body_Long[0]);
                // Cutting the inner plate from the outer leaves a square frame whose band is
                // insulationThickness wide.
                Solid.Add(Solid_New_Long_Connect_01);

                // The right shells sit at x = 2 × (FlangeHeight + WallThickness), the run length
                // set in Setup; with FlangeHeight 22 and WallThickness 5 that is 54.
                ElementHolder Solid_01 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_02 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, 0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_L_01 = PublicMethod.solid_subtract(Solid_01, Solid_02);
                // Shell for the corner at (+0.37W, +0.36W).
                Solid.Add(Solid_L_01);


                ElementHolder Solid_03 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_04 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, 0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_L_02 = PublicMethod.solid_subtract(Solid_03, Solid_04);
                // Shell for the corner at (+0.37W, -0.36W).
                Solid.Add(Solid_L_02);


                ElementHolder Solid_05 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_06 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, -0.37 * FlangeWidth, 0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_L_03 = PublicMethod.solid_subtract(Solid_05, Solid_06);
                // Shell for the corner at (-0.37W, +0.36W).
                Solid.Add(Solid_L_03);

                ElementHolder Solid_07 = create_prism_solid(PrismLength + insulationThickness, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_08 = create_prism_solid(PrismLength, PrismHeight, 6, DPoint3d.FromXYZ(2 * FlangeHeight + 2 * WallThickness, -0.37 * FlangeWidth, -0.36 * FlangeWidth), DVector3d.FromXYZ(1, 0, 0));
                ElementHolder Solid_L_04 = PublicMethod.solid_subtract(Solid_07, Solid_08);
                // Shell for the corner at (-0.37W, -0.36W).
                Solid.Add(Solid_L_04);
            }
            // Returns the frame plus four shells, or an empty list.
            return Solid;
        }
        /// <summary>
        /// 设置法兰拉管的端口
        /// </summary>
        /// <param name="mainLength"></param>
        /// <param name="runLength"></param>
        /// <param name="angle"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void portInitializationSetup(double mainLength, double runLength, double angle)
        {
            // Also used by Create_CenterLines as the start X of the centre line.
            this._mainLength = mainLength;
            // Also used by Create_CenterLines as the end X of the centre line.
            this._runLength = runLength;
            _angle.Degrees = angle;
            _angleDir.Degrees = 0;
            _portOffset = 0;
            // Runs last, so the inherited port setup sees all five fields already assigned.
            this.portsinitialization();
        }
        /// <summary>
        /// Draws one centre line along the X axis between the two port lengths; it must run after
        /// Setup has called portInitializationSetup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            // A local list, separate from the inherited elements field; the caller appends it to
            // that field.
            List<ElementHolder> elements = new List<ElementHolder>();

            // With Setup's values this is (0, 0, 0).
            DPoint3d mainBreakLocation = DPoint3d.FromXYZ(_mainLength, 0, 0);
            // With FlangeHeight 22 and WallThickness 5 this is (54, 0, 0).
            DPoint3d runDirStart = DPoint3d.FromXYZ(_runLength, 0, 0);
            ElementHolder centerLine = new BMApplication().CreateLineElement(mainBreakLocation, runDirStart);
            // Thin line weight, so the centre line stands out from the solids.
            centerLine.LineWeight = 1;
            centerLine.LineStyle = 6;
            // Tagging it as a centre line gives it centre-line graphics instead of the commodity
            // symbology applied to the solids.
            centerLine.SetGraphicsType(BMdGraphicsType.CenterLine, false);
            elements.Add(centerLine);

            // Always returns exactly one element.
            return elements;
        }

        #endregion
    }
}
