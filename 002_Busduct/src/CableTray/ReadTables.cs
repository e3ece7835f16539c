/*
 * Loads a cable tray table from a comma-separated file in the add-in's db folder under roaming
 * AppData. The rows go into a dictionary keyed by each row's first column. The file is read as
 * Windows-1251 text, and each kept row maps to a list of twelve selected column values.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace DorvaLia
{
    public class ReadTables
    {
        public static Dictionary<string, List<string>> ReadCsv(string csvName)
        {
            Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
            // путь к папке AppData\Roaming
            string roamingFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
            string csvPath = null;

            // Only "default" and "mySchema" map to a file, and any other csvName leaves csvPath
            // null.
            if (csvName == "default")
            {
                csvPath = roamingFolderPath + @"\Autodesk\Revit\Addins\Common\CableTray\db\cableTrays_default.csv";
            }

            if (csvName == "mySchema")
            {
                csvPath = roamingFolderPath + @"\Autodesk\Revit\Addins\Common\CableTray\db\cableTrays_mySchema.csv";
            }

            using (TextFieldParser parser = new TextFieldParser(csvPath, Encoding.GetEncoding("Windows-1251")))
            {
                string[] row = new string[] { };
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(new string[] { "," });
                while (!parser.EndOfData)
                {
                    // Processing row
                    row = parser.ReadFields();
                    // Rows whose second column is exactly "Revit" are skipped. Every other row
                    // needs at least 18 fields, because column 17 is read.
                    if (row[1] != "Revit")
                    {
                        // Columns 3 and 10 to 14 are left out, so list index 3 holds column 4 and
                        // index 9 holds column 15.
                        List<string> cableTrayParam = new List<string>()
                        {
                            row[0], // Стандарт IEC
                            row[1], // Тип Revit
                            row[2], // Строительный тип
                            row[4], // Покрытие
                            row[5], // Высота
                            row[6], // Ширина
                            row[7], // Длина
                            row[8], // Глубина
                            row[9], // Масса
                            row[15], // S Допустимая слева ВЛ
                            row[16], // S Допустимая справа ВЛ
                            row[17], // S Допустимая в середине ВЛ
                        };

                        // A repeated first-column value makes Add throw, so the keys in the file
                        // must be unique.
                        dict.Add(row[0], cableTrayParam);
                    }
                }
            }
            return dict;
        }
    }
}
