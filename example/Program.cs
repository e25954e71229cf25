/*
 * Runs one component from the command line: the first argument names the class and the rest become
 * its catalog object. It prints each returned element, then each port as read back from that
 * catalog.
 */
using System.Globalization;
using Bentley.GeometryNET;
using Example;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- CLASS NAME=value ...");
    return 2;
}

var catalog = Host.CatalogFrom(args.Skip(1));
var elements = Host.Create3DElements(args[0], catalog);
for (int i = 0; i < elements.Count; i++)
{
    var element = elements[i];
    Console.WriteLine($"{i} {element.Kind} {element.GraphicsType?.ToString() ?? "-"} {Point(element.Low.X, element.Low.Y, element.Low.Z)} {Point(element.High.X, element.High.Y, element.High.Z)}");
}
// Ports are read only after the component has drawn, from the same catalog object it was handed.
for (int i = 0; i < catalog.Ports.Count; i++)
{
    DPoint3d at = catalog.Ports[i].LocationInMM;
    DVector3d facing = catalog.Ports[i].Direction;
    Console.WriteLine($"port {i} at {Point(at.X, at.Y, at.Z)} facing {Point(facing.X, facing.Y, facing.Z)}");
}
return 0;

// Adding 0.0 turns a rounded negative zero into zero, so -0.001 prints as 0.00, not -0.00.
static string Point(double x, double y, double z) => string.Create(CultureInfo.InvariantCulture, $"({Math.Round(x, 2) + 0.0:F2}, {Math.Round(y, 2) + 0.0:F2}, {Math.Round(z, 2) + 0.0:F2})");
