// Заглушка Revit API (stand-in for Revit, not Revit's code): the user interface side: commands, ribbon, selection, dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Attributes
{
    /// <summary>
    /// Records what an add-in does to Revit's user interface instead of showing it: posted commands
    /// and placements go to UIApplication.Posted, dialogs go to TaskDialog.Shown, ribbon tabs,
    /// panels and buttons are kept in readable lists, and element and point picks are answered from
    /// a queue filled beforehand.
    /// </summary>
    public enum TransactionMode { Manual = 1, ReadOnly = 2 }
    public enum RegenerationOption { Manual = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class TransactionAttribute : Attribute
    {
        /// <summary>
        /// The mode is dropped here, unlike Revit's attribute, which keeps it in a Mode property.
        /// </summary>
        public TransactionAttribute(TransactionMode mode) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }
}

namespace Autodesk.Revit.Exceptions
{
    // What a pick throws when the user presses Esc (here: when no pick was given beforehand).
    public partial class OperationCanceledException : Exception
    {
        public OperationCanceledException() : base("The user aborted the pick operation.") { }
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }
    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8 }
    public enum PostableCommand { FlipWorkingSide, CreateSimilar }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public partial class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; set; }
    }

    public partial class RevitCommandId
    {
        RevitCommandId(string name) { Name = name; }
        public string Name { get; }
        public static RevitCommandId LookupPostableCommandId(PostableCommand postableCommand) =>
            new RevitCommandId(postableCommand.ToString());
        public override string ToString() => Name;
    }

    // What a command posted: a Revit command, or the placement of an element type.
    public partial class PostedRequest
    {
        internal PostedRequest(RevitCommandId command, ElementType type) { CommandId = command; ElementType = type; }
        public RevitCommandId CommandId { get; }
        public ElementType ElementType { get; }
        public override string ToString() => CommandId != null
            ? "PostCommand " + CommandId.Name
            : $"PostRequestForElementTypePlacement {(ElementType as FamilySymbol)?.FamilyName ?? ElementType.GetType().Name} : {ElementType.Name} (id {ElementType.Id})";
    }

    public partial class UIApplication
    {
        // Everything posted (PostCommand and PostRequestForElementTypePlacement), in order; tests read and clear it.
        public static readonly List<PostedRequest> Posted = new List<PostedRequest>();

        public UIApplication(UIDocument activeDocument) { Application = activeDocument.Document.Application; ActiveUIDocument = activeDocument; }
        public ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }

        /// <summary>
        /// The command is only recorded; unlike Revit, nothing runs later, after the external
        /// command returns.
        /// </summary>
        public void PostCommand(RevitCommandId commandId) => Record(new PostedRequest(commandId, null));
        internal static void Record(PostedRequest request)
        {
            Posted.Add(request);
            Console.WriteLine("[Posted] " + request);
        }
    }

    public partial class UIDocument
    {
        public UIDocument(Document document) { Document = document; Selection = new Selection.Selection(document); }
        public Document Document { get; }
        public Selection.Selection Selection { get; }
        public void PostRequestForElementTypePlacement(ElementType elementType) => UIApplication.Record(new PostedRequest(null, elementType));
    }

    public partial class TaskDialogRecord
    {
        internal TaskDialogRecord(string title, string text) { Title = title; Text = text; }
        public string Title { get; }
        public string Text { get; }
        public override string ToString() => $"{Title}: {Text}";
    }

    public partial class TaskDialog
    {
        // Every dialog shown, in order; tests read and clear it.
        public static readonly List<TaskDialogRecord> Shown = new List<TaskDialogRecord>();

        /// <summary>
        /// Nothing is displayed and no user input is awaited, unlike Revit's modal dialog, and the
        /// result is always Close.
        /// </summary>
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Shown.Add(new TaskDialogRecord(title, mainInstruction));
            Console.WriteLine($"[TaskDialog] {title}: {mainInstruction}");
            return TaskDialogResult.Close;
        }
    }

    // ---- ribbon
    public abstract partial class RibbonItemData
    {
        internal RibbonItemData(string name) { Name = name; }
        public string Name { get; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
    }

    public abstract partial class ButtonData : RibbonItemData
    {
        internal ButtonData(string name, string text) : base(name) { Text = text; }
        public System.Windows.Media.ImageSource LargeImage { get; set; }
        public System.Windows.Media.ImageSource ToolTipImage { get; set; }
    }

    public partial class PushButtonData : ButtonData
    {
        /// <summary>
        /// assemblyName is ignored here, unlike Revit, which keeps it in AssemblyName.
        /// </summary>
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            ClassName = className;
        }
        public string ClassName { get; set; }
    }

    public abstract partial class RibbonItem
    {
        internal RibbonItem(RibbonItemData data) { Name = data.Name; ItemText = data.Text; }
        public string Name { get; }
        public string ItemText { get; set; }
    }

    public partial class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data) { ClassName = data.ClassName; }
        public string ClassName { get; set; }
        public override string ToString() => $"{ItemText?.Replace("\n", " ")} -> {ClassName}";
    }

    public partial class RibbonPanel
    {
        readonly List<RibbonItem> _items = new List<RibbonItem>();
        internal RibbonPanel(string name) { Name = name; Title = name; }
        public string Name { get; }
        public string Title { get; set; }
        public IList<RibbonItem> GetItems() => _items.ToList();
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            if (_items.Any(i => i.Name == itemData.Name)) throw new ArgumentException($"The panel already has an item named {itemData.Name}.");
            // Revit also accepts pulldown, split and other item data, while this stub takes push
            // buttons only.
            RibbonItem item = itemData is PushButtonData p ? new PushButton(p) : throw new ArgumentException("Only push buttons are supported.");
            _items.Add(item);
            return item;
        }
    }

    // The ribbon is kept readable: RibbonTabs, GetRibbonPanels(tab), RibbonPanel.GetItems().
    public partial class UIControlledApplication
    {
        const string AddInsTab = "Надстройки";
        readonly Dictionary<string, List<RibbonPanel>> _tabs = new Dictionary<string, List<RibbonPanel>> { [AddInsTab] = new List<RibbonPanel>() };
        readonly List<string> _tabOrder = new List<string> { AddInsTab };

        public UIControlledApplication() : this(new AddInId(Guid.NewGuid())) { }
        public UIControlledApplication(AddInId activeAddInId) { ActiveAddInId = activeAddInId; }
        public AddInId ActiveAddInId { get; set; }
        public IReadOnlyList<string> RibbonTabs => _tabOrder;

        public void CreateRibbonTab(string tabName)
        {
            if (_tabs.ContainsKey(tabName)) throw new ArgumentException($"The tab {tabName} already exists.");
            _tabs[tabName] = new List<RibbonPanel>();
            _tabOrder.Add(tabName);
        }
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!_tabs.TryGetValue(tabName, out var panels)) throw new ArgumentException($"The tab {tabName} does not exist.");
            if (panels.Any(p => p.Name == panelName)) throw new ArgumentException($"The tab {tabName} already has a panel named {panelName}.");
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }
        public List<RibbonPanel> GetRibbonPanels(string tabName) =>
            _tabs.TryGetValue(tabName, out var panels) ? panels.ToList() : throw new ArgumentException($"The tab {tabName} does not exist.");
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.Exceptions;

    public enum ObjectType { Nothing = 0, Element = 1, PointOnElement = 2, Edge = 3, Face = 4 }

    // The current selection, and picks served from answers given beforehand (AddPick...): each PickObject takes one
    // element id, each PickObjects one batch of ids, each PickPoint one point. With no answer left a pick throws
    // Autodesk.Revit.Exceptions.OperationCanceledException, as when the user presses Esc.
    public partial class Selection
    {
        readonly Document _doc;
        readonly List<ElementId> _selected = new List<ElementId>();
        readonly Queue<object> _picks = new Queue<object>();
        internal Selection(Document doc) { _doc = doc; }

        public bool IsValidObject => true;
        public ICollection<ElementId> GetElementIds() => _selected.Where(id => _doc.GetElement(id) != null).ToList();
        public void SetElementIds(ICollection<ElementId> elementIds) { _selected.Clear(); _selected.AddRange(elementIds); }

        public void AddPick(ElementId elementId) => _picks.Enqueue(elementId);
        public void AddPicks(params ElementId[] elementIds) => _picks.Enqueue(elementIds.ToList());
        public void AddPick(XYZ point) => _picks.Enqueue(point);

        object Next(string what)
        {
            if (_picks.Count == 0) throw new OperationCanceledException();
            var next = _picks.Dequeue();
            Console.WriteLine($"[Pick] {what}: {(next is List<ElementId> l ? string.Join(",", l) : next)}");
            return next;
        }

        Reference ToReference(ElementId id)
        {
            var e = _doc.GetElement(id) ?? throw new InvalidOperationException($"The picked element {id} is not in the document.");
            return new Reference(e);
        }

        public Reference PickObject(ObjectType objectType, string statusPrompt)
        {
            switch (Next(statusPrompt))
            {
                case ElementId id: return ToReference(id);
                case List<ElementId> ids when ids.Count == 1: return ToReference(ids[0]);
                case var other: throw new InvalidOperationException($"PickObject expected an element id to be picked, but the next pick is {other}.");
            }
        }

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt)
        {
            switch (Next(statusPrompt))
            {
                case ElementId id: return new List<Reference> { ToReference(id) };
                case List<ElementId> ids: return ids.Select(id => ToReference(id)).ToList();
                case var other: throw new InvalidOperationException($"PickObjects expected element ids to be picked, but the next pick is {other}.");
            }
        }

        public XYZ PickPoint(string statusPrompt) =>
            Next(statusPrompt) is XYZ p ? p : throw new InvalidOperationException("PickPoint expected a point to be picked.");
    }
}
