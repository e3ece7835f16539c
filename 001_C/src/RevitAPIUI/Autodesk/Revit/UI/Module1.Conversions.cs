/*
 * Converts values in both directions between public Revit API types and their proxy counterparts.
 * Every method writes its result into a ref parameter instead of returning it, so the caller
 * supplies the destination variable. Enumerations cross by numeric cast, and primitives and
 * strings by plain assignment. Public objects become proxies through a null check and getProxy,
 * while proxy objects and whole collections are handed to other Module1 helpers. Collection calls
 * pass a default-valued tag whose static type picks the overload for dictionaries, sets, lists or
 * collections, and none of these methods keep fields or state of their own.
 */
using System;
namespace Autodesk.Revit.UI;

internal partial class Module1
{
/// <summary>
/// Dictionary conversion is left entirely to mts. The tag argument is only a default value, so its
/// compile-time type, not its contents, steers overload resolution to the dictionary form. The ref
/// parameter lets the callee assign a new dictionary to the caller's variable.
/// </summary>
internal static void mqf(System.Collections.Generic.IDictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy,int> pProxyObj,ref System.Collections.Generic.IDictionary<Autodesk.Revit.DB.ElementId,int> pPublicObj){
mts(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_idictionary));
}
/// <summary>
/// Binds to an mpl overload that accepts sets plus the iset tag. The int-to-int mpl further down
/// takes an int and the implicit tag, so it is not the method called here.
/// </summary>
internal static void mqg(System.Collections.Generic.ISet<int> pProxyObj,ref System.Collections.Generic.ISet<int> pPublicObj){
mpl(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_iset));
}
/// <summary>
/// The values of this dictionary are themselves sets of ids, so both levels must be converted. mtt
/// receives the whole structure together with the dictionary tag.
/// </summary>
internal static void mqh(System.Collections.Generic.IDictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy,System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.ElementIdProxy>> pProxyObj,ref System.Collections.Generic.IDictionary<Autodesk.Revit.DB.ElementId,System.Collections.Generic.ISet<Autodesk.Revit.DB.ElementId>> pPublicObj){
mtt(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_idictionary));
}
internal static void mqi(System.Collections.Generic.IDictionary<Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy,System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy>> pProxyObj,ref System.Collections.Generic.IDictionary<Autodesk.Revit.DB.Fabrication.FabricationPartSizeMap,System.Collections.Generic.ISet<Autodesk.Revit.DB.Fabrication.FabricationPartSizeMap>> pPublicObj){
mtu(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_idictionary));
}
/// <summary>
/// An explicit enum-to-enum cast carries the underlying integer across with no range check. A proxy
/// value of 3 becomes whichever public member has value 3, or an unnamed value if no member does.
/// </summary>
internal static void mqj(Autodesk.Revit.Proxy.DB.ConnectorDomainTypeProxy pProxyObj,ref Autodesk.Revit.DB.ConnectorDomainType pPublicObj){
pPublicObj=(Autodesk.Revit.DB.ConnectorDomainType)pProxyObj;
}
internal static void mqk(System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.ConnectorProfileTypeProxy> pProxyObj,ref System.Collections.Generic.ISet<Autodesk.Revit.DB.ConnectorProfileType> pPublicObj){
mtv(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_iset));
}
internal static void mql(System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy> pProxyObj,ref System.Collections.Generic.ISet<Autodesk.Revit.DB.Fabrication.FabricationPartSizeMap> pPublicObj){
mtw(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_iset));
}
/// <summary>
/// A null view yields a null proxy. Because the else branch uses "as", a non-null view whose
/// getProxy result is not a ViewProxy also yields null rather than throwing.
/// </summary>
internal static void mqm(Autodesk.Revit.DB.View pPublicObj,ref Autodesk.Revit.Proxy.DB.ViewProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(pPublicObj.getProxy()as Autodesk.Revit.Proxy.DB.ViewProxy);
}}
internal static void mqn(Autodesk.Revit.Proxy.DB.ModelPathProxy pProxyObj,ref Autodesk.Revit.DB.ModelPath pPublicObj){
muz(pProxyObj,ref pPublicObj);
}
/// <summary>
/// Unlike the "as" pattern in mqm, this uses a direct cast. If getProxy returns another type, an
/// InvalidCastException is thrown instead of the result quietly becoming null.
/// </summary>
internal static void mqo(Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIData pPublicObj,ref Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataProxy)pPublicObj.getProxy();
}}
/// <summary>
/// Guid is a value type, so the assignment copies the whole value and there is no null case to
/// handle.
/// </summary>
internal static void mqp(System.Guid pPublicObj,ref System.Guid pProxyObj){
pProxyObj=pPublicObj;
}
internal static void mqq(Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataProxy pProxyObj,ref Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIData pPublicObj){
mvb(pProxyObj,ref pPublicObj);
}
/// <summary>
/// Public-to-proxy list conversion is done by mtx. mqt below performs the reverse direction through
/// a different helper, mtz.
/// </summary>
internal static void mqr(System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalResourceLoadData> pPublicObj,ref System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalResourceLoadDataProxy> pProxyObj){
mtx(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// This is the reverse direction of an enum cast, and like the others it keeps the numeric value
/// unchanged.
/// </summary>
internal static void mqs(Autodesk.Revit.DB.ExternalResourceUIBrowseResultType pPublicObj,ref Autodesk.Revit.Proxy.DB.ExternalResourceUIBrowseResultTypeProxy pProxyObj){
pProxyObj=(Autodesk.Revit.Proxy.DB.ExternalResourceUIBrowseResultTypeProxy)pPublicObj;
}
internal static void mqt(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ExternalResourceLoadDataProxy> pProxyObj,ref System.Collections.Generic.IList<Autodesk.Revit.DB.ExternalResourceLoadData> pPublicObj){
mtz(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// Casting back to the public enum by number means a round trip through mqs and then mqu returns
/// the starting value.
/// </summary>
internal static void mqu(Autodesk.Revit.Proxy.DB.ExternalResourceUIBrowseResultTypeProxy pProxyObj,ref Autodesk.Revit.DB.ExternalResourceUIBrowseResultType pPublicObj){
pPublicObj=(Autodesk.Revit.DB.ExternalResourceUIBrowseResultType)pProxyObj;
}
/// <summary>
/// A null input gives a null proxy. Otherwise getProxy's result is cast directly, so a wrong type
/// throws.
/// </summary>
internal static void mqv(Autodesk.Revit.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIData pPublicObj,ref Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataProxy)pPublicObj.getProxy();
}}
/// <summary>
/// No null test is made here; whatever null handling exists belongs to mvd.
/// </summary>
internal static void mqw(Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataProxy pProxyObj,ref Autodesk.Revit.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIData pPublicObj){
mvd(pProxyObj,ref pPublicObj);
}
/// <summary>
/// This has the same null-then-direct-cast shape as mqo and mqv, applied to SiteLinkerUIData.
/// </summary>
internal static void mqx(Autodesk.Revit.UI.SiteLinkerUIData pPublicObj,ref Autodesk.Revit.Proxy.UI.SiteLinkerUIDataProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.UI.SiteLinkerUIDataProxy)pPublicObj.getProxy();
}}
internal static void mqy(Autodesk.Revit.Proxy.UI.SiteLinkerUIDataProxy pProxyObj,ref Autodesk.Revit.UI.SiteLinkerUIData pPublicObj){
mvf(pProxyObj,ref pPublicObj);
}
/// <summary>
/// Snapping data follows the direct-cast pattern, so an unexpected proxy type surfaces as an
/// exception.
/// </summary>
internal static void mqz(Autodesk.Revit.UI.SnappingServiceData pPublicObj,ref Autodesk.Revit.Proxy.UI.SnappingServiceDataProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.UI.SnappingServiceDataProxy)pPublicObj.getProxy();
}}
internal static void mra(Autodesk.Revit.Proxy.UI.SnappingServiceDataProxy pProxyObj,ref Autodesk.Revit.UI.SnappingServiceData pPublicObj){
mvh(pProxyObj,ref pPublicObj);
}
/// <summary>
/// Passes the icollection tag to lcv. mtg further down calls the same name lcv with the ilist tag,
/// so the tag type alone separates the two conversion paths.
/// </summary>
internal static void mrb(System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> pPublicObj,ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy> pProxyObj){
lcv(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_icollection));
}
internal static void mrc(Autodesk.Revit.Proxy.DB.Plumbing.PipeFittingAndAccessoryDataProxy pProxyObj,ref Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryData pPublicObj){
mvi(pProxyObj,ref pPublicObj);
}
/// <summary>
/// The items of the pressure-drop list are converted by mua, which is selected with the ilist tag.
/// </summary>
internal static void mrd(System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataItemProxy> pProxyObj,ref System.Collections.Generic.IList<Autodesk.Revit.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataItem> pPublicObj){
mua(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_ilist));
}
internal static void mre(Autodesk.Revit.UI.PromptForFamilyInstancePlacementOptions pPublicObj,ref Autodesk.Revit.Proxy.UI.PromptForFamilyInstancePlacementOptionsProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.UI.PromptForFamilyInstancePlacementOptionsProxy)pPublicObj.getProxy();
}}
/// <summary>
/// This is a single-value enum cast. mta below calls mrf with three arguments, which binds to a
/// list-taking overload and not to this method.
/// </summary>
internal static void mrf(Autodesk.Revit.Proxy.UI.SketchGalleryOptionsProxy pProxyObj,ref Autodesk.Revit.UI.SketchGalleryOptions pPublicObj){
pPublicObj=(Autodesk.Revit.UI.SketchGalleryOptions)pProxyObj;
}
/// <summary>
/// Public-to-proxy counterpart of mrf, again a plain numeric cast.
/// </summary>
internal static void mrg(Autodesk.Revit.UI.SketchGalleryOptions pPublicObj,ref Autodesk.Revit.Proxy.UI.SketchGalleryOptionsProxy pProxyObj){
pProxyObj=(Autodesk.Revit.Proxy.UI.SketchGalleryOptionsProxy)pPublicObj;
}
internal static void mrh(Autodesk.Revit.Proxy.UI.FaceBasedPlacementTypeProxy pProxyObj,ref Autodesk.Revit.UI.FaceBasedPlacementType pPublicObj){
pPublicObj=(Autodesk.Revit.UI.FaceBasedPlacementType)pProxyObj;
}
/// <summary>
/// Pairs with mrh as the two directions of FaceBasedPlacementType.
/// </summary>
internal static void mri(Autodesk.Revit.UI.FaceBasedPlacementType pPublicObj,ref Autodesk.Revit.Proxy.UI.FaceBasedPlacementTypeProxy pProxyObj){
pProxyObj=(Autodesk.Revit.Proxy.UI.FaceBasedPlacementTypeProxy)pPublicObj;
}
/// <summary>
/// File-info lists are delegated to mud, with the ilist tag choosing the list overload.
/// </summary>
internal static void mrj(System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.RevitFileInfoProxy> pProxyObj,ref System.Collections.Generic.IList<Autodesk.Revit.UI.RevitFileInfo> pPublicObj){
mud(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// A uint is copied unchanged; this method and mrl differ only in which parameter is the source.
/// </summary>
internal static void mrk(uint pPublicObj,ref uint pProxyObj){
pProxyObj=pPublicObj;
}
internal static void mrl(uint pProxyObj,ref uint pPublicObj){
pPublicObj=pProxyObj;
}
/// <summary>
/// This dictionary has string keys and LinkLoadResult values; the conversion to proxy values is
/// done by mue.
/// </summary>
internal static void mrm(System.Collections.Generic.IDictionary<string,Autodesk.Revit.DB.LinkLoadResult> pPublicObj,ref System.Collections.Generic.IDictionary<string,Autodesk.Revit.Proxy.DB.LinkLoadResultProxy> pProxyObj){
mue(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_idictionary));
}
internal static void mrn(Autodesk.Revit.Proxy.UI.SelectionUIOptionsProxy pProxyObj,ref Autodesk.Revit.UI.SelectionUIOptions pPublicObj){
mvl(pProxyObj,ref pPublicObj);
}
/// <summary>
/// No cast appears here because getProxy's result is assigned straight to an ElementProxy variable.
/// </summary>
internal static void mro(Autodesk.Revit.DB.Element pPublicObj,ref Autodesk.Revit.Proxy.DB.ElementProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=pPublicObj.getProxy();
}}
internal static void mrp(Autodesk.Revit.Proxy.UI.SetupEnergySimulationDialogResultProxy pProxyObj,ref Autodesk.Revit.UI.SetupEnergySimulationDialogResult pPublicObj){
pPublicObj=(Autodesk.Revit.UI.SetupEnergySimulationDialogResult)pProxyObj;
}
/// <summary>
/// This is the single-XYZ converter. mrx calls an mrq overload that takes a list and a tag.
/// </summary>
internal static void mrq(Autodesk.Revit.Proxy.DB.XYZProxy pProxyObj,ref Autodesk.Revit.DB.XYZ pPublicObj){
mvn(pProxyObj,ref pPublicObj);
}
internal static void mrr(Autodesk.Revit.Proxy.DB.PlaneProxy pProxyObj,ref Autodesk.Revit.DB.Plane pPublicObj){
mvo(pProxyObj,ref pPublicObj);
}
internal static void mrs(Autodesk.Revit.DB.PointCloudType pPublicObj,ref Autodesk.Revit.Proxy.DB.PointCloudTypeProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
// The "as" cast gives null when the proxy is not a PointCloudTypeProxy.
pProxyObj=(pPublicObj.getProxy()as Autodesk.Revit.Proxy.DB.PointCloudTypeProxy);
}}
/// <summary>
/// Only the pointer value is copied; the memory it refers to is neither touched nor duplicated.
/// </summary>
internal static void mrt(System.IntPtr pProxyObj,ref System.IntPtr pPublicObj){
pPublicObj=pProxyObj;
}
/// <summary>
/// A double is copied as is; mtm further down is the mirror-direction twin.
/// </summary>
internal static void mru(double pProxyObj,ref double pPublicObj){
pPublicObj=pProxyObj;
}
internal static void mrv(Autodesk.Revit.Proxy.DB.OutlineProxy pProxyObj,ref Autodesk.Revit.DB.Outline pPublicObj){
mvq(pProxyObj,ref pPublicObj);
}
/// <summary>
/// As with mrs, a proxy of another type results in null rather than an exception.
/// </summary>
internal static void mrw(Autodesk.Revit.DB.PointCloudInstance pPublicObj,ref Autodesk.Revit.Proxy.DB.PointCloudInstanceProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(pPublicObj.getProxy()as Autodesk.Revit.Proxy.DB.PointCloudInstanceProxy);
}}
/// <summary>
/// The three-argument call resolves to a list overload of mrq, not to the two-argument XYZ
/// converter above.
/// </summary>
internal static void mrx(System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.XYZProxy> pProxyObj,ref System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> pPublicObj){
mrq(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// The ilist tag routes this to a list overload of mpg. The mpg defined further down handles a
/// single string with the implicit tag.
/// </summary>
internal static void mry(System.Collections.Generic.IList<string> pProxyObj,ref System.Collections.Generic.IList<string> pPublicObj){
mpg(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// The three-argument call binds to a list overload of msa, not to the single-XYZ msa defined
/// directly below.
/// </summary>
internal static void mrz(System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> pPublicObj,ref System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.XYZProxy> pProxyObj){
msa(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// This is the single-point converter. A null point maps to a null proxy, and anything else is
/// converted through getProxy.
/// </summary>
internal static void msa(Autodesk.Revit.DB.XYZ pPublicObj,ref Autodesk.Revit.Proxy.DB.XYZProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=pPublicObj.getProxy();
}}
/// <summary>
/// A TableView whose proxy is not a TableViewProxy ends up as null.
/// </summary>
internal static void msb(Autodesk.Revit.DB.TableView pPublicObj,ref Autodesk.Revit.Proxy.DB.TableViewProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(pPublicObj.getProxy()as Autodesk.Revit.Proxy.DB.TableViewProxy);
}}
/// <summary>
/// The section type's numeric value passes through unchanged.
/// </summary>
internal static void msc(Autodesk.Revit.DB.SectionType pPublicObj,ref Autodesk.Revit.Proxy.DB.SectionTypeProxy pProxyObj){
pProxyObj=(Autodesk.Revit.Proxy.DB.SectionTypeProxy)pPublicObj;
}
internal static void msd(Autodesk.Revit.Proxy.UI.TextEditorOptionsProxy pProxyObj,ref Autodesk.Revit.UI.TextEditorOptions pPublicObj){
mvu(pProxyObj,ref pPublicObj);
}
/// <summary>
/// The key and value types are identical on both sides, so only the method name and the callee (mug
/// here, muh in msf) show the direction.
/// </summary>
internal static void mse(System.Collections.Generic.IDictionary<System.Guid,string> pProxyObj,ref System.Collections.Generic.IDictionary<System.Guid,string> pPublicObj){
mug(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_idictionary));
}
internal static void msf(System.Collections.Generic.IDictionary<System.Guid,string> pPublicObj,ref System.Collections.Generic.IDictionary<System.Guid,string> pProxyObj){
muh(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_idictionary));
}
/// <summary>
/// Application and UIDocument conversions go to mvv and mvw, which receive the proxy as it is.
/// </summary>
internal static void msh(Autodesk.Revit.Proxy.ApplicationServices.ApplicationProxy pProxyObj,ref Autodesk.Revit.ApplicationServices.Application pPublicObj){
mvv(pProxyObj,ref pPublicObj);
}
internal static void msi(Autodesk.Revit.Proxy.UI.UIDocumentProxy pProxyObj,ref Autodesk.Revit.UI.UIDocument pPublicObj){
mvw(pProxyObj,ref pPublicObj);
}
/// <summary>
/// A null model path maps to null; otherwise getProxy's result is assigned without a cast.
/// </summary>
internal static void msj(Autodesk.Revit.DB.ModelPath pPublicObj,ref Autodesk.Revit.Proxy.DB.ModelPathProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=pPublicObj.getProxy();
}}
/// <summary>
/// OpenOptions follows the same null check and uncast getProxy pattern as msj.
/// </summary>
internal static void msk(Autodesk.Revit.DB.OpenOptions pPublicObj,ref Autodesk.Revit.Proxy.DB.OpenOptionsProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=pPublicObj.getProxy();
}}
/// <summary>
/// The callback interface maps to a proxy base type through moo, with no null test at this level.
/// </summary>
internal static void msl(Autodesk.Revit.DB.IOpenFromCloudCallback pPublicObj,ref Autodesk.Revit.Proxy.DB.IOpenFromCloudCallbackBase pProxyObj){
moo(pPublicObj,ref pProxyObj);
}
/// <summary>
/// The event-argument converters from here through msy each pass the proxy straight to a dedicated
/// helper and test nothing themselves.
/// </summary>
internal static void msm(Autodesk.Revit.Proxy.UI.Events.ViewActivatingEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.ViewActivatingEventArgs pPublicObj){
mvz(pProxyObj,ref pPublicObj);
}
/// <summary>
/// The target type is only object, so the public wrapper is chosen at run time. PublicAPIRuntimeMap
/// looks up a creator delegate for this particular proxy instance.
/// </summary>
internal static void msn(object pProxyObj,ref object pPublicObj){
if ((pProxyObj==null)) {
pPublicObj=null;
}
else {
// The lookup runs only after the null check, so a null proxy never reaches PublicAPIRuntimeMap.
PublicAPICreator apicreator=PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
// When the lookup returns null, pPublicObj is left untouched and the caller keeps whatever value
// it passed in. Callers that expect null for an unknown type must initialise the variable
// themselves.
if ((apicreator!=null)) {
pPublicObj=apicreator(pProxyObj);
}}}
internal static void mso(Autodesk.Revit.Proxy.UI.Events.ViewActivatedEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.ViewActivatedEventArgs pPublicObj){
mwb(pProxyObj,ref pPublicObj);
}
internal static void msp(Autodesk.Revit.Proxy.UI.Events.DialogBoxShowingEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs pPublicObj){
mwc(pProxyObj,ref pPublicObj);
}
internal static void msq(Autodesk.Revit.Proxy.UI.Events.FormulaEditingEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.FormulaEditingEventArgs pPublicObj){
mwd(pProxyObj,ref pPublicObj);
}
internal static void msr(Autodesk.Revit.Proxy.UI.Events.IdlingEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.IdlingEventArgs pPublicObj){
mwe(pProxyObj,ref pPublicObj);
}
internal static void mss(Autodesk.Revit.Proxy.UI.Events.ApplicationClosingEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.ApplicationClosingEventArgs pPublicObj){
mwf(pProxyObj,ref pPublicObj);
}
internal static void mst(Autodesk.Revit.Proxy.UI.Events.DisplayingOptionsDialogEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.DisplayingOptionsDialogEventArgs pPublicObj){
mwg(pProxyObj,ref pPublicObj);
}
internal static void msu(Autodesk.Revit.Proxy.UI.Events.DockableFrameVisibilityChangedEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.DockableFrameVisibilityChangedEventArgs pPublicObj){
mwh(pProxyObj,ref pPublicObj);
}
internal static void msv(Autodesk.Revit.Proxy.UI.Events.DockableFrameFocusChangedEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.DockableFrameFocusChangedEventArgs pPublicObj){
mwi(pProxyObj,ref pPublicObj);
}
internal static void msw(Autodesk.Revit.Proxy.UI.Events.FabricationPartBrowserChangedEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.FabricationPartBrowserChangedEventArgs pPublicObj){
mwj(pProxyObj,ref pPublicObj);
}
internal static void msx(Autodesk.Revit.Proxy.UI.Events.TransferringProjectStandardsEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.TransferringProjectStandardsEventArgs pPublicObj){
mwk(pProxyObj,ref pPublicObj);
}
internal static void msy(Autodesk.Revit.Proxy.UI.Events.TransferredProjectStandardsEventArgsProxy pProxyObj,ref Autodesk.Revit.UI.Events.TransferredProjectStandardsEventArgs pPublicObj){
mwl(pProxyObj,ref pPublicObj);
}
/// <summary>
/// This uses the "as" pattern, so a non-FamilySymbolProxy result becomes null.
/// </summary>
internal static void msz(Autodesk.Revit.DB.FamilySymbol pPublicObj,ref Autodesk.Revit.Proxy.DB.FamilySymbolProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(pPublicObj.getProxy()as Autodesk.Revit.Proxy.DB.FamilySymbolProxy);
}}
/// <summary>
/// Binds to a list overload of mrf, not the single-enum mrf cast above.
/// </summary>
internal static void mta(System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.SketchGalleryOptionsProxy> pProxyObj,ref System.Collections.Generic.IList<Autodesk.Revit.UI.SketchGalleryOptions> pPublicObj){
mrf(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// As with mrs and mrw, a proxy that is not an ElementTypeProxy becomes null.
/// </summary>
internal static void mtb(Autodesk.Revit.DB.ElementType pPublicObj,ref Autodesk.Revit.Proxy.DB.ElementTypeProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(pPublicObj.getProxy()as Autodesk.Revit.Proxy.DB.ElementTypeProxy);
}}
/// <summary>
/// This uses the direct-cast pattern: a null input gives null, and a mismatched proxy type throws.
/// </summary>
internal static void mtc(Autodesk.Revit.UI.UISaveAsOptions pPublicObj,ref Autodesk.Revit.Proxy.UI.UISaveAsOptionsProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.UI.UISaveAsOptionsProxy)pPublicObj.getProxy();
}}
/// <summary>
/// Binds to a list overload of mrh because of the extra ilist tag argument.
/// </summary>
internal static void mtd(System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.FaceBasedPlacementTypeProxy> pProxyObj,ref System.Collections.Generic.IList<Autodesk.Revit.UI.FaceBasedPlacementType> pPublicObj){
mrh(pProxyObj,ref pPublicObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// The two fabrication converters, mte and mtf, both use direct casts after the null check.
/// </summary>
internal static void mte(Autodesk.Revit.DB.FabricationServiceButton pPublicObj,ref Autodesk.Revit.Proxy.DB.FabricationServiceButtonProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.DB.FabricationServiceButtonProxy)pPublicObj.getProxy();
}}
internal static void mtf(Autodesk.Revit.DB.FabricationItemFile pPublicObj,ref Autodesk.Revit.Proxy.DB.FabricationItemFileProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.DB.FabricationItemFileProxy)pPublicObj.getProxy();
}}
/// <summary>
/// This is the list counterpart of mrb and reaches lcv through the ilist tag instead of the
/// icollection tag.
/// </summary>
internal static void mtg(System.Collections.Generic.IList<Autodesk.Revit.DB.ElementId> pPublicObj,ref System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.ElementIdProxy> pProxyObj){
lcv(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_ilist));
}
/// <summary>
/// The report type enum keeps its numeric value across the cast.
/// </summary>
internal static void mth(Autodesk.Revit.FabricationReportType pPublicObj,ref Autodesk.Revit.Proxy.FabricationReportTypeProxy pProxyObj){
pProxyObj=(Autodesk.Revit.Proxy.FabricationReportTypeProxy)pPublicObj;
}
/// <summary>
/// FormatOptions uses the direct-cast pattern, so a wrong proxy type throws InvalidCastException.
/// </summary>
internal static void mti(Autodesk.Revit.DB.FormatOptions pPublicObj,ref Autodesk.Revit.Proxy.DB.FormatOptionsProxy pProxyObj){
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.DB.FormatOptionsProxy)pPublicObj.getProxy();
}}
/// <summary>
/// Both the keys and the values are element ids, and the whole map is converted by muj.
/// </summary>
internal static void mtj(System.Collections.Generic.IDictionary<Autodesk.Revit.DB.ElementId,Autodesk.Revit.DB.ElementId> pPublicObj,ref System.Collections.Generic.IDictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy,Autodesk.Revit.Proxy.DB.ElementIdProxy> pProxyObj){
muj(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_idictionary));
}
/// <summary>
/// Public-to-proxy set of size maps, the inverse direction of mql.
/// </summary>
internal static void mtk(System.Collections.Generic.ISet<Autodesk.Revit.DB.Fabrication.FabricationPartSizeMap> pPublicObj,ref System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy> pProxyObj){
muk(pPublicObj,ref pProxyObj,default(Module1._api_publictype_tag_iset));
}
/// <summary>
/// The connector profile enum is converted by numeric cast.
/// </summary>
internal static void mtl(Autodesk.Revit.DB.ConnectorProfileType pPublicObj,ref Autodesk.Revit.Proxy.DB.ConnectorProfileTypeProxy pProxyObj){
pProxyObj=(Autodesk.Revit.Proxy.DB.ConnectorProfileTypeProxy)pPublicObj;
}
internal static void mtm(double pPublicObj,ref double pProxyObj){
pProxyObj=pPublicObj;
}
/// <summary>
/// Methods from here onward carry a trailing tag parameter that their bodies never read. Its type
/// (enum, implicit or commontype) is what lets same-named overloads coexist and be picked by
/// callers.
/// </summary>
internal static void mtn(Autodesk.Revit.UI.UITheme publicObj,ref Autodesk.Revit.Proxy.UI.UIThemeProxy proxyObj,
Module1._api_publictype_tag_enum __unnamed002)
{
proxyObj=(Autodesk.Revit.Proxy.UI.UIThemeProxy)publicObj;
}
/// <summary>
/// Both variables end up referring to the same string instance, which cannot change because .NET
/// strings are immutable.
/// </summary>
internal static void mpg(string proxyObj,ref string publicObj,
Module1._api_publictype_tag_implicit __unnamed002)
{
publicObj=proxyObj;
}
internal static void mph(Autodesk.Revit.Proxy.UI.UIThemeProxy proxyObj,ref Autodesk.Revit.UI.UITheme publicObj,
Module1._api_publictype_tag_enum __unnamed002)
{
publicObj=(Autodesk.Revit.UI.UITheme)proxyObj;
}
/// <summary>
/// Color conversion from proxy to public is delegated to mum. The commontype tag marks this as the
/// object-level overload.
/// </summary>
internal static void mpi(Autodesk.Revit.Proxy.DB.ColorProxy pProxyObj,ref Autodesk.Revit.DB.Color pPublicObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
mum(pProxyObj,ref pPublicObj);
}
/// <summary>
/// This uses "as", so a getProxy result that is not a ColorProxy produces null.
/// </summary>
internal static void mpj(Autodesk.Revit.DB.Color pPublicObj,ref Autodesk.Revit.Proxy.DB.ColorProxy pProxyObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(pPublicObj.getProxy()as Autodesk.Revit.Proxy.DB.ColorProxy);
}}
/// <summary>
/// The dialog result enum is cast by numeric value.
/// </summary>
internal static void mpk(Autodesk.Revit.Proxy.UI.ItemSelectionDialogResultProxy proxyObj,ref Autodesk.Revit.UI.ItemSelectionDialogResult publicObj,
Module1._api_publictype_tag_enum __unnamed002)
{
publicObj=(Autodesk.Revit.UI.ItemSelectionDialogResult)proxyObj;
}
/// <summary>
/// This is the implicit-tag overload of mpl for a single int; mqg's set call does not reach it.
/// </summary>
internal static void mpl(int proxyObj,ref int publicObj,
Module1._api_publictype_tag_implicit __unnamed002)
{
publicObj=proxyObj;
}
/// <summary>
/// The int copy here runs in the public-to-proxy direction, the mirror of mpl.
/// </summary>
internal static void mpm(int publicObj,ref int proxyObj,
Module1._api_publictype_tag_implicit __unnamed002)
{
proxyObj=publicObj;
}
/// <summary>
/// A null document yields a null proxy; getProxy's result needs no cast.
/// </summary>
internal static void mpn(Autodesk.Revit.DB.Document pPublicObj,ref Autodesk.Revit.Proxy.DB.DocumentProxy pProxyObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=pPublicObj.getProxy();
}}
/// <summary>
/// Dockable pane ids are built on the public side by mup.
/// </summary>
internal static void mpo(Autodesk.Revit.Proxy.UI.DockablePaneIdProxy pProxyObj,ref Autodesk.Revit.UI.DockablePaneId pPublicObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
mup(pProxyObj,ref pPublicObj);
}
/// <summary>
/// mpp and mto are the two directions of DockPosition; both are numeric casts tagged as enums.
/// </summary>
internal static void mpp(Autodesk.Revit.Proxy.UI.DockPositionProxy proxyObj,ref Autodesk.Revit.UI.DockPosition publicObj,
Module1._api_publictype_tag_enum __unnamed002)
{
publicObj=(Autodesk.Revit.UI.DockPosition)proxyObj;
}
internal static void mto(Autodesk.Revit.UI.DockPosition publicObj,ref Autodesk.Revit.Proxy.UI.DockPositionProxy proxyObj,
Module1._api_publictype_tag_enum __unnamed002)
{
proxyObj=(Autodesk.Revit.Proxy.UI.DockPositionProxy)publicObj;
}
/// <summary>
/// Rectangle conversion to public is delegated to muq, while mps below handles the reverse.
/// </summary>
internal static void mpr(Autodesk.Revit.Proxy.DB.RectangleProxy pProxyObj,ref Autodesk.Revit.DB.Rectangle pPublicObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
muq(pProxyObj,ref pPublicObj);
}
/// <summary>
/// The reverse direction, mps, uses the plain null check and uncast getProxy pattern.
/// </summary>
internal static void mps(Autodesk.Revit.DB.Rectangle pPublicObj,ref Autodesk.Revit.Proxy.DB.RectangleProxy pProxyObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=pPublicObj.getProxy();
}}
/// <summary>
/// This uses a direct cast, so a proxy of another type throws instead of yielding null.
/// </summary>
internal static void mpt(Autodesk.Revit.UI.DockablePane pPublicObj,ref Autodesk.Revit.Proxy.UI.DockablePaneProxy pProxyObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
if ((pPublicObj==null)) {
pProxyObj=null;
}
else {
pProxyObj=(Autodesk.Revit.Proxy.UI.DockablePaneProxy)pPublicObj.getProxy();
}}
/// <summary>
/// Double-click options are built on the public side by mut.
/// </summary>
internal static void mpu(Autodesk.Revit.Proxy.UI.DoubleClickOptionsProxy pProxyObj,ref Autodesk.Revit.UI.DoubleClickOptions pPublicObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
mut(pProxyObj,ref pPublicObj);
}
/// <summary>
/// Only the public-to-proxy direction of DoubleClickTarget is present, via a numeric cast.
/// </summary>
internal static void mtp(Autodesk.Revit.UI.DoubleClickTarget publicObj,ref Autodesk.Revit.Proxy.UI.DoubleClickTargetProxy proxyObj,
Module1._api_publictype_tag_enum __unnamed002)
{
proxyObj=(Autodesk.Revit.Proxy.UI.DoubleClickTargetProxy)publicObj;
}
/// <summary>
/// mpw and mtq are the two directions of DoubleClickAction and keep the numeric value unchanged.
/// </summary>
internal static void mpw(Autodesk.Revit.Proxy.UI.DoubleClickActionProxy proxyObj,ref Autodesk.Revit.UI.DoubleClickAction publicObj,
Module1._api_publictype_tag_enum __unnamed002)
{
publicObj=(Autodesk.Revit.UI.DoubleClickAction)proxyObj;
}
internal static void mtq(Autodesk.Revit.UI.DoubleClickAction publicObj,ref Autodesk.Revit.Proxy.UI.DoubleClickActionProxy proxyObj,
Module1._api_publictype_tag_enum __unnamed002)
{
proxyObj=(Autodesk.Revit.Proxy.UI.DoubleClickActionProxy)publicObj;
}
/// <summary>
/// Extensible-storage entities are converted to the public type by muu, and the commontype tag
/// selects this overload.
/// </summary>
internal static void mpy(Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy pProxyObj,ref Autodesk.Revit.DB.ExtensibleStorage.Entity pPublicObj,
Module1._api_publictype_tag_commontype __unnamed002)
{
muu(pProxyObj,ref pPublicObj);
}
}
