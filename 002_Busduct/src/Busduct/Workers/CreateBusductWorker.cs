/*
 * Builds one Revit duct that stands for a busduct section from the choices held in a
 * BusductCreateVM, and returns its id. CreateBusduct opens a transaction and calls
 * PrepareBusductModel, which finds the duct type named after the section type, the width from the
 * current table, the system type and the level from the supplied list. It then creates a short
 * duct, sets its offset and cross-section, selects it and posts the Flip Working Side command.
 * Finally it writes the section's parameters through SetParameters and commits. Every millimetre
 * value is divided by 304.8 to get Revit's internal feet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using DorvaLia.Busduct.Models;
using DorvaLia.Busduct.Utilities;
using DorvaLia.Busduct.ViewModels;

namespace DorvaLia.Busduct.Workers
{
    /// <summary>
    /// Класс для создания воздуховода - шинопровода
    /// </summary>
    public class CreateBusductWorker
    {
        /// <summary>
        /// Level elements supplied by the caller; SetCurrentLevel searches them by name only, so
        /// they must include the level named by SelectedLevel.
        /// </summary>
        private readonly List<Element> _allLevels;
        private readonly BusductCreateVM _busductCreateVm;
        private readonly ExternalCommandData _commandData;
        
        /// <summary>
        /// Stores its three arguments as given; no document access happens until CreateBusduct
        /// runs.
        /// </summary>
        public CreateBusductWorker(ExternalCommandData commandData, BusductCreateVM busductCreateVM, List<Element> allLevels)
        {
            _commandData = commandData;
            _busductCreateVm = busductCreateVM;
            _allLevels = allLevels;
        }

        /// <summary>
        /// Метод создания шинопровода
        /// </summary>
        /// <returns>ElementId созданного воздуховода - шинопровода</returns>
        public ElementId CreateBusduct()
        {
            var uiDocument = _commandData.Application.ActiveUIDocument;
            var doc = uiDocument.Document;

            using (Transaction t = new Transaction(doc))
            {
                t.Start("Создание шинопровода.");
                // The model is built inside the open transaction, so a missing duct type or an
                // unknown current throws before Duct.Create and the transaction is disposed
                // without a commit.
                Models.Busduct busduct = PrepareBusductModel();
                // The two points are in feet and lie 0.1 ft (about 30.5 mm) apart, which gives a
                // very short horizontal duct.
                var startPoint = new XYZ(10000, 10000, 10000);
                var endPoint = new XYZ(10000.1, 10000, 10000);
                // This needs CurrentLevel to be non-null, so SelectedLevel must exactly match the
                // name of one of the supplied levels.
                var duct = Duct.Create(doc, busduct.SystemTypeId, busduct.TypeBusductId, busduct.CurrentLevel.Id, startPoint, endPoint);

                ////Установка смещения воздуховода от уровня
                duct.LevelOffset = Convert.ToDouble(_busductCreateVm.SelectedHeight) / 304.8;
                // The edge flag swaps the two sizes. For 1000 A with IsEdge false, the width
                // parameter gets 140/304.8 ≈ 0.459 ft and the height gets 142/304.8 ≈ 0.466 ft.
                duct.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM).Set(Convert.ToDouble(busduct.IsEdge ? busduct.Width : busduct.Height) / 304.8);
                duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM).Set(Convert.ToDouble(busduct.IsEdge ? busduct.Height : busduct.Width) / 304.8);

                var selection = uiDocument.Selection;
                // The duct is selected first because the posted command acts on the current
                // selection. A posted command is queued and runs only after the current API call
                // returns, so it follows the commit below.
                selection.SetElementIds(new List<ElementId>() { duct.Id });
                _commandData.Application.PostCommand(RevitCommandId.LookupPostableCommandId(PostableCommand.FlipWorkingSide));

                // Parameters are written before Commit because Revit only allows parameter changes
                // inside an open transaction.
                SetParameters(duct, _busductCreateVm);

                t.Commit();

                return duct.Id;
            }
        }

        /// <summary>
        /// Метод для генерации артикула воздуховода - шинопровода
        /// </summary>
        private static string GenerateArticle(BusductCreateVM busductCreateVm)
        {
            // The current is padded with one leading zero when it has fewer than four characters,
            // so "800" becomes "0800", while "1000" is unchanged.
            var ampWithZeroLength = busductCreateVm.SelectedAmper.Length < 4 ? "0" + busductCreateVm.SelectedAmper : busductCreateVm.SelectedAmper;
            // Any wire choice other than "2L+PE" gives the key "4". The material and section keys
            // below likewise fall back to "3" and "D" for every other value.
            var wireKey = busductCreateVm.SelectedCountWire == "2L+PE" ? "2" : "4";
            var materialKey = busductCreateVm.SelectedMaterial == "Алюминиевый корпус" ? "2" : "3";
            var typeSectionKey = busductCreateVm.SelectedTypeSection == "Транспортировочная секция" ? "F" : "D";

            // Example: "800", "2L+PE", the aluminium housing and a transport section give
            // "LB-0800A2-25-F-S".
            return "LB-" + ampWithZeroLength + "A" + wireKey + "-" + materialKey + "5-" + typeSectionKey + "-S";
        }

        /// <summary>
        /// Метод получения имени текущего системного семейства
        /// </summary>
        /// <returns></returns>
        private string GetCurrentTypeName()
        {
            // A distribution section gives "SYNONIX_SH_SP_RS_L3" and any other section type gives
            // "SYNONIX_SH_SP_TR_L3". GetDuctType looks for a type with exactly this name.
            var typeSectionKey = _busductCreateVm.SelectedTypeSection == "Распределительная секция" ? "RS" : "TR";
            return "SYNONIX_SH_SP_" + typeSectionKey + "_L3";
        }

        /// <summary>
        /// Метод получения ширины воздуховода - шинопровода
        /// </summary>
        private string GetCurrentWidth()
        {
            // These are millimetre widths keyed by the rated current string. Any value outside the
            // table, including null or empty, reaches the default branch and throws.
            switch (_busductCreateVm.SelectedAmper)
            {
                case "630": return "112";
                case "800": return "122";
                case "1000": return "142";
                case "1250": return "162";
                case "1600": return "222";
                case "2000": return "262";
                case "2500": return "312";
                case "3200": return "463";
                case "4000": return "543";
                case "5000": return "643";
                default: throw new ArgumentException("Поле с указанием тока оказалось пустым!");
            }
        }

        /// <summary>
        /// Метод получения типа воздуховода - шинопровода
        /// </summary>
        private Element GetDuctType()
        {
            var doc = _commandData.Application.ActiveUIDocument.Document;

            string typeBusductName = GetCurrentTypeName();
            var ductTypes = new FilteredElementCollector(doc).OfClass(typeof(DuctType)).WhereElementIsElementType().ToList();
            // Returns the first duct type whose name matches exactly, or null when the family is
            // not loaded; PrepareBusductModel turns null into the load reminder.
            return ductTypes.FirstOrDefault(type => type.Name == typeBusductName);
        }

        private ElementId GetSystemTypeId()
        {
            var doc = _commandData.Application.ActiveUIDocument.Document;
            var allSystems = new FilteredElementCollector(doc).OfClass(typeof(MEPSystemType)).ToElements();
            // Returns null when no MEP system type has this exact name; that null is passed
            // straight on to Duct.Create.
            var ourSystemType = allSystems.FirstOrDefault(system => system.Name == "ADSK_Приточный воздух");
            return ourSystemType?.Id;
        }

        /// <summary>
        /// Метод подготовки данных об объекте шинопровода
        /// </summary>
        private Models.Busduct PrepareBusductModel()
        {
            var busductType = GetDuctType();

            // The type check comes first, so a document without the loaded family reports the load
            // reminder rather than some other lookup failure.
            if (busductType is null)
            {
                throw new Exception("Не забудьте загрузить элементы шинопровода (нажмите кнопку \"Загрузить\").");
            }

            // Height is fixed at 140 mm for every section and only the width varies with the
            // current. Both are kept as strings and converted when applied.
            return new Models.Busduct()
            {
                Height = "140", ////постоянное значение для всех секций шинопровода
                Width = GetCurrentWidth(),
                SystemTypeId = GetSystemTypeId(),
                
                IsEdge = _busductCreateVm.IsEdge,
                IsFlat = _busductCreateVm.IsFlat,
                
                CurrentLevel = SetCurrentLevel(),
                
                ////Даем id типа воздуховода - шинопровода пользовательской модели.
                TypeBusductId = busductType.Id,
                TypeBusductName = busductType.Name
            };
        }

        /// <summary>
        /// Метод установки значения уровня
        /// </summary>
        private Element SetCurrentLevel()
        {
            ////Ищем уровень по заданному имени.
            return _allLevels.FirstOrDefault(level => level.Name == _busductCreateVm.SelectedLevel);
        }

        /// <summary>
        /// Метод установки параметров
        /// </summary>
        public static void SetParameters(Element element, BusductCreateVM busductCreateVm)
        {
            // Collects every parameter whose name contains "synonix_N_". These act as on/off flags
            // for the connection sides.
            var parameters = element.Parameters.OfType<Parameter>().Where(parameter => parameter.Definition.Name.Contains("synonix_N_")).ToList();

            //Включаем у воздуховода - шинопровода окантовку и сторону подключения.
            var parameterName = "synonix_N_" + busductCreateVm.SelectedSideWire.ToLower();
            var sideParameter = parameters.FirstOrDefault(parameter => parameter.Definition.Name == parameterName);
            // All flags are reset to 0 before one is set to 1, so exactly one side is on
            // afterwards. If SelectedSideWire, lower-cased, names no flag, every flag stays 0.
            parameters.ForEach(parameter => parameter.Set(0));
            sideParameter?.Set(1);

            //Устанавливаем у воздуховода - шинопровода длину.
            var parameterLength = element.LookupParameter("synonix_length");
            // Length is written only when the parameter exists and is writable.
            if (parameterLength != null && !parameterLength.IsReadOnly)
                parameterLength.Set(busductCreateVm.SelectedLength);

            //Устанавливаем у воздуховода - шинопровода тип секции.
            var parameterSection = element.LookupParameter("synonix_typeSec");
            parameterSection?.Set(busductCreateVm.SelectedTypeSection);

            //Устанавливаем у воздуховода - шинопровода имя трассы.
            var parameterBusductName = element.LookupParameter("synonix_имя_трассы");
            parameterBusductName?.Set(busductCreateVm.BusductName);
            
            //Устанавливаем у воздуховода - шинопровода ток.
            var parameterAmper = element.LookupParameter("synonix_ток");
            // Because of the null-conditional call, Double.Parse runs only when the parameter
            // exists. A non-numeric current then throws a FormatException.
            parameterAmper?.Set(Double.Parse(busductCreateVm.SelectedAmper));

            //Устанавливаем у воздуховода - шинопровода количество шин.
            var parameterCountWires = element.LookupParameter("synonix_кол-во-шин");
            parameterCountWires?.Set(busductCreateVm.SelectedCountWire);

            //Устанавливаем у шинопровода - шинопровода материал корпуса.
            var parameterMaterial = element.LookupParameter("synonix_материал-корпус");
            parameterMaterial?.Set(busductCreateVm.SelectedMaterial);

            //Устанавливаем у шинопровода - шинопровода артикул.
            var parameterArticle = element.LookupParameter("synonix_артикул");
            // Likewise, the article string is generated only when the element has this parameter.
            parameterArticle?.Set(GenerateArticle(busductCreateVm));
        }
    }
}
