/*
 * Sets up the add-in when Revit starts and tidies up when it closes. On startup it builds the
 * ribbon, then registers two dynamic updaters that fire when ducts or family instances are added,
 * and finally sets Onstart. On shutdown it may unregister a cable-tray updater.
 */
using Autodesk.Revit.UI;
using System.Diagnostics.Eventing.Reader;
using DorvaLia.Busduct.Updaters.Busduct;
using DorvaLia.CableTrays.Helpers;
using Autodesk.Revit.DB;
using DorvaLia.Busduct.Updaters.FamilyInstance;

namespace DorvaLia
{
    /// <summary>
    /// класс возврата версии Revit
    /// </summary>
    public class Revit_Settings
    {
        /// <summary>
        /// Static and settable from anywhere; nothing in this file assigns it.
        /// </summary>
        public static string Version_Revit { get; set; }
    }

    public class Main : IExternalApplication
    {
        /// <summary>
        /// Set to true only after the ribbon and both updaters are in place, so an exception in any
        /// earlier step leaves it false.
        /// </summary>
        public static bool Onstart { get; set; }

        public Result OnStartup(UIControlledApplication app)
        {
            SetupInterface setupInterface = new SetupInterface();
            setupInterface.Initialize(app);

            this.InitializeBusductUpdater(app);
            this.InitializeFamilyInstanceUpdater(app);
            Onstart = true;

            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication app)
        {
            // Only the UpdaterCt updater is unregistered, and only when UpdaterOption.updateStatus
            // holds one of these two exact strings; the duct and family-instance updaters are not
            // unregistered here.
            if (UpdaterOption.updateStatus == "startUptater" || UpdaterOption.updateStatus == "stopUptater")
            {
                // A fresh UpdaterCt built with the same add-in id is used only to obtain the
                // updater id passed to UnregisterUpdater.
                UpdaterCt removeUpdater = new UpdaterCt(app.ActiveAddInId);
                UpdaterRegistry.UnregisterUpdater(removeUpdater.GetUpdaterId());
            }

            return Result.Succeeded;
        }

        private void InitializeBusductUpdater(UIControlledApplication app)
        {
            BusductUpdater updater = new BusductUpdater(app.ActiveAddInId);
            UpdaterRegistry.RegisterUpdater(updater);

            var ductFilter = new ElementClassFilter(typeof(Autodesk.Revit.DB.Mechanical.Duct));
            // The trigger fires only when Duct elements are added, not when they are changed or
            // deleted.
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), ductFilter, Element.GetChangeTypeElementAddition());
        }

        private void InitializeFamilyInstanceUpdater(UIControlledApplication app)
        {
            FamilyInstanceUpdater updater = new FamilyInstanceUpdater(app.ActiveAddInId);
            UpdaterRegistry.RegisterUpdater(updater);

            var elementFilter = new ElementClassFilter(typeof(FamilyInstance));
            // FamilyInstance matches placed family instances of any category, so every new one
            // triggers this updater.
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), elementFilter, Element.GetChangeTypeElementAddition());
        }
    }
}
