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
    }
}
