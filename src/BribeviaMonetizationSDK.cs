/// <summary>
/// The ads code's namespace, named by OBMENOReadXML's using; its types live in the global
/// namespace.
/// </summary>
namespace BribeviaMonetizationSDK
{
}
