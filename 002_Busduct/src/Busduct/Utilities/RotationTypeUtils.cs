/*
 * Sorts the head of a busduct into a RotationType after a vertical turn. It compares the plan
 * direction of the duct before rotation with the direction from firstPoint to point. The angle
 * between them is rounded to whole degrees: 0 gives Forward, 180 gives Back, and any angle other
 * than 0, 90 or 180 gives None. At 90 degrees, the side is resolved with a 2D cross product in the
 * vertical plane along which the chosen point is offset. The downward path can swap left and right
 * through isInverse.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using System;
using System.Windows;

namespace DorvaLia.Busduct.Utilities
{
    using Enum = DorvaLia.Busduct.Enum.RotationType;

    /// <summary>
    /// Утилиты для работы с типом поворота
    /// </summary>
    public static class RotationTypeUtils
    {
        /// <summary>
        /// Возвращает тип поворота головки
        /// </summary>
        public static Enum SetRotationTypeAfterVerticalRotation(Duct preRotationDuct, XYZ startPoint, XYZ endPoint, XYZ firstPoint, XYZ point, bool isDown = false, bool isInverse = false)
        {
            // The cast throws if the duct's location is not a curve.
            LocationCurve locationCurve = (LocationCurve)preRotationDuct.Location;

            XYZ curveStartPoint = locationCurve.Curve.GetEndPoint(0);
            // Endpoints are rounded to three decimals so that tiny coordinate noise does not skew
            // the plan direction.
            XYZ primaryStartPoint = new XYZ(Math.Round(curveStartPoint.X, 3), Math.Round(curveStartPoint.Y, 3), Math.Round(curveStartPoint.Z, 3));

            XYZ curveEndPoint = locationCurve.Curve.GetEndPoint(1);
            XYZ primaryEndPoint = new XYZ(Math.Round(curveEndPoint.X, 3), Math.Round(curveEndPoint.Y, 3), Math.Round(curveEndPoint.Z, 3));

            // Z is dropped, so only the direction in plan is compared.
            Vector primaryVector = new Vector(primaryEndPoint.X - primaryStartPoint.X, primaryEndPoint.Y - primaryStartPoint.Y);

            Vector secondaryVector = new Vector(point.X - firstPoint.X, point.Y - firstPoint.Y);

            // System.Windows.Vector.AngleBetween returns signed degrees. Abs folds left and right
            // turns into one case, so for example -89.6 becomes 90.
            double angle = Math.Round(Math.Abs(Vector.AngleBetween(primaryVector, secondaryVector))); // до целых градусов: у точек есть погрешность

            switch (angle)
            {
                case 0:
                    return Enum.Forward;

                case 90:
                    return isDown 
                        ? SetLeftOrRightTypeAfterDownRotation(startPoint, endPoint, point, isInverse) 
                        : SetLeftOrRightTypeAfterUpRotation(startPoint, endPoint, point);

                case 180:
                    return Enum.Back;

                // Oblique angles such as 45 degrees fall through to None.
                default:
                    return Enum.None;
            }
        }

        /// <summary>
        /// Устанавливает поворот при подъёме
        /// </summary>
        private static Enum SetLeftOrRightTypeAfterUpRotation(XYZ startPoint, XYZ endPoint, XYZ point)
        {
            // The point is lifted to endPoint's height, so the cross product depends only on the
            // horizontal offset and the rise from start to end.
            XYZ secondaryPoint = new XYZ(point.X, point.Y, endPoint.Z);

            // The X check runs first. A point directly above or below the end matches both checks,
            // takes the YZ branch, and gets a cross product of 0, so the result is None.
            if (Math.Abs(endPoint.X - point.X) < 0.001)
                return SetVerticalYZRotationType(startPoint, endPoint, secondaryPoint);

            if (Math.Abs(endPoint.Y - point.Y) < 0.001)
                return SetVerticalXZRotationType(startPoint, endPoint, secondaryPoint);

            // A point that is offset diagonally from the end in both X and Y gives None.
            return Enum.None;
        }

        /// <summary>
        /// Устанавливает тип поворота при повороте вида сверху
        /// </summary>
        private static Enum SetVerticalXZRotationType(XYZ startPoint, XYZ endPoint, XYZ point)
        {
            // Because point.Z equals endPoint.Z, this reduces to (ez-sz)*(ex-px). For example,
            // start (0,0,0), end (0,0,10) and point X=5 give 10*(0-5) = -50, so the result is
            // Right.
            double crossProduct = (endPoint.X - startPoint.X) * (point.Z - startPoint.Z) - (point.X - startPoint.X) * (endPoint.Z - startPoint.Z);

            if (crossProduct < 0)
                return Enum.Right;

            if (crossProduct > 0)
                return Enum.Left;

            // A cross product of zero happens when start and end are level or the point shares
            // end's X.
            return Enum.None;
        }

        /// <summary>
        /// Устанавливает тип поворота при повороте вида сверху
        /// </summary>
        private static Enum SetVerticalYZRotationType(XYZ startPoint, XYZ endPoint, XYZ point)
        {
            // This reduces to (ez-sz)*(py-ey). For example, start (0,0,0), end (0,0,10) and point
            // Y=3 give 30, so the result is Left.
            double crossProduct = (endPoint.Z - startPoint.Z) * (point.Y - startPoint.Y) - (point.Z - startPoint.Z) * (endPoint.Y - startPoint.Y);

            if (crossProduct < 0)
                return Enum.Right;

            if (crossProduct > 0)
                return Enum.Left;

            return Enum.None;
        }

        /// <summary>
        /// Установка типа поворота при спуске
        /// </summary>
        private static Enum SetLeftOrRightTypeAfterDownRotation(XYZ startPoint, XYZ endPoint, XYZ point, bool isInverse)
        {
            // This uses the same plane choice and tie rule as the upward path.
            XYZ secondaryPoint = new XYZ(point.X, point.Y, endPoint.Z);

            if (Math.Abs(endPoint.X - point.X) < 0.001)
                return SetVerticalYZDownRotationType(startPoint, endPoint, secondaryPoint, isInverse);

            if (Math.Abs(endPoint.Y - point.Y) < 0.001)
                return SetVerticalXZDownRotationType(startPoint, endPoint, secondaryPoint, isInverse);

            return Enum.None;
        }

        /// <summary>
        /// Устанавливает тип поворота при повороте вида спереди
        /// </summary>
        private static Enum SetVerticalYZDownRotationType(XYZ startPoint, XYZ endPoint, XYZ point, bool isInverse)
        {
            double crossProduct = (endPoint.Z - startPoint.Z) * (point.Y - startPoint.Y) - (point.Z - startPoint.Z) * (endPoint.Y - startPoint.Y);

            // isInverse swaps Left and Right. With isInverse set, a negative product gives Left.
            if (crossProduct < 0)
                return isInverse ? Enum.Left : Enum.Right;

            if (crossProduct > 0)
                return isInverse ? Enum.Right : Enum.Left;

            return Enum.None;
        }

        /// <summary>
        /// Устанавливает тип поворота при повороте вида справа
        /// </summary>
        private static Enum SetVerticalXZDownRotationType(XYZ startPoint, XYZ endPoint, XYZ point, bool isInverse)
        {
            // This reduces to (ez-sz)*(ex-px), as in the upward XZ case, before the isInverse
            // swap.
            double crossProduct = (endPoint.X - startPoint.X) * (point.Z - startPoint.Z) - (point.X - startPoint.X) * (endPoint.Z - startPoint.Z);

            if (crossProduct < 0)
                return isInverse ? Enum.Left : Enum.Right;

            if (crossProduct > 0)
                return isInverse ? Enum.Right : Enum.Left;

            return Enum.None;
        }
    }
}
