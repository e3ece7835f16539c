/*
 * Prints the name of every wall instance in the active document to the debug output. It then
 * starts and commits a transaction that makes no change, and reports success.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Diagnostics;
using System.Windows;

namespace DorvaLia
{
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            //get UIDocument
            UIApplication uiapp = commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Autodesk.Revit.ApplicationServices.Application app = uiapp.Application;
            Document doc = uidoc.Document;
            Selection sel = uidoc.Selection;

            // WhereElementIsNotElementType keeps placed walls and leaves out wall types.
            var filter = new FilteredElementCollector(doc)
                .WhereElementIsNotElementType()
                .OfCategory(BuiltInCategory.OST_Walls)
                .OfClass(typeof(Wall));

            foreach (Element element in filter)
            {
                Debug.Print(element.Name);
            }


            // Nothing happens between Start and Commit, so the commit leaves the model unchanged.
            using (var tr = new Transaction(doc))
            {
                tr.Start("Transaction Name");
                tr.Commit();
            }

            return Result.Succeeded;
        }
    }
}
