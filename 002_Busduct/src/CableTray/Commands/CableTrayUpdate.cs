/*
 * Builds option lists for cable tray selection from the underscore-separated names in
 * CableTrayOptions.projectCableTrays, and assembles lookup keys from chosen values for
 * ValueComparison.Sizes. The second part of each name is its type, and the other parts used depend
 * on that type. For "Листовой", pf is the third part and coating the sixth, while "Лестничный" and
 * "Проволочный" take coating from the fifth part. Each size key extends the previous one by the
 * value chosen for the preceding size. The file also holds a command that prints collected element
 * type names to debug output.
 */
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
        /// <summary>
        /// Returns distinct pf values in order of first appearance. Any type other than "Листовой"
        /// gets an empty list.
        /// </summary>
        public static List<string> Pf(string cableTrayType)
        {
            List<string> pfList = new List<string>();
            if (cableTrayType == "Листовой")
            {
                foreach (var item in CableTrayOptions.projectCableTrays)
                {
                    // Every name in the list must have at least two parts, because the type is
                    // read from each name before filtering.
                    string checkType = item.Split(new char[] { '_' })[1];
                    if (checkType == "Листовой")
                    {
                        string pf = item.Split(new char[] { '_' })[2];
                        if (!pfList.Any(x => x == pf))
                        {
                            pfList.Add(pf);
                        }
                    }
                }
            }
            return pfList;
        }
        /// <summary>
        /// Coatings are distinct and kept in first-seen order, and an unrecognised type yields an
        /// empty list. Matching names need at least six parts for "Листовой" and five for the other
        /// two types.
        /// </summary>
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
        /// <summary>
        /// Only "Листовой" keys include pf, and other types ignore it. Example: type "Листовой"
        /// with pf P and coating SZ gives key "Листовой_P_SZ", while type "Лестничный" with coating
        /// SZ gives "Лестничный_SZ".
        /// </summary>
        public static List<string> Height(string type, string pf, string coating)
        {
            string size = "Height";
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating;
                return ValueComparison.Sizes(size, key);
            }
            else
            {
                key = type + "_" + coating;
                return ValueComparison.Sizes(size, key);
            }
        }
        /// <summary>
        /// The key is the Height key plus "_" and the chosen height. For example, "Лестничный_SZ"
        /// with height 100 becomes "Лестничный_SZ_100".
        /// </summary>
        public static List<string> Width(string type, string pf, string coating, string height)
        {
            string size = "Width";
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating + "_" + height;
                return ValueComparison.Sizes(size, key);
            }
            else
            {
                key = type + "_" + coating + "_" + height;
                return ValueComparison.Sizes(size, key);
            }
        }
        /// <summary>
        /// Extends the Width key with the chosen width. The first argument to Sizes names the
        /// dimension being asked for.
        /// </summary>
        public static List<string> Length(string type, string pf, string coating, string height, string width)
        {
            string size = "Length";
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating + "_" + height + "_" + width;
                return ValueComparison.Sizes(size, key);
            }
            else
            {
                key = type + "_" + coating + "_" + height + "_" + width;
                return ValueComparison.Sizes(size, key);
            }
        }
        /// <summary>
        /// Extends the Length key with the chosen length, giving the longest key in the chain.
        /// </summary>
        public static List<string> Depth(string type, string pf, string coating, string height, string width, string length)
        {
            string size = "Depth";
            string key;
            if (type == "Листовой")
            {
                key = type + "_" + pf + "_" + coating + "_" + height + "_" + width + "_" + length;
                return ValueComparison.Sizes(size, key);
            }
            else
            {
                key = type + "_" + coating + "_" + height + "_" + width + "_" + length;
                return ValueComparison.Sizes(size, key);
            }
        }

    }
    /// <summary>
    /// This command prints the names of the element types returned by a collector to debug output,
    /// builds an MEPSize, and commits a transaction that makes no changes.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class TestSize : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Autodesk.Revit.ApplicationServices.Application app = uiApp.Application;
            Document doc = uiDoc.Document;
            Autodesk.Revit.UI.Selection.Selection select = uiDoc.Selection;


            // The filters combine, so only element types that are of the INVALID built-in category
            // and of class TestSize are returned.
            FilteredElementCollector collector1 = new FilteredElementCollector(doc)
            .WhereElementIsElementType()
            .OfCategory(BuiltInCategory.INVALID)
            .OfClass(typeof(TestSize));
            foreach (Element e in collector1)
            {
                Debug.Print(e.Name);
                Segment seg = e as Segment;
            }


            // The MEPSize arguments are the nominal, inner and outer diameter in internal units,
            // followed by whether the size is used in size lists and whether it is used in sizing.
            MEPSize seg1 = new MEPSize(0.17833981841763943, 12.0, 12.0, true, true);


            using (Transaction trans = new Transaction(doc))
            {
                trans.Start("Transaction Name");
                trans.Commit();
            }

            return Result.Succeeded;
        }
    }
}
