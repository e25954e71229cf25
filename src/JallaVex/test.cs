/*
 * Builds the 3D model of a square-bodied flange part. Create3DElements first calls Setup to load
 * sizes from the component's EC properties. It then cuts four corner holes and a central bore out
 * of a block, adds four hexagonal bolt prisms with a cylinder cut from each, adds the optional
 * insulation shells from Insulation_Layer, and adds a centre line from Create_CenterLines.
 * create_prism_solid makes the hexagonal solids for both the bolts and the insulation. Every
 * derived size comes from Setup, so the geometry methods must run after it, as Create3DElements
 * does.
 */
using System;
using System.Collections.Generic;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using Bentley.OpenPlant.Modeler.Api;//Parameters类属于这个命名空间
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
using MELSANOR_ZYJC_CLR;
namespace JallaVex
{
    class test : Flanges
    {
        BMApplication app = new BMApplication();
        /// <summary>
        /// Each default below is overwritten in Setup, so these values only matter if a member is
        /// read before Setup has run.
        /// </summary>
        public double Radius = 60;//管子半径
        public double NeckHeight = 63;//六棱柱高度
        public double HubHeight = 170; //螺栓杆长度
        public double PrismSize = 62;    //内六棱柱高度
        public double WallThickness = 9.6;    //法兰密封面至端口的距离
        public double OverallLength = 603.2;//法兰总长度
        public double ShortLength = 301.6;//法兰定位长度
        public double NominalDiameter = 255;//管子外径
        public double BodyHeight = 122;//法兰主体厚度
        public double BodyWidth = 500;//法兰直径
        public double Thickness; //螺栓中心分布圆直径
        public double δ = 35.9;//管壁厚度
        public double OutsideDiameter = 219.1;
        public override List<ElementHolder> Create3DElements() //最关键的函数，作用是用代码生成模型部件
        {
            // Rebuilding the list makes each call start from an empty element set, so a repeated
            // call does not add a second copy of the geometry.
            elements = new List<ElementHolder>();
            // Setup must run before any geometry is made, because every size used below is read or
            // derived there.
            Setup();

            var flanges = new List<ElementHolder>();

            //创建法兰主体段
            Plate flangeBody = new Plate(BodyWidth, BodyHeight, BodyWidth, 0, DPoint3d.FromXYZ(-(BodyHeight * 0.5 + WallThickness), -BodyWidth * 0.5, 0), DVector3d.FromXYZ(0, 1, 0));
            // Each corner hole is a cylinder of radius Radius and length BodyHeight along +X,
            // starting at x = -(BodyHeight + WallThickness). Its centre sits at y =
            // ±0.37·BodyWidth and z = ±0.36·BodyWidth; for BodyWidth 500 that is y = ±185 and z =
            // ±180.
            SolidCylinder holeCylinder1= new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));

            List<ElementHolder> rectElms = flangeBody.Create3DElements();
            List<ElementHolder> holeElms1= holeCylinder1.Create3DElements();


            // Only the first element of each Create3DElements list is used as the solid. Each
            // subtraction takes the previous result, so main through main5 carry the block with
            // one more cut each time.
            ElementHolder main = PublicMethod.solid_subtract(rectElms[0],holeElms1[0]);//获得通孔法兰

            SolidCylinder holeCylinder2 = new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));

            List<ElementHolder> holeElms2 = holeCylinder2.Create3DElements();
            ElementHolder main2 = PublicMethod.solid_subtract(main, holeElms2[0]);//第二个通孔法兰

            SolidCylinder holeCylinder3 = new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));

            List<ElementHolder> holeElms3 = holeCylinder3.Create3DElements();
            ElementHolder main3 = PublicMethod.solid_subtract(main2, holeElms3[0]);//第三个通孔法兰

            SolidCylinder holeCylinder4 = new SolidCylinder(Radius, Radius, BodyHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));

            List<ElementHolder> holeElms4= holeCylinder4.Create3DElements();
            ElementHolder main4 = PublicMethod.solid_subtract(main3, holeElms4[0]);//获得四个通孔法兰

            // The central bore lies on the X axis (y = z = 0) and has the same start and length as
            // the corner holes. OutsideDiameter is passed in both size slots of the cylinder.
            SolidCylinder holeCylinder = new SolidCylinder(OutsideDiameter, OutsideDiameter,BodyHeight,0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness), 0,0), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> holeElms = holeCylinder.Create3DElements();
            ElementHolder main5 = PublicMethod.solid_subtract(main4, holeElms[0]);//获得中间通孔法兰
            // After this step flanges holds the cut body, and the four bolt prisms are added after
            // it, giving five solids in all.
            flanges.Add(main5);

            //创建螺栓
            ElementHolder bolt1=create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            // The cut cylinder shares the prism's start point, axis and length, so it runs through
            // the whole prism.
            SolidCylinder bolt_hole1 = new SolidCylinder(Radius, Radius, NeckHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness+NeckHeight), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> bolt_holeElms1 = bolt_hole1.Create3DElements();
            ElementHolder bolt1_main = PublicMethod.solid_subtract(bolt1,bolt_holeElms1[0]);//获得通孔六棱柱
            flanges.Add(bolt1_main);


            ElementHolder bolt2 = create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder bolt_hole2 = new SolidCylinder(Radius, Radius, NeckHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> bolt_holeElms2 = bolt_hole2.Create3DElements();
            ElementHolder bolt2_main = PublicMethod.solid_subtract(bolt2, bolt_holeElms2[0]);//获得通孔六棱柱
            flanges.Add(bolt2_main);


            ElementHolder bolt3 = create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder bolt_hole3 = new SolidCylinder(Radius, Radius, NeckHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> bolt_holeElms3 = bolt_hole3.Create3DElements();
            ElementHolder bolt3_main = PublicMethod.solid_subtract(bolt3, bolt_holeElms3[0]);//获得通孔六棱柱
            flanges.Add(bolt3_main);


            ElementHolder bolt4 = create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            SolidCylinder bolt_hole4 = new SolidCylinder(Radius, Radius, NeckHeight, 0, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            List<ElementHolder> bolt_holeElms4 = bolt_hole4.Create3DElements();
            ElementHolder bolt4_main = PublicMethod.solid_subtract(bolt4, bolt_holeElms4[0]);//获得通孔六棱柱
            flanges.Add(bolt4_main);



            // When insulationThickness is not above 0.001, Insulation_Layer returns an empty list.
            // The loop and AddRange then do nothing.
            List<ElementHolder> insulationEles = Insulation_Layer();
            foreach(var item in insulationEles)
            {
                item.SetGraphicsType(BMdGraphicsType.Insulation);
            }
            elements.AddRange(insulationEles);
            // Elements are added in this order: insulation, then the body and bolts, then the
            // centre line.
            elements.AddRange(flanges);
            elements.AddRange(Create_CenterLines());
            // Symbology is applied once to the whole combined list, so it covers the insulation
            // and the centre line as well as the solids.
            Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry.BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, default(BMSymbolBasisType), _bmECObject);
            return elements;
        }

        public override void Setup()//向Setup中导入参数。
        {
            // base.Setup runs first so that _bmECObject and the inherited values are ready before
            // the properties below are read.
            base.Setup();
            //setting of UDPs

            //Setting of UDPs
            OverallLength = _bmECObject.GetUnitlessDoubleValue("MELSANOR_L");
            ShortLength = _bmECObject.GetUnitlessDoubleValue("MELSANOR_l");
            NominalDiameter = _bmECObject.GetUnitlessDoubleValue("MELSANOR_da");
            BodyHeight = _bmECObject.GetUnitlessDoubleValue("MELSANOR_h");
            BodyWidth = _bmECObject.GetUnitlessDoubleValue("MELSANOR_B");
            Thickness = _bmECObject.GetUnitlessDoubleValue("MELSANOR_T");
            // Unlike the MELSANOR_ values, which are read unitless, the outside diameter and wall
            // thickness are converted to millimetres.
            OutsideDiameter= _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");

            //计算部分
                Radius = 0.24 * NominalDiameter;
                // This must follow the Radius line, since PrismSize copies the freshly computed
                // Radius.
                PrismSize = Radius;
                // Example: BodyHeight 122 gives NeckHeight 63.44 and HubHeight 170.8.
                NeckHeight = 0.52 * BodyHeight;
                HubHeight =1.4 *BodyHeight;
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            δ= NominalDiameter;


        }

        /// <summary>
        /// Builds a regular prism whose section has numSides sides of length `length`, sweeps it
        /// through `height`, and then places it with `direction` and LocationInMM.
        /// </summary>
        public static ElementHolder create_prism_solid(double length, double height, int numSides, DPoint3d LocationInMM, DVector3d direction)//用柱坐标系创建六棱柱实体
        {

            BMApplication app = new BMApplication();
            List<ElementHolder> prisms1 = new List<ElementHolder>();
            DPoint3d[] points = new DPoint3d[numSides];//numsides是六边形垂直于z轴的边数，这里是6变形，原点在在正方形中心
            double halfAngle = Math.PI / numSides;
            // For six sides, halfAngle is 30° and sin 30° = 0.5, so circumradius equals the side
            // length; for example, PrismSize 62 gives a circumradius of 62.
            double circumradius = length / (2 * Math.Sin(halfAngle));//六边形的外接圆半径，d为六边形的边心距，所谓边心距，就是指正多边形相邻两边的中心之间的距离

            double centralAngle = 2 * Math.PI / numSides;//两个相邻顶点的圆心方位角差
            Angle  vertexAngle = new Angle();
            vertexAngle.Radians = centralAngle / 2;

            for (int i = 0; i < numSides; i++)
            {
                // The angle starts at half a central angle and is stepped before its first use.
                // For six sides the vertices fall at 90°, 150°, 210°, 270°, 330° and 30°, so one
                // corner lies on the +Y direction of the sketch.
                vertexAngle.Radians += centralAngle;
                // Each vertex is made from radius, angle and height by Utils.FromCylindrical, with
                // the same height for every vertex.
                points[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
            }
            ElementHolder solid1 = app.CreateShapeElement(points, -1);//sketch画出的六边形
            // The sweep path runs from (0,0,-height) to the origin, so its length equals height.
            ElementHolder curve_line = app.CreateLineElement(DPoint3d.FromXYZ(0, 0, -height), DPoint3d.Zero);//Sweep时候的轨迹

            prisms1.Add(solid1.solid_sweepbodywire(curve_line));//沿轨迹sweep创建的六棱柱
            prisms1 = app.TranslateElement(prisms1, DVector3d.FromXYZ(0, 0, 1), DPoint3d.Zero);
            // Only the second TranslateElement call uses the caller's direction and location. The
            // method returns just the first element of that result.
            List<ElementHolder> prisms2= app.TranslateElement(prisms1, direction, LocationInMM);
            return prisms2[0];
        }

        public List<ElementHolder> Insulation_Layer()
        {
            var insulation = new List<ElementHolder>();

            // The threshold keeps a zero or near-zero thickness from producing thin shells; in
            // that case the method returns an empty list.
            if (insulationThickness > 0.001)
            {

            // The outer plate is widened by insulationThickness on each side in both width
            // directions but keeps BodyHeight. Subtracting the plain body plate therefore leaves a
            // band around the body's sides only.
            Plate flangeBody1 = new Plate(BodyWidth+insulationThickness*2, BodyHeight, BodyWidth + insulationThickness*2, 0, DPoint3d.FromXYZ(-(BodyHeight * 0.5 + WallThickness), -(BodyWidth + insulationThickness*2) * 0.5, 0), DVector3d.FromXYZ(0, 1, 0));
            Plate flangeBody2 = new Plate(BodyWidth , BodyHeight, BodyWidth , 0, DPoint3d.FromXYZ(-(BodyHeight * 0.5 + WallThickness), -(BodyWidth ) * 0.5, 0), DVector3d.FromXYZ(0, 1, 0));

            List<ElementHolder> Plate1= flangeBody1.Create3DElements();
            List<ElementHolder> Plate2= flangeBody2.Create3DElements();
            ElementHolder Insulation1 = PublicMethod.solid_subtract(Plate1[0], Plate2[0]);
           insulation.Add(Insulation1);

            // For a hexagon the circumradius equals the side, so adding insulationThickness to the
            // side makes the shell that thick at the corners. Across the flats it is cos 30° times
            // that; for example, 50 gives about 43.3.
            ElementHolder fu_b1 = create_prism_solid(PrismSize + insulationThickness, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            // The inner prism uses the same size, position and height as the bolt, so the shell
            // wraps each bolt exactly.
            ElementHolder fu_b1_hole = create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), 0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            ElementHolder Insulation_b1 = PublicMethod.solid_subtract(fu_b1, fu_b1_hole);
            insulation.Add(Insulation_b1);

            ElementHolder fu_b2 = create_prism_solid(PrismSize + insulationThickness, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            ElementHolder fu_b2_hole = create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), 0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            ElementHolder Insulation_b2 = PublicMethod.solid_subtract(fu_b2, fu_b2_hole);
            insulation.Add(Insulation_b2);

            ElementHolder fu_b3 = create_prism_solid(PrismSize + insulationThickness, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            ElementHolder fu_b3_hole = create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, 0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            ElementHolder Insulation_b3 = PublicMethod.solid_subtract(fu_b3, fu_b3_hole);
            insulation.Add(Insulation_b3);

            ElementHolder fu_b4 = create_prism_solid(PrismSize + insulationThickness, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            ElementHolder fu_b4_hole = create_prism_solid(PrismSize, NeckHeight, 6, DPoint3d.FromXYZ(-(BodyHeight + WallThickness + NeckHeight), -0.37 * BodyWidth, -0.36 * BodyWidth), DVector3d.FromXYZ(1, 0, 0));
            ElementHolder Insulation_b4 = PublicMethod.solid_subtract(fu_b4, fu_b4_hole);
            insulation.Add(Insulation_b4);

            }
            return insulation;

        }

        public List<ElementHolder> Create_CenterLines()
        {
            var CenterLines = new List<ElementHolder>();
            var centerApp = new BMApplication();
            // Both ends lie on the X axis and are shifted back by WallThickness, like the rest of
            // the geometry. The length comes from the inherited _mainLength and _runLength.
            var sp = DPoint3d.FromXYZ(_mainLength - WallThickness, 0, 0);
            var ep = DPoint3d.FromXYZ(_runLength - WallThickness, 0, 0);
            ElementHolder CenterLine1 = centerApp.CreateLineElement(sp, ep);//创建中心线
            // The weight and style are set before the CenterLine graphics type is assigned. The
            // symbology call in Create3DElements then runs over this line too.
            CenterLine1.LineWeight = 1;
            CenterLine1.LineStyle = 6;
            CenterLine1.SetGraphicsType(BMdGraphicsType.CenterLine);
            CenterLines.Add(CenterLine1);
            return CenterLines;
        }
    }
}
