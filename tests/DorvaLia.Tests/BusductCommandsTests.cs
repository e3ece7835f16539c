/*
 * Drives the busduct commands and workers end to end on an in-memory Document. Each test builds
 * its own model from levels, duct sections and families, then either runs a command through
 * TestRevit.Run or calls a worker directly, and reads the model back. Coordinates are written in
 * millimetres and turned into feet on the way in. Lengths are turned back and rounded on the way
 * out, so expected values read as whole millimetres. Commands that need the template get it from
 * TestRevit.Install, and what they showed or posted is checked on the static TaskDialog.Shown and
 * UIApplication.Posted lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DorvaLia.Busduct.Commands;
using DorvaLia.Busduct.ViewModels;
using DorvaLia.Busduct.Workers;
using Xunit;

namespace DorvaLia.Tests
{
    public class BusductCommandsTests
    {
        /// <summary>
        /// Template is the path handed to TestRevit.Install, and its folder is the one the failing
        /// dialog must name. L3 is the duct type name for every section these tests draw
        /// themselves.
        /// </summary>
        const string Template = "Busduct/tmplt/LANNORIA_Busduct.rvt", L3 = "SYNONIX_SH_SP_TR_L3";
        /// <summary>
        /// Divides by 304.8 mm per foot, e.g. P(3048, 0, 0) is (10, 0, 0) in feet.
        /// </summary>
        static XYZ P(double x, double y, double z) => new XYZ(x, y, z) / 304.8;   // мм -> футы
        /// <summary>
        /// Rounding to 0.1 mm absorbs floating error from splitting and converting, e.g. 9.8425197
        /// ft comes back as exactly 3000.0.
        /// </summary>
        static double Mm(double feet) => Math.Round(feet * 304.8, 1);
        /// <summary>
        /// Collector order is not part of any check, which is why names are sorted and lengths
        /// ordered before comparing.
        /// </summary>
        static List<T> All<T>(Document doc) => new FilteredElementCollector(doc).OfClass(typeof(T)).OfType<T>().ToList();
        /// <summary>
        /// The ordinal sort makes the expected strings independent of creation order and culture,
        /// so Cyrillic names compare by code point.
        /// </summary>
        static string Names(IEnumerable<string> names) => string.Join(", ", names.OrderBy(n => n, StringComparer.Ordinal));
        /// <summary>
        /// Throws InvalidCastException unless the element has a curve location that is a Line, so
        /// it is used on ducts only.
        /// </summary>
        static Line Axis(Document doc, ElementId id) => (Line)((LocationCurve)doc.GetElement(id).Location).Curve;

        /// <summary>
        /// Reuses a duct type with the given name or creates one, so repeated calls with L3 share a
        /// single type. The duct gets no level (InvalidElementId).
        /// </summary>
        static Duct Section(Document doc, string type, XYZ start, XYZ end)
        {
            var duct = Duct.Create(doc, null, (All<DuctType>(doc).FirstOrDefault(t => t.Name == type) ?? DuctType.Create(doc, type)).Id, ElementId.InvalidElementId, start, end);
            // Every section is 112 mm wide and 140 mm high. The level and trimming checks below
            // compare axis lengths only.
            duct.Width = 112 / 304.8; duct.Height = 140 / 304.8;
            return duct;
        }

        // Условный угол и типы угловой секции: коннекторы в 200 мм от точки вставки, по -X и по +Z
        static FamilyInstance Elbow(Document doc, XYZ at)
        {
            // Only the conditional family's symbol is placed. Horizontal and Vertical belong to a
            // second family, so the instance can be switched into them by type id.
            var elbow = Family.Create(doc, "SYNONIX_LNBR_СекцияУгловая", BuiltInCategory.OST_DuctTerminal);
            var symbols = new[] { Family.Create(doc, "SYNONIX_LNBR_СекцияУгловая_Условная", BuiltInCategory.OST_DuctTerminal).AddSymbol("Стандарт"),
                elbow.AddSymbol("Horizontal"), elbow.AddSymbol("Vertical") };
            // All three symbols get the same connectors, so indices 0 (on -X) and 1 (on +Z) stay
            // valid after a type change. Activate runs before placement.
            foreach (var s in symbols) { s.AddConnector(P(-200, 0, 0), -XYZ.BasisX, 0.4, 0.5); s.AddConnector(P(0, 0, 200), XYZ.BasisZ, 0.4, 0.5); s.Activate(); }
            // The instance starts as symbols[0], the conditional type, which the commands are
            // expected to replace.
            return doc.Create.NewFamilyInstance(at, symbols[0], StructuralType.NonStructural);
        }

        [Fact]
        public void Download_CopiesTemplateAndDeletesElement4Copy_WithoutTemplateFailsNamingFolder()
        {
            var doc = new Document();
            // With present: false the template is missing, so the command fails and shows exactly
            // one dialog whose text names the folder it looked in.
            TestRevit.Install(Template, present: false);
            var data = TestRevit.CommandData(doc);
            Assert.Equal(Result.Failed, TestRevit.Run(new DownloadBusductComponentCommand(), data, out _));
            Assert.Contains(@"AppData\Roaming\Autodesk\Revit\Addins\Common\Busduct\tmplt\", Assert.Single(TaskDialog.Shown).Text);

            TestRevit.Install(Template);
            data = TestRevit.CommandData(doc);
            // The second run uses the same document, now with the template installed.
            Assert.Equal(Result.Succeeded, TestRevit.Run(new DownloadBusductComponentCommand(), data, out _));
            // After the copy no duct is left in the document, though the duct types it brought
            // remain.
            Assert.Empty(All<Duct>(doc));
            Assert.Equal("SYNONIX_SH_SP_RS_L3, SYNONIX_SH_SP_TR_L3", Names(All<DuctType>(doc).Select(t => t.Name)));
            // The family-name prefix is stripped before comparing. Six symbols from five families
            // are expected, two of them in the elbow family.
            Assert.Equal("КоробкаОтбора Стандарт, СекцияУгловая Horizontal, СекцияУгловая Vertical, СекцияУгловая_Нестандарт Стандарт, " +
                "СекцияУгловая_Условная Стандарт, СекцияЦентрПитающая Стандарт", Names(All<FamilySymbol>(doc).Select(s => s.FamilyName.Replace("SYNONIX_LNBR_", "") + " " + s.Name)));
            Assert.Equal("SYNONIX_План шинопроводов, SYNONIX_Спецификация шинопроводов", Names(All<View>(doc).Select(v => v.Name)));
            // Single() on both collections also checks that exactly one material and one MEP
            // system type came across.
            Assert.Equal("1EK_Busduct_Blue ADSK_Приточный воздух", All<Material>(doc).Single().Name + " " + All<MEPSystemType>(doc).Single().Name);
        }

        /// <summary>
        /// Creating before download must fail with a message asking to load the components. After
        /// download the worker returns the id of a duct built from the view-model choices.
        /// </summary>
        [Fact]
        public void Create_FromViewModelAfterDownload_MakesBusductWithParameters_ElseAsksToDownload()
        {
            var doc = new Document();
            // A level at elevation 10 ft, which the height below is measured from.
            Level.Create(doc, 10);
            var data = TestRevit.CommandData(doc);
            var levels = new FilteredElementCollector(doc).OfClass(typeof(Level)).ToElements().ToList();
            // The choices are strings as typed in the window, and SelectedHeight is millimetres
            // above the level (3048 mm = 10 ft).
            var vm = new BusductCreateVM(levels.Select(l => l.Name).ToList())
            {
                SelectedHeight = "3048", SelectedAmper = "1000", SelectedTypeSection = "Распределительная секция", SelectedCountWire = "3L+N+PE",
                SelectedMaterial = "Крашеный алюминиевый корпус", SelectedSideWire = "Справа", IsEdge = false, IsFlat = true, BusductName = "Т1"
            };
            // Assert.Throws checks the exact type, so a subclass of Exception thrown by the worker
            // would fail this line.
            Assert.Contains("Загрузить", Assert.Throws<Exception>(() => new CreateBusductWorker(data, vm, levels).CreateBusduct()).Message);

            TestRevit.Install(Template);
            TestRevit.Run(new DownloadBusductComponentCommand(), data, out _);
            var duct = (Duct)doc.GetElement(new CreateBusductWorker(data, vm, levels).CreateBusduct());
            Assert.Equal("SYNONIX_SH_SP_RS_L3", duct.Name);
            Assert.True(Axis(doc, duct.Id).GetEndPoint(0).IsAlmostEqualTo(new XYZ(10000, 10000, 20)));   // 3048 мм над уровнем на 10 футах
            Assert.Equal((140d, 142d), (Mm(duct.Width), Mm(duct.Height)));                               // плашмя
            // Nine parameters sharing one prefix are read as value strings and joined with | in
            // this order. Length reads "3 м", and the side choice Справа gives N left 0 and N
            // right 1.
            Assert.Equal("LB-1000A4-35-D-S|3 м|Распределительная секция|Т1|3L+N+PE|Крашеный алюминиевый корпус|1000|0|1",
                string.Join("|", new[] { "артикул", "length", "typeSec", "имя_трассы", "кол-во-шин", "материал-корпус", "ток", "N_слева", "N_справа" }
                    .Select(n => duct.LookupParameter("synonix_" + n).AsValueString())));
            // Exactly one command is posted after creation, and it is FlipWorkingSide.
            Assert.Equal("FlipWorkingSide", Assert.Single(UIApplication.Posted).CommandId.Name);
        }

        [Fact]
        public void ChangeSection_BreaksRouteAtLevelsIntoSections_ThenChangesElbowType()
        {
            var doc = new Document();
            // Levels at 0 and 5000 mm. Only the 5000 mm level lies inside the vertical run, so the
            // split happens there.
            Level.Create(doc, 0); Level.Create(doc, 5000 / 304.8);
            // With the elbow at (8200, 1000, 1000) mm, connector 0 lands at x 8000 and connector 1
            // at z 1200, matching the duct ends drawn next.
            var elbow = Elbow(doc, P(8200, 1000, 1000));
            var horizontal = Section(doc, L3, P(1000, 1000, 1000), P(8000, 1000, 1000));
            var vertical = Section(doc, L3, P(8200, 1000, 1200), P(8200, 1000, 9000));
            // The horizontal duct's connector 1 (its end at x 8000) joins elbow connector 0. The
            // vertical duct's connector 0 (at z 1200) joins elbow connector 1.
            horizontal.ConnectorManager.Lookup(1).ConnectTo(elbow.MEPModel.ConnectorManager.Lookup(0));
            vertical.ConnectorManager.Lookup(0).ConnectTo(elbow.MEPModel.ConnectorManager.Lookup(1));
            // коробка отбора с коротким шинопроводом 300 мм: не угловая секция, её не меняют
            var box = Family.Create(doc, "SYNONIX_LNBR_КоробкаОтбора", BuiltInCategory.OST_DuctTerminal).AddSymbol("Стандарт");
            box.AddConnector(XYZ.Zero, XYZ.BasisX, 0.4, 0.5); box.Activate();
            // A 300 mm tap, shorter than one 3000 mm section, with the box attached at its start
            // and no link to the route.
            var tap = Section(doc, L3, P(1000, 5000, 1000), P(1300, 5000, 1000));
            doc.Create.NewFamilyInstance(P(1000, 5000, 1000), box, StructuralType.NonStructural).MEPModel.ConnectorManager.Lookup(0).ConnectTo(tap.ConnectorManager.Lookup(0));
            var data = TestRevit.CommandData(doc);
            // Only the horizontal duct is picked, yet the vertical one is split too, because the
            // whole connected route is handled.
            data.Application.ActiveUIDocument.Selection.AddPick(horizontal.Id);

            Assert.Equal(Result.Succeeded, TestRevit.Run(new ChangeSectionCommand(), data, out _));
            // 7000 мм: 3000 + 3000 + 1000; 7800 мм разбит уровнем на 3800 (3000 + 800) и 4000 (3000 + 1000); все секции в одной трассе
            Assert.Equal(new[] { 300d, 800, 1000, 1000, 3000, 3000, 3000, 3000 }, All<Duct>(doc).Select(d => Mm(Axis(doc, d.Id).Length)).OrderBy(l => l));
            // Collecting from the elbow yields the 3 + 4 route pieces, each counted once. The tap
            // and its box are not reached.
            Assert.Equal(7, new CollectBusductSectionsWorker(elbow).GetBusductSections().OfType<Duct>().Distinct().Count());
            // The elbow has left its conditional type for the Horizontal type of the second
            // family.
            Assert.Equal("SYNONIX_LNBR_СекцияУгловая Horizontal", elbow.Symbol.FamilyName + " " + elbow.Symbol.Name);
        }

        [Fact]
        public void CreateZFamily_PlacesDuctConnectorsAgainOnClosestFacesOfPickedInstance()
        {
            var doc = new Document(null, true);
            var symbol = Family.Create(doc, "Z_Геометрия", BuiltInCategory.OST_GenericModel).AddSymbol("Тип 1");
            // The picked instance is a 2 x 1 x 1 ft box spanning x 0 to 2.
            symbol.AddBox(XYZ.Zero, new XYZ(2, 1, 1));
            symbol.Activate();
            var nested = doc.Create.NewFamilyInstance(XYZ.Zero, symbol, StructuralType.NonStructural);
            // This connector sits 0.3 ft beyond the +X face at x 2, and the next one sits 0.2 ft
            // beyond the -X face at x 0.
            var right = ConnectorElement.Create(doc, DuctSystemType.SupplyAir, ConnectorProfileType.Rectangular, new XYZ(2.3, 0.5, 0.5), XYZ.BasisX, 0.3, 0.4);
            var left = ConnectorElement.Create(doc, DuctSystemType.ReturnAir, ConnectorProfileType.Oval, new XYZ(-0.2, 0.5, 0.5), -XYZ.BasisX, 0.6, 0.2);
            var electric = ConnectorElement.Create(doc, DuctSystemType.SupplyAir, ConnectorProfileType.Rectangular, new XYZ(1, 0.5, 1.3), XYZ.BasisZ, 0.1, 0.1);
            // Switched to the electrical domain; it must come through the command as the very same
            // object.
            electric.Domain = Domain.DomainElectrical;
            var data = TestRevit.CommandData(doc);
            data.Application.ActiveUIDocument.Selection.AddPick(nested.Id);

            Assert.Equal(Result.Succeeded, TestRevit.Run(new CreateZFamilyCommand(), data, out _));
            // The coalesce makes the assertion pass only if both original duct connectors are
            // gone.
            Assert.Null(doc.GetElement(right.Id) ?? doc.GetElement(left.Id));
            Assert.Same(electric, doc.GetElement(electric.Id));
            // New connectors are told apart by the HVAC domain, which leaves the electrical one
            // out.
            var placed = All<ConnectorElement>(doc).Where(c => c.Domain == Domain.DomainHvac).ToList();
            Assert.Equal(2, placed.Count);
            // Pairs placed[0] with right and placed[1] with left, relying on collector order
            // following creation order.
            foreach (var (c, old, at) in new[] { (placed[0], right, new XYZ(2, 0.5, 0.5)), (placed[1], left, new XYZ(0, 0.5, 0.5)) })
            {
                Assert.True(c.Origin.IsAlmostEqualTo(at) && c.Direction.IsAlmostEqualTo(old.Direction));
                // Classification, shape and size are copied from the old connector, including
                // ReturnAir and Oval for the left one.
                Assert.Equal((old.SystemClassification, old.Shape, old.Width, old.Height), (c.SystemClassification, c.Shape, c.Width, c.Height));
            }
        }

        [Fact]
        public void TrimBusduct_CutsOnlyLongerThanSection_HalvesUpTo3500_BreaksAtLevels()
        {
            var doc = new Document();
            var worker = new TrimBusductWorker(doc);
            IEnumerable<double> Lengths(IEnumerable<ElementId> ids) => ids.Select(id => Mm(Axis(doc, id).Length));
            // TrimBusduct returns the ids of the new pieces, and none when the duct is left alone.
            // Here 3000 mm equals one section, so nothing is cut.
            Assert.Empty(worker.TrimBusduct(Section(doc, L3, P(0, 0, 0), P(3000, 0, 0)).Id));
            // The L4 type is left whole even at 4000 mm.
            Assert.Empty(worker.TrimBusduct(Section(doc, "SYNONIX_SH_SP_TR_L4", P(0, 1000, 0), P(4000, 1000, 0)).Id));
            // 4000 mm becomes a 3000 mm section plus a 1000 mm rest.
            Assert.Equal(new[] { 3000d, 1000 }, Lengths(worker.TrimBusduct(Section(doc, L3, P(0, 2000, 0), P(4000, 2000, 0)).Id)));
            // 3300 mm is halved into two 1650 mm pieces rather than cut as 3000 + 300.
            Assert.Equal(new[] { 1650d, 1650 }, Lengths(worker.TrimBusduct(Section(doc, L3, P(0, 3000, 0), P(3300, 3000, 0)).Id)));

            // Levels are added only now, so the trimming above ran with none.
            Level.Create(doc, 3000 / 304.8); Level.Create(doc, 6000 / 304.8);
            // A duct drawn downward from 9000 to 1000 mm is cut at 6000 and 3000. The pieces keep
            // the downward direction, start Z above end Z.
            var ids = worker.BreakBusductByFloors(Section(doc, L3, P(0, 5000, 9000), P(0, 5000, 1000)));
            Assert.Equal(new[] { "9000-6000", "6000-3000", "3000-1000" }, ids.Select(id => $"{Mm(Axis(doc, id).GetEndPoint(0).Z)}-{Mm(Axis(doc, id).GetEndPoint(1).Z)}"));
            // концы на одном расстоянии от начала координат: соединены части у уровня, а не концы трассы
            var cut = worker.BreakBusductByFloors(Section(doc, L3, P(0, 7000, -4500), P(0, 7000, 4500))).Select(id => (Duct)doc.GetElement(id)).ToList();
            // cut[0] runs from -4500 mm up to the 3000 mm level. Its connector 1 at the cut must
            // link to exactly one connector, owned by cut[1].
            Assert.Same(cut[1], cut[0].ConnectorManager.Lookup(1).AllRefs.Cast<Connector>().Single().Owner);
        }

        [Fact]
        public void ChangeFamilies_SwitchesElbowOrientationWhenHeightIs140()
        {
            var doc = new Document();
            var elbow = Elbow(doc, XYZ.Zero);
            var conditional = elbow.Symbol;
            // Resets the elbow to the conditional symbol before each run, so every call starts
            // from the same type, with width fixed at 112 mm.
            string Orientation(double heightMm)
            {
                elbow.ChangeTypeId(conditional.Id);
                new ChangeFamilyWorker(new UIDocument(doc), 112 / 304.8, heightMm / 304.8).ChangeFamilies();
                return elbow.Symbol.Name;
            }
            // коннекторы на разной высоте
            Assert.Equal("Horizontal Vertical", Orientation(140) + " " + Orientation(112));
            // повёрнут в плоскость: коннекторы на одной высоте
            ElementTransformUtils.RotateElement(doc, elbow.Id, Line.CreateBound(XYZ.Zero, XYZ.BasisX), Math.PI / 2);
            // A quarter turn about the X axis moves the +Z connector from (0, 0, 200) mm to (0,
            // -200, 0), level with the other one, and the two results swap.
            Assert.Equal("Vertical Horizontal", Orientation(140) + " " + Orientation(112));
        }
    }
}
