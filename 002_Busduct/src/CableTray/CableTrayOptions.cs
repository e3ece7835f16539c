using System.Collections.Generic;

namespace DorvaLia
{
    /// <summary>
    /// Уровни и типоразмеры лотков SYNONIX проекта
    /// </summary>
    public class CableTrayOptions
    {
        public static List<string> projectLevels { get; set; } = new List<string>();
        public static List<string> projectCableTrays { get; set; } = new List<string>();

        // параметры лотка, скопированные командой "Копия лотка": тип, уровень, ширина и высота в мм
        public static string copyCableTray { get; set; }
        public static string copyLevel { get; set; }
        public static string copyWidth { get; set; }
        public static string copyHeight { get; set; }
    }
}
