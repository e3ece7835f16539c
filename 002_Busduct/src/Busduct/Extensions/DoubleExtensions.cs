using System;

namespace DorvaLia.Busduct.Extensions
{
    /// <summary>
    /// Расширения для чисел double
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Перевод футов в миллиметры с округлением
        /// </summary>
        public static double RoundToMillimeters(this double feet, int digits = 0)
        {
            // One foot is exactly 304.8 mm. For example, 2.5 ft gives 762 mm, and with digits = 1,
            // 0.1234 ft gives 37.6 mm.
            return Math.Round(feet * 304.8, digits);
        }
    }
}
