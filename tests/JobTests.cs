/*
 * Runs each named component through Draw and checks what it draws against values computed from the
 * test's own inputs. The theory covers straight components: ports at the origin facing -X and at
 * componentLength on +X, one centre line between them, some insulation, and an untagged body whose
 * extent scales with LENGTH. The two facts cover a component with a bent centre line and one built
 * only from MELSANOR_ values, with no LENGTH.
 */
using Bentley.Building.Mechanical.Components;
using Bentley.GeometryNET;
using static JallaVex.Tests.Draw;

namespace JallaVex.Tests
{
    /// <summary>One test a job of shared/JOBS.md: the component loaded by its name, on values of its own.</summary>
    public class JobTests
    {
        /// <summary>
        /// The component runs from the main port at the origin to the run port at componentLength =
        /// lengthShare·LENGTH + wallShare·WALL_THICKNESS, with a centre line between them, insulation, and a body
        /// whose extent follows LENGTH: half its width along Y or Z, or its far end along X.
        /// </summary>
        [Theory]
        [InlineData("Square_Flange", 150, 0.22, 0, "halfY", 0.315)]
        [InlineData("Square_Flange_Left", 180, 0.22, 0, "halfY", 0.315)]
        [InlineData("Square_Entirety_Flange", 160, 0.44, 2, "halfY", 0.315)]
        [InlineData("Centering_flange", 240, 0.22, 0, "halfY", 0.45)]
        [InlineData("Centering_flange_Left", 210, 0.22, 0, "halfY", 0.45)]
        [InlineData("Centering_Entirety_Flange", 170, 0.44, 2, "halfY", 0.45)]
        [InlineData("A_AFA_Flange", 190, 0.4, 1, "maxX", 0.6)]
        [InlineData("A_AFAB_Flange", 220, 0.4, 1, "maxX", 0.6)]
        [InlineData("A_AFKB_Flange", 130, 0.63, 1, "maxX", 0.93)]
        [InlineData("A_AFKV_Flange", 250, 0.42, 1, "maxX", 0.62)]
        [InlineData("A_AFLA_Flange", 140, 0.846, 0, "halfZ", 0.927)]
        [InlineData("A_AFL_Flange", 120, 0.846, 0, "halfZ", 0.927)]
        [InlineData("A_AFLA_Entirety_Flange", 230, 0.94, 0.5, "halfZ", 0.515)]
        [InlineData("A_AFW_Flange_Incidental", 260, 0.24, 0, "halfY", 0.45)]
        public void Straight_component_draws_body_insulation_centre_line_and_ports(string className, double length, double lengthShare, double wallShare, string extent, double extentShare)
        {
            var (elements, catalog) = Component(className, length);
            // For Square_Entirety_Flange, 0.44·160 + 2·5 = 80.4 mm.
            double componentLength = lengthShare * length + wallShare * WallThickness;

            Near(DPoint3d.Zero, catalog.Ports[0].LocationInMM);
            // Only the X component of each port direction is checked.
            Near(-1, catalog.Ports[0].Direction.X);
            Near(DPoint3d.FromXYZ(componentLength, 0, 0), catalog.Ports[1].LocationInMM);
            Near(1, catalog.Ports[1].Direction.X);
            // Assert.Single fails on zero or on several centre lines; a box from the origin to
            // (componentLength, 0, 0) puts the line on the X axis.
            ElementHolder centreLine = Assert.Single(elements.Tagged(BMdGraphicsType.CenterLine));
            Near(DPoint3d.Zero, centreLine.Low);
            Near(DPoint3d.FromXYZ(componentLength, 0, 0), centreLine.High);
            // Only the presence of insulation is checked, not its shape.
            Assert.NotEmpty(elements.Tagged(BMdGraphicsType.Insulation));

            List<ElementHolder> body = elements.Tagged(null);
            // For Square_Flange, 0.315·150 = 47.25, so the body spans Y from -47.25 to 47.25; for
            // A_AFA_Flange, maxX expects the body to end at 0.6·190 = 114 on X.
            double expected = extentShare * length;
            switch (extent)
            {
                case "halfY":
                    Near(-expected, body.Low().Y);
                    Near(expected, body.High().Y);
                    break;
                case "halfZ":
                    Near(-expected, body.Low().Z);
                    Near(expected, body.High().Z);
                    break;
                // Any extent other than halfY or halfZ checks only the body's far X end.
                default:
                    Near(expected, body.High().X);
                    break;
            }
        }

        [Fact]
        public void A_AFW_Flange_draws_its_flange_bend_insulation_and_centre_line()
        {
            const double length = 210;
            var (elements, _) = Component("A_AFW_Flange", length);

            List<ElementHolder> body = elements.Tagged(null);
            // 0.45·210 = 94.5 mm on each side along Z.
            Near(-0.45 * length, body.Low().Z);
            Near(0.45 * length, body.High().Z);
            Assert.NotEmpty(elements.Tagged(BMdGraphicsType.Insulation));
            List<ElementHolder> centreLines = elements.Tagged(BMdGraphicsType.CenterLine);
            // The centre lines must come in this order; the first runs from the origin to 0.3·210
            // = 63 on X.
            Assert.Equal(new[] { "Line", "Arc", "Line" }, centreLines.Select(e => e.Kind));
            Near(DPoint3d.Zero, centreLines[0].Low);
            Near(DPoint3d.FromXYZ(0.3 * length, 0, 0), centreLines[0].High);
        }

        [Fact]
        public void Test_flange_draws_its_plate_bolts_and_insulation_from_its_own_values()
        {
            var (elements, _) = Component("test", "MELSANOR_L=603.2", "MELSANOR_l=301.6", "MELSANOR_da=255", "MELSANOR_h=120",
                "MELSANOR_B=480", "MELSANOR_T=35.9", "OUTSIDE_DIAMETER=219.1", "WALL_THICKNESS=9.6", "INSULATION_THICKNESS=20");

            List<ElementHolder> body = elements.Tagged(null);
            // X runs from -(1.52·120 + 9.6) = -192, built from the MELSANOR_h and WALL_THICKNESS
            // values, to -9.6; Y and Z span ±240, half the MELSANOR_B value.
            Near(DPoint3d.FromXYZ(-(1.52 * 120 + 9.6), -240, -240), body.Low());
            Near(DPoint3d.FromXYZ(-9.6, 240, 240), body.High());
            List<ElementHolder> insulation = elements.Tagged(BMdGraphicsType.Insulation);
            // ±260 is the body's ±240 widened by 20, the INSULATION_THICKNESS given.
            Near(-260, insulation.Low().Y);
            Near(260, insulation.High().Y);
            ElementHolder centreLine = Assert.Single(elements.Tagged(BMdGraphicsType.CenterLine));
            // Only the centre line's low X is checked, and it is the same -9.6 as the body's high
            // X.
            Near(-9.6, centreLine.Low.X);
        }
    }
}
