/*
 * Covers the busduct updaters, commands and utility classes on a small in-memory model. Doc sets
 * up a level, a duct type, a material and, unless told otherwise, four bound parameters. Route
 * links a system, a duct, an elbow and a second duct in that order. Parameter values travel as one
 * space-separated string through Carry and Values. Updater tests register through Main's private
 * initializer, create elements inside Commit transactions, and unregister every updater in
 * finally. Results are read back as an element's single paint key or the one elbow face flag set
 * to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DorvaLia.Busduct.Commands;
using DorvaLia.Busduct.Enum;
using DorvaLia.Busduct.Updaters.FamilyInstance;
using DorvaLia.Busduct.Utilities;
using DorvaLia.Busduct.ViewModels;
using DorvaLia.Busduct.Workers;
using Xunit;

namespace DorvaLia.Tests
{
    public class BusductJobsTests
    {
        /// <summary>
        /// Feet per millimetre: multiply millimetres by Mm to get feet, divide feet by it to get
        /// millimetres, e.g. 2000 * Mm is about 6.56 ft.
        /// </summary>
        const double Mm = 1 / 304.8;
        const StructuralType NS = StructuralType.NonStructural;
        /// <summary>
        /// Carry, Values and Doc go by position in this array: route name, current, N left, N
        /// right.
        /// </summary>
        static readonly string[] Synonix = { "synonix_имя_трассы", "synonix_ток", "synonix_N_слева", "synonix_N_справа" };
        static readonly string[] Sides = { "Снизу", "Слева", "Справа", "Сверху" };

        /// <summary>
        /// Takes feet, unlike the millimetre P of the command tests. z defaults to 0, so plan
        /// points need two arguments.
        /// </summary>
        static XYZ P(double x, double y, double z = 0) => new XYZ(x, y, z);

        /// <summary>
        /// With synonix false the four parameters are never bound, which makes the lone duct in
        /// EditBusductParameters unacceptable.
        /// </summary>
        static Document Doc(bool synonix = true)
        {
            var doc = new Document();
            Level.Create(doc, 0); DuctType.Create(doc, "Шинопровод"); Material.Create(doc, "1EK_Busduct_Blue");
            for (var i = 0; synonix && i < 4; i++)
                doc.BindParameter(Synonix[i], i == 0 ? StorageType.String : i == 1 ? StorageType.Double : StorageType.Integer, BuiltInCategory.OST_DuctCurves);
            return doc;
        }

        /// <summary>
        /// Full qualification is needed because this helper is itself named Duct. It takes the
        /// first duct type and the first level, so Doc must have built the document.
        /// </summary>
        static Duct Duct(Document doc, XYZ a, XYZ b)
            => Autodesk.Revit.DB.Mechanical.Duct.Create(doc, null, doc.ElementsOf<DuctType>().First().Id, doc.ElementsOf<Level>().First().Id, a, b);

        // Имя трассы, ток, N слева, N справа
        static void Carry(Element d, string values) { for (var i = 0; i < 4; i++) d.LookupParameter(Synonix[i]).Set(values.Split(' ')[i]); }
        /// <summary>
        /// Four empty values join into three spaces, which is what an untouched duct reads as in
        /// EditBusductParameters.
        /// </summary>
        static string Values(Element d) => string.Join(" ", Synonix.Select(n => d.LookupParameter(n).GetStringByType()));
        /// <summary>
        /// Keys.Single throws unless exactly one face key is painted, so each use also asserts a
        /// single painted face.
        /// </summary>
        static int Painted(Element e) => e.Paint.Keys.Single();
        /// <summary>
        /// Throws unless exactly one of the four face flags is 1.
        /// </summary>
        static string Side(Element e) => Sides.Single(n => e.LookupParameter("N_Грань_" + n).AsInteger() == 1);

        /// <summary>
        /// Wraps make in a started and committed transaction. The updater tests create elements
        /// through it so the registered updaters get a committed change to act on.
        /// </summary>
        static T Commit<T>(Document doc, Func<T> make)
        {
            using var t = new Transaction(doc, "Тест");
            t.Start(); var result = make(); t.Commit();
            return result;
        }

        // Тот же закрытый метод, которым регистрирует апдейтер Main.OnStartup
        static void Register(string method) =>
            typeof(Main).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Main(), new object[] { new UIControlledApplication() });

        /// <summary>
        /// A 0.4 ft cube centred on the insertion point, with one connector at the origin facing
        /// +Z.
        /// </summary>
        static FamilySymbol Box(Document doc)
        {
            var s = Family.Create(doc, "SYNONIX_LNBR_КоробкаОтбора", BuiltInCategory.OST_DuctTerminal).AddSymbol("Стандарт");
            s.AddBox(P(-0.2, -0.2, -0.2), P(0.2, 0.2, 0.2)); s.AddConnector(XYZ.Zero, XYZ.BasisZ, 0.2, 0.2); s.Activate();
            return s;
        }

        // Система -> A -> отвод "Horizontal" (налево) -> B
        static Element[] Route(Document doc, string values)
        {
            var family = Family.Create(doc, "SYNONIX_Отвод", BuiltInCategory.OST_DuctFitting);
            // The four face flags are instance parameters defaulting to 0, so Side finds one only
            // after a command has set it.
            foreach (var n in Sides) family.AddInstanceParameter("N_Грань_" + n, StorageType.Integer, 0);
            var s = family.AddSymbol("Horizontal");
            // Both connectors sit at the elbow origin, facing -X toward A and +Y toward B.
            s.AddConnector(XYZ.Zero, -XYZ.BasisX, 1, 0.3); s.AddConnector(XYZ.Zero, XYZ.BasisY, 1, 0.3); s.Activate();
            // Only A carries values. The elbow and B start without them.
            var a = Duct(doc, P(1, 1), P(11, 1)); Carry(a, values);
            var elbow = doc.Create.NewFamilyInstance(P(11, 1), s, NS);
            var b = Duct(doc, P(11, 1), P(11, 11));
            // The system attaches at A's start, so A heads the route and B is reached through the
            // elbow.
            MechanicalSystem.Create(doc, null, "Система").ConnectTo(a.ConnectorList[0]);
            a.ConnectorList[1].ConnectTo(elbow.ConnectorList[0]); elbow.ConnectorList[1].ConnectTo(b.ConnectorList[0]);
            return new Element[] { a, elbow, b };
        }

        [Fact]
        public void BusductUpdater()
        {
            var doc = Doc();
            Register("InitializeBusductUpdater");
            try
            {
                // Ducts 1 and 3 get no values of their own. Each is 9 ft long on a 10 ft spacing,
                // so no two touch, and each is made in its own transaction.
                var ducts = new[] { "Т1 1000 0 1", null, "Т2 800 1 0", null }
                    .Select((v, i) => Commit(doc, () => { var d = Duct(doc, P(10 * i, 1), P(10 * i + 9, 1)); if (v != null) Carry(d, v); return d; })).ToList();
                // Each valueless duct ends up with the values of the duct committed just before
                // it.
                Assert.Equal(new[] { "Т1 1000 0 1", "Т1 1000 0 1", "Т2 800 1 0", "Т2 800 1 0" }, ducts.Select(Values));
                // Paint follows the N flags: key 2 for "0 1" and key 4 for "1 0".
                Assert.Equal(new[] { 2, 2, 4, 4 }, ducts.Select(Painted));
            }
            finally { UpdaterRegistry.UnregisterAll(); }
        }

        [Fact]
        public void BoxUpdater()
        {
            var doc = Doc(); var symbol = Box(doc);
            // A 20 ft duct along y = 0 for the boxes, and a 2000 mm duct along y = 10 for the
            // short-duct case.
            Duct(doc, P(0, 0), P(20, 0)); Duct(doc, P(0, 10), P(2000 * Mm, 10));
            Register("InitializeFamilyInstanceUpdater");
            try
            {
                // Shown is static and gathers dialogs across tests, so it is cleared before the
                // count below.
                TaskDialog.Shown.Clear();
                // All four boxes are inserted at the same point, x = 10 ft and 0.2 ft up, each in
                // its own transaction.
                var boxes = Enumerable.Range(0, 4).Select(_ => (LocationPoint)Commit(doc, () => doc.Create.NewFamilyInstance(P(10, 0, 0.2), symbol, NS)).Location).ToList();
                // The first three are moved to 500, 1500 and 2500 mm along the duct. The fourth
                // stays at its insertion point, 10 ft = 3048 mm.
                Assert.Equal(new[] { 500.0, 1500, 2500, 3048 }, boxes.Select(l => Math.Round(l.Point.X / Mm)));
                // The moved boxes keep z 0.2 and are rotated by π/2 (1.571 rad).
                Assert.All(boxes.Take(3), l => Assert.Equal("0.2 1.571", $"{l.Point.Z:0.###} {l.Rotation:0.###}"));
                Commit(doc, () => doc.Create.NewFamilyInstance(P(1, 10), symbol, NS));
                // Two dialogs arrive in order. The first, about more than 3 boxes, comes from the
                // fourth box. The second, containing the word for short, comes from the box on the
                // 2000 mm duct.
                Assert.Collection(TaskDialog.Shown, d => Assert.StartsWith("Больше 3 коробок", d.Text), d => Assert.Contains("короткий", d.Text));
            }
            finally { UpdaterRegistry.UnregisterAll(); }
        }

        [Fact]
        public void InsertCentralSection()
        {
            var doc = new Document();
            // With no central section symbol the command cancels, returns the download prompt in
            // message, shows one dialog and posts nothing.
            Assert.Equal(Result.Cancelled, TestRevit.Run(new InsertCentralSectionCommand(), TestRevit.CommandData(doc), out var message));
            Assert.Contains("Загрузить", message);
            Assert.Single(TaskDialog.Shown); Assert.Empty(UIApplication.Posted);
            var symbol = Family.Create(doc, "SYNONIX_LNBR_СекцияЦентрПитающая", BuiltInCategory.OST_DuctFitting).AddSymbol("Стандарт");
            // Once the symbol exists, the command succeeds and posts a single placement request
            // for exactly that symbol.
            Assert.Equal(Result.Succeeded, TestRevit.Run(new InsertCentralSectionCommand(), TestRevit.CommandData(doc), out _));
            Assert.Same(symbol, Assert.Single(UIApplication.Posted).ElementType);
        }

        // Что команда делает до окна: под Mono её Execute не компилируется (нет PresentationFramework)
        static (bool ok, Element section, List<Parameter> parameters) Selected(Document doc, Action<Selection> choose)
        {
            var uidoc = TestRevit.CommandData(doc).Application.ActiveUIDocument;
            choose(uidoc.Selection);
            // Invoke writes the two out arguments back into args[1] and args[2], which is how the
            // section and its parameters are read.
            var args = new object[] { uidoc, null, null };
            var ok = (bool)typeof(EditBusductParametersCommand).GetMethod("TryGetBusductParameters", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            return (ok, (Element)args[1], (List<Parameter>)args[2]);
        }

        [Fact]
        public void EditBusductParameters()
        {
            var bare = Doc(false); var lone = Duct(bare, P(1, 1), P(11, 1));
            // With the four parameters unbound, picking a lone duct is refused.
            Assert.False(Selected(bare, s => s.AddPick(lone.Id)).ok);

            var doc = Doc(); var route = Route(doc, "Т1 1000 1 0"); var other = Duct(doc, P(1, 30), P(11, 30));
            // Only A is selected. B is still reached later, because the sections are collected
            // from the route.
            var (_, section, parameters) = Selected(doc, s => s.SetElementIds(new[] { route[0].Id }));
            var vm = new BusductEditVM(BusductParametersUtils.ConvertParameterListToBusductParameter(parameters));
            // N flags "1 0" read as Слева (left).
            Assert.Equal("Т1 1000 Слева", $"{vm.BusductName} {vm.SelectedAmper} {vm.SelectedZeroConductorSide}");
            vm.BusductName = "Т2"; vm.SelectedAmper = "1600"; vm.SelectedZeroConductorSide = "Справа";
            // All three change flags are raised along with the new values.
            vm.IsBusductNameChange = vm.IsAmperChange = vm.IsZeroConductorSideChange = true;
            new BusductSectionsEditWorker(vm, new CollectBusductSectionsWorker(section).GetBusductSections(), doc).ApplyNewParametersToBusductSections();
            // A and B both take the new values, with the N flags swapped to "0 1". The separate
            // duct keeps its unset parameters.
            Assert.Equal(new[] { "Т2 1600 0 1", "Т2 1600 0 1", "   " }, new[] { route[0], route[2], other }.Select(Values));
        }

        [Fact]
        public void ZeroConductorTransposition()
        {
            var doc = Doc(); var route = Route(doc, "Т1 1000 1 0");
            var data = TestRevit.CommandData(doc);
            // All three route elements are selected, the elbow included.
            data.Application.ActiveUIDocument.Selection.SetElementIds(route.Select(e => e.Id).ToList());
            Assert.Equal(Result.Succeeded, TestRevit.Run(new UpdateBusductCommand(), data, out _));
            // For "Т1 1000 1 0", both ducts get paint key 4 and the elbow gets its Слева flag.
            Assert.Equal("4 Слева 4", $"{Painted(route[0])} {Side(route[1])} {Painted(route[2])}");
        }

        [Fact]
        public void UpdateAllBusducts()
        {
            // The same route at 630 A, a loose duct with no values, and a far, separate duct
            // carrying "Т0 630 0 1".
            var doc = Doc(); var route = Route(doc, "Т1 630 1 0"); var loose = Duct(doc, P(1, 30), P(11, 30));
            Carry(Duct(doc, P(10000, 10000, 10000), P(10010, 10000, 10000)), "Т0 630 0 1");
            Assert.Equal(Result.Succeeded, TestRevit.Run(new UpdateAllBusductsCommand(), TestRevit.CommandData(doc), out _));
            // At 630 A the result is key 3 and Справа, against key 4 and Слева at 1000 A in the
            // previous test.
            Assert.Equal("3 Справа 3", $"{Painted(route[0])} {Side(route[1])} {Painted(route[2])}");
            // The duct with no values gets no paint at all.
            Assert.Empty(loose.Paint);
        }

        [Fact]
        public void RotationTypeUtils_TurnTypes()
        {
            var doc = Doc(); var alongX = Duct(doc, P(0, 0), P(10, 0)); var alongY = Duct(doc, P(0, 0), P(0, 10));
            RotationType Turn(Duct pre, double dx, double dy, bool down = false, bool inverse = false)
            {
                // Ends the previous duct at end, rises 5 ft (drops with down), then leaves the
                // riser along (dx, dy) ft.
                var end = ((LocationCurve)pre.Location).Curve.GetEndPoint(1); var riser = end + P(0, 0, down ? -5 : 5);
                return RotationTypeUtils.SetRotationTypeAfterVerticalRotation(pre, end, riser, riser, riser + P(dx, dy), down, inverse);
            }
            // Traced: along X, then +X is Forward, -X Back, +Y Left and -Y Right. Along Y, then +X
            // is Right. Dropping, then +Y is Right, or Left with inverse. The 45° exit (10, 10) is
            // None. (0.0001, 10), at 89.999°, still counts as Left.
            Assert.Equal("Forward Back Left Right Right Right Left None Left", string.Join(" ", Turn(alongX, 10, 0), Turn(alongX, -10, 0),
                Turn(alongX, 0, 10), Turn(alongX, 0, -10), Turn(alongY, 10, 0), Turn(alongX, 0, 10, true), Turn(alongX, 0, 10, true, true), Turn(alongX, 10, 10),
                Turn(alongX, 0.0001, 10)));   // поворот на 89.999°
        }

        [Fact]
        public void RotationUtilities_FaceForLeftAndRight()
        {
            var doc = Doc(); var d = Duct(doc, P(1, 1), P(11, 1));
            // For each utility, sets flat (width 1, height 0.3) then on edge (0.3, 1), each with
            // left then right, and concatenates the four paint keys.
            string Faces(Action<bool> set) => string.Concat(new[] { false, true }.SelectMany(edge =>
            {
                d.Width = edge ? 0.3 : 1; d.Height = edge ? 1 : 0.3;
                return new[] { true, false }.Select(left => { set(left); return Painted(d); });
            }));
            // E.g. "4253" reads flat-left 4, flat-right 2, edge-left 5, edge-right 3. The two
            // general utilities agree here, and the other three differ.
            Assert.Equal(new[] { "4253", "4253", "5324", "2453", "3524" }, new Action<bool>[]
            {
                l => ZeroConductorUtils.SetZeroConductorSide(doc, d, l, RotationType.None),
                l => HorizontalRotationUtils.SetHorizontalZeroConductorSide(doc, d, l, RotationType.None, false),
                l => DuctLess800HorizontalRotationUtils.SetHorizontalZeroConductorSide(doc, d, l, RotationType.None, false),
                l => VerticalRotationUtils.SetDuctZeroConductorSide(doc, d, l),
                l => DuctLess800VerticalRotationUtils.SetDuctZeroConductorSide(doc, d, l)
            }.Select(Faces));
            // отвод "Horizontal" при спуске: у перевёрнутого шинопровода грань другая
            var elbow = Route(doc, "Т1 630 1 0")[1];
            // Sets the elbow for a downward turn with N on the left. An inverted duct moves the
            // flag from Справа to Слева.
            string Down(bool inverseDuct) { DuctLess800VerticalRotationUtils.SetZeroConductorSide(doc, elbow, true, RotationType.Down, inverseDuct, false); return Side(elbow); }
            Assert.Equal("Справа Слева", Down(false) + " " + Down(true));
        }

        [Fact]
        public void GetCurrentWidth_TableAndError()
        {
            // Sizes are in millimetres, and the widths come back as plain numbers.
            var sizes = new[] { 112, 122, 142, 162, 222, 262, 312, 463, 543, 643 };
            // With false each size maps to its own width, e.g. 112 mm gives 280 and 643 gives 550.
            Assert.Equal(new double[] { 280, 290, 300, 310, 340, 360, 380, 460, 500, 550 }, sizes.Select(mm => ChangeFamilyUtils.GetCurrentWidth(mm * Mm, false)));
            // With true every size gives 320 except 643, which gives 300.
            Assert.Equal(new double[] { 320, 320, 320, 320, 320, 320, 320, 320, 320, 300 }, sizes.Select(mm => ChangeFamilyUtils.GetCurrentWidth(mm * Mm, true)));
            // 100 mm is not in the table, so ArgumentException is thrown.
            Assert.Throws<ArgumentException>(() => ChangeFamilyUtils.GetCurrentWidth(100 * Mm, true));
        }

        [Fact]
        public void ParametersUtils_NSideFromEitherForm()
        {
            var doc = new Document();
            // Each name=value creates a level at elevation 0 just to hold one integer parameter.
            // The list of those parameters is converted, and only ZeroConductorSide is read.
            string N(string parameters) => BusductParametersUtils.ConvertParameterListToBusductParameter(parameters.Split(' ')
                .Select(p => Level.Create(doc, 0).AddParameter(p.Split('=')[0], StorageType.Integer, p.Split('=')[1])).ToList()).ZeroConductorSide;
            // Either form works alone. In the last case the face-flag form says 0 for left while
            // the other says 1, and the result is Справа.
            Assert.Equal("Слева Справа Слева Справа Справа", string.Join(" ", N("N_Грань_Слева=1"), N("N_Грань_Слева=0 N_Грань_Справа=1"),
                N("synonix_N_слева=1"), N("synonix_N_слева=0 synonix_N_справа=1"), N("N_Грань_Слева=0 synonix_N_слева=1")));
        }

        [Fact]
        public void BoxHelper_FirstFreePlace()
        {
            // Builds a fresh document, places a box at each taken position plus one at 3048 mm,
            // and returns the X of GetVectorToMove in millimetres.
            double Free(params double[] takenMm)
            {
                var doc = Doc(); var symbol = Box(doc); var duct = Duct(doc, P(0, 0), P(20, 0));
                foreach (var mm in takenMm.Concat(new[] { 3048.0 })) doc.Create.NewFamilyInstance(P(mm * Mm, 0), symbol, NS);
                return Math.Round(new FamilyInstanceUpdaterHelper(doc).GetVectorToMove(duct, XYZ.BasisX, XYZ.Zero).X / Mm);
            }
            // Free spots step by 1000 mm from 500: with 1500 taken the first free one is 500, and
            // with 500 and 2500 taken it is 1500.
            Assert.Equal(new[] { 500.0, 1500 }, new[] { Free(1500), Free(500, 2500) });
        }
    }
}
