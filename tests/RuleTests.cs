using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using static JallaVex.Tests.Draw;

namespace JallaVex.Tests
{
    /// <summary>The rules and branches that the jobs rest on.</summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("Square_Flange")]
        [InlineData("Square_Flange_Left")]
        [InlineData("Square_Entirety_Flange")]
        [InlineData("Centering_flange")]
        [InlineData("Centering_flange_Left")]
        [InlineData("Centering_Entirety_Flange")]
        [InlineData("A_AFA_Flange")]
        [InlineData("A_AFAB_Flange")]
        [InlineData("A_AFKB_Flange")]
        [InlineData("A_AFKV_Flange")]
        [InlineData("A_AFLA_Flange")]
        [InlineData("A_AFL_Flange")]
        [InlineData("A_AFLA_Entirety_Flange")]
        [InlineData("A_AFW_Flange")]
        [InlineData("A_AFW_Flange_Incidental")]
        [InlineData("test")]
        public void Zero_insulation_thickness_draws_no_insulation(string className)
        {
            // One set of values serves every class, so it holds both the LENGTH-based values and
            // the MELSANOR values that test reads.
            var (elements, _) = Component(className, "LENGTH=200", "OUTSIDE_DIAMETER=60.3", "WALL_THICKNESS=5", "INSULATION_THICKNESS=0",
                "MELSANOR_L=603.2", "MELSANOR_l=301.6", "MELSANOR_da=255", "MELSANOR_h=122", "MELSANOR_B=500", "MELSANOR_T=35.9");

            Assert.Empty(elements.Tagged(BMdGraphicsType.Insulation));
            // The body is still drawn, so the missing insulation comes from the zero thickness and
            // not from drawing nothing.
            Assert.NotEmpty(elements.Tagged(null));
        }

        /// <summary>A threaded female end ends the component at the hub (0.468·LENGTH) instead of the shoulder (0.846·LENGTH).</summary>
        [Theory]
        [InlineData("A_AFLA_Flange")]
        [InlineData("A_AFL_Flange")]
        public void Threaded_female_end_shortens_the_AFLA_joint_to_its_hub(string className)
        {
            const double length = 150;
            var (femaleElements, female) = Component(className, length, endPreparation: "THREADED_FEMALE");
            var (_, other) = Component(className, length, endPreparation: "BEVELED");

            // At 150 the female end puts the run port at 0.468·150 = 70.2, against 0.846·150 =
            // 126.9 otherwise.
            Near(DPoint3d.FromXYZ(0.468 * length, 0, 0), female.Ports[1].LocationInMM);
            // The centre line ends at the shortened run port too.
            Near(0.468 * length, Assert.Single(femaleElements.Tagged(BMdGraphicsType.CenterLine)).High.X);
            Near(DPoint3d.FromXYZ(0.846 * length, 0, 0), other.Ports[1].LocationInMM);
        }

        /// <summary>Without a threaded female end the first half moves along by HalfLength - BoltHeadLength (0.21·LENGTH).</summary>
        [Fact]
        public void Threaded_female_end_places_the_AFLA_halves_closer()
        {
            const double length = 180;
            var (femaleElements, female) = Component("A_AFLA_Entirety_Flange", length, endPreparation: "THREADED_FEMALE");
            var (otherElements, other) = Component("A_AFLA_Entirety_Flange", length, endPreparation: "BEVELED");

            // Index 0 is read, so this depends on the order in which the component adds its
            // elements; at 180 the female case starts at -0.21·180 = -37.8.
            Near(-0.21 * length, femaleElements[0].Low.X);
            // At 180 the run port is at 0.52·180 + 2.5 = 96.1 with the female end and at 0.94·180
            // + 2.5 = 171.7 without.
            Near(0.52 * length + 0.5 * WallThickness, female.Ports[1].LocationInMM.X);
            Near(0, otherElements[0].Low.X);
            Near(0.94 * length + 0.5 * WallThickness, other.Ports[1].LocationInMM.X);
        }

        /// <summary>Each lug's bore is cut by a narrower cylinder: no subtraction takes a solid away with a copy of itself.</summary>
        [Theory]
        [InlineData("A_AFA_Flange")]
        [InlineData("A_AFAB_Flange")]
        [InlineData("A_AFKB_Flange")]
        [InlineData("A_AFKV_Flange")]
        public void No_solid_is_cut_by_a_copy_of_itself(string className)
        {
            var (elements, _) = Component(className, 200);

            // Boxes are compared exactly, field by field; a narrower bore cylinder gives a
            // different box and passes.
            Assert.All(elements, e => Assert.DoesNotContain(e.Tools, tool => tool.Low.Equals(e.Low) && tool.High.Equals(e.High)));
        }

        /// <summary>Each lug's insulation ring has the lug itself cut out of it, so the ring is as thick as the insulation.</summary>
        [Theory]
        [InlineData("A_AFKB_Flange")]
        [InlineData("A_AFKV_Flange")]
        public void Lug_insulation_rings_are_as_thick_as_the_insulation(string className)
        {
            const double insulation = 25;
            var (elements, _) = Component(className, 200, insulation);

            // A lug's tool has its Y centre more than 0.5 off the axis, which tells the lug rings
            // apart from the central one.
            List<ElementHolder> rings = elements.Tagged(BMdGraphicsType.Insulation)
                .Where(e => e.Tools.Count == 1 && Math.Abs(e.Tools[0].Low.Y + e.Tools[0].High.Y) > 1).ToList();
            Assert.Equal(4, rings.Count);
            // The ring's Y width less the cut lug's width is twice the insulation: 2·25 = 50.
            Assert.All(rings, ring => Near(2 * insulation, ring.High.Y - ring.Low.Y - (ring.Tools[0].High.Y - ring.Tools[0].Low.Y)));
        }

        /// <summary>A_AFW_Flange's own portsinitialization turns the run port to -90°: it faces +Y at the end of the bend.</summary>
        [Fact]
        public void A_AFW_Flange_sets_its_run_port_at_minus_90_degrees()
        {
            const double length = 200;
            var (_, catalog) = Component("A_AFW_Flange", length);
            // At 200: bend = 0.41·(60.3 + 20) = 32.923.
            double bend = 0.41 * (OutsideDiameter + 0.1 * length);
            // mainLength = (122 - 32.923)·0.88 + 32.923 = 111.31076 and runLength = 60 + 32.923 =
            // 92.923.
            double mainLength = (0.61 * length - bend) * 0.88 + bend, runLength = 0.3 * length + bend;

            Near(DPoint3d.Zero, catalog.Ports[0].LocationInMM);
            Near(-1, catalog.Ports[0].Direction.X);
            Near(DPoint3d.FromXYZ(mainLength, -runLength, 0), catalog.Ports[1].LocationInMM);
            // The direction is copied into a point only so Near can compare all three components
            // at once.
            Near(DPoint3d.FromXYZ(0, 1, 0), DPoint3d.FromXYZ(catalog.Ports[1].Direction.X, catalog.Ports[1].Direction.Y, catalog.Ports[1].Direction.Z));
        }
    }
}
