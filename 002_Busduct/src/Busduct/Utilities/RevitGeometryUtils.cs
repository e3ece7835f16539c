/*
 * Works out the faces and connectors a duct family instance needs. It reads the instance's symbol
 * geometry with references turned on, picks the planar face that best fits a given connector, and
 * builds a matching duct connector on that face. The picked face's Reference is only usable when
 * the geometry came from GetFamilyInstanceGeometry, because that method sets ComputeReferences.
 * PlaceConnector opens and commits its own transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using System.Collections.Generic;
using System.Linq;
using Transaction = Autodesk.Revit.DB.Transaction;

namespace DorvaLia.Busduct.Utilities
{
    /// <summary>
    /// Методы для работы с геометрией Revit
    /// </summary>
    public static class RevitGeometryUtils
    {
        /// <summary>
        /// Устанавливает коннектор на семействе
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="connector">Коннектор</param>
        /// <param name="face">Грань семейства</param>
        /// <returns>Коннектор семейства</returns>
        public static ConnectorElement PlaceConnector(Document document, ConnectorElement connector, PlanarFace face)
        {
            // Revit will not start a second Transaction on a document that already has one open,
            // so callers must not already be inside a transaction here.
            using (Transaction transaction = new Transaction(document, "Place Connector"))
            {
                transaction.Start();

                // The system classification is copied from the source connector, so the new
                // connector belongs to the same duct system.
                DuctSystemType ductSystemType = connector.SystemClassification;

                // face.Reference is only present when the geometry was read with ComputeReferences
                // set to true.
                ConnectorElement newConnector = ConnectorElement.CreateDuctConnector(document, ductSystemType, connector.Shape, face.Reference);

                if (newConnector.Shape == ConnectorProfileType.Round)
                {
                    // Parameters are found by localized display name. If a name is not found, the
                    // null-conditional call skips that size and no error is raised. For example, a
                    // radius of 0.25 gives a diameter of 0.5.
                    Parameter relativeDiameter = newConnector.LookupParameter("Диаметр");
                    relativeDiameter?.Set(connector.Radius * 2);
                }
                else if (newConnector.Shape == ConnectorProfileType.Rectangular || newConnector.Shape == ConnectorProfileType.Oval)
                {
                    // Rectangular and oval profiles both take their size from height and width.
                    Parameter relativeHeight = newConnector.LookupParameter("Высота");
                    relativeHeight?.Set(connector.Height);

                    Parameter relativeWidth = newConnector.LookupParameter("Ширина");
                    relativeWidth?.Set(connector.Width);
                }

                // The transaction is committed before returning, so the returned connector already
                // exists in the document.
                transaction.Commit();
                return newConnector;
            }
        }

        /// <summary>
        /// Возвращает грань по коннектору
        /// </summary>
        /// <param name="geometry">Геометрия семейства</param>
        /// <param name="connector">Коннектор семейства</param>
        /// <returns>Найденная грань</returns>
        public static PlanarFace GetClosestPlanarFaceForConnector(GeometryElement geometry, ConnectorElement connector)
        {
            // Only faces that the connector origin actually projects onto are kept, each with its
            // projection result.
            Dictionary<PlanarFace, IntersectionResult> facesWithIntersectionPoints = new Dictionary<PlanarFace, IntersectionResult>();
            List<PlanarFace> faces = geometry
                .OfType<Solid>()
                .SelectMany(s => s.Faces.OfType<PlanarFace>())
                .ToList();

            foreach (PlanarFace face in faces)
            {
                // Project returns null when the point falls outside the bounded face, and such
                // faces are skipped.
                IntersectionResult intersection = face.Project(connector.Origin);

                if (intersection != null)
                    facesWithIntersectionPoints.Add(face, intersection);
            }

            // The face with the smallest projection distance wins. The result is null when no face
            // received a projection.
            PlanarFace closestFace = facesWithIntersectionPoints.Any() ? facesWithIntersectionPoints.OrderBy(p => p.Value.Distance).First().Key : null;

            // When the nearest face's normal differs from the connector direction, the first face
            // whose normal matches is used instead, and that can be null. If closestFace is null,
            // null == false is false, so null is returned.
            return closestFace?.FaceNormal.IsAlmostEqualTo(connector.Direction) == false ? faces.FirstOrDefault(f => f.FaceNormal.IsAlmostEqualTo(connector.Direction)) : closestFace;
        }

        /// <summary>
        /// Получает геометрию семейства
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="familyInstance">Семейство</param>
        /// <returns>Геометрия семейства</returns>
        public static GeometryElement GetFamilyInstanceGeometry(Document document, FamilyInstance familyInstance)
        {
            Options options = document.Application.Create.NewGeometryOptions();
            options.View = document.ActiveView;
            // ComputeReferences is needed so that faces taken from this geometry carry a Reference
            // that PlaceConnector can use.
            options.ComputeReferences = true;

            GeometryElement geometryElement = familyInstance.get_Geometry(options);
            if (geometryElement == null) return null;

            // Only the first geometry object is checked. If it is not a GeometryInstance, the
            // method returns null.
            GeometryInstance geometryInstance = geometryElement.FirstOrDefault() as GeometryInstance;

            // Symbol geometry is expressed in the family's own coordinate system, not in project
            // coordinates.
            return geometryInstance?.GetSymbolGeometry();
        }
    }
}
