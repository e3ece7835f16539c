/*
 * Checks the add-in manifest copied beside the test binaries against the program assembly. Also
 * checks that Main.OnShutdown unregisters the cable tray updater only when
 * UpdaterOption.updateStatus holds the stop value. The second test registers its own updater under
 * the id that UpdaterCt produces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DorvaLia.CableTrays.Helpers;
using Xunit;

namespace DorvaLia.Tests
{
    public class ManifestTests
    {
        [Fact]
        public void ManifestNamesProgramClassesOfItsEntryTypes()
        {
            var interfaces = new Dictionary<string, Type> { ["Application"] = typeof(IExternalApplication), ["Command"] = typeof(IExternalCommand) };
            var program = typeof(Main).Assembly;
            var addIns = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DorvaLia.addin")).Root.Elements("AddIn").ToList();
            // Exactly one entry is the application, and it must name Main.
            Assert.Equal(typeof(Main).FullName, addIns.Single(a => (string)a.Attribute("Type") == "Application").Element("FullClassName").Value);
            foreach (var addIn in addIns)
            {
                Assert.Equal(Path.GetFileName(program.Location), (string)addIn.Element("Assembly"));
                // Each entry's class is found in the program assembly by full name and must
                // implement the interface for its Type attribute. Any Type other than Application
                // or Command throws on the dictionary lookup.
                var type = program.GetType((string)addIn.Element("FullClassName"));
                Assert.NotNull(type);
                Assert.True(interfaces[(string)addIn.Attribute("Type")].IsAssignableFrom(type), $"{type} is not {addIn.Attribute("Type")}");
            }
        }
    
        [Fact]
        public void OnShutdownUnregistersCableTrayUpdaterOnlyWhenItRuns()
        {
            var app = new UIControlledApplication();
            var updaterId = new UpdaterCt(app.ActiveAddInId).GetUpdaterId();
            UpdaterRegistry.RegisterUpdater(new CableTrayUpdater(updaterId));
            try
            {
                // With no status set, shutdown leaves the updater registered.
                UpdaterOption.updateStatus = null;
                Assert.Equal(Result.Succeeded, new Main().OnShutdown(app));
                Assert.True(UpdaterRegistry.IsUpdaterRegistered(updaterId));

                // This exact status value makes shutdown unregister the updater.
                UpdaterOption.updateStatus = "stopUptater";
                Assert.Equal(Result.Succeeded, new Main().OnShutdown(app));
                Assert.False(UpdaterRegistry.IsUpdaterRegistered(updaterId));
            }
            finally
            {
                // The static status and the registry are reset so they do not carry over into
                // other tests.
                UpdaterOption.updateStatus = null;
                UpdaterRegistry.UnregisterAll();
            }
        }

        /// <summary>
        /// Апдейтер лотков, каким его зарегистрировала бы программа: файлы его не регистрируют.
        /// </summary>
        private class CableTrayUpdater(UpdaterId updaterId) : IUpdater
        {
            public void Execute(UpdaterData data) { }
            public string GetAdditionalInformation() => "";
            public ChangePriority GetChangePriority() => ChangePriority.Annotations;
            /// <summary>
            /// Returns the id it was built with, so the registry check finds it under UpdaterCt's
            /// id.
            /// </summary>
            public UpdaterId GetUpdaterId() => updaterId;
            public string GetUpdaterName() => "UpdaterCt";
        }
    }
}
