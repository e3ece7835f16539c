/*
 * Reads cable-tray catalogue tables through ReadTables.ReadCsv and turns their rows into lists for
 * the UI: the distinct type names of the default table, the size values still open once earlier
 * choices are fixed, and the key, name and article of one row. Rows are string lists addressed by
 * fixed column positions: 0 is the key, 1 the type name, 3 the depth text, 4 the coating, 8 the
 * article, and 9 to 11 height, width and length. Any change to the table layout must be mirrored
 * in every index here. Sizes looks only at types listed in CableTrayOptions.projectCableTrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia
{
    /// <summary>
    /// класс обработки операций проекта
    /// </summary>
    public class ValueComparison
    {
        /// <summary>
        /// метод возврата списка по умолчанию для загружаемых лотков в проект
        /// </summary>
        /// <returns>список по умолчанию для загружаемых лотков в проект</returns>
        public static List<string> DefaultListForDownloadCableTray()
        {
            // Only column 1 of each row of the "default" table is used; duplicates are dropped and
            // the rest is sorted with the default string comparer, so an empty table gives an
            // empty list.
            string csvName = "default";
            Dictionary<string, List<string>> csvTable = new Dictionary<string, List<string>>();
            List<string> listData = new List<string>();
            List<string> distinctListData = new List<string>();
            csvTable = ReadTables.ReadCsv(csvName);
            foreach (var item in csvTable.Values)
            {
                listData.Add(item[1]);
            }
            distinctListData = listData.Distinct().ToList();
            distinctListData.Sort();
            return distinctListData;
        }

        /// <summary>
        /// size names the dimension to list (Height, Width, Length or Depth) and fullName carries
        /// the earlier choices joined by '_'. Any other size still reads the table and builds the
        /// row list, but returns null.
        /// </summary>
        public static List<string> Sizes(string size, string fullName)
        {
            string csvName = "mySchema";
            Dictionary<string, List<string>> csvTable = new Dictionary<string, List<string>>();

            List<string> projectSizes = new List<string>();
            List<string> matchingSizes = new List<string>();

            csvTable = ReadTables.ReadCsv(csvName); // чтение БД

            // выбраные
            string selectedKind = null;
            string selectedPf = null;
            string selectedCoating = null;
            string selectedHeight = null;
            string selectedWidth = null;
            string selectedLength = null;

            // For kind Листовой, fullName is kind_pf_coating_height_width_length; for other kinds
            // it is kind_coating_height_width_length. Each size reads only the fields before its
            // own, so Height needs 3 or 2 fields, Width 4 or 3, Length 5 or 4 and Depth 6 or 5.
            // Fewer fields throw IndexOutOfRangeException.
            if (size == "Height")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    selectedKind = (fullName.Split('_'))[0];
                    selectedPf = (fullName.Split('_'))[1];
                    selectedCoating = (fullName.Split('_'))[2];
                }
                else
                {
                    selectedKind = (fullName.Split('_'))[0];
                    selectedCoating = (fullName.Split('_'))[1];
                }
            }
            if (size == "Width")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    // Example: Width with fullName "Листовой_P_Z_50" gives kind Листовой, pf P,
                    // coating Z and height 50.
                    selectedKind = (fullName.Split('_'))[0];
                    selectedPf = (fullName.Split('_'))[1];
                    selectedCoating = (fullName.Split('_'))[2];
                    selectedHeight = (fullName.Split('_'))[3];
                }
                else
                {
                    selectedKind = (fullName.Split('_'))[0];
                    selectedCoating = (fullName.Split('_'))[1];
                    selectedHeight = (fullName.Split('_'))[2];
                }
            }
            if (size == "Length")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    selectedKind = (fullName.Split('_'))[0];
                    selectedPf = (fullName.Split('_'))[1];
                    selectedCoating = (fullName.Split('_'))[2];
                    selectedHeight = (fullName.Split('_'))[3];
                    selectedWidth = (fullName.Split('_'))[4];
                }
                else
                {
                    selectedKind = (fullName.Split('_'))[0];
                    selectedCoating = (fullName.Split('_'))[1];
                    selectedHeight = (fullName.Split('_'))[2];
                    selectedWidth = (fullName.Split('_'))[3];
                }
            }
            if (size == "Depth")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    selectedKind = (fullName.Split('_'))[0];
                    selectedPf = (fullName.Split('_'))[1];
                    selectedCoating = (fullName.Split('_'))[2];
                    selectedHeight = (fullName.Split('_'))[3];
                    selectedWidth = (fullName.Split('_'))[4];
                    selectedLength = (fullName.Split('_'))[5];
                }
                else
                {
                    selectedKind = (fullName.Split('_'))[0];
                    selectedCoating = (fullName.Split('_'))[1];
                    selectedHeight = (fullName.Split('_'))[2];
                    selectedWidth = (fullName.Split('_'))[3];
                    selectedLength = (fullName.Split('_'))[4];
                }
            }

            // компонуем список размеров
            foreach (var item in csvTable.Values)
            {
                string rowTypeName = item[1];
                string rowHeight = item[9];
                string rowWidth = item[10];
                string rowLength = item[11];
                string rowCoating = item[4];
                string rowDepth = null;

                // Depth is the text between the first and second '-' of column 3, cut at the first
                // space, so "A-100 mm" gives "100". Both branches do the same. For other sizes
                // rowDepth stays null, and concatenation then adds nothing after the trailing '-'.
                if (size == "Depth")
                {
                    if ((item[1].Split('_'))[1] == "Листовой")
                    {
                        rowDepth = (item[3].Split('-'))[1].Split(' ')[0];
                    }
                    else
                    {
                        rowDepth = (item[3].Split('-'))[1].Split(' ')[0];
                    }
                }

                // The kind is the second '_' field of the type name in column 1, so every type
                // name needs at least two '_' parts, and sheet types at least three to supply pf.
                if ((item[1].Split('_'))[1] == "Листовой")
                {
                    string rowKind = (item[1].Split('_'))[1];
                    string rowPf = (item[1].Split('_'))[2];

                    // Rows whose type name is not in CableTrayOptions.projectCableTrays are
                    // skipped, so sizes come only from trays in that list.
                    if (CableTrayOptions.projectCableTrays.Where(x => x == rowTypeName).Any())
                    {
                        // Packs the row as height_width_length_kind_pf_coating_typeName-depth. The
                        // filters below read it back by '_' positions 0 to 5, and those positions
                        // stay fixed because the type name, which itself contains '_', comes after
                        // them.
                        projectSizes.Add(rowHeight + "_" + rowWidth + "_" + rowLength + "_" + rowKind 
                            + "_" + rowPf + "_" + rowCoating + "_" + rowTypeName + "-" + rowDepth);
                    }
                }
                else
                {
                    string rowKind = (item[1].Split('_'))[1];

                    if (CableTrayOptions.projectCableTrays.Where(x => x == rowTypeName).Any())
                    {
                        // Non-sheet rows omit pf, so coating moves to position 4. Kind stays at
                        // position 3 in both layouts, so a row of the other layout always fails
                        // the kind test below.
                        projectSizes.Add(rowHeight + "_" + rowWidth + "_" + rowLength + "_" + rowKind + "_" + rowCoating +
                        "_" + rowTypeName + "-" + rowDepth);
                    }
                }
            }

            // резделяем размеры
            if (size == "Height")
            {
                // Each block keeps the packed rows that match every choice made before the
                // requested dimension. Height checks kind, pf and coating; Width adds height;
                // Length adds width; Depth adds length. The position layout is chosen from
                // selectedKind, not from the row.
                foreach (var item in projectSizes)
                {
                    if (selectedKind == "Листовой")
                    {
                        var kind = item.Split('_')[3];
                        var pf = item.Split('_')[4];
                        var coating = item.Split('_')[5];

                        if ((kind == selectedKind) && (pf == selectedPf) && (coating == selectedCoating))
                        {
                            // Only height_width_length is kept; the dimension wanted is taken out
                            // of it at the end.
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                    else
                    {
                        var kind = item.Split('_')[3];
                        var coating = item.Split('_')[4];

                        if ((kind == selectedKind) && (coating == selectedCoating))
                        {
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                }
            }

            if (size == "Width")
            {
                foreach (var item in projectSizes)
                {
                    if (selectedKind == "Листовой")
                    {
                        var kind = item.Split('_')[3];
                        var pf = item.Split('_')[4];
                        var coating = item.Split('_')[5];
                        var height = item.Split('_')[0];

                        if ((kind == selectedKind) && (pf == selectedPf) && (coating == selectedCoating) && (height == selectedHeight))
                        {
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                    else
                    {
                        var kind = item.Split('_')[3];
                        var coating = item.Split('_')[4];
                        var height = item.Split('_')[0];

                        if ((kind == selectedKind) && (coating == selectedCoating) && (height == selectedHeight))
                        {
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                }
            }

            if (size == "Length")
            {
                foreach (var item in projectSizes)
                {
                    if (selectedKind == "Листовой")
                    {
                        var kind = item.Split('_')[3];
                        var pf = item.Split('_')[4];
                        var coating = item.Split('_')[5];
                        var height = item.Split('_')[0];
                        var width = item.Split('_')[1];

                        if ((kind == selectedKind) && (pf == selectedPf) && (coating == selectedCoating) && (height == selectedHeight) && (width == selectedWidth))
                        {
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                    else
                    {
                        var kind = item.Split('_')[3];
                        var coating = item.Split('_')[4];
                        var height = item.Split('_')[0];
                        var width = item.Split('_')[1];

                        if ((kind == selectedKind) && (coating == selectedCoating) && (height == selectedHeight) && (width == selectedWidth))
                        {
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                }
            }

            if (size == "Depth")
            {
                foreach (var item in projectSizes)
                {
                    if (selectedKind == "Листовой")
                    {
                        var kind = item.Split('_')[3];
                        var pf = item.Split('_')[4];
                        var coating = item.Split('_')[5];
                        var height = item.Split('_')[0];
                        var width = item.Split('_')[1];
                        var length = item.Split('_')[2];


                        if ((kind == selectedKind) && (pf == selectedPf) && (coating == selectedCoating) && (height == selectedHeight)
                            && (width == selectedWidth) && (length == selectedLength))
                        {
                            // Appends the text after the first '-' of the packed row. That is the
                            // depth only when no earlier field, the type name included, contains
                            // '-'.
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]
                                + "_" + item.Split('-')[1]);
                        }
                    }
                    else
                    {
                        var kind = item.Split('_')[3];
                        var coating = item.Split('_')[4];
                        var height = item.Split('_')[0];
                        var width = item.Split('_')[1];
                        var length = item.Split('_')[2];

                        if ((kind == selectedKind) && (coating == selectedCoating) && (height == selectedHeight) && (width == selectedWidth) && (length == selectedLength))
                        {
                            matchingSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]
                                + "_" + item.Split('-')[1]);
                        }
                    }
                }
            }

            // The result takes one field from each match: position 0 for Height, 1 for Width, 2
            // for Length and 3 (the depth) for Depth. Repeats are dropped and, unlike the default
            // list, the values are not sorted. No match gives an empty list.
            List<string> result;
            if (size == "Height")
            {
                var values = new List<string>();

                foreach (var item in matchingSizes)
                {
                    values.Add(item.Split('_')[0]);
                }
                result = values.Distinct().ToList();
            }
            else if ((size == "Width"))
            {
                var values = new List<string>();

                foreach (var item in matchingSizes)
                {
                    // Example: matches "50_100_3000" and "50_200_3000" give ["100", "200"] for
                    // Width.
                    values.Add(item.Split('_')[1]);
                } 
                result = values.Distinct().ToList();
            }
            else if ((size == "Length"))
            {
                var values = new List<string>();

                foreach (var item in matchingSizes)
                {
                    values.Add(item.Split('_')[2]);
                }
                result = values.Distinct().ToList();
            }
            else if ((size == "Depth"))
            {
                var values = new List<string>();

                foreach (var item in matchingSizes)
                {
                    values.Add(item.Split('_')[3]);
                }
                result = values.Distinct().ToList();
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Finds the first "mySchema" row whose type name, height and width equal the arguments as
        /// exact strings, and returns its key, name and article in that order.
        /// </summary>
        public static List<string> Params(string typeName, string height, string width)
        {
            List<string> listData = new List<string>();
            Dictionary<string, List<string>> csvTable = ReadTables.ReadCsv("mySchema"); // чтение Таблицы Схем
            foreach (var item in csvTable.Values) // проход по списку
            {
                if (typeName == item[1] && height == item[9] && width == item[10]) // если типоразмер, высота и ширина равны значениям выбранным пользователям
                {
                    listData.Add(item[0]); // ключ
                    listData.Add(item[1]); // Название
                    listData.Add(item[8]); // Артикул
                    break;
                }
            }
            // With no match the list holds one message string instead of three values, so callers
            // can tell the two cases apart by Count.
            if (listData.Count == 0)
            {
                listData.Add("Неправильный размер");
            }
            return listData; // возвращает отобранный данные
        }
    }
}
