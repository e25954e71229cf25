// Stand-in for the host SDK (Bentley ECObjects): holds only what src/ calls, and the catalog object that the host hands a component.
using Bentley.Building.Mechanical.Components;

namespace Bentley.ECObjects.Instance
{
    public interface IECValueContainer
    {
        ECValue this[string name] { get; }
    }

    public class ECValue
    {
        internal ECValue(string stringValue)
        {
            StringValue = stringValue;
        }

        public string StringValue { get; }
    }

    /// <summary>A port's own values: END_PREPARATION.</summary>
    public class PortInstance : IECValueContainer
    {
        private readonly string endPreparation;

        internal PortInstance(string endPreparation)
        {
            this.endPreparation = endPreparation;
        }

        public ECValue this[string name] =>
            name == "END_PREPARATION" ? new ECValue(endPreparation) : throw new KeyNotFoundException("The port has no value " + name);
    }

    /// <summary>The catalog object: values by name, in mm, and two ports.</summary>
    public class CatalogObject
    {
        private readonly IReadOnlyDictionary<string, double> values;

        public CatalogObject(IReadOnlyDictionary<string, double> values, string endPreparation)
        {
            this.values = values;
            Ports = new List<FluidPort> { new FluidPort(new PortInstance(endPreparation)), new FluidPort(new PortInstance(endPreparation)) };
        }

        public List<FluidPort> Ports { get; }

        public double GetDoubleValueInMM(string name) => Value(name);

        public double GetUnitlessDoubleValue(string name) => Value(name);

        private double Value(string name) =>
            values.TryGetValue(name, out double value) ? value : throw new KeyNotFoundException("The catalog object has no value " + name);
    }
}

namespace Bentley.ECObjects.Schema { internal static class NamespaceMarker { } }
namespace Bentley.ECObjects.XML { internal static class NamespaceMarker { } }
namespace Bentley.ECObjects.Xml { internal static class NamespaceMarker { } }
