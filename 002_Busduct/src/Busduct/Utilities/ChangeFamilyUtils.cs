using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DorvaLia.Busduct.Extensions;
using DorvaLia.Busduct.Models;
using DorvaLia.Busduct.Updaters.Busduct;
using System;
using System.Linq;

namespace DorvaLia.Busduct.Utilities
{
    /// <summary>
    /// Утилита для взаимодействия с семействами
    /// </summary>
    public static class ChangeFamilyUtils
    {
        /// <summary>
        /// Метод изменяет высоту и ширину переданного элемента
        /// </summary>
        /// <param name="duct">Изменяемый элемент</param>
        /// <param name="width">Ширина</param>
        /// <param name="height">Высота</param>
        public static void ChangeOrientationParameters(Duct duct, double width, double height)
        {
            // A null duct is ignored without error.
            if (duct == null)
                return;
            
            // Values are set as given, so callers must pass Revit internal units (feet), not
            // millimetres.
            var heightParameter = duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM);
            var widthParameter = duct.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM);
            widthParameter.Set(width);
            heightParameter.Set(height);
        }

        /// <summary>
        /// Метод возвращает ширину секции шинопровода элемента
        /// </summary>
        /// <param name="width">Ширина секции</param>
        /// <param name="isHorizontal">Горизонтальное расположение</param>
        public static double GetCurrentWidth(double width, bool isHorizontal)
        {
            // The width is rounded to millimetres and must match one of the listed sizes exactly;
            // any other width throws. The result is a plain number and is not converted back to
            // internal units. Example: 112 mm gives 280 vertically and 320 horizontally; 643 mm
            // gives 550 vertically and 300 horizontally.
            var millimeters = width.RoundToMillimeters();

            return millimeters switch
            {
                112d => 280 + (isHorizontal ? 40 : 0),
                122d => 290 + (isHorizontal ? 30 : 0),
                142d => 300 + (isHorizontal ? 20 : 0),
                162d => 310 + (isHorizontal ? 10 : 0),
                222d => 340 + (isHorizontal ? -20 : 0),
                262d => 360 + (isHorizontal ? -40 : 0),
                312d => 380 + (isHorizontal ? -60 : 0),
                463d => 460 + (isHorizontal ? -140 : 0),
                543d => 500 + (isHorizontal ? -180 : 0),
                643d => 550 + (isHorizontal ? -250 : 0),
                _ => throw new ArgumentException("Поле с указанием тока оказалось пустым!")
            };
        }

        /// <summary>
        /// Метод получения параметров ориентации для начальной секции шинопровода
        /// </summary>
        /// <param name="busductSection">Начальная секция шинопровода</param>
        /// <returns>Параметры ориентации шинопровода</returns>
        public static OrientationBusductParameter GetOrientationBusductParameterForInitialSection(
            Duct busductSection)
        {
            // All parameters of the section are passed to the helper, which builds the orientation
            // from them.
            var parametersBusductInitialSection = busductSection.Parameters
                .Cast<Parameter>()
                .ToList();

            var busductUpdaterHelper = new BusductUpdaterHelper(parametersBusductInitialSection);

            return busductUpdaterHelper.CreateOrientationParameter();
        }
    }
}
