/*
 * Bridges the public Revit UI API types and their proxy counterparts with four kinds of internal
 * static helpers. Creator methods wrap an untyped proxy object in a new public object.
 * Parameterless registration methods pair a public type with its proxy type through
 * PublicAPITypeMap.registerPublicTypeMap. Paired methods call create() on a wrapper-creator type,
 * one of them also passing a vtable pointer through, and converter methods write a translated
 * value into a ref parameter. The class holds no fields, so any shared state lives behind
 * PublicAPITypeMap, MapOfManagedWrapperCreators and the wrapper-creator types; each creator is
 * followed directly by the registration of the same public type, while a few registrations stand
 * alone.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI.Mechanical;
using Autodesk.Revit.UI.Plumbing;
using Autodesk;
using Autodesk.Revit;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.Proxy;
using Autodesk.Revit.Utility;
using Autodesk.Revit.UI;
using System.Collections.Generic;


namespace Autodesk.Revit.UI
{
  internal static partial class Module1
  {
    /// <summary>
    /// Wraps the untyped proxy handle in a new DialogBoxShowingEventArgs. Taking and returning
    /// object gives every creator here the same (object) -&gt; object shape. Nothing here checks
    /// pProxy for null or for its type before the constructor receives it, and each call builds a
    /// fresh instance.
    /// </summary>
    internal static object DialogBoxShowingEventArgs_DialogBoxShowingEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DialogBoxShowingEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Pairs DialogBoxShowingEventArgs with DialogBoxShowingEventArgsProxy. Every registration in
    /// this class passes the public type first and the proxy type second.
    /// </summary>
    internal static void mks()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.DialogBoxShowingEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DialogBoxShowingEventArgs), pProxyType);
    }
    /// <summary>
    /// Same shape as the dialog-box creator. The result is typed object, so a caller needs a cast
    /// back to MessageBoxShowingEventArgs to use it.
    /// </summary>
    internal static object MessageBoxShowingEventArgs_MessageBoxShowingEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new MessageBoxShowingEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// The proxy type comes from Proxy.UI.Events, the namespace used for all the event-argument
    /// proxies registered here.
    /// </summary>
    internal static void mku()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.MessageBoxShowingEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(MessageBoxShowingEventArgs), pProxyType);
    }
    /// <summary>
    /// Wraps a task-dialog proxy; pProxy goes to the constructor unchanged.
    /// </summary>
    internal static object TaskDialogShowingEventArgs_TaskDialogShowingEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new TaskDialogShowingEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the task-dialog event-argument pair.
    /// </summary>
    internal static void mkw()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.TaskDialogShowingEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(TaskDialogShowingEventArgs), pProxyType);
    }
    /// <summary>
    /// Builds the public arguments for the options-dialog event from the given proxy.
    /// </summary>
    internal static object DisplayingOptionsDialogEventArgs_DisplayingOptionsDialogEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DisplayingOptionsDialogEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the options-dialog pair, following the public-then-proxy order.
    /// </summary>
    internal static void mky()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.DisplayingOptionsDialogEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DisplayingOptionsDialogEventArgs), pProxyType);
    }
    /// <summary>
    /// A registration with no creator beside it: only the type pairing for DocTestHandlersUtil is
    /// recorded, and this method builds no instances.
    /// </summary>
    internal static void mkz()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.DocTestHandlersUtilProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DocTestHandlersUtil), pProxyType);
    }
    /// <summary>
    /// Also registration-only, here for DocTranslateUIUtil and its proxy.
    /// </summary>
    internal static void mla()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.DocTranslateUIUtilProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DocTranslateUIUtil), pProxyType);
    }
    /// <summary>
    /// Wraps a dockable-frame focus proxy in its public event arguments.
    /// </summary>
    internal static object DockableFrameFocusChangedEventArgs_DockableFrameFocusChangedEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DockableFrameFocusChangedEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the focus-change pair.
    /// </summary>
    internal static void mlc()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.DockableFrameFocusChangedEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DockableFrameFocusChangedEventArgs), pProxyType);
    }
    /// <summary>
    /// Wraps a dockable-frame visibility proxy in its public event arguments.
    /// </summary>
    internal static object DockableFrameVisibilityChangedEventArgs_DockableFrameVisibilityChangedEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DockableFrameVisibilityChangedEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the visibility-change pair.
    /// </summary>
    internal static void mle()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.DockableFrameVisibilityChangedEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DockableFrameVisibilityChangedEventArgs), pProxyType);
    }
    /// <summary>
    /// DockablePaneState is not an event type, yet it is built the same way from its proxy.
    /// </summary>
    internal static object DockablePaneState_DockablePaneStateProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DockablePaneState( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Its proxy lives directly in Proxy.UI, not under Events.
    /// </summary>
    internal static void mlh()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.DockablePaneStateProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DockablePaneState), pProxyType);
    }
    /// <summary>
    /// Wraps a DockablePane proxy; mpt below goes the other way, from DockablePane to its proxy.
    /// </summary>
    internal static object DockablePane_DockablePaneProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DockablePane( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the DockablePane pair.
    /// </summary>
    internal static void mlk()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.DockablePaneProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DockablePane), pProxyType);
    }
    /// <summary>
    /// Creates a public DockablePaneId; mpo below also converts DockablePaneId proxies.
    /// </summary>
    internal static object DockablePaneId_DockablePaneIdProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DockablePaneId( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the DockablePaneId pair.
    /// </summary>
    internal static void mlm()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.DockablePaneIdProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DockablePaneId), pProxyType);
    }
    /// <summary>
    /// Creates DoubleClickOptions from its proxy; mpu below converts the same type through mut.
    /// </summary>
    internal static object DoubleClickOptions_DoubleClickOptionsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DoubleClickOptions( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the DoubleClickOptions pair.
    /// </summary>
    internal static void mlo()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.DoubleClickOptionsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DoubleClickOptions), pProxyType);
    }
    /// <summary>
    /// Uses the public type from Autodesk.Revit.UI.Mechanical, brought in by the using directive
    /// above.
    /// </summary>
    internal static object DuctFittingAndAccessoryPressureDropUIDataItem_DuctFittingAndAccessoryPressureDropUIDataItemProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DuctFittingAndAccessoryPressureDropUIDataItem( pProxy );
       return ret_val;
    }
    /// <summary>
    /// The proxy sits in Proxy.UI.Mechanical; mqc below converts lists of these items.
    /// </summary>
    internal static void mlr()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataItemProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DuctFittingAndAccessoryPressureDropUIDataItem), pProxyType);
    }
    /// <summary>
    /// Creates the container-level duct pressure-drop data object, distinct from the per-item type
    /// above.
    /// </summary>
    internal static object DuctFittingAndAccessoryPressureDropUIData_DuctFittingAndAccessoryPressureDropUIDataProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new DuctFittingAndAccessoryPressureDropUIData( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the duct pressure-drop data pair.
    /// </summary>
    internal static void mlt()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(DuctFittingAndAccessoryPressureDropUIData), pProxyType);
    }
    /// <summary>
    /// Wraps a fabrication part browser change proxy.
    /// </summary>
    internal static object FabricationPartBrowserChangedEventArgs_FabricationPartBrowserChangedEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new FabricationPartBrowserChangedEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers that pair; mqd below converts its operation value.
    /// </summary>
    internal static void mlv()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.FabricationPartBrowserChangedEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(FabricationPartBrowserChangedEventArgs), pProxyType);
    }
    /// <summary>
    /// Builds family-instance placing arguments from a proxy.
    /// </summary>
    internal static object FamilyInstancePlacingArgs_FamilyInstancePlacingArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new FamilyInstancePlacingArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the placing-arguments pair.
    /// </summary>
    internal static void mmb()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.FamilyInstancePlacingArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(FamilyInstancePlacingArgs), pProxyType);
    }
    /// <summary>
    /// FileDialog gets its own creator even though the open and save dialogs follow with theirs.
    /// </summary>
    internal static object FileDialog_FileDialogProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new FileDialog( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Each dialog type is registered separately, so this pairing does not cover FileOpenDialog or
    /// FileSaveDialog.
    /// </summary>
    internal static void mmd()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.FileDialogProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(FileDialog), pProxyType);
    }
    /// <summary>
    /// Creates a FileOpenDialog from its own proxy type.
    /// </summary>
    internal static object FileOpenDialog_FileOpenDialogProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new FileOpenDialog( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the open-dialog pair.
    /// </summary>
    internal static void mmg()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.FileOpenDialogProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(FileOpenDialog), pProxyType);
    }
    /// <summary>
    /// Creates a FileSaveDialog from its own proxy type.
    /// </summary>
    internal static object FileSaveDialog_FileSaveDialogProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new FileSaveDialog( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the save-dialog pair.
    /// </summary>
    internal static void mmj()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.FileSaveDialogProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(FileSaveDialog), pProxyType);
    }
    /// <summary>
    /// Creates a FilterDialog wrapper.
    /// </summary>
    internal static object FilterDialog_FilterDialogProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new FilterDialog( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the filter-dialog pair.
    /// </summary>
    internal static void mmm()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.FilterDialogProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(FilterDialog), pProxyType);
    }
    /// <summary>
    /// Wraps formula-editing event arguments.
    /// </summary>
    internal static object FormulaEditingEventArgs_FormulaEditingEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new FormulaEditingEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the formula-editing pair.
    /// </summary>
    internal static void mmo()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.FormulaEditingEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(FormulaEditingEventArgs), pProxyType);
    }
    /// <summary>
    /// Calls create() on the duct pressure-drop UI server wrapper creator and keeps no result. With
    /// no arguments, a second call simply runs create() again.
    /// </summary>
    internal static void mmp()
    {
      IDuctFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreator.create();
    }
    /// <summary>
    /// Makes the same create() call as mmp, then returns pVTable untouched. The pointer is neither
    /// read nor written, only passed through, so the return equals the argument, null included.
    /// Being unsafe, it needs unsafe code enabled at compile time.
    /// </summary>
    internal unsafe static Proxy.IDuctFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreatorConstructor* mmq(Proxy.IDuctFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreatorConstructor* pVTable)
    {
      IDuctFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreator.create();
      return pVTable;
    }
    /// <summary>
    /// Same create() pattern for the external-resource UI server wrapper creator.
    /// </summary>
    internal static void mmr()
    {
      IExternalResourceUIServerInterfaceWrapperCreator.create();
    }
    /// <summary>
    /// Pointer-passing twin of mmr; pVTable comes back unchanged.
    /// </summary>
    internal unsafe static Proxy.IExternalResourceUIServerInterfaceWrapperCreatorConstructor* mms(Proxy.IExternalResourceUIServerInterfaceWrapperCreatorConstructor* pVTable)
    {
      IExternalResourceUIServerInterfaceWrapperCreator.create();
      return pVTable;
    }
    /// <summary>
    /// Same create() pattern for the pipe pressure-drop UI server.
    /// </summary>
    internal static void mmt()
    {
      IPipeFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreator.create();
    }
    /// <summary>
    /// Pointer-passing twin of mmt.
    /// </summary>
    internal unsafe static Proxy.IPipeFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreatorConstructor* mmu(Proxy.IPipeFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreatorConstructor* pVTable)
    {
      IPipeFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreator.create();
      return pVTable;
    }
    /// <summary>
    /// Same create() pattern for the site-linker UI server.
    /// </summary>
    internal static void mmv()
    {
      ISiteLinkerUIServerInterfaceWrapperCreator.create();
    }
    /// <summary>
    /// Pointer-passing twin of mmv.
    /// </summary>
    internal unsafe static Proxy.ISiteLinkerUIServerInterfaceWrapperCreatorConstructor* mmw(Proxy.ISiteLinkerUIServerInterfaceWrapperCreatorConstructor* pVTable)
    {
      ISiteLinkerUIServerInterfaceWrapperCreator.create();
      return pVTable;
    }
    /// <summary>
    /// Same create() pattern for the snapping server.
    /// </summary>
    internal static void mmx()
    {
      ISnappingServerInterfaceWrapperCreator.create();
    }
    /// <summary>
    /// Pointer-passing twin of mmx; like the others it ignores the pointed-to data.
    /// </summary>
    internal unsafe static Proxy.ISnappingServerInterfaceWrapperCreatorConstructor* mmy(Proxy.ISnappingServerInterfaceWrapperCreatorConstructor* pVTable)
    {
      ISnappingServerInterfaceWrapperCreator.create();
      return pVTable;
    }
    /// <summary>
    /// Wraps idling event arguments.
    /// </summary>
    internal static object IdlingEventArgs_IdlingEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new IdlingEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the idling pair.
    /// </summary>
    internal static void mna()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.IdlingEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(IdlingEventArgs), pProxyType);
    }
    /// <summary>
    /// Inside Autodesk.Revit.UI, the name Selection resolves to the Selection namespace, so the
    /// class has to be written Selection.Selection.
    /// </summary>
    internal static object Selection_SelectionProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new Selection.Selection( pProxy );
       return ret_val;
    }
    /// <summary>
    /// The same qualification applies to the type in this registration.
    /// </summary>
    internal static void mne()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Selection.SelectionProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Selection.Selection), pProxyType);
    }
    /// <summary>
    /// Public item type from Autodesk.Revit.UI.Plumbing, the pipe counterpart of the duct item
    /// above.
    /// </summary>
    internal static object PipeFittingAndAccessoryPressureDropUIDataItem_PipeFittingAndAccessoryPressureDropUIDataItemProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new PipeFittingAndAccessoryPressureDropUIDataItem( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the pipe item pair with its Proxy.UI.Plumbing proxy.
    /// </summary>
    internal static void mng()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataItemProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(PipeFittingAndAccessoryPressureDropUIDataItem), pProxyType);
    }
    /// <summary>
    /// Creates the container-level pipe pressure-drop data.
    /// </summary>
    internal static object PipeFittingAndAccessoryPressureDropUIData_PipeFittingAndAccessoryPressureDropUIDataProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new PipeFittingAndAccessoryPressureDropUIData( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the pipe data pair.
    /// </summary>
    internal static void mni()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(PipeFittingAndAccessoryPressureDropUIData), pProxyType);
    }
    /// <summary>
    /// Wraps placement options for a family-instance prompt.
    /// </summary>
    internal static object PromptForFamilyInstancePlacementOptions_PromptForFamilyInstancePlacementOptionsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new PromptForFamilyInstancePlacementOptions( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the placement-options pair.
    /// </summary>
    internal static void mnl()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.PromptForFamilyInstancePlacementOptionsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(PromptForFamilyInstancePlacementOptions), pProxyType);
    }
    /// <summary>
    /// Wraps a RevitFileInfo proxy.
    /// </summary>
    internal static object RevitFileInfo_RevitFileInfoProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new RevitFileInfo( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the RevitFileInfo pair.
    /// </summary>
    internal static void mnn()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.RevitFileInfoProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(RevitFileInfo), pProxyType);
    }
    /// <summary>
    /// Registration-only: RecentFileProvider has no creator beside it.
    /// </summary>
    internal static void mno()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.RecentFileProviderProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(RecentFileProvider), pProxyType);
    }
    /// <summary>
    /// Wraps a command id proxy.
    /// </summary>
    internal static object RevitCommandId_RevitCommandIdProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new RevitCommandId( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the command id pair.
    /// </summary>
    internal static void mnr()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.RevitCommandIdProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(RevitCommandId), pProxyType);
    }
    /// <summary>
    /// Registration-only, for RevitLinkUIUtils.
    /// </summary>
    internal static void mns()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.RevitLinkUIUtilsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(RevitLinkUIUtils), pProxyType);
    }
    /// <summary>
    /// Qualified with Selection for the same reason as the Selection class above.
    /// </summary>
    internal static object SelectableInViewFilter_SelectableInViewFilterProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new Selection.SelectableInViewFilter( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the selectable-in-view filter pair.
    /// </summary>
    internal static void mnv()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Selection.SelectableInViewFilterProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Selection.SelectableInViewFilter), pProxyType);
    }
    /// <summary>
    /// Wraps selection UI options.
    /// </summary>
    internal static object SelectionUIOptions_SelectionUIOptionsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new SelectionUIOptions( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the selection UI options pair.
    /// </summary>
    internal static void mnx()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.SelectionUIOptionsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(SelectionUIOptions), pProxyType);
    }
    /// <summary>
    /// Wraps the energy simulation setup dialog.
    /// </summary>
    internal static object SetupEnergySimulationDialog_SetupEnergySimulationDialogProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new SetupEnergySimulationDialog( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the energy dialog pair.
    /// </summary>
    internal static void moa()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.SetupEnergySimulationDialogProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(SetupEnergySimulationDialog), pProxyType);
    }
    /// <summary>
    /// Wraps site-linker UI data.
    /// </summary>
    internal static object SiteLinkerUIData_SiteLinkerUIDataProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new SiteLinkerUIData( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the site-linker data pair.
    /// </summary>
    internal static void moc()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.SiteLinkerUIDataProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(SiteLinkerUIData), pProxyType);
    }
    /// <summary>
    /// Wraps snapping service data.
    /// </summary>
    internal static object SnappingServiceData_SnappingServiceDataProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new SnappingServiceData( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the snapping data pair.
    /// </summary>
    internal static void moe()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.SnappingServiceDataProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(SnappingServiceData), pProxyType);
    }
    /// <summary>
    /// Registration-only, for TableViewUIUtils.
    /// </summary>
    internal static void mof()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.TableViewUIUtilsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(TableViewUIUtils), pProxyType);
    }
    /// <summary>
    /// Wraps text editor options.
    /// </summary>
    internal static object TextEditorOptions_TextEditorOptionsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new TextEditorOptions( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the text editor options pair.
    /// </summary>
    internal static void moh()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.TextEditorOptionsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(TextEditorOptions), pProxyType);
    }
    /// <summary>
    /// Wraps thin-lines options.
    /// </summary>
    internal static object ThinLinesOptions_ThinLinesOptionsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new ThinLinesOptions( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the thin-lines pair.
    /// </summary>
    internal static void moj()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.ThinLinesOptionsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(ThinLinesOptions), pProxyType);
    }
    /// <summary>
    /// Wraps the arguments raised before project standards transfer; the next creator covers the
    /// after-transfer arguments.
    /// </summary>
    internal static object TransferringProjectStandardsEventArgs_TransferringProjectStandardsEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new TransferringProjectStandardsEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the transferring pair.
    /// </summary>
    internal static void mol()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.TransferringProjectStandardsEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(TransferringProjectStandardsEventArgs), pProxyType);
    }
    /// <summary>
    /// Wraps the after-transfer arguments.
    /// </summary>
    internal static object TransferredProjectStandardsEventArgs_TransferredProjectStandardsEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new TransferredProjectStandardsEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the transferred pair.
    /// </summary>
    internal static void mon()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.TransferredProjectStandardsEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(TransferredProjectStandardsEventArgs), pProxyType);
    }
    /// <summary>
    /// Turns a public cloud-open callback into its proxy-side base form, writing the result to
    /// pProxy. A null callback gives null. An object that is already an IOpenFromCloudCallbackProxy
    /// hands over its existing proxy. Any other implementation is wrapped through
    /// MapOfManagedWrapperCreators.
    /// </summary>
    internal static void moo(Autodesk.Revit.DB.IOpenFromCloudCallback pPublic, ref Proxy.DB.IOpenFromCloudCallbackBase pProxy)
    {
        if (null == pPublic)
        {
            pProxy = null;
        }
        else
        {
            // The as-cast gives null rather than throwing, which sends non-proxy implementations
            // to the else branch.
            Autodesk.Revit.DB.IOpenFromCloudCallbackProxy castObj_ = pPublic as Autodesk.Revit.DB.IOpenFromCloudCallbackProxy;
            if (null != castObj_)
            {
                pProxy = castObj_.getProxyAsIOpenFromCloudCallbackBase();
            }
            else
            {
                // The wrapper is looked up by the interface type, not the object's runtime type.
                // If the returned object is not an IOpenFromCloudCallbackBase, the as-cast leaves
                // pProxy null.
                pProxy = MapOfManagedWrapperCreators.createManagedWrapper(pPublic, typeof(Autodesk.Revit.DB.IOpenFromCloudCallback)) as Proxy.DB.IOpenFromCloudCallbackBase;
            }
        }
    }
    /// <summary>
    /// Wraps the application-level UI proxy.
    /// </summary>
    internal static object UIApplication_UIApplicationProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new UIApplication( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the UIApplication pair.
    /// </summary>
    internal static void moq()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.UIApplicationProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(UIApplication), pProxyType);
    }
    /// <summary>
    /// Wraps a UIDocument proxy.
    /// </summary>
    internal static object UIDocument_UIDocumentProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new UIDocument( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the UIDocument pair.
    /// </summary>
    internal static void mot()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.UIDocumentProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(UIDocument), pProxyType);
    }
    /// <summary>
    /// Registration-only, for UIFabricationUtils.
    /// </summary>
    internal static void mou()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.UIFabricationUtilsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(UIFabricationUtils), pProxyType);
    }
    /// <summary>
    /// Registration-only, for UIPlumbingUtils.
    /// </summary>
    internal static void mov()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.UIPlumbingUtilsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(UIPlumbingUtils), pProxyType);
    }
    /// <summary>
    /// Wraps save-as options.
    /// </summary>
    internal static object UISaveAsOptions_UISaveAsOptionsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new UISaveAsOptions( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the save-as options pair.
    /// </summary>
    internal static void moy()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.UISaveAsOptionsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(UISaveAsOptions), pProxyType);
    }
    /// <summary>
    /// Wraps a UIView proxy.
    /// </summary>
    internal static object UIView_UIViewProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new UIView( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the UIView pair.
    /// </summary>
    internal static void mpa()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.UIViewProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(UIView), pProxyType);
    }
    /// <summary>
    /// Wraps view-activated event arguments.
    /// </summary>
    internal static object ViewActivatedEventArgs_ViewActivatedEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new ViewActivatedEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the view-activated pair.
    /// </summary>
    internal static void mpc()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.ViewActivatedEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(ViewActivatedEventArgs), pProxyType);
    }
    /// <summary>
    /// Wraps view-activating event arguments, raised before the activation the previous pair
    /// reports.
    /// </summary>
    internal static object ViewActivatingEventArgs_ViewActivatingEventArgsProxy_Creator(object pProxy)
    {
       object ret_val = null; 
       ret_val = new ViewActivatingEventArgs( pProxy );
       return ret_val;
    }
    /// <summary>
    /// Registers the view-activating pair.
    /// </summary>
    internal static void mpe()
    {
        System.Type pProxyType = typeof(Autodesk.Revit.Proxy.UI.Events.ViewActivatingEventArgsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(ViewActivatingEventArgs), pProxyType);
    }
    /// <summary>
    /// Converts a public UITheme to its proxy form by a direct explicit cast. No lookup or null
    /// check is involved, so the cast alone defines the mapping; mph is the reverse direction.
    /// </summary>
    internal static void mpf(UITheme pPublicObj, ref Proxy.UI.UIThemeProxy pProxyObj)
    {
        pProxyObj = (Autodesk.Revit.Proxy.UI.UIThemeProxy)pPublicObj;
    }
    /// <summary>
    /// Strings need no translation: the same reference is copied into pPublicObj.
    /// </summary>
    internal static void mpg(string pProxyObj, ref string pPublicObj)
    {
        pPublicObj = pProxyObj;
    }
    /// <summary>
    /// Reverse of mpf, again a single explicit cast.
    /// </summary>
    internal static void mph(Proxy.UI.UIThemeProxy pProxyObj, ref UITheme pPublicObj)
    {
        pPublicObj = (UITheme)pProxyObj;
    }
    /// <summary>
    /// Proxy-to-public color conversion, handed on to mum with both arguments unchanged.
    /// </summary>
    internal static void mpi(Proxy.DB.ColorProxy pProxyObj, ref Autodesk.Revit.DB.Color pPublicObj)
    {
        mum(pProxyObj, ref pPublicObj);
    }
    /// <summary>
    /// Public-to-proxy color conversion. A null color yields a null proxy instead of calling
    /// getProxy() on null.
    /// </summary>
    internal static void mpj(Autodesk.Revit.DB.Color pPublicObj, ref Proxy.DB.ColorProxy pProxyObj)
    {
        if (null == pPublicObj)
        {
            pProxyObj = null;
        }
        else
        {
            // The as-cast means a getProxy() result of another type becomes null rather than an
            // exception.
            pProxyObj = pPublicObj.getProxy() as Proxy.DB.ColorProxy;
        }
    }
    /// <summary>
    /// One-way cast from the proxy dialog result to the public enum value; no reverse converter is
    /// defined here.
    /// </summary>
    internal static void mpk(Autodesk.Revit.Proxy.UI.ItemSelectionDialogResultProxy pProxyObj, ref ItemSelectionDialogResult pPublicObj)
    {
        pPublicObj = (ItemSelectionDialogResult)pProxyObj;
    }
    /// <summary>
    /// Ints pass through unchanged in both directions, for example 5 stays 5.
    /// </summary>
    internal static void mpl(int pProxyObj, ref int pPublicObj)
    {
        pPublicObj = (int) pProxyObj;
    }
    /// <summary>
    /// Public-to-proxy int, the mirror of mpl.
    /// </summary>
    internal static void mpm(int pPublicObj, ref int pProxyObj)
    {
        pProxyObj = (int) pPublicObj;
    }
    /// <summary>
    /// Null document maps to a null proxy; otherwise getProxy() supplies it, with no extra cast.
    /// </summary>
    internal static void mpn(Autodesk.Revit.DB.Document pPublicObj, ref Proxy.DB.DocumentProxy pProxyObj)
    {
        if (null == pPublicObj)
        {
            pProxyObj = null;
        }
        else
        {
            pProxyObj = pPublicObj.getProxy();
        }
    }
    /// <summary>
    /// DockablePaneId conversion is handed on to mup.
    /// </summary>
    internal static void mpo(Autodesk.Revit.Proxy.UI.DockablePaneIdProxy pProxyObj, ref Autodesk.Revit.UI.DockablePaneId pPublicObj)
    {
        mup(pProxyObj, ref pPublicObj);
    }
    /// <summary>
    /// Proxy-to-public dock position by explicit cast; mpq does the reverse with the same kind of
    /// cast.
    /// </summary>
    internal static void mpp(Autodesk.Revit.Proxy.UI.DockPositionProxy pProxyObj, ref Autodesk.Revit.UI.DockPosition pPublicObj)
    {
        pPublicObj = (DockPosition)pProxyObj;
    }
    /// <summary>
    /// Public-to-proxy dock position.
    /// </summary>
    internal static void mpq(Autodesk.Revit.UI.DockPosition pPublicObj, ref Autodesk.Revit.Proxy.UI.DockPositionProxy pProxyObj)
    {
        pProxyObj = (Proxy.UI.DockPositionProxy)pPublicObj;
    }
    /// <summary>
    /// Rectangle proxy-to-public is handed on to muq.
    /// </summary>
    internal static void mpr(Autodesk.Revit.Proxy.DB.RectangleProxy pProxyObj, ref Autodesk.Revit.DB.Rectangle pPublicObj)
    {
        muq(pProxyObj, ref pPublicObj);
    }
    /// <summary>
    /// Public-to-proxy rectangle, with the same null guard as the other reference converters.
    /// </summary>
    internal static void mps(Autodesk.Revit.DB.Rectangle pPublicObj, ref Autodesk.Revit.Proxy.DB.RectangleProxy pProxyObj)
    {
        if (null == pPublicObj)
        {
            pProxyObj = null;
        }
        else
        {
            pProxyObj = pPublicObj.getProxy();
        }
    }
    /// <summary>
    /// Public-to-proxy DockablePane; null stays null.
    /// </summary>
    internal static void mpt(Autodesk.Revit.UI.DockablePane pPublicObj, ref Proxy.UI.DockablePaneProxy pProxyObj)
    {
        if (null == pPublicObj)
        {
            pProxyObj = null;
        }
        else
        {
            pProxyObj = pPublicObj.getProxy();
        }
    }
    /// <summary>
    /// DoubleClickOptions conversion is handed on to mut.
    /// </summary>
    internal static void mpu(Autodesk.Revit.Proxy.UI.DoubleClickOptionsProxy pProxyObj, ref Autodesk.Revit.UI.DoubleClickOptions pPublicObj)
    {
        mut(pProxyObj, ref pPublicObj);
    }
    /// <summary>
    /// Public-to-proxy double-click target by explicit cast; no reverse converter is defined here.
    /// </summary>
    internal static void mpv(Autodesk.Revit.UI.DoubleClickTarget pPublicObj, ref Proxy.UI.DoubleClickTargetProxy pProxyObj)
    {
        pProxyObj = (Autodesk.Revit.Proxy.UI.DoubleClickTargetProxy)pPublicObj;
    }
    /// <summary>
    /// Proxy-to-public double-click action; mpx is its mirror.
    /// </summary>
    internal static void mpw(Proxy.UI.DoubleClickActionProxy pProxyObj, ref DoubleClickAction pPublicObj)
    {
        pPublicObj = (DoubleClickAction)pProxyObj;
    }
    /// <summary>
    /// Public-to-proxy double-click action.
    /// </summary>
    internal static void mpx(DoubleClickAction pPublicObj, ref Proxy.UI.DoubleClickActionProxy pProxyObj)
    {
        pProxyObj = (Autodesk.Revit.Proxy.UI.DoubleClickActionProxy)pPublicObj;
    }
    /// <summary>
    /// Extensible-storage entity proxy-to-public is handed on to muu.
    /// </summary>
    internal static void mpy(Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy pProxyObj, ref Autodesk.Revit.DB.ExtensibleStorage.Entity pPublicObj)
    {
        muu(pProxyObj, ref pPublicObj);
    }
    /// <summary>
    /// Public-to-proxy entity; a null entity gives a null proxy.
    /// </summary>
    internal static void mpz(Autodesk.Revit.DB.ExtensibleStorage.Entity pPublicObj, ref Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy pProxyObj)
    {
        if (null == pPublicObj)
        {
            pProxyObj = null;
        }
        else
        {
            pProxyObj = pPublicObj.getProxy();
        }
    }
    /// <summary>
    /// Duct fitting data from the DB mechanical proxy is handed on to muw.
    /// </summary>
    internal static void mqa(Autodesk.Revit.Proxy.DB.Mechanical.DuctFittingAndAccessoryDataProxy pProxyObj, ref Autodesk.Revit.DB.Mechanical.DuctFittingAndAccessoryData pPublicObj)
    {
        muw(pProxyObj, ref pPublicObj);
    }
    /// <summary>
    /// Units conversion is handed on to mux.
    /// </summary>
    internal static void mqb(Autodesk.Revit.Proxy.DB.UnitsProxy pProxyObj, ref Autodesk.Revit.DB.Units pPublicObj)
    {
        mux(pProxyObj, ref pPublicObj);
    }
    /// <summary>
    /// List conversion of duct pressure-drop items, handed on to mtr. The third argument is a
    /// default value of the ilist tag type, so at the call it carries nothing beyond that type.
    /// </summary>
    internal static void mqc(IList<Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataItemProxy>  pProxyObj, ref IList<DuctFittingAndAccessoryPressureDropUIDataItem> pPublicObj)
    {
        mtr(pProxyObj, ref pPublicObj, default(_api_publictype_tag_ilist));
    }
    /// <summary>
    /// Proxy-to-public fabrication browser operation by explicit cast.
    /// </summary>
    internal static void mqd(Proxy.UI.Events.FabricationPartBrowserOperationProxy pProxyObj, ref Autodesk.Revit.UI.Events.FabricationPartBrowserOperation pPublicObj)
    {
        pPublicObj = (Autodesk.Revit.UI.Events.FabricationPartBrowserOperation)pProxyObj;
    }
    /// <summary>
    /// Set conversion of element ids, handed on to jcr with the iset tag type's default value, in
    /// the same way mqc uses the ilist tag.
    /// </summary>
    internal static void mqe(ISet<Proxy.DB.ElementIdProxy>  pProxyObj, ref ISet<ElementId> pPublicObj)
    {
        jcr(pProxyObj, ref pPublicObj, default(_api_publictype_tag_iset));
    }


     
  }
}
