using Bentley.Building.Mechanical.Components;
using Bentley.DgnPlatformNET;
using Bentley.Interop.MicroStationDGN;

namespace MELSANOR_ZYJC_CLR
{
    /// <summary>
    /// The solid operations that the components share, each handed to the host's solid modelling.
    /// </summary>
    public static class PublicMethod
    {
        /// <summary>The target less the tool.</summary>
        public static ElementHolder solid_subtract(ElementHolder target, ElementHolder tool)
        {
            return SolidModeler.Subtract(target, tool);
        }

        /// <summary>The solids united into one.</summary>
        public static ElementHolder solid_unite(params ElementHolder[] solids)
        {
            return SolidModeler.Unite(solids);
        }

        /// <summary>The solid that the profile sweeps along the path (a line or an arc).</summary>
        public static ElementHolder solid_sweepbodywire(this ElementHolder profile, ElementHolder path)
        {
            return SolidModeler.Sweep(profile, path);
        }

        /// <summary>The element holder of a curve made through the COM interop.</summary>
        public static ElementHolder convertToElementHolder(Element element)
        {
            return SolidModeler.CurveElement(element);
        }
    }
}
