using System;
using Autodesk.Revit.DB;

namespace DorvaLia.CableTrays.Helpers
{
    /// <summary>
    /// Состояние апдейтера лотков
    /// </summary>
    public class UpdaterOption
    {
        public static string updateStatus { get; set; }
    }

    /// <summary>
    /// Апдейтер лотков: один UpdaterId для всех экземпляров
    /// </summary>
    public class UpdaterCt
    {
        /// <summary>
        /// The GUID is fixed, so every instance built with the same AddInId gives the same
        /// UpdaterId.
        /// </summary>
        private static readonly Guid UpdaterGuid = new Guid("5a1f0c3e-7b2d-4c8e-9f61-2d4b8e0a7c13");
        private readonly UpdaterId _updaterId;

        public UpdaterCt(AddInId addInId)
        {
            _updaterId = new UpdaterId(addInId, UpdaterGuid);
        }

        public UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }
    }
}
