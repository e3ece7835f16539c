// Stand-in for Revit (not Revit's code): the UI-side public types that only Module1 converts or registers, with what Module1 needs of them.

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.Proxy.UI;

    /// <summary>
    /// These enums have no members here, unlike Revit, where DockPosition names Top, Left, Right,
    /// Bottom, Floating and Tabbed, and UITheme names Light and Dark.
    /// </summary>
    public enum DockPosition { }
    public enum DoubleClickAction { }
    public enum DoubleClickTarget { }
    public enum FaceBasedPlacementType { }
    public enum ItemSelectionDialogResult { }
    public enum SetupEnergySimulationDialogResult { }
    public enum SketchGalleryOptions { }
    public enum UITheme { }

    public partial class DocTestHandlersUtil { }
    public partial class DocTranslateUIUtil { }
    public partial class RecentFileProvider { }
    public partial class RevitLinkUIUtils { }
    public partial class TableViewUIUtils { }
    public partial class UIFabricationUtils { }
    public partial class UIPlumbingUtils { }

    public partial class DockablePane
    {
        /// <summary>
        /// This DockablePane has no Show, Hide or IsShown, which Revit's offers.
        /// </summary>
        object m_proxy;
        internal DockablePane(object proxy) { m_proxy = proxy; }
        internal DockablePaneProxy getProxy() => (DockablePaneProxy)(m_proxy ??= new DockablePaneProxy());
    }

    public partial class DockablePaneId
    {
        /// <summary>
        /// Only an internal constructor exists here, while Revit code builds a DockablePaneId from
        /// a Guid with a public constructor.
        /// </summary>
        object m_proxy;
        internal DockablePaneId(object proxy) { m_proxy = proxy; }
        internal DockablePaneIdProxy getProxy() => (DockablePaneIdProxy)(m_proxy ??= new DockablePaneIdProxy());
    }

    public partial class DockablePaneState
    {
        object m_proxy;
        internal DockablePaneState(object proxy) { m_proxy = proxy; }
        internal DockablePaneStateProxy getProxy() => (DockablePaneStateProxy)(m_proxy ??= new DockablePaneStateProxy());
    }

    public partial class DoubleClickOptions
    {
        object m_proxy;
        internal DoubleClickOptions(object proxy) { m_proxy = proxy; }
        internal DoubleClickOptionsProxy getProxy() => (DoubleClickOptionsProxy)(m_proxy ??= new DoubleClickOptionsProxy());
    }

    public partial class FamilyInstancePlacingArgs
    {
        object m_proxy;
        internal FamilyInstancePlacingArgs(object proxy) { m_proxy = proxy; }
        internal FamilyInstancePlacingArgsProxy getProxy() => (FamilyInstancePlacingArgsProxy)(m_proxy ??= new FamilyInstancePlacingArgsProxy());
    }

    public partial class FileDialog
    {
        object m_proxy;
        internal FileDialog(object proxy) { m_proxy = proxy; }
        internal FileDialogProxy getProxy() => (FileDialogProxy)(m_proxy ??= new FileDialogProxy());
    }

    public partial class FileOpenDialog
    {
        /// <summary>
        /// Only an internal constructor exists here, while in Revit a FileOpenDialog is built from
        /// a filter string and its Show returns an ItemSelectionDialogResult.
        /// </summary>
        object m_proxy;
        internal FileOpenDialog(object proxy) { m_proxy = proxy; }
        internal FileOpenDialogProxy getProxy() => (FileOpenDialogProxy)(m_proxy ??= new FileOpenDialogProxy());
    }

    public partial class FileSaveDialog
    {
        object m_proxy;
        internal FileSaveDialog(object proxy) { m_proxy = proxy; }
        internal FileSaveDialogProxy getProxy() => (FileSaveDialogProxy)(m_proxy ??= new FileSaveDialogProxy());
    }

    public partial class FilterDialog
    {
        object m_proxy;
        internal FilterDialog(object proxy) { m_proxy = proxy; }
        internal FilterDialogProxy getProxy() => (FilterDialogProxy)(m_proxy ??= new FilterDialogProxy());
    }

    public partial class PromptForFamilyInstancePlacementOptions
    {
        object m_proxy;
        internal PromptForFamilyInstancePlacementOptions(object proxy) { m_proxy = proxy; }
        internal PromptForFamilyInstancePlacementOptionsProxy getProxy() => (PromptForFamilyInstancePlacementOptionsProxy)(m_proxy ??= new PromptForFamilyInstancePlacementOptionsProxy());
    }

    public partial class RevitFileInfo
    {
        object m_proxy;
        internal RevitFileInfo(object proxy) { m_proxy = proxy; }
        internal RevitFileInfoProxy getProxy() => (RevitFileInfoProxy)(m_proxy ??= new RevitFileInfoProxy());
    }

    public partial class SelectionUIOptions
    {
        object m_proxy;
        internal SelectionUIOptions(object proxy) { m_proxy = proxy; }
        internal SelectionUIOptionsProxy getProxy() => (SelectionUIOptionsProxy)(m_proxy ??= new SelectionUIOptionsProxy());
    }

    public partial class SetupEnergySimulationDialog
    {
        object m_proxy;
        internal SetupEnergySimulationDialog(object proxy) { m_proxy = proxy; }
        internal SetupEnergySimulationDialogProxy getProxy() => (SetupEnergySimulationDialogProxy)(m_proxy ??= new SetupEnergySimulationDialogProxy());
    }

    public partial class SiteLinkerUIData
    {
        object m_proxy;
        internal SiteLinkerUIData(object proxy) { m_proxy = proxy; }
        internal SiteLinkerUIDataProxy getProxy() => (SiteLinkerUIDataProxy)(m_proxy ??= new SiteLinkerUIDataProxy());
    }

    public partial class SnappingServiceData
    {
        object m_proxy;
        internal SnappingServiceData(object proxy) { m_proxy = proxy; }
        internal SnappingServiceDataProxy getProxy() => (SnappingServiceDataProxy)(m_proxy ??= new SnappingServiceDataProxy());
    }

    public partial class TextEditorOptions
    {
        object m_proxy;
        internal TextEditorOptions(object proxy) { m_proxy = proxy; }
        internal TextEditorOptionsProxy getProxy() => (TextEditorOptionsProxy)(m_proxy ??= new TextEditorOptionsProxy());
    }

    public partial class ThinLinesOptions
    {
        object m_proxy;
        internal ThinLinesOptions(object proxy) { m_proxy = proxy; }
        internal ThinLinesOptionsProxy getProxy() => (ThinLinesOptionsProxy)(m_proxy ??= new ThinLinesOptionsProxy());
    }

    public partial class UISaveAsOptions
    {
        object m_proxy;
        internal UISaveAsOptions(object proxy) { m_proxy = proxy; }
        internal UISaveAsOptionsProxy getProxy() => (UISaveAsOptionsProxy)(m_proxy ??= new UISaveAsOptionsProxy());
    }

    public partial class UIView
    {
        /// <summary>
        /// Revit's UIView offers GetZoomCorners and ZoomAndCenterRectangle, and this stub has
        /// neither.
        /// </summary>
        object m_proxy;
        internal UIView(object proxy) { m_proxy = proxy; }
        internal UIViewProxy getProxy() => (UIViewProxy)(m_proxy ??= new UIViewProxy());
    }
}

namespace Autodesk.Revit.UI.Events
{
    using Autodesk.Revit.Proxy.UI.Events;

    public enum FabricationPartBrowserOperation { }

    public partial class ApplicationClosingEventArgs
    {
        ApplicationClosingEventArgsProxy m_proxy;
        internal ApplicationClosingEventArgs(ApplicationClosingEventArgsProxy proxy) { m_proxy = proxy; }
        internal ApplicationClosingEventArgsProxy getProxy() => m_proxy ??= new ApplicationClosingEventArgsProxy();
    }

    public partial class DialogBoxShowingEventArgs
    {
        object m_proxy;
        internal DialogBoxShowingEventArgs(object proxy) { m_proxy = proxy; }
        internal DialogBoxShowingEventArgsProxy getProxy() => (DialogBoxShowingEventArgsProxy)(m_proxy ??= new DialogBoxShowingEventArgsProxy());
    }

    public partial class DisplayingOptionsDialogEventArgs
    {
        object m_proxy;
        internal DisplayingOptionsDialogEventArgs(object proxy) { m_proxy = proxy; }
        internal DisplayingOptionsDialogEventArgsProxy getProxy() => (DisplayingOptionsDialogEventArgsProxy)(m_proxy ??= new DisplayingOptionsDialogEventArgsProxy());
    }

    public partial class DockableFrameFocusChangedEventArgs
    {
        object m_proxy;
        internal DockableFrameFocusChangedEventArgs(object proxy) { m_proxy = proxy; }
        internal DockableFrameFocusChangedEventArgsProxy getProxy() => (DockableFrameFocusChangedEventArgsProxy)(m_proxy ??= new DockableFrameFocusChangedEventArgsProxy());
    }

    public partial class DockableFrameVisibilityChangedEventArgs
    {
        object m_proxy;
        internal DockableFrameVisibilityChangedEventArgs(object proxy) { m_proxy = proxy; }
        internal DockableFrameVisibilityChangedEventArgsProxy getProxy() => (DockableFrameVisibilityChangedEventArgsProxy)(m_proxy ??= new DockableFrameVisibilityChangedEventArgsProxy());
    }

    public partial class FabricationPartBrowserChangedEventArgs
    {
        object m_proxy;
        internal FabricationPartBrowserChangedEventArgs(object proxy) { m_proxy = proxy; }
        internal FabricationPartBrowserChangedEventArgsProxy getProxy() => (FabricationPartBrowserChangedEventArgsProxy)(m_proxy ??= new FabricationPartBrowserChangedEventArgsProxy());
    }

    public partial class FormulaEditingEventArgs
    {
        object m_proxy;
        internal FormulaEditingEventArgs(object proxy) { m_proxy = proxy; }
        internal FormulaEditingEventArgsProxy getProxy() => (FormulaEditingEventArgsProxy)(m_proxy ??= new FormulaEditingEventArgsProxy());
    }

    public partial class IdlingEventArgs
    {
        /// <summary>
        /// This stub has no SetRaiseWithoutDelay, which Revit's IdlingEventArgs offers.
        /// </summary>
        object m_proxy;
        internal IdlingEventArgs(object proxy) { m_proxy = proxy; }
        internal IdlingEventArgsProxy getProxy() => (IdlingEventArgsProxy)(m_proxy ??= new IdlingEventArgsProxy());
    }

    public partial class MessageBoxShowingEventArgs
    {
        object m_proxy;
        internal MessageBoxShowingEventArgs(object proxy) { m_proxy = proxy; }
        internal MessageBoxShowingEventArgsProxy getProxy() => (MessageBoxShowingEventArgsProxy)(m_proxy ??= new MessageBoxShowingEventArgsProxy());
    }

    public partial class TaskDialogShowingEventArgs
    {
        /// <summary>
        /// This stub carries neither DialogId nor OverrideResult, which Revit handlers use to tell
        /// which dialog is showing and to answer it.
        /// </summary>
        object m_proxy;
        internal TaskDialogShowingEventArgs(object proxy) { m_proxy = proxy; }
        internal TaskDialogShowingEventArgsProxy getProxy() => (TaskDialogShowingEventArgsProxy)(m_proxy ??= new TaskDialogShowingEventArgsProxy());
    }

    public partial class TransferredProjectStandardsEventArgs
    {
        object m_proxy;
        internal TransferredProjectStandardsEventArgs(object proxy) { m_proxy = proxy; }
        internal TransferredProjectStandardsEventArgsProxy getProxy() => (TransferredProjectStandardsEventArgsProxy)(m_proxy ??= new TransferredProjectStandardsEventArgsProxy());
    }

    public partial class TransferringProjectStandardsEventArgs
    {
        object m_proxy;
        internal TransferringProjectStandardsEventArgs(object proxy) { m_proxy = proxy; }
        internal TransferringProjectStandardsEventArgsProxy getProxy() => (TransferringProjectStandardsEventArgsProxy)(m_proxy ??= new TransferringProjectStandardsEventArgsProxy());
    }

    public partial class ViewActivatedEventArgs
    {
        object m_proxy;
        internal ViewActivatedEventArgs(object proxy) { m_proxy = proxy; }
        internal ViewActivatedEventArgsProxy getProxy() => (ViewActivatedEventArgsProxy)(m_proxy ??= new ViewActivatedEventArgsProxy());
    }

    public partial class ViewActivatingEventArgs
    {
        object m_proxy;
        internal ViewActivatingEventArgs(object proxy) { m_proxy = proxy; }
        internal ViewActivatingEventArgsProxy getProxy() => (ViewActivatingEventArgsProxy)(m_proxy ??= new ViewActivatingEventArgsProxy());
    }
}

namespace Autodesk.Revit.UI.Mechanical
{
    using Autodesk.Revit.Proxy.UI.Mechanical;

    public partial class DuctFittingAndAccessoryPressureDropUIData
    {
        object m_proxy;
        internal DuctFittingAndAccessoryPressureDropUIData(object proxy) { m_proxy = proxy; }
        internal DuctFittingAndAccessoryPressureDropUIDataProxy getProxy() => (DuctFittingAndAccessoryPressureDropUIDataProxy)(m_proxy ??= new DuctFittingAndAccessoryPressureDropUIDataProxy());
    }

    public partial class DuctFittingAndAccessoryPressureDropUIDataItem
    {
        object m_proxy;
        internal DuctFittingAndAccessoryPressureDropUIDataItem(object proxy) { m_proxy = proxy; }
        internal DuctFittingAndAccessoryPressureDropUIDataItemProxy getProxy() => (DuctFittingAndAccessoryPressureDropUIDataItemProxy)(m_proxy ??= new DuctFittingAndAccessoryPressureDropUIDataItemProxy());
    }
}

namespace Autodesk.Revit.UI.Plumbing
{
    using Autodesk.Revit.Proxy.UI.Plumbing;

    public partial class PipeFittingAndAccessoryPressureDropUIData
    {
        object m_proxy;
        internal PipeFittingAndAccessoryPressureDropUIData(object proxy) { m_proxy = proxy; }
        internal PipeFittingAndAccessoryPressureDropUIDataProxy getProxy() => (PipeFittingAndAccessoryPressureDropUIDataProxy)(m_proxy ??= new PipeFittingAndAccessoryPressureDropUIDataProxy());
    }

    public partial class PipeFittingAndAccessoryPressureDropUIDataItem
    {
        object m_proxy;
        internal PipeFittingAndAccessoryPressureDropUIDataItem(object proxy) { m_proxy = proxy; }
        internal PipeFittingAndAccessoryPressureDropUIDataItemProxy getProxy() => (PipeFittingAndAccessoryPressureDropUIDataItemProxy)(m_proxy ??= new PipeFittingAndAccessoryPressureDropUIDataItemProxy());
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.Proxy.UI.Selection;

    public partial class SelectableInViewFilter
    {
        object m_proxy;
        internal SelectableInViewFilter(object proxy) { m_proxy = proxy; }
        internal SelectableInViewFilterProxy getProxy() => (SelectableInViewFilterProxy)(m_proxy ??= new SelectableInViewFilterProxy());
    }
}
