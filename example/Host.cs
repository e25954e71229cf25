using System.Globalization;
using System.Reflection;
using Bentley.Building.Mechanical.ComponentLibrary.Common;
using Bentley.Building.Mechanical.Components;
using Bentley.ECObjects.Instance;

namespace Example
{
    /// <summary>The host's part: it makes the catalog object, creates the component by its name and asks for its elements.</summary>
    public static class Host
    {
        /// <summary>The catalog object from NAME=value pairs: numbers in mm; END_PREPARATION goes on both ports.</summary>
        public static CatalogObject CatalogFrom(IEnumerable<string> pairs)
        {
            var values = new Dictionary<string, double>();
            string endPreparation = "";
            foreach (string pair in pairs)
            {
                string[] parts = pair.Split('=', 2);
                if (parts[0] == "END_PREPARATION")
                    endPreparation = parts[1];
                else
                    values[parts[0]] = double.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            return new CatalogObject(values, endPreparation);
        }

        /// <summary>Creates JallaVex.className from the JallaVex assembly, hands it the catalog object and returns what it draws.</summary>
        public static List<ElementHolder> Create3DElements(string className, CatalogObject catalog)
        {
            Type type = Assembly.Load("JallaVex").GetType("JallaVex." + className, throwOnError: true);
            var component = (TwoPortPipingComponent)Activator.CreateInstance(type);
            component.SetCatalogObject(catalog);
            return component.Create3DElements();
        }
    }
}
