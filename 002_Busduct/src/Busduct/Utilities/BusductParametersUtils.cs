/*
 * Builds a BusductParameters model by looking up named Revit parameters in a list. Most values are
 * read as raw strings, and the current value is read from the leading token of its display string.
 * A missing parameter or a null value becomes an empty string. The zero conductor side is resolved
 * by a private helper that prefers the "N_Грань_" parameters and falls back to "synonix_N_слева".
 * A separate extension renders any parameter value as a string, or as empty when the parameter has
 * no value.
 */
using Autodesk.Revit.DB;
using DorvaLia.Busduct.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DorvaLia.Busduct.Utilities
{
    /// <summary>
    /// Утилита для взаимодействия параметрами шинопровода
    /// </summary>
    public static class BusductParametersUtils
    {
        /// <summary>
        /// Метод преобразует список имеющихся параметров шинопровода в модель
        /// </summary>
        /// <param name="busductParameterList">Список параметров шинопровода</param>
        /// <returns>Возвращает модель параметров шинопровода</returns>
        public static BusductParameters ConvertParameterListToBusductParameter(
            List<Parameter> busductParameterList)
        {
            // The first parameter whose definition name matches exactly wins, and any later
            // duplicate is ignored.
            var name = busductParameterList
              .FirstOrDefault(p => p.Definition.Name == "synonix_имя_трассы")?
              .AsString() ?? string.Empty;

            // Uses the formatted value with units and keeps the text before the first space, so
            // "630 A" becomes "630".
            var amper = busductParameterList
                          .FirstOrDefault(p => p.Definition.Name == "synonix_ток")?
                          .AsValueString()?
                          .Split(' ')
                          .FirstOrDefault()
                        ?? string.Empty;

            var countWire = busductParameterList
                .FirstOrDefault(p => p.Definition.Name == "synonix_кол-во-шин")?
                .AsString() ?? string.Empty;

            var length = busductParameterList
            .FirstOrDefault(p => p.Definition.Name == "synonix_length")?
            .AsString() ?? string.Empty;

            var materialCorpus = busductParameterList
            .FirstOrDefault(p => p.Definition.Name == "synonix_материал-корпус")?
            .AsString() ?? string.Empty;

            var typeSection = busductParameterList
            .FirstOrDefault(p => p.Definition.Name == "synonix_typeSec")?
            .AsString() ?? string.Empty;

            var zeroConductorSide = GetZeroConductorSide(busductParameterList);

            return new BusductParameters
            {
                Amper = amper,
                CountWire = countWire,
                Length = length,
                Material = materialCorpus,
                TypeSection = typeSection,
                ZeroConductorSide = zeroConductorSide,
                BusductName = name
            };
        }

        /// <summary>
        /// Возвращает числа в строковом виде для добавления в конфигурации
        /// </summary>
        /// <param name="parameter">Обрабатываемый параметр</param>
        public static string GetStringByType(this Parameter parameter)
        {
            // A null parameter also lands here, because a null HasValue is not true, so the method
            // returns empty rather than throwing.
            if (parameter?.HasValue != true)
                return string.Empty;

            // Integers and doubles use the invariant culture, so the separator is always a dot,
            // e.g. 0.5 gives "0.5". Doubles are Revit internal values, not display units, and
            // other storage types fall back to the display string.
            return parameter.StorageType switch
            {
                StorageType.String => parameter.AsString(),
                StorageType.Integer => parameter.AsInteger().ToString(CultureInfo.InvariantCulture),
                StorageType.Double => parameter.AsDouble().ToString(CultureInfo.InvariantCulture),
                _ => parameter.AsValueString()
            };
        }

        /// <summary>
        /// Метод получения расположения нулевого проводника
        /// </summary>
        /// <param name="busductParameterList">Список параметров шинопровода</param>
        private static string GetZeroConductorSide(List<Parameter> busductParameterList)
        {
            // This is a substring test, so any parameter containing "N_Грань_" selects this scheme
            // even when "N_Грань_Слева" itself is absent.
            var isParameterExist = busductParameterList
                .Any(param => param.Definition.Name.Contains("N_Грань_"));

            if (isParameterExist)
            {
                // Left holds only when "N_Грань_Слева" exists and its integer is 1. A missing
                // parameter or any other value gives right.
                var left = busductParameterList
                    .FirstOrDefault(param => param.Definition.Name == "N_Грань_Слева")?
                    .AsInteger() == 1;

                return left ? "Слева" : "Справа";
            }

            // The fallback applies the same rule to "synonix_N_слева", so when neither scheme is
            // present the result is "Справа".
            var value = busductParameterList
                .FirstOrDefault(param => param.Definition.Name == "synonix_N_слева")?
                .AsInteger() == 1;
            return value ? "Слева" : "Справа";
        }
    }
}
