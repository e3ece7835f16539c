using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DorvaLia.Busduct.Extensions;
using DorvaLia.Busduct.Utilities;

namespace DorvaLia.Busduct.Workers
{
    /// <summary>
    /// Splits a busduct into segments, either at level elevations or at fixed section lengths.
    /// </summary>
    public class TrimBusductWorker
    {
        private Document _document;

        public TrimBusductWorker(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Разбиение шинопровода по этажам
        /// </summary>
        public List<ElementId> BreakBusductByFloors(Duct originalDuct)
        {
            List<ElementId> brokenDuctIds = new List<ElementId>();
            var levels = GetLevelsForBusduct(originalDuct);

            foreach (var level in levels)
            {
                // The duct is fetched again on every pass because each break changes the original
                // duct's geometry.
                if (!(_document.GetElement(originalDuct.Id) is Duct currentDuct))
                    return new List<ElementId>();
                
                var locationCurve = currentDuct.Location as LocationCurve;
                var curve = locationCurve?.Curve;

                double levelElevation = level.Elevation;
                XYZ startPoint = curve?.GetEndPoint(0);
                XYZ endPoint = curve?.GetEndPoint(1);
                // If there is no curve, the Z values become −∞, so no comparison is true and no
                // break is made.
                double startPointZ = startPoint?.Z ?? double.NegativeInfinity;
                double endPointZ = endPoint?.Z ?? double.NegativeInfinity;

                ////Округляем до тысячных значения Н.у.а. участка воздуховода и его уровня
                bool startsBelowLevel = Math.Round(startPointZ, 3) < Math.Round(levelElevation, 3);
                bool endsAboveLevel = Math.Round(endPointZ, 3) > Math.Round(levelElevation, 3);
                // A break is made only where the duct strictly crosses the level, in either
                // direction, after rounding to 0.001 ft. A duct ending exactly on a level is not
                // split there.
                if ((startsBelowLevel && endsAboveLevel) || Math.Round(startPointZ, 3) > Math.Round(levelElevation, 3) && Math.Round(endPointZ, 3) < Math.Round(levelElevation, 3))
                {
                    // This is linear interpolation along the duct. For start Z 0, end Z 10 and a
                    // level at 4, the factor is 0.4.
                    double scalingFactor = (levelElevation - startPointZ) / (endPointZ - startPointZ);
                    //Вычисляем точку пересечения уровня и воздуховода
                    var intersectionPoint = startPoint + scalingFactor * (endPoint - startPoint);
                    //Разбиваем воздуховод в вычисленной точке
                    brokenDuctIds.Add(MechanicalUtils.BreakCurve(_document, currentDuct.Id, intersectionPoint));
                }
            }
            // The original id is added last, so the list covers every resulting segment.
            brokenDuctIds.Add(originalDuct.Id);

            ConnectorsUtils.JoinInOneSystem(_document, brokenDuctIds);
            return brokenDuctIds;
        }
        
        /// <summary>
        /// Разбиение шинопровода на трубы 
        /// </summary>
        public List<ElementId> TrimBusduct(ElementId elementId)
        {
            ////Получаем искомый элемент
            if (!(_document.GetElement(elementId) is Duct currentDuct))
                return new List<ElementId>();

            ////Узнаем имя установленного типа шинопровода
            var typeName = currentDuct.Name;
            ////Вычисляем длину первого воздуховода
            var firstDuctLengthMillimeters = typeName.Contains("L3") ? 3000d : 4000d;
            ////Получаем кривую линию и её длину
            Curve locationCurve = ((currentDuct.Location) as LocationCurve)?.Curve;
            var originalCurveLength = locationCurve?.Length ?? 0d;

            ////Уточнение, на сколько должен округлить плагин длину оригинального шинопровода
            
            var roundedOriginalLength = originalCurveLength.RoundToMillimeters(3);
            ////Если длина оригинального шинопровода не больше длины первого куска, разбиение не требуется
            if (roundedOriginalLength <= firstDuctLengthMillimeters) return new List<ElementId>();

            double ductLength = firstDuctLengthMillimeters / 304.8;
            // Example: a 7500 mm L3 duct gives ceil(7500 / 3000) = 3 pieces, with breaks at 3000
            // mm and 6000 mm from the start.
            var numberOfDucts = (int)Math.Ceiling(304.8 * originalCurveLength / firstDuctLengthMillimeters);

            //Начальная и конечная точки, направление; в нулевой индекс добавляем первую точку разбиения.
            XYZ startPoint = locationCurve?.GetEndPoint(0);
            XYZ endPoint = locationCurve?.GetEndPoint(1);
            XYZ direction = endPoint?.Subtract(startPoint).Normalize();

            // The break points step from the start along the original direction, one section
            // length apart.
            var currentPoints = new XYZ[numberOfDucts];
            var stepVector = direction?.Multiply(ductLength);
            currentPoints[0] = startPoint?.Add(stepVector);

            List<ElementId> breakDucts = new List<ElementId>();
            
            for (int i = 1; i < numberOfDucts; i++)
            {
                double value = locationCurve != null ? locationCurve.Length.RoundToMillimeters(3) : 0;
                ////Трим последней разделённой часть воздуховода в половину
                if (i == numberOfDucts - 1 && value >= 3000 && value <= 3500)
                    currentPoints[i - 1] = GetPointTrimInHalfBusduct(currentDuct, value);

                currentPoints[i] = currentPoints[i - 1].Add(stepVector);
                // There are numberOfDucts − 1 breaks in total.
                breakDucts.Add(MechanicalUtils.BreakCurve(_document, currentDuct.Id, currentPoints[i - 1]));
            }

            ////Добавляем в возвращаемый список исходный воздуховод
            breakDucts.Add(elementId);
            // All pieces, including the original, are joined into one system.
            ConnectorsUtils.JoinInOneSystem(_document, breakDucts);
            return breakDucts;
        }

        /// <summary>
        /// Метод получения значения уровней, пересекающих Н.у.а. шинопровода путем фильтрации
        /// </summary>
        private List<Level> GetLevelsForBusduct(Duct duct)
        {
            //Получаем все уровни в проекте
            var levelsWithType = new FilteredElementCollector(_document).OfCategory(BuiltInCategory.OST_Levels).WhereElementIsNotElementType();
            
            ////Конвертируем в List объектов Level
            var levels = levelsWithType.Cast<Level>().ToList();
            
            ////Сортируем уровни
            levels.Sort((levelFirst, levelSecond) => levelFirst.Elevation.CompareTo(levelSecond.Elevation));

            //Если воздуховод идёт сверху вниз, разворачиваем порядок уровней.
            var locationCurve = duct.Location as LocationCurve;
            var curve = locationCurve?.Curve;
            XYZ startPoint = curve?.GetEndPoint(0);
            XYZ endPoint = curve?.GetEndPoint(1);
            var startPointZ = startPoint?.Z;
            var endPointZ = endPoint?.Z;
            // If either Z value is missing, the comparison is false and the ascending order is
            // kept. This ordering makes the levels follow the duct's direction.
            if (startPointZ > endPointZ) levels.Reverse();

            return levels;
        }

        /// <summary>
        /// Метод получения точки, делящей заданную длину воздуховода пополам
        /// </summary>
        /// <param name="duct">воздуховод - шинопровод</param>
        /// <param name="currentLength">Длина кривой</param>
        private XYZ GetPointTrimInHalfBusduct(Duct duct, double currentLength)
        {
            var locationCurve = duct.Location as LocationCurve;
            var cutLine = locationCurve?.Curve;
            var startPoint = cutLine?.GetEndPoint(0);
            var endPoint = cutLine?.GetEndPoint(1);
            var direction = endPoint?.Subtract(startPoint).Normalize();

            // Dividing by 609.6 (2 × 304.8) converts millimetres to feet and halves the length in
            // one step. For example, 3300 mm gives about 5.413 ft.
            var halfLength = currentLength / 609.6;
            var lengthVector = direction?.Multiply(halfLength);
            var pointTrim = startPoint?.Add(lengthVector);
            return pointTrim;
        }
    }
}
