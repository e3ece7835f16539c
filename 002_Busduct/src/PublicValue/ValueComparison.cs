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
            string pathTable = "default";
            Dictionary<string, List<string>> csvTable = new Dictionary<string, List<string>>();
            List<string> listData = new List<string>();
            List<string> distinctListData = new List<string>();
            csvTable = ReadTables.ReadCsv(pathTable);
            foreach (var item in csvTable.Values)
            {
                listData.Add(item[1]);
            }
            distinctListData = listData.Distinct().ToList();
            distinctListData.Sort();
            return distinctListData;
        }

        public static List<string> Sizes(string size, string fullName)
        {
            string path = "mySchema";
            Dictionary<string, List<string>> csvTable = new Dictionary<string, List<string>>();

            List<string> fullListSizes = new List<string>();
            List<string> _fullListSizes = new List<string>();

            csvTable = ReadTables.ReadCsv(path); // чтение БД

            // выбраные
            string Name = null;
            string Spec = null;
            string Height = null;
            string Width = null;
            string Length = null;
            string Depth = null;

            if (size == "Height")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    Name = (fullName.Split('_'))[0];
                    Spec = (fullName.Split('_'))[1];
                    Height = (fullName.Split('_'))[2];
                }
                else
                {
                    Name = (fullName.Split('_'))[0];
                    Height = (fullName.Split('_'))[1];
                }
            }
            if (size == "Width")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    Name = (fullName.Split('_'))[0];
                    Spec = (fullName.Split('_'))[1];
                    Height = (fullName.Split('_'))[2];
                    Width = (fullName.Split('_'))[3];
                }
                else
                {
                    Name = (fullName.Split('_'))[0];
                    Height = (fullName.Split('_'))[1];
                    Width = (fullName.Split('_'))[2];
                }
            }
            if (size == "Length")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    Name = (fullName.Split('_'))[0];
                    Spec = (fullName.Split('_'))[1];
                    Height = (fullName.Split('_'))[2];
                    Width = (fullName.Split('_'))[3];
                    Length = (fullName.Split('_'))[4];
                }
                else
                {
                    Name = (fullName.Split('_'))[0];
                    Height = (fullName.Split('_'))[1];
                    Width = (fullName.Split('_'))[2];
                    Length = (fullName.Split('_'))[3];
                }
            }
            if (size == "Depth")
            {
                if ((fullName.Split('_'))[0] == "Листовой")
                {
                    Name = (fullName.Split('_'))[0];
                    Spec = (fullName.Split('_'))[1];
                    Height = (fullName.Split('_'))[2];
                    Width = (fullName.Split('_'))[3];
                    Length = (fullName.Split('_'))[4];
                    Depth = (fullName.Split('_'))[5];
                }
                else
                {
                    Name = (fullName.Split('_'))[0];
                    Height = (fullName.Split('_'))[1];
                    Width = (fullName.Split('_'))[2];
                    Length = (fullName.Split('_'))[3];
                    Depth = (fullName.Split('_'))[4];
                }
            }

            // компонуем список размеров
            foreach (var item in csvTable.Values)
            {
                string _name = item[1];
                string _height = item[9];
                string _width = item[10];
                string _length = item[11];
                string _depth = item[4];
                string _spec = null;

                if (size == "Depth")
                {
                    if ((item[1].Split('_'))[1] == "Листовой")
                    {
                        _spec = (item[3].Split('-'))[1].Split(' ')[0];
                    }
                    else
                    {
                        _spec = (item[3].Split('-'))[1].Split(' ')[0];
                    }
                }

                if ((item[1].Split('_'))[1] == "Листовой")
                {
                    string sizeType = (item[1].Split('_'))[1];
                    string sizeType1 = (item[1].Split('_'))[2];

                    if (CableTrayOptions.projectCableTrays.Where(x => x == _name).Any())
                    {
                        fullListSizes.Add(_height + "_" + _width + "_" + _length + "_" + sizeType 
                            + "_" + sizeType1 + "_" + _depth + "_" + _name + "-" + _spec);
                    }
                }
                else
                {
                    string sizeType = (item[1].Split('_'))[1];

                    if (CableTrayOptions.projectCableTrays.Where(x => x == _name).Any())
                    {
                        fullListSizes.Add(_height + "_" + _width + "_" + _length + "_" + sizeType + "_" + _depth +
                        "_" + _name + "-" + _spec);
                    }
                }
            }

            // резделяем размеры
            if (size == "Height")
            {
                foreach (var item in fullListSizes)
                {
                    if (Name == "Листовой")
                    {
                        var type = item.Split('_')[3];
                        var spec = item.Split('_')[4];
                        var height = item.Split('_')[5];

                        if ((type == Name) && (spec == Spec) && (height == Height))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                    else
                    {
                        var type = item.Split('_')[3];
                        var height = item.Split('_')[4];

                        if ((type == Name) && (height == Height))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                }
            }

            if (size == "Width")
            {
                foreach (var item in fullListSizes)
                {
                    if (Name == "Листовой")
                    {
                        var type = item.Split('_')[3];
                        var spec = item.Split('_')[4];
                        var height = item.Split('_')[5];
                        var width = item.Split('_')[0];

                        if ((type == Name) && (spec == Spec) && (height == Height) && (width == Width))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                    else
                    {
                        var type = item.Split('_')[3];
                        var height = item.Split('_')[4];
                        var width = item.Split('_')[0];

                        if ((type == Name) && (height == Height) && (width == Width))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                }
            }

            if (size == "Length")
            {
                foreach (var item in fullListSizes)
                {
                    if (Name == "Листовой")
                    {
                        var type = item.Split('_')[3];
                        var spec = item.Split('_')[4];
                        var height = item.Split('_')[5];
                        var width = item.Split('_')[0];
                        var length = item.Split('_')[1];

                        if ((type == Name) && (spec == Spec) && (height == Height) && (width == Width) && (length == Length))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                    else
                    {
                        var type = item.Split('_')[3];
                        var height = item.Split('_')[4];
                        var width = item.Split('_')[0];
                        var length = item.Split('_')[1];

                        if ((type == Name) && (height == Height) && (width == Width) && (length == Length))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]);
                        }
                    }
                }
            }

            if (size == "Depth")
            {
                foreach (var item in fullListSizes)
                {
                    if (Name == "Листовой")
                    {
                        var type = item.Split('_')[3];
                        var spec = item.Split('_')[4];
                        var height = item.Split('_')[5];
                        var width = item.Split('_')[0];
                        var length = item.Split('_')[1];
                        var depth = item.Split('_')[2];


                        if ((type == Name) && (spec == Spec) && (height == Height) && (width == Width)
                            && (length == Length) && (depth == Depth))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]
                                + "_" + item.Split('-')[1]);
                        }
                    }
                    else
                    {
                        var type = item.Split('_')[3];
                        var height = item.Split('_')[4];
                        var width = item.Split('_')[0];
                        var length = item.Split('_')[1];
                        var depth = item.Split('_')[2];

                        if ((type == Name) && (height == Height) && (width == Width) && (length == Length) && (depth == Depth))
                        {
                            _fullListSizes.Add(item.Split('_')[0] + "_" + item.Split('_')[1] + "_" + item.Split('_')[2]
                                + "_" + item.Split('-')[1]);
                        }
                    }
                }
            }

            List<string> listAdd;
            if (size == "Height")
            {
                var listAdd1 = new List<string>();

                foreach (var item in _fullListSizes)
                {
                    listAdd1.Add(item.Split('_')[0]);
                }
                listAdd = listAdd1.Distinct().ToList();
            }
            else if ((size == "Width"))
            {
                var listAdd1 = new List<string>();

                foreach (var item in _fullListSizes)
                {
                    listAdd1.Add(item.Split('_')[1]);
                } 
                listAdd = listAdd1.Distinct().ToList();
            }
            else if ((size == "Length"))
            {
                var listAdd1 = new List<string>();

                foreach (var item in _fullListSizes)
                {
                    listAdd1.Add(item.Split('_')[2]);
                }
                listAdd = listAdd1.Distinct().ToList();
            }
            else if ((size == "Depth"))
            {
                var listAdd1 = new List<string>();

                foreach (var item in _fullListSizes)
                {
                    listAdd1.Add(item.Split('_')[3]);
                }
                listAdd = listAdd1.Distinct().ToList();
            }
            else
            {
                listAdd = null;
            }

            return listAdd;
        }

        public static List<string> Params(string TypeName, string height, string width)
        {
            List<string> listData = new List<string>();
            Dictionary<string, List<string>> csvTable = ReadTables.ReadCsv("mySchema"); // чтение Таблицы Схем
            foreach (var item in csvTable.Values) // проход по списку
            {
                if (TypeName == item[1] && height == item[9] && width == item[10]) // если типоразмер, высота и ширина равны значениям выбранным пользователям
                {
                    listData.Add(item[0].ToString()); // ключ
                    listData.Add(item[1].ToString()); // Название
                    listData.Add(item[8].ToString()); // Артикул
                    break;
                }
            }
            if (listData.Count == 0)
            {
                listData.Add("Неправильный размер");
            }
            return listData; // возвращает отобранный данные
        }
    }
}
