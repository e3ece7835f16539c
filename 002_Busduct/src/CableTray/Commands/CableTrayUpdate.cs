using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace DorvaLia
{
    class Available
    {
        public static List<string> Pf(string cableTrayType)
        {
            List<string> diametrPfList = new List<string>();
            if (cableTrayType == "Листовой")
            {
                foreach (var item in CableTrayOptions.projectCableTrays)
                {
                    string checkType = item.Split(new char[] { '_' })[1];
                    if (checkType == "Листовой")
                    {
                        string diametrPf = item.Split(new char[] { '_' })[2];
                        if (!diametrPfList.Any(x => x == diametrPf))
                        {
                            diametrPfList.Add(diametrPf);
                        }
                    }
                }
            }
            return diametrPfList;
        }
        public static List<string> Coating(string cableTrayType)
        {
            List<string> coatingList = new List<string>();

            if (cableTrayType == "Листовой")
            {
                foreach (var item in CableTrayOptions.projectCableTrays)
                {
                    string checkType = item.Split(new char[] { '_' })[1];
                    if (checkType == "Листовой")
                    {
                        string coating = item.Split(new char[] { '_' })[5];
                        if (!coatingList.Any(x => x == coating))
                        {
                            coatingList.Add(coating);
                        }
                    }
                }
            }
            else if (cableTrayType == "Лестничный")
            {
                foreach (var item in CableTrayOptions.projectCableTrays)
                {
                    string checkType = item.Split(new char[] { '_' })[1];
                    if (checkType == "Лестничный")
                    {
                        string coating = item.Split(new char[] { '_' })[4];
                        if (!coatingList.Any(x => x == coating))
                        {
                            coatingList.Add(coating);
                        }
                    }
                }
            }
            else if (cableTrayType == "Проволочный")
            {
                foreach (var item in CableTrayOptions.projectCableTrays)
                {
                    string checkType = item.Split(new char[] { '_' })[1];
                    if (checkType == "Проволочный")
                    {
                        string coating = item.Split(new char[] { '_' })[4];
                        if (!coatingList.Any(x => x == coating))
                        {
                            coatingList.Add(coating);
                        }
                    }
                }
            }
            return coatingList;
        }
        public static List<string> Height(string type, string pf, string coating)
        {
            string comparion = "Height";
            List<string> chosenList = new List<string>();
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
            else
            {
                key = type + "_" + coating;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
        }
        public static List<string> Width(string type, string pf, string coating, string height)
        {
            string comparion = "Width";
            List<string> chosenList = new List<string>();
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating + "_" + height;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
            else
            {
                key = type + "_" + coating + "_" + height;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
        }
        public static List<string> Length(string type, string pf, string coating, string height, string width)
        {
            string comparion = "Length";
            List<string> chosenList = new List<string>();
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating + "_" + height + "_" + width;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
            else
            {
                key = type + "_" + coating + "_" + height + "_" + width;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
        }
        public static List<string> Depth(string type, string pf, string coating, string height, string width, string length)
        {
            string comparion = "Depth";
            List<string> chosenList = new List<string>();
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating + "_" + height + "_" + width + "_" + length;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
            else
            {
                key = type + "_" + coating + "_" + height + "_" + width + "_" + length;
                chosenList = ValueComparison.Sizes(comparion, key);
                return chosenList;
            }
        }

    }
    [Transaction(TransactionMode.Manual)]
    public class TestSize : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Autodesk.Revit.ApplicationServices.Application app = uiApp.Application;
            Document doc = uiDoc.Document;
            Document document = doc;
            Autodesk.Revit.UI.Selection.Selection select = uiDoc.Selection;


            FilteredElementCollector collector1 = new FilteredElementCollector(doc)
            .WhereElementIsElementType()
            .OfCategory(BuiltInCategory.INVALID)
            .OfClass(typeof(TestSize));
            foreach (Element e in collector1)
            {
                Debug.Print(e.Name);
                Segment seg = e as Segment;
            }


            MEPSize seg1 = new MEPSize(0.17833981841763943, 12.0, 12.0, true, true);


            using (Transaction trans = new Transaction(document))
            {
                trans.Start("Transaction Name");
                trans.Commit();
            }

            return Result.Succeeded;
        }
    }
}
