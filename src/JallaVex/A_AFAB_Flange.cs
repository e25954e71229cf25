/*
 * Builds the 3D solids, the centre line and an optional insulation shell for a flanged inline
 * component in the Bentley mechanical component framework. Setup reads LENGTH and WALL_THICKNESS
 * from the component's EC object, derives every other dimension from them, and sets the port
 * lengths. Create3DElements calls Setup first, so the dimension fields are valid only after that
 * call. The body starts as a closed profile in the plane x = 0, made of arcs, lines and an
 * interpolated B-spline, swept along X. Cylinders, cones and hexagonal cuts are then united onto
 * it at y = ±FlangeWidth/2. Insulation_Layer reuses the same profile methods with a scale factor
 * to grow an offset shell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.OpenPlant.Modeler.Api;
using Bentley.Building.Mechanical.Components;
using Bentley.Building.Mechanical.ComponentLibrary.InlineDevices.Round;
using Bentley.Building.Mechanical.ComponentLibrary.Equipment;
using MELSANOR_ZYJC_CLR;
namespace JallaVex
{
/// <summary>
/// Derives from Flanges, which supplies the base Setup, the port fields (_mainLength, _runLength,
/// mainPort), insulationThickness and _bmECObject that this class fills and reads.
/// </summary>
public class A_AFAB_Flange : Flanges
{
/// <summary>
/// Factor from master units to UORs, read again from the active DGN model on every access.
/// create_bsplinecurve multiplies by it and ceDpoint_v8Point divides by the same value, so the fit
/// points come back in master units.
/// </summary>
static double UorPerMas => Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;
/// <summary>
/// Dimensions in millimetres, all written by Setup. Most are fixed fractions of LENGTH,
/// WallThickness comes from the EC object, and the rest are derived from those. They stay zero
/// until Setup has run.
/// </summary>
public double LENGTH,OD,SleeveRadius,δ,ArcHalfWidth,ShoulderOffset,SocketLength,BodyHeight,EndLength,FlangeWidth,FlangeThickness,HubWidth,HubThickness,HubRadius,WallThickness,LugSize,BoreRadius,OuterRadius,CapHeight,StepOffset,TipHeight, SealRadius,HubDiameter;
private BMApplication BM_APP;
/// <summary>
/// Scratch point buffers that each profile method overwrites on every call, so a buffer holds only
/// the most recent curve's points.
/// </summary>
private DPoint3d[] line_segment1,concave_arc1,convex_arc1,ptArr,concave_arc2,convex_arc2,line_segment2,semicircle;

[MethodImpl(MethodImplOptions.NoInlining)]
public A_AFAB_Flange()
{
	// The sizes must match the indices the profile methods write: 2 points per line, 3 per arc and
	// 7 B-spline fit points.
	line_segment1 = new DPoint3d[2];
	concave_arc1 = new DPoint3d[3];
	convex_arc1 = new DPoint3d[3];
	ptArr = new DPoint3d[7];
	concave_arc2 = new DPoint3d[3];
	convex_arc2 = new DPoint3d[3];
	line_segment2 = new DPoint3d[2];
	semicircle = new DPoint3d[3];
	// Shared by the line, arc and B-spline helpers. create_flange_shape and create_prism_solid
	// create their own application objects instead.
	BM_APP = new BMApplication();
}

[MethodImpl(MethodImplOptions.NoInlining)]
public override List<ElementHolder> Create3DElements()
{
// Resets the output list before Setup so repeated calls don't pile up elements. Setup must run
// before any geometry, because every size below comes from it.
elements = new List<ElementHolder>();
Setup();
var list = new List<ElementHolder>();
var semifinish = new List<ElementHolder>();
var finish = new List<ElementHolder>();
var potTemporaryCollection = new List<ElementHolder>();
var HeadReinforcement=new List<ElementHolder>();
var Finish2=new List<ElementHolder>();
var T=new List<ElementHolder>();

// First side, centred at y = +FlangeWidth/2, z = -FlangeThickness/2. This is a BoreRadius cylinder
// of length BodyHeight-EndLength running toward -X from x = 0; with LENGTH 100 it is 10 long with
// radius 19.475.
var cylinder1 = new SolidCylinder(BoreRadius,BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(0,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h1C=cylinder1.Create3DElements();

// Six-sided prism with side LugSize, placed at x = -LugSize and pointing -X. It and the following
// cylinder, whose second radius argument is zero, are cut from the cylinder above in that order.
var prism1 = create_prism_solid(LugSize, LugSize*1.4, 6, DPoint3d.FromXYZ(-LugSize,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));

var cylinder2 = new SolidCylinder(2*HubRadius,0, CapHeight, 0, DPoint3d.FromXYZ(-LugSize,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));
List<ElementHolder> h1R=cylinder2.Create3DElements();

// Only the first element of each Create3DElements list is used as a boolean operand.
ElementHolder HeadReinforcement1=PublicMethod.solid_subtract(h1C[0], prism1);
ElementHolder solid =PublicMethod.solid_subtract(HeadReinforcement1,h1R[0]);

// From the same centre along +X: a 2*HubRadius cylinder of length StepOffset, then a piece with a
// zero second radius starting where the first ends. With LENGTH 100 these span x = 0..54 and
// 54..60.
var cylinder3 = new SolidCylinder(2*HubRadius,2*HubRadius, StepOffset, 0, DPoint3d.FromXYZ(0,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));
var cylinder4= new SolidCylinder(2*HubRadius,0, TipHeight, 0, DPoint3d.FromXYZ(StepOffset,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));

// The same construction repeated at y = -FlangeWidth/2 for the second side.
var cylinder5 = new SolidCylinder(BoreRadius,BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(0,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h2C=cylinder5.Create3DElements();
var prism2 = create_prism_solid(LugSize, LugSize*1.4, 6, DPoint3d.FromXYZ(-LugSize,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
var cylinder6 = new SolidCylinder(2*HubRadius,0, CapHeight, 0, DPoint3d.FromXYZ(-LugSize,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));
List<ElementHolder> h2R=cylinder6.Create3DElements();
ElementHolder HeadReinforcement2=PublicMethod.solid_subtract(h2C[0], prism2);
ElementHolder solid1 =PublicMethod.solid_subtract(HeadReinforcement2,h2R[0]);

var cylinder7 = new SolidCylinder(2*HubRadius,2*HubRadius, StepOffset, 0, DPoint3d.FromXYZ(0,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));
var cylinder8= new SolidCylinder(2*HubRadius,0, TipHeight, 0, DPoint3d.FromXYZ(StepOffset,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));


// T collects the +Y side and finish the -Y side. Both join a flange profile solid in semifinish so
// they can be united together.
T.Add(solid);
T.AddRange(cylinder3.Create3DElements());
T.AddRange(cylinder4.Create3DElements());

finish.Add( solid1);
finish.AddRange( cylinder7.Create3DElements());
finish.AddRange( cylinder8.Create3DElements());

semifinish.AddRange(T);
semifinish.AddRange(finish);
semifinish.Add(create_flange_shape());

// solid_unite merges the semifinish pieces. The pieces stay in semifinish and are emitted as well.
ElementHolder solid3= PublicMethod.solid_unite(semifinish.ToArray());

 list.Add(solid3.Clone());

 // The clone of the union is passed to TranslateElement with a 180° rotation about the X axis,
 // which negates y and z, so the +Y and -Y sides trade places.
 list=BM_APP.TranslateElement(list, DMatrix3d.Rotation(DVector3d.FromXYZ(-1,0,0),Angle.FromDegrees(180)), DPoint3d.Zero);

var HeadReinforcement2_makeone=create_flange_shape();
HeadReinforcement.Add(HeadReinforcement2_makeone);
// A second flange profile solid, passed with the +X direction and the point x =
// EndLength+WallThickness (25 with LENGTH 100 and WallThickness 5).
HeadReinforcement=BM_APP.TranslateElement(HeadReinforcement,DVector3d.FromXYZ(1,0,0), DPoint3d.FromXYZ(EndLength+WallThickness,0,0));

var cylinder10=new SolidCylinder(BoreRadius, BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h5C=cylinder10.Create3DElements();
var cylinder11=new SolidCylinder(2*HubRadius, 2*HubRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h5R=cylinder11.Create3DElements();
ElementHolder BldSolid=PublicMethod.solid_subtract(h5C[0], h5R[0]);
HeadReinforcement.Add(BldSolid);

var cylinder12=new SolidCylinder(BoreRadius, BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h6C=cylinder12.Create3DElements();
var cylinder13=new SolidCylinder(2*HubRadius, 2*HubRadius, BodyHeight-EndLength, 0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h6R=cylinder13.Create3DElements();
ElementHolder BldSolid1=PublicMethod.solid_subtract(h6C[0], h6R[0]);
HeadReinforcement.Add(BldSolid1);

// The second group is united, and a clone is passed with a -180° rotation about +X, as done for
// the first group.
ElementHolder solid2= PublicMethod.solid_unite(HeadReinforcement.ToArray());
Finish2.Add(solid2.Clone());

Finish2=BM_APP.TranslateElement(Finish2, DMatrix3d.Rotation(DVector3d.FromXYZ(1,0,0),Angle.FromDegrees(-180)), DPoint3d.Zero);

// Sleeve made of two parts. The first is a SleeveRadius cylinder ending at x = 0. The second is a
// short piece going from 0.9*SleeveRadius to SleeveRadius that ends where the cylinder starts.
// With LENGTH 100 they span x = -22.4..0 and -25.2..-22.4.
var cylinder14 = new SolidCylinder(SleeveRadius,SleeveRadius,(SocketLength-EndLength)*0.8, 0, DPoint3d.FromXYZ(-(SocketLength-EndLength)*0.8,0,0), DVector3d.FromXYZ(1,0,0));
var cylinder15 = new SolidCylinder(SleeveRadius*0.9,SleeveRadius, (SocketLength-EndLength)*0.1, 0, DPoint3d.FromXYZ(-(SocketLength-EndLength)*0.9,0,0), DVector3d.FromXYZ(1,0,0));


// The output holds both the individual pieces and their united, rotated copies, in the order
// semifinish, list, HeadReinforcement, Finish2, then the sleeve.
potTemporaryCollection.AddRange(semifinish);
potTemporaryCollection.AddRange(list);
potTemporaryCollection.AddRange(HeadReinforcement);
potTemporaryCollection.AddRange(Finish2);

potTemporaryCollection.AddRange(cylinder14.Create3DElements());
potTemporaryCollection.AddRange(cylinder15.Create3DElements());


elements.AddRange(potTemporaryCollection);

var list2=new List<ElementHolder>();
// The centre line reads mainPort, which portInitializationSetup prepared during Setup.
list2=Create_CenterLines();
elements.AddRange(list2);

// Insulation solids are tagged with their own graphics type. The list is empty when
// insulationThickness is 0.001 or less.
var ptl = Insulation_Layer();
foreach (var E in ptl)
E.SetGraphicsType(BMdGraphicsType.Insulation, false);
elements.AddRange(ptl);

// Symbology is applied last over the whole collected list, so anything added after this call would
// not receive it.
Bentley.Building.Mechanical.ComponentLibrary.Common.DrawGeometry.BaseGeometry.SetSymbologyForElementTypes(elements, 0, -1, default(BMSymbolBasisType), _bmECObject);

return elements;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public override void Setup()
{
    base.Setup();
	// Values are fetched in millimetres. The worked numbers in these comments use LENGTH = 100 and
	// WALL_THICKNESS = 5.
	LENGTH = _bmECObject.GetDoubleValueInMM("LENGTH");
	OD	   = _bmECObject.GetDoubleValueInMM("OUTSIDE_DIAMETER");


	// With LENGTH 100: SleeveRadius 32, SealRadius 39, SocketLength 48, BodyHeight 30, EndLength
	// 20, FlangeWidth 57, FlangeThickness 25, HubWidth 80, HubThickness 61, HubDiameter 18.
	SleeveRadius = LENGTH*0.32;δ = LENGTH*0.009;SealRadius=LENGTH*0.39;
	ShoulderOffset = LENGTH*0.36;SocketLength=LENGTH*0.48;BodyHeight=LENGTH*0.30;
	EndLength = LENGTH*0.20 ;FlangeWidth =LENGTH*0.57; FlangeThickness = LENGTH*0.25;
 	HubWidth =LENGTH*0.8;HubThickness = LENGTH*0.61;HubDiameter=LENGTH*0.18;
	
	WallThickness	   = _bmECObject.GetDoubleValueInMM("WALL_THICKNESS");


    // Derived sizes: ArcHalfWidth 19.5, HubRadius 9, BoreRadius ((80-57)/2+9)*0.95 = 19.475,
    // LugSize 10.35, CapHeight 3.6, StepOffset 54, TipHeight 6. HubWidth-FlangeWidth-2*HubRadius
    // equals 0.05*LENGTH and is the divisor in the concave arc centres, so LENGTH must be nonzero.
    ArcHalfWidth=SealRadius*0.5;HubRadius=HubDiameter*0.5;
	BoreRadius=((HubWidth-FlangeWidth)*0.5+HubRadius) * 0.95;
	LugSize=HubRadius*1.15;
	CapHeight=0.12*BodyHeight;
	StepOffset = 1.80*BodyHeight;
	TipHeight=0.20*BodyHeight;

	// Two flange lengths plus the wall, 45 in the example. This value drives the ports, the centre
	// line and the insulation sweep length.
	componentLength = 2*EndLength+WallThickness;
	
	portInitializationSetup(componentLength);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<ElementHolder> Insulation_Layer()
{
	var insulation_layer= new List<ElementHolder>();
	var insulation_layer1= new List<ElementHolder>();
    // At 0.001 or below, no insulation is built and the empty list is returned.
    if (insulationThickness > 0.001)
    {
	// Scale factor that widens the profile's half-width by 1.2 times the insulation thickness.
	// With HubWidth 80 and thickness 10 it is (40+12)/40 = 1.3. Every profile coordinate is
	// multiplied by it, which scales the curves about the origin.
	double ratio=(HubWidth*0.5+insulationThickness*1.2)/(HubWidth*0.5);
	
	// This profile uses only the five outer curves, running from the +Y end of concave_arc1 to the
	// -Y end of concave_arc2. The lines and semicircle used by create_flange_shape are left out.
	ElementHolder[] elementHolders = new ElementHolder[5];
	elementHolders[0]=create_concave_arc1(ratio);
	elementHolders[1] = create_convex_arc1(ratio);
	elementHolders[2] = create_bsplinecurve(ratio);
	elementHolders[3] = create_convex_arc2(ratio);
	elementHolders[4] = create_concave_arc2(ratio);

	var Bapp = new BMApplication();
	// One sweep path along +X for the full component length serves both the scaled and the
	// unscaled sweeps, so the shell covers the same span.
	var BLine = Bapp.CreateLineElement(DPoint3d.Zero, DPoint3d.FromXYZ(2*EndLength+WallThickness,0,0));
	var BShape = Bapp.CreateComplexShapeElement(elementHolders, 2);
	var BSolid = PublicMethod.solid_sweepbodywire(BShape,BLine);

	ElementHolder[] elementHolders1 = new ElementHolder[5];
	elementHolders1[0]=create_concave_arc1(1);
	    elementHolders1[1] = create_convex_arc1(1);
	    elementHolders1[2] = create_bsplinecurve(1);
	    elementHolders1[3] = create_convex_arc2(1);
	    elementHolders1[4] = create_concave_arc2(1);
	ElementHolder RShape = Bapp.CreateComplexShapeElement(elementHolders1, 2);
	ElementHolder RSolid = PublicMethod.solid_sweepbodywire(RShape,BLine);

	// Subtracting the unscaled sweep from the scaled one leaves a shell around the flange body.
	ElementHolder split_solid = PublicMethod.solid_subtract(BSolid,RSolid);

// Rings of radial thickness 2*insulationThickness around each BoreRadius cylinder. They sit at x =
// BodyHeight+EndLength+WallThickness and at x = 0, each at y = ±FlangeWidth/2.
var cylinder8 = new SolidCylinder(BoreRadius+2*insulationThickness, BoreRadius+2*insulationThickness, BodyHeight-EndLength,0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness, FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
var cylinder9 = new SolidCylinder(BoreRadius, BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness, FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h3C=cylinder8.Create3DElements();
List<ElementHolder> h3R=cylinder9.Create3DElements();
ElementHolder SeatHeat=PublicMethod.solid_subtract(h3C[0], h3R[0]);

var cylinder10 = new SolidCylinder(BoreRadius+2*insulationThickness, BoreRadius+2*insulationThickness, BodyHeight-EndLength,0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness, -FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
var cylinder11 = new SolidCylinder(BoreRadius, BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(BodyHeight+EndLength+WallThickness, -FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h4C=cylinder10.Create3DElements();
List<ElementHolder> h4R=cylinder11.Create3DElements();
ElementHolder Up=PublicMethod.solid_subtract(h4C[0], h4R[0]);

var cylinder12 = new SolidCylinder(BoreRadius+2*insulationThickness, BoreRadius+2*insulationThickness, BodyHeight-EndLength,0, DPoint3d.FromXYZ(0, FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
var cylinder13 = new SolidCylinder(BoreRadius, BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(0, FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h5C=cylinder12.Create3DElements();
List<ElementHolder> h5R=cylinder13.Create3DElements();
ElementHolder Up2=PublicMethod.solid_subtract(h5C[0], h5R[0]);

var cylinder16 = new SolidCylinder(BoreRadius+2*insulationThickness, BoreRadius+2*insulationThickness, BodyHeight-EndLength,0, DPoint3d.FromXYZ(0, -FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
var cylinder17 = new SolidCylinder(BoreRadius, BoreRadius, BodyHeight-EndLength,0, DPoint3d.FromXYZ(0, -FlangeWidth*0.5, -FlangeThickness*0.5), DVector3d.FromXYZ(-1,0,0));
List<ElementHolder> h7C=cylinder16.Create3DElements();
List<ElementHolder> h7R=cylinder17.Create3DElements();
ElementHolder Up3=PublicMethod.solid_subtract(h7C[0], h7R[0]);

insulation_layer.Add(split_solid);
insulation_layer.Add(SeatHeat);
insulation_layer.Add(Up);
insulation_layer.Add(Up2);
insulation_layer.Add(Up3);

// The five pieces are united and kept in the list. A clone of the union, passed with a 180°
// rotation about Y and the point (componentLength, 0, 0), is appended to them.
ElementHolder solid3= PublicMethod.solid_unite(insulation_layer.ToArray());

 insulation_layer1.Add(solid3.Clone());

 insulation_layer1=Bapp.TranslateElement(insulation_layer1, DMatrix3d.Rotation(DVector3d.FromXYZ(0,1,0),Angle.FromDegrees(180)), DPoint3d.FromXYZ(EndLength*2+WallThickness,0,0));

insulation_layer.AddRange(insulation_layer1);
	// Sleeve shells: an outer radius of SleeveRadius+2*insulationThickness minus the bare sleeve,
	// and then the same for the tapered piece. Both match cylinder14 and cylinder15 in
	// Create3DElements.
	var cylinder1 = new SolidCylinder(SleeveRadius+2*insulationThickness,SleeveRadius+2*insulationThickness,(SocketLength-EndLength)*0.8, 0, DPoint3d.FromXYZ(-(SocketLength-EndLength)*0.8,0,0), DVector3d.FromXYZ(1,0,0));
	var cylinder2 = new SolidCylinder(SleeveRadius,SleeveRadius,(SocketLength-EndLength)*0.8, 0, DPoint3d.FromXYZ(-(SocketLength-EndLength)*0.8,0,0), DVector3d.FromXYZ(1,0,0));

	List<ElementHolder>h6C=cylinder1.Create3DElements();
	List<ElementHolder>h6R=cylinder2.Create3DElements();
	ElementHolder Up4=PublicMethod.solid_subtract(h6C[0], h6R[0]);
	insulation_layer.Add(Up4);
	
	var cylinder3 = new SolidCylinder(SleeveRadius*0.9+2*insulationThickness,SleeveRadius+2*insulationThickness, (SocketLength-EndLength)*0.1, 0, DPoint3d.FromXYZ(-(SocketLength-EndLength)*0.9,0,0), DVector3d.FromXYZ(1,0,0));
	var cylinder4 = new SolidCylinder(SleeveRadius*0.9, SleeveRadius, (SocketLength-EndLength)*0.1, 0, DPoint3d.FromXYZ(-(SocketLength-EndLength)*0.9,0,0), DVector3d.FromXYZ(1,0,0));

	List<ElementHolder>h8C=cylinder3.Create3DElements();
	List<ElementHolder>h8R=cylinder4.Create3DElements();
	ElementHolder Up5=PublicMethod.solid_subtract(h8C[0], h8R[0]);
	insulation_layer.Add(Up5);

	}
	return insulation_layer;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public override void portInitializationSetup(double length)
{
	// The length is split evenly between the main and run sides, 22.5 each in the example.
	// portsinitialization runs only after every field is set.
	_mainLength = length/2;
	_runLength  = length/2;
    _angle.Degrees = 0;
	_angleDir.Degrees = 0;
	_portOffset = 0;
	portsinitialization();
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<ElementHolder> Create_CenterLines()
{

	var tempCollection = new List<ElementHolder>();
	var FluidPortImpl = mainPort;
	var RunPortImpl = runPort;
		var centerLines = new List<ElementHolder>();

		DPoint3d ports2;
		// The centre line runs from the main port along +X for componentLength.
		ports2 = DPoint3d.FromXYZ(FluidPortImpl.LocationInMM.X +componentLength,FluidPortImpl.LocationInMM.Y,FluidPortImpl.LocationInMM.Z);
		
DPoint3d ports1 = DPoint3d.FromXYZ(FluidPortImpl.LocationInMM.X,FluidPortImpl.LocationInMM.Y,FluidPortImpl.LocationInMM.Z);
			centerLines.Add(_app.CreateLineElement(ports1, ports2));


		foreach (var ptr in centerLines)
		{
		    // Null entries skip the tagging but are still returned.
		    if (null != ptr) ptr.SetGraphicsType(BMdGraphicsType.CenterLine, false);
		}
		tempCollection.AddRange(centerLines);
 
	return tempCollection;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_line_segment1()
{
	// The profile lies in the plane x = 0. This segment goes from the semicircle's +Y end to the
	// start of concave_arc1, which in the example is y 19.5 to 38.125 at z = -2.5.
	line_segment1[0] = new DPoint3d(0,ArcHalfWidth,-WallThickness*0.5);
	line_segment1[1] = new DPoint3d(0,(HubWidth+3*FlangeWidth+6*HubRadius)/8,-WallThickness*0.5);
	ElementHolder element1 = BM_APP.CreateLineElement(line_segment1[0], line_segment1[1]);

	return element1;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_concave_arc1(double aa)
{
	// Index 0 is the middle argument of CreateArcElement. In the example it is (50.85, -2.5),
	// which is 12.725 from both ends (38.125, -2.5) and (39.375, -8). The end point is shared with
	// convex_arc1.
	concave_arc1[0] = new DPoint3d(0,((HubRadius-FlangeThickness+WallThickness)*(HubRadius-FlangeThickness+WallThickness)/(2*(HubWidth-FlangeWidth-2*HubRadius))+(HubWidth+FlangeWidth+2*HubRadius)/4)*aa,-WallThickness*0.5*aa);
	concave_arc1[1] = new DPoint3d(0,(HubWidth+3*FlangeWidth+6*HubRadius)/8*aa,-WallThickness*0.5*aa);
	concave_arc1[2] = new DPoint3d(0,(3*HubWidth+FlangeWidth+2*HubRadius)/8*aa,(HubRadius-FlangeThickness)/2*aa);
	ElementHolder element2 = BM_APP.CreateArcElement(concave_arc1[1],concave_arc1[0],concave_arc1[2]);
	return element2;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_convex_arc1(double bb)
{
	// The middle argument is (28.5, -12.5), the same centre as the bores cut in
	// create_flange_shape. Both ends, (39.375, -8) and (39.375, -17), lie 11.77 from it, and the
	// second end is the B-spline's first fit point.
	convex_arc1[0] = new DPoint3d(0,FlangeWidth*0.5*bb,-FlangeThickness*0.5*bb);
	convex_arc1[1] = new DPoint3d(0,(3*HubWidth+FlangeWidth+2*HubRadius)/8*bb,(HubRadius-FlangeThickness)/2*bb);
	convex_arc1[2] = new DPoint3d(0,(3*HubWidth+FlangeWidth+2*HubRadius)/8*bb,-(HubRadius+FlangeThickness)/2*bb);
	ElementHolder element3 = BM_APP.CreateArcElement(convex_arc1[1],convex_arc1[0],convex_arc1[2]);
	return element3;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_bsplinecurve(double cc)
{
	// Seven fit points mirrored about y = 0, lowest at (0, -HubThickness/2). In the example they
	// are (39.375, -17), (31.99, -22.58), (19.69, -27.3), (0, -30.5) and then mirrored. Division
	// runs left to right on doubles, so /8*4/8 is x/16; regrouping it as 4/8 would make integer
	// zero.
	ptArr[0] = new DPoint3d(0*UorPerMas,(3*HubWidth+FlangeWidth+2*HubRadius)/8*cc*UorPerMas,-(HubRadius+FlangeThickness)/2*cc*UorPerMas);
	ptArr[1] = new DPoint3d(0*UorPerMas,(3*HubWidth+FlangeWidth+2*HubRadius)/8*39/48*cc*UorPerMas,-(HubThickness+2*(FlangeThickness+HubRadius))/6*1.05*cc*UorPerMas);
	ptArr[2] = new DPoint3d(0*UorPerMas,(3*HubWidth+FlangeWidth+2*HubRadius)/8*4/8*cc*UorPerMas,-(2*HubThickness+FlangeThickness+HubRadius)/6*1.05*cc*UorPerMas);
	ptArr[3] = new DPoint3d(0*UorPerMas,0*UorPerMas,-HubThickness/2*cc*UorPerMas);
	ptArr[4] = new DPoint3d(0*UorPerMas,-(3*HubWidth+FlangeWidth+2*HubRadius)/8*4/8*cc*UorPerMas,-(2*HubThickness+FlangeThickness+HubRadius)/6*1.05*cc*UorPerMas);
	ptArr[5] = new DPoint3d(0*UorPerMas,-(3*HubWidth+FlangeWidth+2*HubRadius)/8*39/48*cc*UorPerMas,-(HubThickness+2*(FlangeThickness+HubRadius))/6*1.05*cc*UorPerMas);
	ptArr[6] = new DPoint3d(0*UorPerMas,-(3*HubWidth+FlangeWidth+2*HubRadius)/8*cc*UorPerMas,-(HubRadius+FlangeThickness)/2*cc*UorPerMas);
	
	Point3d[] V8Array = new Point3d[7];
	V8Array[0] = ceDpoint_v8Point(ptArr[0]);
	V8Array[1] = ceDpoint_v8Point(ptArr[1]);
	V8Array[2] = ceDpoint_v8Point(ptArr[2]);
	V8Array[3] = ceDpoint_v8Point(ptArr[3]);
	V8Array[4] = ceDpoint_v8Point(ptArr[4]);
	V8Array[5] = ceDpoint_v8Point(ptArr[5]);
	V8Array[6] = ceDpoint_v8Point(ptArr[6]);

	// The curve is built through the COM interop application as an interpolation through the fit
	// points, then converted back to an ElementHolder.
	Application oApp = Utilities.ComApp;
	InterpolationCurve oInterp = new InterpolationCurveClass();
	oInterp.SetFitPoints(ref V8Array);
	BsplineCurveElement oBCElm = oApp.CreateBsplineCurveElement2(null, oInterp);

	return PublicMethod.convertToElementHolder(oBCElm);
}

/// <summary>
/// 把Dpoint3d转化为point3d
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static Point3d  ceDpoint_v8Point(DPoint3d dpoint3d)
{
	//获得活动的模型空间单位数
	double Uor = Session.Instance.GetActiveDgnModel().GetModelInfo().UorPerMaster;
	Application oApp = Utilities.ComApp;
	// Input is expected in UORs. Dividing by UorPerMaster cancels the scaling applied in
	// create_bsplinecurve.
	Point3d point= oApp.Point3dFromXYZ(dpoint3d.X /Uor,dpoint3d.Y /Uor, dpoint3d.Z /Uor);
	return  point;
}


[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_convex_arc2(double dd)
{
	// Mirror of convex_arc1 across y = 0. It begins at the B-spline's last fit point and ends
	// where concave_arc2 begins.
	convex_arc2[0] = new DPoint3d(0,-FlangeWidth*0.5*dd,-FlangeThickness*0.5*dd);
	convex_arc2[1] = new DPoint3d(0,-(3*HubWidth+FlangeWidth+2*HubRadius)/8*dd,-(HubRadius+FlangeThickness)/2*dd);
	convex_arc2[2] = new DPoint3d(0,-(3*HubWidth+FlangeWidth+2*HubRadius)/8*dd,(HubRadius-FlangeThickness)/2*dd);
	ElementHolder element5 = BM_APP.CreateArcElement(convex_arc2[1],convex_arc2[0],convex_arc2[2]);
	return element5;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_concave_arc2(double ee)
{
	// Mirror of concave_arc1 in y with its ends swapped, so the chain continues toward
	// line_segment2. In the example its middle point is (-50.85, -2.5).
	concave_arc2[0] = new DPoint3d(0,(-(HubRadius-FlangeThickness+WallThickness)*(HubRadius-FlangeThickness+WallThickness)/(2*(HubWidth-FlangeWidth-2*HubRadius))-(HubWidth+FlangeWidth+2*HubRadius)/4)*ee,-WallThickness*0.5*ee);
	concave_arc2[1] = new DPoint3d(0,-(3*HubWidth+FlangeWidth+2*HubRadius)/8*ee,(HubRadius-FlangeThickness)/2*ee);
	concave_arc2[2] = new DPoint3d(0,-(HubWidth+3*FlangeWidth+6*HubRadius)/8*ee,-WallThickness*0.5*ee);
	ElementHolder element4 = BM_APP.CreateArcElement(concave_arc2[1],concave_arc2[0],concave_arc2[2]);
	return element4;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_line_segment2()
{
	// Runs from concave_arc2's end to the semicircle's -Y end.
	line_segment2[0] = new DPoint3d(0,-(HubWidth+3*FlangeWidth+6*HubRadius)/8,-WallThickness*0.5);
	line_segment2[1] = new DPoint3d(0,-ArcHalfWidth,-WallThickness*0.5);
	ElementHolder element6 = BM_APP.CreateLineElement(line_segment2[0], line_segment2[1]);

	return element6;
}


[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_semicircle()
{
	// The middle argument is the origin, and both ends (0, ∓19.5, -2.5) lie the same distance from
	// it. This arc joins line_segment2's end back to line_segment1's start.
	semicircle[0] = DPoint3d.Zero;
	semicircle[1] = new DPoint3d(0,-ArcHalfWidth,-WallThickness*0.5);
	semicircle[2] = new DPoint3d(0,ArcHalfWidth,-WallThickness*0.5);
	ElementHolder semi_circle = BM_APP.CreateArcElement(semicircle[1],semicircle[0],semicircle[2]);
	return semi_circle;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public ElementHolder create_flange_shape()
{
	// Order matters here: each curve starts where the previous one ends, which forms one closed
	// loop for the complex shape.
	ElementHolder[] elementholder = new ElementHolder[8];
	elementholder[0] = create_line_segment1();
	elementholder[1] = create_concave_arc1(1);
	elementholder[2] = create_convex_arc1(1);
	elementholder[3] = create_bsplinecurve(1);
	elementholder[4] = create_convex_arc2(1);
	elementholder[5] = create_concave_arc2(1);
	elementholder[6] = create_line_segment2();
	elementholder[7] = create_semicircle();
	// A local application object shadows the field. The profile is swept along +X for EndLength,
	// which is 20 in the example.
	var BM_APP = new BMApplication();
	var BMLine = BM_APP.CreateLineElement(DPoint3d.Zero,DPoint3d.FromXYZ(EndLength,0,0));
	var BMShape = BM_APP.CreateComplexShapeElement(elementholder, 2);
	var BMSolid = PublicMethod.solid_sweepbodywire(BMShape,BMLine);

	// 2*HubRadius bores at y = ±FlangeWidth/2 are cut along the full sweep length.
	var cylinder1 = new SolidCylinder(2*HubRadius,2*HubRadius, EndLength, 0, DPoint3d.FromXYZ(0,FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));
	List<ElementHolder> aa = cylinder1.Create3DElements();
	ElementHolder solid = PublicMethod.solid_subtract(BMSolid,aa[0]);

	var cylinder2 = new SolidCylinder(2*HubRadius,2*HubRadius, EndLength, 0, DPoint3d.FromXYZ(0,-FlangeWidth*0.5,-FlangeThickness*0.5), DVector3d.FromXYZ(1,0,0));
	List<ElementHolder> cc = cylinder2.Create3DElements();
	ElementHolder solid1 = PublicMethod.solid_subtract(solid,cc[0]);

	return solid1;
}


[MethodImpl(MethodImplOptions.NoInlining)]
public static ElementHolder create_prism_solid(double length, double height ,int numSides, DPoint3d LocationInMM, DVector3d direction)
{
	var bmApplication = new BMApplication();
	var tempCollection= new List<ElementHolder>();
	var vertexList = new DPoint3d[numSides];

	
	// Circumradius of a regular polygon from its side length. For six sides sin(30°) = 0.5, so the
	// circumradius equals length. numSides must be at least 3 to form a polygon.
	double halfAngle = Math.PI/numSides;
	double circumradius=length/(2*Math.Sin(halfAngle));
    
    double centralAngle = 2*Math.PI/numSides;
	Angle vertexAngle;vertexAngle=new Angle();
    // The angle starts at half a step and is advanced before each vertex, so a hexagon's vertices
    // sit at 90°, 150°, … up to 390°.
    vertexAngle.Radians = centralAngle / 2;
    for (int i = 0; i < numSides; i++)
    {
        vertexAngle.Radians += centralAngle;
        vertexList[i] = Utils.FromCylindrical(circumradius, vertexAngle, height);
		

    }
    
    // The polygon is swept along a line from (0,0,-height) to the origin. It is then passed to
    // TranslateElement twice: first with +Z and the origin, then with direction and LocationInMM.
    ElementHolder element1 = bmApplication.CreateShapeElement(vertexList, -1);
    ElementHolder element4 = bmApplication.CreateLineElement(DPoint3d.FromXYZ(0,0,-height),DPoint3d.Zero);
    ElementHolder solid = PublicMethod.solid_sweepbodywire(element1,element4);
    tempCollection.Add(solid);
    tempCollection = bmApplication.TranslateElement(tempCollection,DVector3d.FromXYZ(0,0,1),DPoint3d.Zero);
	tempCollection = bmApplication.TranslateElement(tempCollection,direction,LocationInMM);

	return tempCollection[0];;
}

}
}
