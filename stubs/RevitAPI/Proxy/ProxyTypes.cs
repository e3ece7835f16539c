// Stand-in for Revit (not Revit's code): the proxy-side types that Module1 names, plain classes, or enums where Module1 casts.
namespace Autodesk.Revit.Proxy
{
    public enum FabricationReportTypeProxy { }
}

namespace Autodesk.Revit.Proxy.ApplicationServices
{
    public class ApplicationProxy { }
}

namespace Autodesk.Revit.Proxy.DB
{
    public class ColorProxy { }
    public class DocumentProxy { }
    public class ElementProxy { }
    public class ElementTypeProxy : ElementProxy { }
    public class FamilySymbolProxy : ElementTypeProxy { }
    public class PointCloudTypeProxy : ElementTypeProxy { }
    public class PointCloudInstanceProxy : ElementProxy { }
    public class ViewProxy : ElementProxy { }
    public class TableViewProxy : ViewProxy { }
    public class ExternalResourceLoadDataProxy { }
    public class FabricationItemFileProxy { }
    public class FabricationServiceButtonProxy { }
    public class FormatOptionsProxy { }
    public class IOpenFromCloudCallbackBase { }
    public class LinkLoadResultProxy { }
    public class ModelPathProxy { }
    public class OpenOptionsProxy { }
    public class OutlineProxy { }
    public class PlaneProxy { }
    public class RectangleProxy { }
    public class UnitsProxy { }
    public enum ConnectorDomainTypeProxy { }
    public enum ConnectorProfileTypeProxy { }
    public enum ExternalResourceUIBrowseResultTypeProxy { }
    public enum SectionTypeProxy { }

    public class ElementIdProxy
    {
        public ElementIdProxy(long value) { Value = value; }
        public long Value { get; }
    }

    public class XYZProxy
    {
        public XYZProxy(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}

namespace Autodesk.Revit.Proxy.DB.ExtensibleStorage
{
    public class EntityProxy { }
}

namespace Autodesk.Revit.Proxy.DB.Fabrication
{
    public class FabricationPartSizeMapProxy { }
}

namespace Autodesk.Revit.Proxy.DB.Mechanical
{
    public class DuctFittingAndAccessoryDataProxy { }
}

namespace Autodesk.Revit.Proxy.DB.Plumbing
{
    public class PipeFittingAndAccessoryDataProxy { }
}

namespace Autodesk.Revit.Proxy.UI
{
    public class DocTestHandlersUtilProxy { }
    public class DocTranslateUIUtilProxy { }
    public class DockablePaneIdProxy { }
    public class DockablePaneProxy { }
    public class DockablePaneStateProxy { }
    public class DoubleClickOptionsProxy { }
    public class FamilyInstancePlacingArgsProxy { }
    public class FileDialogProxy { }
    public class FileOpenDialogProxy { }
    public class FileSaveDialogProxy { }
    public class FilterDialogProxy { }
    public class PromptForFamilyInstancePlacementOptionsProxy { }
    public class RecentFileProviderProxy { }
    public class RevitCommandIdProxy { }
    public class RevitFileInfoProxy { }
    public class RevitLinkUIUtilsProxy { }
    public class SelectionUIOptionsProxy { }
    public class SetupEnergySimulationDialogProxy { }
    public class SiteLinkerUIDataProxy { }
    public class SnappingServiceDataProxy { }
    public class TableViewUIUtilsProxy { }
    public class TextEditorOptionsProxy { }
    public class ThinLinesOptionsProxy { }
    public class UIApplicationProxy { }
    public class UIDocumentProxy { }
    public class UIFabricationUtilsProxy { }
    public class UIPlumbingUtilsProxy { }
    public class UISaveAsOptionsProxy { }
    public class UIViewProxy { }
    public enum DockPositionProxy { }
    public enum DoubleClickActionProxy { }
    public enum DoubleClickTargetProxy { }
    public enum FaceBasedPlacementTypeProxy { }
    public enum ItemSelectionDialogResultProxy { }
    public enum SetupEnergySimulationDialogResultProxy { }
    public enum SketchGalleryOptionsProxy { }
    public enum UIThemeProxy { }
}

namespace Autodesk.Revit.Proxy.UI.Events
{
    public class ApplicationClosingEventArgsProxy { }
    public class DialogBoxShowingEventArgsProxy { }
    public class DisplayingOptionsDialogEventArgsProxy { }
    public class DockableFrameFocusChangedEventArgsProxy { }
    public class DockableFrameVisibilityChangedEventArgsProxy { }
    public class FabricationPartBrowserChangedEventArgsProxy { }
    public class FormulaEditingEventArgsProxy { }
    public class IdlingEventArgsProxy { }
    public class MessageBoxShowingEventArgsProxy { }
    public class TaskDialogShowingEventArgsProxy { }
    public class TransferredProjectStandardsEventArgsProxy { }
    public class TransferringProjectStandardsEventArgsProxy { }
    public class ViewActivatedEventArgsProxy { }
    public class ViewActivatingEventArgsProxy { }
    public enum FabricationPartBrowserOperationProxy { }
}

namespace Autodesk.Revit.Proxy.UI.Mechanical
{
    public class DuctFittingAndAccessoryPressureDropUIDataItemProxy { }
    public class DuctFittingAndAccessoryPressureDropUIDataProxy { }
}

namespace Autodesk.Revit.Proxy.UI.Plumbing
{
    public class PipeFittingAndAccessoryPressureDropUIDataItemProxy { }
    public class PipeFittingAndAccessoryPressureDropUIDataProxy { }
}

namespace Autodesk.Revit.Proxy.UI.Selection
{
    public class SelectableInViewFilterProxy { }
    public class SelectionProxy { }
}
