/*
 * Tests the commands driven by a CSV catalogue installed through TestRevit.Install. They write
 * article, name and vendor onto matching trays, copy listed types and a schedule from a template
 * project, and build a tray from cascading view-model choices. Other tests start Create Similar on
 * a picked tray, remember a picked tray's settings, and narrow sizes step by step. Tray creates
 * trays of a named type, reusing the type if it exists, and P reads a string parameter. Several
 * checks read static state, such as CableTrayOptions and ProjectStatus, that the commands set.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using DorvaLia.UI;
using Xunit;

namespace DorvaLia.Tests
{
    public class CatalogueCommandsTests
    {
        /// <summary>
        /// The type names are underscore-separated and end with the coating twice.
        /// </summary>
        const string Lp = "SYNONIX_Листовой_Перфорированный_ЛП_SZ_SZ", LpHdz = "SYNONIX_Листовой_Перфорированный_ЛП_HDZ_HDZ",
            Ln = "SYNONIX_Листовой_Неперфорированный_ЛН_SZ_SZ", Ll = "SYNONIX_Лестничный_ЛЛ_Стандарт_HDZ_HDZ";

        static CableTray Tray(Document doc, string typeName, Level level, double widthMm, double heightMm)
        {
            // Looks up the type by exact name first, so several trays share one type instead of
            // creating duplicates.
            var type = new FilteredElementCollector(doc).OfClass(typeof(CableTrayType)).FirstOrDefault(t => t.Name == typeName) ?? CableTrayType.Create(doc, typeName);
            var tray = CableTray.Create(doc, type.Id, new XYZ(0, 0, level.Elevation), new XYZ(10, 0, level.Elevation), level.Id);
            // Sizes are given in millimetres and divided by 304.8 into the document's feet.
            tray.Width = widthMm / 304.8; tray.Height = heightMm / 304.8;
            return tray;
        }

        /// <summary>
        /// Returns null when the parameter holds no value, which several asserts rely on.
        /// </summary>
        static string P(Element e, string name) => e.LookupParameter(name).AsString();

        [Fact]
        public void DefineParam_WritesArticleNameVendorOfSynonixTrays_WrongSizeIntoNote()
        {
            TestRevit.Install("CableTray/db/cableTrays_mySchema.csv");
            var doc = new Document();
            var level = Level.Create(doc, 0);
            // All four string parameters are bound to trays so the command has somewhere to write.
            foreach (var name in new[] { UserParameterCt.adsk_note, UserParameterCt.synonix_code, UserParameterCt.synonix_name, UserParameterCt.synonix_vendor })
                doc.BindParameter(name, StorageType.String, BuiltInCategory.OST_CableTray);
            // good matches a catalogue size, and wrong uses the same type with a 250 mm width.
            // other has a type name outside the catalogue naming.
            CableTray good = Tray(doc, Ll, level, 200, 50), wrong = Tray(doc, Ll, level, 250, 50), other = Tray(doc, "Лоток", level, 250, 50);

            Assert.Equal(Result.Succeeded, TestRevit.Run(new DefineParamCableTrayCommand(), TestRevit.CommandData(doc), out _));
            // The matching tray receives the catalogue's article, its own type name and the
            // vendor, and its note stays null.
            Assert.Equal(new[] { "SNX-LL-050200-3-15-HDZ", Ll, "SYNONIX GROUP", null },
                new[] { UserParameterCt.synonix_code, UserParameterCt.synonix_name, UserParameterCt.synonix_vendor, UserParameterCt.adsk_note }.Select(n => P(good, n)));
            // A catalogue type with an unlisted size only gets the note, while the unrelated tray
            // is not touched at all.
            Assert.Equal("Неправильный размер", P(wrong, UserParameterCt.adsk_note));
            Assert.Null(P(wrong, UserParameterCt.synonix_code));
            Assert.Null(P(other, UserParameterCt.adsk_note));
        }

        [Fact]
        public void Download_CopiesListedTypesTheProjectLacksAndSchedules_MissingTemplateFails()
        {
            TestRevit.Install("CableTray/db/cableTrays_default.csv");
            TestRevit.Install("CableTray/tmplt/cableTrays.rvt");
            var doc = new Document();
            // The project already holds one listed type; the sorted comparison below shows it ends
            // up present once, not twice.
            CableTrayType.Create(doc, Ll);

            Assert.Equal(Result.Succeeded, TestRevit.Run(new DownloadCableTrayCommand(), TestRevit.CommandData(doc), out _));
            var names = new FilteredElementCollector(doc).OfClass(typeof(CableTrayType)).Select(t => t.Name).OrderBy(n => n);
            Assert.Equal(ValueComparison.DefaultListForDownloadCableTray().OrderBy(n => n), names);
            Assert.Equal("SYNONIX_Спецификация лотков", Assert.Single(new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule))).Name);
            // The command also records in ProjectStatus that types and schedules were brought in.
            Assert.True(ProjectStatus.DuplicateCableTrayDownload);
            Assert.True(ProjectStatus.SchedulesViews);
            Assert.Single(TaskDialog.Shown);

            // With the template reported absent, the command fails and its one dialog names the
            // missing file.
            TestRevit.Install("CableTray/tmplt/cableTrays.rvt", present: false);
            Assert.Equal(Result.Failed, TestRevit.Run(new DownloadCableTrayCommand(), TestRevit.CommandData(doc), out _));
            Assert.Contains("cableTrays.rvt", Assert.Single(TaskDialog.Shown).Text);
        }

        [Fact]
        public void Create_FromViewModelAndAvailableLists_BuildsTrayOfMatchingTypeBetweenPickedPointsOnLevel()
        {
            TestRevit.Install("CableTray/db/cableTrays_mySchema.csv");
            var doc = new Document();
            Level.Create(doc, 0);
            var upper = Level.Create(doc, 10);
            // The plain name "Лоток" is not a catalogue type and adds no kind to the choices.
            foreach (var name in new[] { Lp, LpHdz, Ln, Ll, "Лоток" }) CableTrayType.Create(doc, name);

            // ReadProject fills the static lists that the view model then reads: level names and
            // the tray kinds present in the project.
            CreateCableTrayCommand.ReadProject(doc);
            var vm = new ComboboxViewModelCableTrayControl();
            Assert.Equal(new[] { "Уровень 1", "Уровень 2" }, vm.levelCollectionCt);
            Assert.Equal(new[] { "Листовой", "Лестничный" }, vm.cableTrayCollection);
            // Takes the first kind, first perforation and second coating, then the last height and
            // width offered for those choices. The result below shows this is the HDZ perforated
            // type at 80 x 400 mm.
            string kind = vm.cableTrayCollection[0], pf = Available.Pf(kind)[0], coating = Available.Coating(kind)[1];
            string height = Available.Height(kind, pf, coating).Last(), width = Available.Width(kind, pf, coating, height).Last();

            var uiDoc = TestRevit.CommandData(doc).Application.ActiveUIDocument;
            // The two picked points lie at z = 0, yet the tray is built at the chosen upper
            // level's elevation, so its end lands at (6, 2, 10).
            uiDoc.Selection.AddPick(new XYZ(1, 2, 0));
            uiDoc.Selection.AddPick(new XYZ(6, 2, 0));
            var tray = CreateCableTrayCommand.Create(uiDoc, vm.levelCollectionCt[1], kind, pf, coating, width, height);
            // Width and height are converted back to millimetres and rounded to six places to
            // absorb floating error.
            Assert.Equal((LpHdz, upper.Id, 400.0, 80.0), (tray.Name, tray.LevelId, System.Math.Round(tray.Width * 304.8, 6), System.Math.Round(tray.Height * 304.8, 6)));
            Assert.True(new XYZ(6, 2, 10).IsAlmostEqualTo((tray.Location as LocationCurve).Curve.GetEndPoint(1)));
        }

        [Fact]
        public void Similar_SelectsPickedTrayAndPostsCreateSimilar()
        {
            var doc = new Document();
            var tray = Tray(doc, Ll, Level.Create(doc, 0), 200, 50);
            var data = TestRevit.CommandData(doc);
            data.Application.ActiveUIDocument.Selection.AddPick(tray.Id);

            // The command selects the picked tray and posts the built-in Create Similar command
            // rather than placing anything itself.
            Assert.Equal(Result.Succeeded, TestRevit.Run(new SetCableTrayCommand(), data, out _));
            Assert.Equal(tray.Id, Assert.Single(data.Application.ActiveUIDocument.Selection.GetElementIds()));
            Assert.Equal("CreateSimilar", Assert.Single(UIApplication.Posted).CommandId.Name);
        }

        [Fact]
        public void CopyParam_KeepsPickedSynonixTrayTypeLevelWidthHeight()
        {
            var doc = new Document();
            Level.Create(doc, 0);
            var level = Level.Create(doc, 10);
            CableTray tray = Tray(doc, Ll, level, 300, 50), other = Tray(doc, "Лоток", level, 100, 50);
            var data = TestRevit.CommandData(doc);
            data.Application.ActiveUIDocument.Selection.AddPick(tray.Id);
            data.Application.ActiveUIDocument.Selection.AddPick(other.Id);

            // The first run reads the catalogue tray. The second gets the other tray, is cancelled
            // with one dialog, and leaves the options from the first run in place.
            Assert.Equal(Result.Succeeded, TestRevit.Run(new CopyParamCableTrayCommand(), data, out _));
            Assert.Equal(Result.Cancelled, TestRevit.Run(new CopyParamCableTrayCommand(), data, out _));
            Assert.Single(TaskDialog.Shown);
            // The options hold the type name and level name, plus width and height in whole
            // millimetres, all as text.
            Assert.Equal(new[] { Ll, "Уровень 2", "300", "50" },
                new[] { CableTrayOptions.copyCableTray, CableTrayOptions.copyLevel, CableTrayOptions.copyWidth, CableTrayOptions.copyHeight });
        }

        [Fact]
        public void Sizes_CascadeKeepsProjectTraysOfKindPerforationCoatingAndChosenSizes()
        {
            TestRevit.Install("CableTray/db/cableTrays_mySchema.csv");
            // Only these three types count as being in the project, which limits every size list
            // below.
            CableTrayOptions.projectCableTrays = new List<string> { Lp, Ln, Ll };

            // The key grows by one underscore-joined choice per step: kind, perforation and
            // coating, then height, width and length, before depths are offered.
            Assert.Equal(new[] { "50", "80", "100" }, ValueComparison.Sizes("Height", "Листовой_Перфорированный_SZ"));
            Assert.Equal(new[] { "50", "100" }, ValueComparison.Sizes("Height", "Лестничный_HDZ"));
            Assert.Equal(new[] { "200", "400" }, ValueComparison.Sizes("Width", "Листовой_Перфорированный_SZ_80"));
            // Lengths keep the order 3000 then 2000; they are not sorted ascending.
            Assert.Equal(new[] { "3000", "2000" }, ValueComparison.Sizes("Length", "Листовой_Перфорированный_SZ_80_400"));
            Assert.Equal(new[] { "1.0", "1.2" }, ValueComparison.Sizes("Depth", "Листовой_Перфорированный_SZ_80_200_3000"));
            Assert.Equal(new[] { "1.5", "2.0" }, ValueComparison.Sizes("Depth", "Лестничный_HDZ_50_300_3000"));
        }

        [Fact]
        public void Params_FirstRowOfTypeHeightWidth()
        {
            TestRevit.Install("CableTray/db/cableTrays_mySchema.csv");

            // Returns the article number, type name and code from the first catalogue row with
            // that type, height 50 and width 100.
            Assert.Equal(new[] { "SNX0001", Lp, "SNX-LP-050100-3-08-SZ" }, ValueComparison.Params(Lp, "50", "100"));
        }
    }
}
