/*
 * Returns this assembly's file path, which RevitPushButton passes so Revit loads commands from it.
 */
using System.Reflection;

namespace DorvaLia
{
    public static class CoreAssembly
    {
        public static string GetAssemblyLocation()
        {
            return Assembly.GetExecutingAssembly().Location;
        }
    }
}
