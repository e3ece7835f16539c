/*
 * Reads and writes a busduct section's named parameters through a parameter list given at
 * construction. The create methods gather the neutral-side flags and the shared run values into
 * records, and return null when none of those parameters has a value. SetParameters writes such
 * records back to the same list, converting each text value to the parameter's storage type. The
 * static helpers paint or clear the neutral conductor faces and find the initial section by its
 * fixed start point. Every lookup is by exact definition name, and the first match in the list
 * wins.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DorvaLia.Busduct.Enum;
using DorvaLia.Busduct.Models;
using DorvaLia.Busduct.Utilities;

namespace DorvaLia.Busduct.Updaters.Busduct
{
    /// <summary>
    /// Помощник обновления параметров шинопровода
    /// </summary>
    public class BusductUpdaterHelper
    {
        private readonly List<Parameter> _parameters;

        public BusductUpdaterHelper(List<Parameter> parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Сторона нулевого проводника по параметрам synonix_N_слева / synonix_N_справа
        /// </summary>
        public OrientationBusductParameter CreateOrientationParameter()
        {
            // Each value is null when the parameter is missing or has no value. An orientation is
            // returned unless both are null.
            var left = GetValue("synonix_N_слева");
            var right = GetValue("synonix_N_справа");
            if (left == null && right == null) return null;

            // The left flag decides when it has a value, and "1" means the left side is colored.
            // Otherwise the right flag decides inversely. For example, left null and right "0"
            // gives true, while left null and right "1" gives false.
            return new OrientationBusductParameter
            {
                IsLeftSideColored = left != null ? left == "1" : right != "1"
            };
        }

        /// <summary>
        /// Общие параметры трассы шинопровода
        /// </summary>
        public UnificationBusductParameter CreateUnificationParameter()
        {
            var unification = new UnificationBusductParameter
            {
                BusductName = GetValue("synonix_имя_трассы"),
                Amper = GetValue("synonix_ток"),
                CountWire = GetValue("synonix_кол-во-шин"),
                Length = GetValue("synonix_length"),
                Material = GetValue("synonix_материал-корпус"),
                TypeSection = GetValue("synonix_typeSec")
            };

            // This is true only when all six values are null, so a list with none of these
            // parameters set yields null rather than an empty record.
            return unification.Equals(new UnificationBusductParameter()) ? null : unification;
        }

        /// <summary>
        /// Запись параметров на шинопровод
        /// </summary>
        public void SetParameters(OrientationBusductParameter orientation, UnificationBusductParameter unification)
        {
            // The two flags are always written as complements, so exactly one side is marked. For
            // example, true writes "1" on the left parameter and "0" on the right one.
            if (orientation != null)
            {
                SetValue("synonix_N_слева", orientation.IsLeftSideColored ? "1" : "0");
                SetValue("synonix_N_справа", orientation.IsLeftSideColored ? "0" : "1");
            }

            // Null fields are skipped inside SetValue, so only values that are present get
            // written, and an existing value is never cleared.
            if (unification == null) return;
            SetValue("synonix_имя_трассы", unification.BusductName);
            SetValue("synonix_ток", unification.Amper);
            SetValue("synonix_кол-во-шин", unification.CountWire);
            SetValue("synonix_length", unification.Length);
            SetValue("synonix_материал-корпус", unification.Material);
            SetValue("synonix_typeSec", unification.TypeSection);
        }

        /// <summary>
        /// Окрашивание грани нулевого проводника
        /// </summary>
        public static void ColorSideWire(Document document, Duct duct, OrientationBusductParameter orientation)
        {
            // The orientation is dereferenced directly, so it must not be null here, unlike the
            // nullable results of CreateOrientationParameter.
            ZeroConductorUtils.SetZeroConductorSide(document, duct, orientation.IsLeftSideColored, RotationType.None);
        }

        /// <summary>
        /// Сброс окраски граней шинопровода
        /// </summary>
        public static void ResetBusductColor(Document document, Duct duct, Face[] faces)
        {
            // Removes paint from each face in the given array. A null array throws when the loop
            // starts.
            foreach (var face in faces)
                document.RemovePaint(duct.Id, face);
        }

        /// <summary>
        /// Начальная секция, созданная командой создания шинопровода
        /// </summary>
        public static Duct GetInitialBusductSection(Document document)
        {
            ////Смещение от уровня меняет только высоту начальной точки
            return new FilteredElementCollector(document)
                .OfClass(typeof(Duct))
                .OfType<Duct>()
                .FirstOrDefault(duct => (duct.Location as LocationCurve)?.Curve.GetEndPoint(0) is XYZ start
                                        && start.IsAlmostEqualTo(new XYZ(10000, 10000, start.Z)));
        }

        private Parameter GetParameter(string name)
        {
            // Returns null when no parameter has this name. With duplicate names, the earliest one
            // in the list is used.
            return _parameters.FirstOrDefault(parameter => parameter.Definition.Name == name);
        }

        private string GetValue(string name)
        {
            var parameter = GetParameter(name);
            // A missing parameter and a parameter without a value both give null, which the create
            // methods treat as unset.
            return parameter?.HasValue == true ? parameter.GetStringByType() : null;
        }

        private void SetValue(string name, string value)
        {
            var parameter = GetParameter(name);
            // The write is skipped without error when the parameter is missing, the value is null,
            // or the parameter is read-only.
            if (parameter == null || value == null || parameter.IsReadOnly) return;

            // The text is converted with the invariant culture, so decimals must use a dot. For
            // Integer storage, text such as "1.0" throws FormatException.
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    parameter.Set(double.Parse(value, CultureInfo.InvariantCulture));
                    break;
                case StorageType.Integer:
                    parameter.Set(int.Parse(value, CultureInfo.InvariantCulture));
                    break;
                default:
                    parameter.Set(value);
                    break;
            }
        }
    }
}
