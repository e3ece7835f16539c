// Пример хоста (не заглушка и не часть надстройки): делает за Revit его часть и не больше. Читает манифест .addin,
// загружает названную в нём сборку, вызывает OnStartup приложения и печатает созданную ленту (или отказ надстройки,
// как сообщает о нём Revit), открывает документ заглушки, запускает команду по имени класса с выбором из командной строки,
// печатает итог, сообщение, диалоги и посты, сохраняет документ и вызывает OnShutdown. Revit заменяет stubs/RevitAPI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

static class Program
{
    static int Main(string[] args)
    {
        Console.OutputEncoding = new System.Text.UTF8Encoding(false);
        if (args.Length < 4)
        {
            Console.Error.WriteLine("RevitHost <манифест.addin> <документ> <класс команды> <выходной документ> [выбор: sel:id+id+... (выделено до команды) | id | id+id+... | x,y,z (футы)]...");
            return 2;
        }

        // Манифест: сборка ищется относительно манифеста, как у Revit, а если её там нет — рядом с хостом.
        string manifest = Path.GetFullPath(args[0]);
        var assemblies = new List<Assembly>();
        var applications = new List<(string name, IExternalApplication app, UIControlledApplication ui)>();
        foreach (var addIn in XDocument.Load(manifest).Root.Elements("AddIn"))
        {
            string path = Path.Combine(Path.GetDirectoryName(manifest), (string)addIn.Element("Assembly"));
            if (!File.Exists(path)) path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(path));
            var assembly = Assembly.LoadFrom(path);
            if (!assemblies.Contains(assembly)) assemblies.Add(assembly);
            if ((string)addIn.Attribute("Type") != "Application") continue;

            string name = (string)addIn.Element("FullClassName");
            var ui = new UIControlledApplication(new AddInId(new Guid((string)addIn.Element("AddInId"))));
            var app = (IExternalApplication)Activator.CreateInstance(assembly.GetType(name, true));
            applications.Add((name, app, ui));
            Call($"{name}.OnStartup", () => app.OnStartup(ui));
            foreach (string tab in ui.RibbonTabs)
            {
                Console.WriteLine($"Лента: вкладка «{tab}»");
                foreach (var panel in ui.GetRibbonPanels(tab))
                {
                    Console.WriteLine($"  панель «{panel.Title}»");
                    foreach (var item in panel.GetItems()) Console.WriteLine("    " + item);
                }
            }
        }

        // Документ и выбор пользователя: выделенные до команды элементы (sel:id+id+...), id элементов (несколько
        // через «+» — для PickObjects) и точки x,y,z в футах.
        Document doc = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(args[1]);
        var uidoc = new UIDocument(doc);
        foreach (string pick in args.Skip(4))
            if (pick.StartsWith("sel:"))
                uidoc.Selection.SetElementIds(Ids(pick.Substring(4)));
            else if (pick.Contains(','))
            {
                var v = pick.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                uidoc.Selection.AddPick(new XYZ(v[0], v[1], v[2]));
            }
            else uidoc.Selection.AddPicks(Ids(pick));

        // Команда — как её запускает Revit: если она вернула не Succeeded, всё сделанное ею отменяется.
        string commandName = args[2];
        var type = assemblies.Select(a => a.GetType(commandName)).FirstOrDefault(t => t != null);
        if (type == null)
        {
            Console.Error.WriteLine($"Класс {commandName} не найден в сборках манифеста.");
            return 1;
        }
        var command = (IExternalCommand)Activator.CreateInstance(type);
        var group = new TransactionGroup(doc, commandName);
        group.Start();
        string message = "";
        Result result;
        try { result = command.Execute(new ExternalCommandData(new UIApplication(uidoc)), ref message, new ElementSet()); }
        catch (Exception e) { result = Result.Failed; message = $"{e.GetType().FullName}: {e.Message}"; }
        if (result == Result.Succeeded) group.Assimilate(); else group.RollBack();
        Console.WriteLine($"{commandName}: {result}" + (string.IsNullOrEmpty(message) ? "" : $"; сообщение: {message}"));
        foreach (var dialog in TaskDialog.Shown) Console.WriteLine("  показано: " + dialog);
        foreach (var posted in UIApplication.Posted) Console.WriteLine("  отправлено: " + posted);

        doc.SaveAs(args[3]);
        Console.WriteLine("Документ сохранён: " + doc.PathName);
        foreach (var (name, app, ui) in applications) Call($"{name}.OnShutdown", () => app.OnShutdown(ui));
        return 0;
    }

    // Id элементов через «+».
    static ElementId[] Ids(string text) => text.Split('+').Select(s => new ElementId(int.Parse(s))).ToArray();

    // Вызов приложения надстройки; исключение или не Succeeded Revit сообщает как отказ надстройки и продолжает работу.
    static void Call(string what, Func<Result> call)
    {
        try
        {
            var result = call();
            Console.WriteLine(result == Result.Succeeded ? $"{what}: {result}" : $"Надстройка не выполнила {what}: {result}");
        }
        catch (Exception e)
        {
            Console.WriteLine($"Надстройка не выполнила {what}: {e.GetType().FullName}: {e.Message}");
        }
    }
}
