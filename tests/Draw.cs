/*
 * Builds a catalog object from NAME=value pairs through Host, creates the named JallaVex component
 * and returns its elements together with that catalog. The component's Setup takes the catalog's
 * two port objects as its own ports, so tests read port positions from the catalog afterwards. The
 * helpers filter elements by graphics tag, bound a whole list, and compare to six decimals.
 */
using Bentley.Building.Mechanical.Components;
using Bentley.ECObjects.Instance;
using Bentley.GeometryNET;
using Example;

namespace JallaVex.Tests
{
    /// <summary>Loads a component through the host's part, as example/ does, and reads what it draws.</summary>
    internal static class Draw
    {
        internal const double OutsideDiameter = 60.3, WallThickness = 5;

        internal static (List<ElementHolder> Elements, CatalogObject Catalog) Component(string className, double length, double insulation = 25, string endPreparation = "BEVELED") =>
            Component(className, $"LENGTH={length}", $"OUTSIDE_DIAMETER={OutsideDiameter}", $"WALL_THICKNESS={WallThickness}",
                $"INSULATION_THICKNESS={insulation}", $"END_PREPARATION={endPreparation}");

        /// <summary>
        /// Host.CatalogFrom keeps the last of duplicate names, and throws on a pair without '=' or
        /// on a number it cannot parse.
        /// </summary>
        internal static (List<ElementHolder> Elements, CatalogObject Catalog) Component(string className, params string[] pairs)
        {
            CatalogObject catalog = Host.CatalogFrom(pairs);
            return (Host.Create3DElements(className, catalog), catalog);
        }

        /// <summary>
        /// A null tag selects the elements that nothing tagged, which the tests treat as the body.
        /// </summary>
        internal static List<ElementHolder> Tagged(this List<ElementHolder> elements, BMdGraphicsType? graphicsType) =>
            elements.Where(e => e.GraphicsType == graphicsType).ToList();

        /// <summary>
        /// Each axis is minimised separately, so the corner may mix points from different elements;
        /// an empty list throws.
        /// </summary>
        internal static DPoint3d Low(this List<ElementHolder> elements) =>
            new DPoint3d(elements.Min(e => e.Low.X), elements.Min(e => e.Low.Y), elements.Min(e => e.Low.Z));

        internal static DPoint3d High(this List<ElementHolder> elements) =>
            new DPoint3d(elements.Max(e => e.High.X), elements.Max(e => e.High.Y), elements.Max(e => e.High.Z));

        internal static void Near(double expected, double actual) => Assert.Equal(expected, actual, 6);

        internal static void Near(DPoint3d expected, DPoint3d actual)
        {
            Near(expected.X, actual.X);
            Near(expected.Y, actual.Y);
            Near(expected.Z, actual.Z);
        }
    }
}
