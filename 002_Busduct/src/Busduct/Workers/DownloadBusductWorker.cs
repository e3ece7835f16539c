/*
 * Copies elements from a second Revit document into the active one and tidies up afterwards. The
 * worker keeps the command data, the source document and the copy options it was given when built.
 * Each public method reads the active document from the command data when it is called and does
 * its work inside its own transaction. CopyBusductsToActiveDocument copies two element sets in
 * place, DeleteSynonixAttribute removes marked ducts, and CopyViewsToActiveDocument copies
 * schedules and some other views; nothing in the class enforces an order between these calls.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DorvaLia.Busduct.Workers
{
    /// <summary>
    /// Класс для копирования воздуховодов - шинопроводов
    /// </summary>
    public class DownloadBusductWorker
    {
        private readonly ExternalCommandData _commandData;
        /// <summary>
        /// Source document that every copy call reads from; the class never modifies it.
        /// </summary>
        private readonly Document _externalDocument;
        private readonly CopyPasteOptions _copyPasteOptions;
        
        public DownloadBusductWorker(ExternalCommandData commandData, Document externalDocument, CopyPasteOptions copyPasteOptions)
        {
            _commandData = commandData;
            _externalDocument = externalDocument;
            _copyPasteOptions = copyPasteOptions;
        }
        
        /// <summary>
        /// Метод копирования воздуховодов - шинопроводов из стороннего в активный проект
        /// </summary>
        /// <param name="collectionBusducts"></param>
        /// <param name="terminals"></param>
        public void CopyBusductsToActiveDocument(IEnumerable<Element> collectionBusducts, IEnumerable<Element> terminals)
        {
            var application = _commandData.Application.Application;
            var activeDocument = _commandData.Application.ActiveUIDocument.Document;
            var ductCategory = activeDocument.Settings.Categories.get_Item(BuiltInCategory.OST_DuctCurves);
            var ductTerminalCategory = activeDocument.Settings.Categories.get_Item(BuiltInCategory.OST_DuctTerminal);
            var categorySet = application.Create.NewCategorySet();
            categorySet.Insert(ductCategory);
            categorySet.Insert(ductTerminalCategory);
            
            using (Transaction t = new Transaction(activeDocument))
            {
                t.Start("Загрузка файлов LANNORIA Busduct");
                ////Загрузка элементов
                var listElementsId = collectionBusducts.Select(a => a.Id).ToList();
                // Transform.Identity places the copies at the same coordinates they had in the
                // source document.
                ElementTransformUtils.CopyElements(_externalDocument, listElementsId, activeDocument, Transform.Identity, _copyPasteOptions);
                var listElementsIdTerminals = terminals.Select(a => a.Id).ToList();
                // Terminals are copied in a separate call inside the same transaction. If either
                // call throws before Commit, disposing the transaction rolls back both copies.
                ElementTransformUtils.CopyElements(_externalDocument, listElementsIdTerminals, activeDocument, Transform.Identity, _copyPasteOptions);
                t.Commit();
            }
        }

        /// <summary>
        /// Удаление атрибута
        /// </summary>
        public void DeleteSynonixAttribute()
        {
            UIDocument uiDocument = _commandData.Application.ActiveUIDocument;
            Document activeDocument = uiDocument.Document;
            //Collect all the ducts in the very start
            var ducts = new FilteredElementCollector(activeDocument)
                //To use BuiltInCategory (they are integers), use OfCategory() method.
                .OfCategory(BuiltInCategory.OST_DuctCurves)
                //Exclude element types from the collection.
                .WhereElementIsNotElementType()
                //Conver the ducts to a wonderful .NET collection
                .ToElements();

            using (Transaction t = new Transaction(activeDocument))
            {
                t.Start("Delete el4copy");
                foreach (var item in ducts)
                {
                    var article = item.LookupParameter("synonix_артикул").AsString();
                    // Only ducts whose parameter value exactly equals "element4copy" (a
                    // case-sensitive comparison) are deleted; every other duct is kept.
                    if (article == "element4copy") activeDocument.Delete(item.Id);
                }
                
                t.Commit();
            }
        }
        
        /// <summary>
        /// Копирования шаблонов спецификация и проект без учета форматных листов из плагина в активный проект
        /// </summary>
        public void CopyViewsToActiveDocument()
        {
            var activeDocument = _commandData.Application.ActiveUIDocument.Document;

            // Takes every schedule in the source document, with no filter on its name.
            var views = new FilteredElementCollector(_externalDocument).OfClass(typeof(ViewSchedule));

            // Takes views whose name contains "SYNONIX_" (case-sensitive) and leaves out
            // schedules, because the query above already copies every schedule.
            var otherViews = new FilteredElementCollector(_externalDocument).OfClass(typeof(View)).OfType<View>().Where(view => view.Name.Contains("SYNONIX_")).Where(view => (view is ViewSchedule) == false);

            using (Transaction t = new Transaction(activeDocument))
            {
                t.Start("Загрузка прочее");

                var viewIds = views.Select(a => a.Id).ToList();
                ElementTransformUtils.CopyElements(_externalDocument, viewIds, activeDocument, null, _copyPasteOptions);
                // The same list variable is reused for the second batch; the schedules and the
                // other views are copied in two calls within one transaction.
                viewIds = otherViews.Select(a => a.Id).ToList();
                ElementTransformUtils.CopyElements(_externalDocument, viewIds, activeDocument, null, _copyPasteOptions);

               
                t.Commit();

            }
        }
    }
}
