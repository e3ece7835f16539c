/*
 * Keeps automatically added Revit ducts (busducts) consistent: for each duct added in a
 * transaction, Execute reads an orientation value and a unification value through
 * BusductUpdaterHelper, remembers each non-null one in instance fields, writes the remembered pair
 * back onto the duct and colours its zero-conductor side. Because the fields outlive a single
 * Execute call, a duct that yields no value inherits the one read from an earlier duct handled by
 * the same updater instance. Execute returns at the first added element that is not a Duct.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace DorvaLia.Busduct.Updaters.Busduct
{
    public class BusductUpdater : IUpdater
    {
        private const string BUSDUCT_UPDATER_NAME = "BusductUpdater";
        private readonly AddInId _addInId;
        /// <summary>
        /// Built from a fresh Guid in the constructor, so each BusductUpdater instance gets a
        /// different id.
        /// </summary>
        private readonly UpdaterId _updaterId;

        /// <summary>
        /// Last orientation value read from a duct, or the default instance until one is read;
        /// every later duct receives it.
        /// </summary>
        private Models.OrientationBusductParameter _orientationParameter;
        private Models.UnificationBusductParameter _unificationParameter;

        public BusductUpdater(AddInId addInId)
        {
            _addInId = addInId;
            _updaterId = new UpdaterId(_addInId, System.Guid.NewGuid());

            _orientationParameter = new Models.OrientationBusductParameter();
            _unificationParameter = new Models.UnificationBusductParameter();
        }

        public void Execute(UpdaterData data)
        {
            var addedElementIds = data.GetAddedElementIds();
            var document = data.GetDocument();

            foreach (var id in addedElementIds)
            {
                var busduct = document.GetElement(id) as Duct;
                if (busduct == null) { return; }
                var parameters = busduct.Parameters.OfType<Parameter>().ToList();
                var helper = new BusductUpdaterHelper(parameters);

                var orientationParameter = helper.CreateOrientationParameter();
                var unificationParameter = helper.CreateUnificationParameter();

                // A null value from the helper keeps the remembered one, so settings carry over
                // between ducts.
                if (orientationParameter != null && !orientationParameter.Equals(_orientationParameter)) _orientationParameter = orientationParameter;
                if (unificationParameter != null && !unificationParameter.Equals(_unificationParameter)) _unificationParameter = unificationParameter;

                // Writes the remembered values, not necessarily the ones just read, before the
                // colouring step uses the orientation.
                helper.SetParameters(_orientationParameter, _unificationParameter);
                BusductUpdaterHelper.ColorSideWire(document, busduct, _orientationParameter);
            }
        }

        public string GetAdditionalInformation()
        {
            return BUSDUCT_UPDATER_NAME;
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.Annotations;
        }

        public UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }

        public string GetUpdaterName()
        {
            return BUSDUCT_UPDATER_NAME;
        }
    }
}
