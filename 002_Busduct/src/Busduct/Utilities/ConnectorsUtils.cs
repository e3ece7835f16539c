/*
 * Links consecutive elements of a busduct run through their connectors, and collects the elements
 * attached to a family instance. JoinInOneSystem walks the id list in pairs and gathers each
 * element's connectors through GetConnectors. It then uses GetDuplicatedConnectors to find
 * connectors sharing a rounded position and connects them. An element that is neither a duct nor a
 * family instance makes GetConnectors throw, which aborts the walk. GetConnectedDuctsToElbow reads
 * connector references and returns their owning ducts or family instances.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia.Busduct.Utilities
{
    /// <summary>
    /// Утилита для работы с коннекторами
    /// </summary>
    public static class ConnectorsUtils
    {
        #region Public

        /// <summary>
        /// Метод соединения коннекторов в одну систему
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="segmentsId">Список ElementId шинопровода</param>
        public static void JoinInOneSystem(Document document, List<ElementId> segmentsId)
        {
            // Starting at 1 pairs each element with its predecessor, so ids [a,b,c] give (a,b) and
            // (b,c). Zero or one id does nothing.
            for (var i = 1; i < segmentsId.Count; i++)
            {
                var lastElement = document.GetElement(segmentsId[i - 1]);
                var nextElement = document.GetElement(segmentsId[i]);

                var lastSegmentConnectors = GetConnectors(lastElement);
                var nextSegmentConnectors = GetConnectors(nextElement);

                var duplicatedConnectors = GetDuplicatedConnectors(
                    lastSegmentConnectors,
                    nextSegmentConnectors);

                // A pair with no coinciding connectors is skipped instead of failing.
                if (duplicatedConnectors == null)
                    continue;

                // The earlier element's connectors are concatenated first, so when a group spans
                // both elements its first connector belongs to the earlier one. In a group of more
                // than two, only the first and last are joined.
                var firstConnector = duplicatedConnectors.FirstOrDefault();
                var lastConnector = duplicatedConnectors.LastOrDefault();

                firstConnector?.ConnectTo(lastConnector);
            }
        }

        /// <summary>
        /// Метод получения соединенных элементов
        /// </summary>
        /// <param name="family">Элемент family</param>
        public static IEnumerable<Element> GetConnectedDuctsToElbow(this Element family)
        {
            var connectedElements = new List<Element>();

            // Anything other than a family instance yields an empty list.
            if (family is not FamilyInstance instance)
                return connectedElements;

            foreach (Connector connector in instance.MEPModel.ConnectorManager.Connectors)
            {
                // Only duct or family instance owners are kept. An element linked through several
                // connectors is added once per link, since nothing removes duplicates.
                var connected = connector.AllRefs
                    .OfType<Connector>()
                    .Select(x => x.Owner)
                    .Where(x => x is Duct || x is FamilyInstance)
                    .ToList();

                connectedElements.AddRange(connected);
            }

            return connectedElements;
        }
        #endregion

        #region Private
        /// <summary>
        /// Метод получения коннекторов из различных объектов
        /// </summary>
        /// <param name="element">Семейство или Шинопровод</param>
        /// <returns>Список коннекторов у семейств или шинопроводов</returns>
        /// <exception cref="ArgumentException">Элемент не является одним из искомых</exception>
        private static List<Connector> GetConnectors(Element element)
        {
            // Copies the connectors into a new list for either supported element type.
            return element switch
            {
                Duct duct => [.. duct.ConnectorManager.Connectors.OfType<Connector>()],
                FamilyInstance instance => [.. instance.MEPModel.ConnectorManager.Connectors.OfType<Connector>()],
                _ => throw new ArgumentException("В трассе шинопровод присутствует неизвестный элемент!")
            };
        }

        /// <summary>
        /// Метод получения дублированных коннекторов в соседних секциях
        /// </summary>
        /// <param name="firstConnectors">Первые коннекторы</param>
        /// <param name="secondConnectors">Вторые коннекторы</param>
        /// <returns>Дублированные коннекторы</returns>
        public static List<Connector> GetDuplicatedConnectors(
            List<Connector> firstConnectors,
            List<Connector> secondConnectors)
        {
            // Origins are rounded to three decimals in internal units, so (1.00004, 2, 0) and
            // (1.0002, 2, 0) both key to (1.0, 2, 0) and group together. Only the first group with
            // more than one connector is returned, or null when there is none.
            return firstConnectors
                .Concat(secondConnectors)
                .GroupBy(connector => (Math.Round(connector.Origin.X, 3), Math.Round(connector.Origin.Y, 3), Math.Round(connector.Origin.Z, 3)))
                .FirstOrDefault(group => group.Count() > 1)?
                .ToList();
        }
        #endregion
    }
}
