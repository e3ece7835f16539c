/*
 * Implements the Revit external application entry point; startup and shutdown do no work and
 * always report success.
 */
using Autodesk.Revit.UI;

namespace DorvaLia
{
    class App : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication a)
        {

            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication a)
        {

            return Result.Succeeded;
        }
    }
}
