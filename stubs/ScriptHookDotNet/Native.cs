//Stands in for the game and its .NET ScriptHook: VehicleMenu says `using GTA.Native;` and calls
//nothing in it. This type only makes the namespace exist.
namespace GTA.Native
{
    internal static class Namespace
    {
    }
}
