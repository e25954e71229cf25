/*
 * Builds the 3D model of a flange whose sizes all scale from one LENGTH attribute. Setup reads the
 * attributes and derives every dimension as a fixed fraction of LENGTH. It also picks the female
 * or male layout from the first port and initialises the ports from the resulting component
 * length. Create3DElements runs Setup first, then has A_AFLA_Flange build two groove bodies: one
 * with four studs and one with four nuts. It also builds two insulation layers, places them along
 * X for the chosen layout, and adds a center line before applying symbology to everything.
 */
using System;
using System.Collections.Generic;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
using Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry;
using Bentley.Building.Mechanical.Components;
using Bentley.OpenPlant.Modeler.Api;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET;
using System.ComponentModel;
using Bentley.ECObjects.Xml;
using Bentley.ECObjects.Schema;

namespace JallaVex
{
    internal class A_AFLA_Entirety_Flange : Flanges
    {
        /// <summary>
        /// Dimensions in mm, assigned only by Setup as fractions of LENGTH; for example LENGTH 100
        /// gives OuterWidth 79, InnerWidth 47, HalfLength 47 and BoltHeadLength 26.
        /// </summary>
        public double OuterWidth;
        public double InnerWidth;
        public double CollarLength;
        public double CollarInnerLength;
        public double BoltDiameter;
        public double BoltHeadLength;
        public double HalfLength;
        public double RecessDepth;
        public double OutsideDiameter;
        public double StudSpacing;
        public double WallThickness;
        /// <summary>
        /// Set by Setup and read again in Create3DElements to choose every offset, so both methods
        /// must agree on its meaning.
        /// </summary>
        public bool connector;//True:Female false:Male


        /// <summary>
        /// Created in the constructor and used only to move and rotate element lists.
        /// </summary>
        BMApplication BM_APP;

        public double LENGTH;
      
       
        // Convert all to mm if attribute is to be used in calculations
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override List<ElementHolder> Create3DElements()
        {
            //Clear element holder 
            elements = new List<ElementHolder>();

            //Setup Creation
            Setup();

            //ElementHolders
            List<ElementHolder> Component = new List<ElementHolder>();
            // Holds the second groove body together with the nuts; it is mirrored as one block
            // onto the far side.
            List<ElementHolder> Nut_List = new List<ElementHolder>();

            A_AFLA_Flange aflaFlange = new A_AFLA_Flange();
          

            Component.AddRange(aflaFlange.Flange_groove(OuterWidth, InnerWidth, CollarLength, CollarInnerLength, BoltDiameter, BoltHeadLength, HalfLength, RecessDepth, OutsideDiameter));


            // The four studs sit at the corners (±InnerWidth/2, ±OuterWidth/2); for LENGTH 100
            // these are (±23.5, ±39.5).
            Component.AddRange(aflaFlange.Stud(InnerWidth * 0.5, OuterWidth * 0.5, BoltDiameter, BoltHeadLength, StudSpacing));
            Component.AddRange(aflaFlange.Stud(-InnerWidth * 0.5, OuterWidth * 0.5, BoltDiameter, BoltHeadLength, StudSpacing));
            Component.AddRange(aflaFlange.Stud(-InnerWidth * 0.5, -OuterWidth * 0.5, BoltDiameter, BoltHeadLength, StudSpacing));
            Component.AddRange(aflaFlange.Stud(InnerWidth * 0.5, -OuterWidth * 0.5, BoltDiameter, BoltHeadLength, StudSpacing));

            // The groove is built a second time so the nut side gets its own body rather than
            // sharing the stud side's elements.
            Nut_List.AddRange(aflaFlange.Flange_groove(OuterWidth, InnerWidth, CollarLength, CollarInnerLength, BoltDiameter, BoltHeadLength, HalfLength, RecessDepth, OutsideDiameter));

            Nut_List.AddRange(aflaFlange.Nut(InnerWidth * 0.5, OuterWidth * 0.5, BoltDiameter, BoltHeadLength));
            Nut_List.AddRange(aflaFlange.Nut(-InnerWidth * 0.5, OuterWidth * 0.5, BoltDiameter, BoltHeadLength));
            Nut_List.AddRange(aflaFlange.Nut(-InnerWidth * 0.5, -OuterWidth * 0.5, BoltDiameter, BoltHeadLength));
            Nut_List.AddRange(aflaFlange.Nut(InnerWidth * 0.5, -OuterWidth * 0.5, BoltDiameter, BoltHeadLength));
            // The male layout shifts the stud side along X by HalfLength - BoltHeadLength (47 - 26
            // = 21 for LENGTH 100); the female layout leaves it at the origin.
            if (!connector)
            {
                Component = BM_APP.TranslateElement(Component, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(HalfLength - BoltHeadLength, 0, 0));
            }

            elements.AddRange(Component);

            if (!connector)
            {
                // Rotating 180 degrees about Y reverses X, so the nut side faces back toward the
                // stud side; male offset is WallThickness/2 + BoltHeadLength + HalfLength, e.g. 2
                // + 26 + 47 = 75 with LENGTH 100 and wall 4.
                Nut_List = BM_APP.TranslateElement(Nut_List, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Angle.FromDegrees(180)), DPoint3d.FromXYZ((WallThickness * 0.5+BoltHeadLength) + HalfLength, 0, 0));
            }
            else
            {
                // The female offset is WallThickness/2 + 2 * BoltHeadLength, e.g. 2 + 52 = 54,
                // which equals the female componentLength set in Setup.
                Nut_List = BM_APP.TranslateElement(Nut_List, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Angle.FromDegrees(180)), DPoint3d.FromXYZ((WallThickness * 0.5) + BoltHeadLength*2, 0, 0));
            }

            elements.AddRange(Nut_List);

            List<ElementHolder> elements_i = new List<ElementHolder>();

            List<ElementHolder> Insulation_Layer_1 = new List<ElementHolder>();
            // The first insulation layer follows the stud side's placement.
            Insulation_Layer_1 = aflaFlange.Insulation_Layer(OuterWidth, InnerWidth, CollarLength, CollarInnerLength, BoltDiameter, BoltHeadLength, HalfLength, RecessDepth, OutsideDiameter, insulationThickness);

            foreach (ElementHolder element in Insulation_Layer_1)
            {
                element.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }

            // The second insulation layer is built separately and placed like Nut_List, so each
            // half of the flange has its own insulation.
            elements_i = aflaFlange.Insulation_Layer(OuterWidth, InnerWidth, CollarLength, CollarInnerLength, BoltDiameter, BoltHeadLength, HalfLength, RecessDepth, OutsideDiameter, insulationThickness);


            foreach (ElementHolder element in elements_i)
            {
                element.SetGraphicsType(BMdGraphicsType.Insulation, false);
            }


            if (!connector)
            {
                Insulation_Layer_1 = BM_APP.TranslateElement(Insulation_Layer_1, DVector3d.FromXYZ(1, 0, 0), DPoint3d.FromXYZ(HalfLength - BoltHeadLength, 0, 0));
            }

            elements.AddRange(Insulation_Layer_1);

            if (!connector)
            {
                elements_i = BM_APP.TranslateElement(elements_i, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Angle.FromDegrees(180)), DPoint3d.FromXYZ((WallThickness * 0.5 + BoltHeadLength) + HalfLength, 0, 0));
            }
            else
            {
                elements_i = BM_APP.TranslateElement(elements_i, DMatrix3d.Rotation(DVector3d.FromXYZ(0, 1, 0), Angle.FromDegrees(180)), DPoint3d.FromXYZ((WallThickness * 0.5) + BoltHeadLength*2, 0, 0));
            }

            elements.AddRange(elements_i);

            // The center line is added before symbology is set, so it receives the same symbology
            // call as the solids.
            elements.AddRange(Create_CenterLines());
            // Set Symbology for all created elements
            BaseGeometry.SetSymbologyForElementTypes(elements, 
                0, 
                -1, 
                BMSymbolBasisType.ComponentColor, 
                _bmECObject);

            // Return List of created ElementHolders

            return elements;
        }

        // Setup parameter overrides
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Setup()
        {
            base.Setup();
            // Every derived size below depends on this value, so it is read first and in mm.
            LENGTH= _bmECObject.GetDoubleValueInMM("LENGTH");
            OuterWidth = LENGTH * 0.79;
            InnerWidth = LENGTH * 0.47;
            CollarLength = LENGTH * 1.03;
            CollarInnerLength = LENGTH * 0.97;
            BoltDiameter = LENGTH * 0.4;
            BoltHeadLength = LENGTH * 0.26;
            HalfLength = LENGTH * 0.47;
            RecessDepth = LENGTH * 0.29;
            OutsideDiameter = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");
            WallThickness = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");
            // Derived from BoltDiameter rather than LENGTH directly: 0.13 * 40 = 5.2 for LENGTH
            // 100.
            StudSpacing = BoltDiameter * 0.13;

            // An exact string match; any other end preparation, including other text for the same
            // type, selects the male layout.
            connector = _bmECObject.Ports[0].Instance["END_PREPARATION"].StringValue == "THREADED_FEMALE";
            if (!connector)
            {
                // Male length is 2 * HalfLength + WallThickness/2 (94 + 2 = 96 for LENGTH 100,
                // wall 4); the female branch gives 52 + 2 = 54. The value also drives port
                // placement and the center line length.
                componentLength = HalfLength * 2 + WallThickness * 0.5;
            }
            else
            {
                componentLength = BoltHeadLength * 2 + WallThickness * 0.5;
            }
            // Create ports
            portInitializationSetup(componentLength);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void portInitializationSetup(double length)
        {
            // The length is split evenly, so main and run ports sit symmetrically at half the
            // component length each.
            _mainLength = length / 2;
            _runLength = length / 2;

            _angle.Degrees = 0;       // flanges must be at zero
            _angleDir.Degrees = 0;
            _portOffset = 0;          // no inline offset for the flange

            // Called last so the port setup sees the lengths, zero angles and zero offset assigned
            // just above.
            this.portsinitialization();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<ElementHolder> Create_CenterLines()
        {
            List<ElementHolder> New_Center_Lines = new List<ElementHolder>();
            FluidPort main = this.mainPort;
            Port run = this.runPort;
            List<ElementHolder> Lines = new List<ElementHolder>();
            // The line runs from the main port along +X for componentLength, matching the X axis
            // that Create3DElements builds along.
            DPoint3d portLocation = DPoint3d.FromXYZ(main.LocationInMM.X + componentLength,
                            main.LocationInMM.Y,
                            main.LocationInMM.Z);
            DPoint3d otherPort = DPoint3d.FromXYZ(main.LocationInMM.X,
                                                  main.LocationInMM.Y,
                                                  main.LocationInMM.Z);
            Lines.Add(_app.CreateLineElement(otherPort, portLocation));
            foreach (ElementHolder element in Lines)
            {
                // A null line element is skipped rather than tagged, though it is still added to
                // the result list.
                if (element != null)
                {
                    element.SetGraphicsType(BMdGraphicsType.CenterLine, false);
                }
            }

            New_Center_Lines.AddRange(Lines);
            return New_Center_Lines;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public A_AFLA_Entirety_Flange()
        {
            // BM_APP must exist before Create3DElements, which uses it for all translations.
            BM_APP = new BMApplication();
        }
    }
}
