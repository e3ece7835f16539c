using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using DorvaLia.NewCableTray.Commands.Mount;
using DorvaLia.NewCableTray.ViewModels;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DorvaLia.NewCableTray.Workers
{
    /// <summary>
    /// Returns the mount type named HDZ. It comes from the family chosen in the dialog or, when
    /// none is chosen, from a default family file in the user's AppData.
    /// </summary>
    public class DownloadDefaultMountWorker
    {
        private readonly MountCreateVM _mountCreateVM;
        private readonly ExternalCommandData _commandData;

        public DownloadDefaultMountWorker(ExternalCommandData commandData, MountCreateVM mountCreateVM)
        {
            _commandData = commandData;
            _mountCreateVM = mountCreateVM;
        }
        public FamilySymbol DownloadMount()
        {
            UIApplication uiapp = _commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Autodesk.Revit.ApplicationServices.Application app = uiapp.Application;
            Autodesk.Revit.DB.Document doc = uidoc.Document;

            string familyName = _mountCreateVM.SelectedType;
            Family family = null;

            // An empty selection means the project had no matching family, so the default file is
            // loaded.
            if (string.IsNullOrEmpty(familyName))
            {
                Debug.Print("1) IsNullOrEmpty - Семейства нет в проекте начинаю загрузку...");
                TaskDialog.Show("dialog", "Семейство не найдено. Подгружаю..");
                Revit_Settings.Version_Revit = app.VersionNumber;
                // The Create option makes the AppData folder if it is missing. The family path
                // below is built with backslashes.
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData,
                Environment.SpecialFolderOption.Create);
                string familyPath = $@"{folderPath}\Autodesk\Revit\Addins\Common\CableTray\tmplt\familys\mounts\SYNONIX_Потолок_ATR-2023.28.rfa";

                if (!File.Exists(familyPath))
                {
                    TaskDialog.Show("error", @"Семейство в папке familys\Mounts отсутствует. 
                            Необходимо поместить семейство в директорию: 
                            ..AppData\Roaming\Autodesk\Revit\Addins\Common\CableTray\tmplt\familys\mounts");
                    Debug.Print("2) !File.Exists(FamilyPath) - Семейства нет в папке Mounts");
                    return null;
                }

                if (File.Exists(familyPath))
                {
                    //ищем семейство в проекте
                    FilteredElementCollector collector = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Family));
                    family = collector.FirstOrDefault(e => e.Name.Equals("SYNONIX_Потолок_ATR-2023.28")) as Family;
                    using (Transaction t = new Transaction(doc))
                    {
                        t.Start("Загрузка семейства крепления");
                        // Loading changes the document, so it needs its own transaction.
                        doc.LoadFamily(familyPath, out family); //загрузка семейства
                        t.Commit();
                        Debug.Print("2) LoadFamily - Семейство загружено");
                    }
                    try
                    {
                        Debug.Print("3) return symbol - Символ извлечен");
                        // First() throws when the family has no type named HDZ, and a null family
                        // throws as well. Both cases end in the catch and return null.
                        return doc.GetElement(family.GetFamilySymbolIds()
                        .Where(a => doc.GetElement(a).Name == "HDZ")
                        .First()) as FamilySymbol; //FamilySymbol
                    }
                    catch
                    {
                        Debug.Print("3) error symbol - Ошибка при извлечении символа");
                        TaskDialog.Show("error", "Ошибка при выборе типоразмера. Обратитесь к разработчику.");
                        return null;
                    }
                }
                return null;
            }
            else
            {
                Debug.Print("1) Семейство в проекте найдено. Приступаем к извлечению символа..");
                FilteredElementCollector collector = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Family));
                // FirstOrDefault gives null when no family has the chosen name; the catch below
                // then returns null.
                family = collector.FirstOrDefault(e => e.Name.Equals(familyName)) as Family;

                try
                {
                    Debug.Print("2) return symbol - Символ извлечен");
                    return doc.GetElement(family.GetFamilySymbolIds()
                    .Where(a => doc.GetElement(a).Name == "HDZ")
                    .First()) as FamilySymbol; //FamilySymbol
                }
                catch
                {
                    Debug.Print("2) error symbol - Ошибка при извлечении символа");
                    TaskDialog.Show("error", "Ошибка при выборе типоразмера. Обратитесь к разработчику.");
                    return null;
                }
            }
        }
    }
}
