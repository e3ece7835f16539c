/*
 * Exercises the cable tray commands against a test Revit document. Project builds two levels, a
 * tray running along Y and an unconnected fitting. Run queues picked element ids and executes a
 * command. State turns each element's two integer flags, plus any partition and cap instances
 * lying on a tray, into a short string. Family files are made present or absent through
 * TestRevit.Install before each run. The mounting test drives the view model and workers directly
 * instead of going through a command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DorvaLia.NewCableTray.ViewModels;
using DorvaLia.NewCableTray.Workers;
using Xunit;

namespace DorvaLia.Tests
{
    public class CableTrayCommandsTests
    {
        /// <summary>
        /// Families + name + Rfa forms the relative family path passed to TestRevit.Install; the
        /// mount family sits one folder deeper, under mounts/.
        /// </summary>
        const string Part = "SYNONIX_ЛотокПерегородка", Cap = "SYNONIX_ЛотокКрышка", Mount = "SYNONIX_Потолок_ATR-2023.28", Families = "CableTray/tmplt/familys/", Rfa = ".rfa";

        // Уровни 0 (или levelFeet) и 10 футов, лоток SYNONIX вдоль Y на 8 футах (0.6 x 0.2), фитинг у его начала.
        static Document Project(out CableTray tray, out FamilyInstance fitting, string coating = "HDZ", double lengthMm = 4000, double levelFeet = 0)
        {
            var doc = new Document();
            var level = Level.Create(doc, levelFeet);
            Level.Create(doc, 10);
            // Both flags must be bound to trays and to fittings, because State reads them with
            // LookupParameter on either kind of element.
            foreach (var flag in new[] { "SYNONIX_Перегородка", "SYNONIX_Крышка" })
                doc.BindParameter(flag, StorageType.Integer, BuiltInCategory.OST_CableTray, BuiltInCategory.OST_CableTrayFitting);
            // The coating appears twice in the type name. The partition test shows that the sixth
            // underscore-separated part, here the second coating, chooses the partition type.
            var type = CableTrayType.Create(doc, $"SYNONIX_Листовой_Перфорированный_ЛП_{coating}_{coating}");
            // lengthMm is divided by 304.8 to get feet, so the default 4000 mm puts the tray's end
            // about 13.12 ft past its start at y = 2.
            tray = CableTray.Create(doc, type.Id, new XYZ(1, 2, 8), new XYZ(1, 2 + lengthMm / 304.8, 8), level.Id);
            tray.Width = 0.6; tray.Height = 0.2;
            var symbol = Family.Create(doc, "SYNONIX_Отвод", BuiltInCategory.OST_CableTrayFitting).AddSymbol("Стандарт");
            // The connector matches the tray's 0.6 x 0.2 section and lets the first test connect
            // the fitting to a second tray.
            symbol.AddConnector(XYZ.Zero, XYZ.BasisZ, 0.6, 0.2);
            symbol.Activate();
            // The fitting stands at the tray's start point (1, 2, 8) but is not connected to the
            // tray.
            fitting = doc.Create.NewFamilyInstance(new XYZ(1, 2, 8), symbol, StructuralType.NonStructural);
            return doc;
        }

        /// <summary>
        /// Picks are queued in the order given, and the command's message output is discarded.
        /// </summary>
        static Result Run(IExternalCommand command, Document doc, params ElementId[] picks)
        {
            var data = TestRevit.CommandData(doc);
            data.Application.ActiveUIDocument.Selection.AddPicks(picks);
            return TestRevit.Run(command, data, out _);
        }

        /// <summary>
        /// Returns only instances whose family name is one of the given names, in collector order;
        /// the tests index into that order.
        /// </summary>
        static List<FamilyInstance> Placed(Document doc, params string[] families) =>
            new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(i => families.Contains(i.Symbol.FamilyName)).ToList();

        /// <summary>
        /// Gives the positions of the adaptive instance's placement points; State uses the first
        /// two as a partition's or cap's start and end.
        /// </summary>
        static XYZ[] Points(FamilyInstance fi) =>
            AdaptiveComponentInstanceUtils.GetInstancePlacementPointElementRefIds(fi).Select(id => ((ReferencePoint)fi.Document.GetElement(id)).Position).ToArray();

        // Флаги перегородки и крышки; у лотка ещё П/К за каждую перегородку/крышку от начала до конца.
        static string State(Element e)
        {
            // Two digits: the partition flag, then the cap flag, e.g. "10" after a partition only.
            var state = $"{e.LookupParameter("SYNONIX_Перегородка").AsInteger()}{e.LookupParameter("SYNONIX_Крышка").AsInteger()}";
            if (!(e is CableTray tray)) return state;
            var curve = ((LocationCurve)tray.Location).Curve;
            // An instance counts for this tray only when its first point equals the tray's start
            // and its second equals the tray's end, so instances on other trays are ignored. A
            // tray with both gets e.g. "11ПК", and a fitting gets just its digits.
            return state + string.Concat(Placed(e.Document, Part, Cap)
                .Where(fi => Points(fi)[0].IsAlmostEqualTo(curve.GetEndPoint(0)) && Points(fi)[1].IsAlmostEqualTo(curve.GetEndPoint(1)))
                .Select(fi => fi.Symbol.FamilyName == Part ? "П" : "К"));
        }

        [Fact]
        public void CreatePartition_FailsWithoutFile_ElseLoadsFamilyAndPlacesPartitionsAlongTrays()
        {
            var doc = Project(out var tray, out var fitting);
            // A vertical tray rises 4 ft from the fitting's position. It is taller than the main
            // tray, so its partition height can be told apart.
            var up = CableTray.Create(doc, tray.GetTypeId(), new XYZ(1, 2, 8), new XYZ(1, 2, 12), tray.LevelId);
            up.Height = 0.3;
            // Connects the fitting's connector to the vertical tray's start, giving that tray a
            // fitting; the main tray stays unconnected.
            fitting.MEPModel.ConnectorManager.Lookup(0).ConnectTo(up.ConnectorManager.Lookup(0));
            var lone = CableTray.Create(doc, tray.GetTypeId(), new XYZ(20, 2, 8), new XYZ(20, 2, 12), tray.LevelId);   // вертикальный, без фитинга
            lone.Height = 0.3;
            // The partition family is reported absent, so the command must fail, show a dialog
            // saying it is missing and place nothing.
            TestRevit.Install(Families + Part + Rfa, present: false);
            Assert.Equal(Result.Failed, Run(new CreatePartition(), doc, tray.Id));
            Assert.Contains("отсутствует", TaskDialog.Shown.Last().Text);
            Assert.Empty(Placed(doc, Part));

            TestRevit.Install(Families + Part + Rfa);
            // Each tray, including the vertical one without a fitting, gets its flag and one
            // partition along its length, while the fitting gets only the flag.
            Assert.Equal(Result.Succeeded, Run(new CreatePartition(), doc, lone.Id, tray.Id, up.Id, fitting.Id));
            Assert.Equal(new[] { "10П", "10П", "10П", "10" }, new Element[] { lone, tray, up, fitting }.Select(State));
            var parts = Placed(doc, Part);
            // Partitions come back in pick order (lone, tray, up), and each takes its tray's
            // height: 0.3, 0.2, 0.3.
            Assert.Equal(new[] { 0.3, 0.2, 0.3 }, parts.Select(p => p.LookupParameter("Высота перегородки").AsDouble()));
            // On the horizontal tray running along Y, the partition's X axis is world X.
            Assert.True(parts[1].GetTransform().BasisX.IsAlmostEqualTo(XYZ.BasisX));
            Assert.All(new[] { parts[0], parts[2] }, p => Assert.True(p.GetTransform().BasisX.IsAlmostEqualTo(-XYZ.BasisY)));   // на вертикальном лотке повёрнута
        }

        [Fact]
        public void PartitionTypeIsTheTrayNamesSixthPart()
        {
            // With coating SZ, the first tray's type name ends in _SZ_SZ.
            var doc = Project(out var tray, out _, "SZ");
            TestRevit.Install(Families + Part + Rfa);
            var other = CableTray.Create(doc, CableTrayType.Create(doc, "SYNONIX_Листовой_Перфорированный_ЛП_ZN_ZN").Id, new XYZ(5, 0, 8), new XYZ(9, 0, 8), tray.LevelId);
            // The result is Cancelled, yet the SZ tray still receives its partition, of type SZ,
            // and a dialog mentioning the type size is shown.
            Assert.Equal(Result.Cancelled, Run(new CreatePartition(), doc, tray.Id, other.Id));   // покрытия ZN в семействе нет
            Assert.Equal("SZ", Assert.Single(Placed(doc, Part)).Symbol.Name);
            Assert.Contains("типоразмера", TaskDialog.Shown.Last().Text);
        }

        [Fact]
        public void CreateCap_PlacesCapOfTrayWidth_FlagsTray()
        {
            var doc = Project(out var tray, out _);
            TestRevit.Install(Families + Cap + Rfa);
            Assert.Equal(Result.Succeeded, Run(new CreateCap(), doc, tray.Id));
            // The tray's cap flag is set and one cap lies on it, with its width taken from the
            // tray's 0.6 ft width.
            Assert.Equal("01К", State(tray));
            Assert.Equal(0.6, Assert.Single(Placed(doc, Cap)).LookupParameter("Ширина крышки").AsDouble());
        }

        [Fact]
        public void Deletes_RemoveTheirInstancesFromPickedTrays_ResetFlags()
        {
            var doc = Project(out var a, out var fitting);
            var b = CableTray.Create(doc, a.GetTypeId(), new XYZ(5, 0, 8), new XYZ(9, 0, 8), a.LevelId);
            TestRevit.Install(Families + Part + Rfa);
            TestRevit.Install(Families + Cap + Rfa);
            // Partitions and then caps are placed on both trays, and both flags end up set on the
            // fitting as well.
            Run(new CreatePartition(), doc, a.Id, b.Id, fitting.Id);
            Run(new CreateCap(), doc, a.Id, b.Id, fitting.Id);
            var all = new Element[] { a, b, fitting };
            Assert.Equal(new[] { "11ПК", "11ПК", "11" }, all.Select(State));

            // DeletePartition clears only what belongs to the picked elements. Tray a loses its
            // partition and its flag, the fitting loses its partition flag, and tray b is
            // untouched.
            Assert.Equal(Result.Succeeded, Run(new DeletePartition(), doc, a.Id, fitting.Id));
            Assert.Equal(new[] { "01К", "11ПК", "01" }, all.Select(State));
            Assert.Equal(Result.Succeeded, Run(new DeleteCap(), doc, a.Id));
            Assert.Equal(new[] { "00", "11ПК", "01" }, all.Select(State));
            // DeleteCapPart removes both kinds at once, leaving every element at "00".
            Assert.Equal(Result.Succeeded, Run(new DeleteCapPart(), doc, b.Id, fitting.Id));
            Assert.Equal(new[] { "00", "00", "00" }, all.Select(State));
        }

        /// <summary>
        /// Level names come from the document in collector order, and SelectedUpLevel starts at the
        /// second level, 10 ft up.
        /// </summary>
        static MountCreateVM Vm(Document doc, params string[] types) =>
            new MountCreateVM(new FilteredElementCollector(doc).OfClass(typeof(Level)).Select(l => l.Name).ToList(), types.ToList()) { SelectedUpLevel = "Уровень 2" };

        // Места креплений: расстояния от начала лотка, мм.
        static string Mounts(Document doc, CableTray tray, MountCreateVM vm, FamilySymbol symbol)
        {
            // Runs the mount worker directly on one picked tray. It reports each mount's distance
            // from the tray's start in millimetres, rounded; an empty string means none were
            // placed.
            var data = TestRevit.CommandData(doc);
            data.Application.ActiveUIDocument.Selection.AddPick(tray.Id);
            new CreateCMountWorker(data, symbol, vm).CreateMount();
            var start = ((LocationCurve)tray.Location).Curve.GetEndPoint(0);
            return string.Join(" ", Placed(doc, Mount).Select(m => Math.Round(((LocationPoint)m.Location).Point.DistanceTo(start) * 304.8)));
        }

        [Fact]
        public void Mounting_LoadsHdzMount_PlacesCentredTurnedMounts_RefusesSameLevel()
        {
            var doc = Project(out var tray, out _, levelFeet: 4);   // до потолка (10 футов) от отметки лотка, а не от его смещения
            TestRevit.Install(Families + "mounts/" + Mount + Rfa);
            var vm = Vm(doc);
            // Loads the mount family and returns its HDZ type.
            var symbol = new DownloadDefaultMountWorker(TestRevit.CommandData(doc), vm).DownloadMount();
            Assert.Equal((Mount, "HDZ"), (symbol.FamilyName, symbol.Name));
            // A view model whose type list already holds the mount family yields the very same
            // symbol object.
            Assert.Same(symbol, new DownloadDefaultMountWorker(TestRevit.CommandData(doc), Vm(doc, Mount)).DownloadMount());

            // With the upper level equal to the tray's level, no mount is placed and a single
            // dialog containing "равен" appears.
            vm.SelectedUpLevel = vm.SelectedLevel;
            Assert.Equal("", Mounts(doc, tray, vm, symbol));
            Assert.Contains("равен", TaskDialog.Shown.Single().Text);

            vm.SelectedUpLevel = "Уровень 2";
            // On the 4000 mm tray the mounts sit at 500, 2000 and 3500 mm: centred on 2000, with
            // 1500 mm between them and 500 mm left at each end.
            Assert.Equal("500 2000 3500", Mounts(doc, tray, vm, symbol));
            foreach (var m in Placed(doc, Mount))
            {
                // Each mount's X axis runs along the tray's direction, world Y.
                Assert.True(m.GetTransform().BasisX.IsAlmostEqualTo(XYZ.BasisY));
                // The ceiling height is 10 - 8 = 2 ft, taken from the tray at z = 8; measured from
                // its 4 ft level it would be 6.
                Assert.Equal(new[] { 0.6, 0.2, 2 }, new[] { "Ширина лотка 1", "Высота лотка", "Высота до потолка" }.Select(p => m.LookupParameter(p).AsDouble()));
                // The level parameter names the tray's own level, the first one.
                Assert.Equal("Уровень 1", m.LookupParameter("SYNONIX_Уровень").AsString());
            }
        }

        [Fact]
        public void Guide_FailsWhenNoProgramOpensTheAddress()
        {
            // PATH points to a freshly created empty temp folder, so no program can be found to
            // open the guide and the command must report Failed. The finally block restores PATH
            // for later tests.
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dorvalia-no-opener")).FullName);
            try { Assert.Equal(Result.Failed, TestRevit.Run(new Guide(), TestRevit.CommandData(new Document()), out _)); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }

        [Fact]
        public void CommandAndTestSize_RunToTheirEnd()
        {
            // The document holds only one wall; these two commands just have to finish with
            // Succeeded.
            var doc = new Document();
            Wall.Create(doc, Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)), Level.Create(doc, 0).Id, false);
            Assert.Equal(Result.Succeeded, TestRevit.Run(new Command(), TestRevit.CommandData(doc), out _));
            Assert.Equal(Result.Succeeded, TestRevit.Run(new TestSize(), TestRevit.CommandData(doc), out _));
        }
    }
}
