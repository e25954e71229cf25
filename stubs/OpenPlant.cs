// Stand-in for the host SDK (Bentley OpenPlant Modeler API): holds only what src/ calls.
namespace Bentley.OpenPlant.Modeler.Api
{
    public enum BMSymbolBasisType
    {
        OnFluid,
        ByLevel,
        OverallUnion,
        BySystem,
        BySymbol,
        BMSymbolBasisType_LevelByGeomType,
        Legacy,
        SYMBOLOGY_BASIS_COMMODITY_SPECIFIC,
        ApplicationDefault,
        PipingComponent,
        ComponentColor,
    }
}

namespace Bentley.OpenPlant.ClientLogic.BoltDatabase { internal static class NamespaceMarker { } }
namespace Bentley.Common.Enum { internal static class NamespaceMarker { } }
