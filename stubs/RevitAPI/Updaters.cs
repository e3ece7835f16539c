// Заглушка Revit API (stand-in for Revit, not Revit's code): dynamic model updaters and their registry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Keeps an application-wide list of updaters and their triggers, and runs the matching
    /// updaters on the elements that a committing transaction added; addition is the only change
    /// type here, so modifications and deletions never trigger an updater, unlike Revit.
    /// </summary>
    public enum ChangePriority { Annotations }

    public partial class ChangeType
    {
        readonly string _kind;
        ChangeType(string kind) { _kind = kind; }
        internal static readonly ChangeType Addition = new ChangeType("addition");
        public override string ToString() => _kind;
    }

    public partial class UpdaterId : IEquatable<UpdaterId>
    {
        readonly AddInId _addInId;
        readonly Guid _guid;
        public UpdaterId(AddInId id, Guid guid) { _addInId = id; _guid = guid; }
        public bool Equals(UpdaterId other) => !(other is null) && other._guid == _guid && Equals(other._addInId, _addInId);
        public override bool Equals(object obj) => Equals(obj as UpdaterId);
        public override int GetHashCode() => _guid.GetHashCode();
        public override string ToString() => $"{_addInId}/{_guid}";
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }

    public partial class UpdaterData
    {
        readonly Document _doc;
        readonly ICollection<ElementId> _added;
        internal UpdaterData(Document doc, ICollection<ElementId> added) { _doc = doc; _added = added; }
        public Document GetDocument() => _doc;
        public ICollection<ElementId> GetAddedElementIds() => _added.ToList();
    }

    // Registrations are application-wide. When a transaction commits, each registered updater (in the order of
    // registration) whose trigger passes an element added in the transaction is executed with those elements.
    // An updater's exception is reported on the console; the commit goes on.
    public partial class UpdaterRegistry
    {
        sealed class Registration
        {
            public IUpdater Updater;
            public readonly List<(ElementFilter filter, ChangeType change)> Triggers = new List<(ElementFilter, ChangeType)>();
        }

        static readonly List<Registration> Registrations = new List<Registration>();
        UpdaterRegistry() { }

        static Registration Find(UpdaterId id) => Registrations.FirstOrDefault(r => r.Updater.GetUpdaterId().Equals(id));

        public static void RegisterUpdater(IUpdater updater)
        {
            if (Find(updater.GetUpdaterId()) != null) throw new InvalidOperationException("An updater with this id is already registered.");
            Registrations.Add(new Registration { Updater = updater });
        }
        public static bool IsUpdaterRegistered(UpdaterId id) => Find(id) != null;
        public static void UnregisterUpdater(UpdaterId id)
        {
            var r = Find(id) ?? throw new InvalidOperationException("No updater with this id is registered.");
            Registrations.Remove(r);
        }
        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change)
        {
            var r = Find(id) ?? throw new InvalidOperationException("No updater with this id is registered.");
            r.Triggers.Add((filter, change));
        }
        internal static void UnregisterAll() => Registrations.Clear();

        internal static void Run(Document doc, List<ElementId> added)
        {
            if (added.Count == 0) return;
            foreach (var r in Registrations.ToList())
            {
                var ids = added.Where(id => doc.GetElement(id) is Element e &&
                    r.Triggers.Any(t => t.change == ChangeType.Addition && t.filter.PassesFilter(e))).ToList();
                if (ids.Count == 0) continue;
                try { r.Updater.Execute(new UpdaterData(doc, ids)); }
                catch (Exception ex)
                {
                    Console.WriteLine($"[Updater] {r.Updater.GetUpdaterName()} failed: {ex.Message}");
                }
            }
        }
    }
}
