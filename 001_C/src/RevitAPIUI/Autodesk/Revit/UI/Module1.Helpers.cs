using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Fabrication;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Fabrication;
using Autodesk.Revit.Proxy.UI;
using Autodesk.Revit.Proxy.UI.Mechanical;
using Autodesk.Revit.Proxy.UI.Plumbing;
using Autodesk.Revit.UI.Mechanical;
using Autodesk.Revit.UI.Plumbing;

namespace Autodesk.Revit.UI;

internal static partial class Module1
{
    /// <summary>
    /// Empty marker types, passed as default(...) only to choose between conversions that share a
    /// name, such as mpg, mpl and mrq. They hold no data and are never read.
    /// </summary>
    internal struct _api_publictype_tag_commontype { }
    internal struct _api_publictype_tag_ilist { }
    internal struct _api_publictype_tag_iset { }
    internal struct _api_publictype_tag_icollection { }
    internal struct _api_publictype_tag_idictionary { }
    internal struct _api_publictype_tag_enum { }
    internal struct _api_publictype_tag_implicit { }
    internal struct _api_publictype_tag_interface { }

    /// <summary>
    /// Returns null in three cases: a null proxy, no registered creator, or a creator result that
    /// is not a TPublic. It never throws for a type mismatch.
    /// </summary>
    static TPublic publicFromProxy<TPublic>(object pProxyObj) where TPublic : class
    {
        TPublic pPublicObj = null;
        if (pProxyObj != null)
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                // `as` turns a creator result of the wrong type into null rather than an
                // InvalidCastException.
                pPublicObj = publicAPICreator(pProxyObj) as TPublic;
            }
        }
        return pPublicObj;
    }

    /// <summary>
    /// A null input gives null, not an empty list. Otherwise count and order match the input, and
    /// entries that fail to convert become null entries.
    /// </summary>
    static IList<TPublic> publicListFromProxy<TPublic>(System.Collections.IEnumerable proxyList) where TPublic : class
    {
        if (proxyList == null)
        {
            return null;
        }
        List<TPublic> publicList = new List<TPublic>();
        foreach (object proxyObj in proxyList)
        {
            publicList.Add(publicFromProxy<TPublic>(proxyObj));
        }
        return publicList;
    }

    /// <summary>
    /// Duplicates collapse under TPublic's equality. For example, four proxies where two convert to
    /// equal objects and two fail (null) give a set of two: one object and one null.
    /// </summary>
    static ISet<TPublic> publicSetFromProxy<TPublic>(System.Collections.IEnumerable proxySet) where TPublic : class
    {
        return proxySet == null ? null : new HashSet<TPublic>(publicListFromProxy<TPublic>(proxySet));
    }

    /// <summary>
    /// A null dictionary gives null. Dictionary.Add throws ArgumentException when two proxy keys
    /// convert to equal public keys, and ArgumentNullException when a key converts to null.
    /// </summary>
    static IDictionary<TPublic, ISet<TPublic>> publicSetDictionaryFromProxy<TProxy, TPublic>(IDictionary<TProxy, ISet<TProxy>> proxyDictionary) where TPublic : class
    {
        if (proxyDictionary == null)
        {
            return null;
        }
        Dictionary<TPublic, ISet<TPublic>> publicDictionary = new Dictionary<TPublic, ISet<TPublic>>(proxyDictionary.Count);
        foreach (KeyValuePair<TProxy, ISet<TProxy>> pair in proxyDictionary)
        {
            // Each value set is converted on its own, so a null value set stays null.
            publicDictionary.Add(publicFromProxy<TPublic>(pair.Key), publicSetFromProxy<TPublic>(pair.Value));
        }
        return publicDictionary;
    }

    /// <summary>
    /// Single-object wrappers: all go through publicFromProxy, so a null or unconvertible proxy
    /// yields null and never throws.
    /// </summary>
    internal static void mvu(Autodesk.Revit.Proxy.UI.TextEditorOptionsProxy pProxyObj, ref Autodesk.Revit.UI.TextEditorOptions pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.TextEditorOptions>(pProxyObj);
    }

    internal static void mvv(Autodesk.Revit.Proxy.ApplicationServices.ApplicationProxy pProxyObj, ref Autodesk.Revit.ApplicationServices.Application pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.ApplicationServices.Application>(pProxyObj);
    }

    internal static void mvw(Autodesk.Revit.Proxy.UI.UIDocumentProxy pProxyObj, ref Autodesk.Revit.UI.UIDocument pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.UIDocument>(pProxyObj);
    }

    internal static void mvz(Autodesk.Revit.Proxy.UI.Events.ViewActivatingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.ViewActivatingEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.ViewActivatingEventArgs>(pProxyObj);
    }

    internal static void mwb(Autodesk.Revit.Proxy.UI.Events.ViewActivatedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.ViewActivatedEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.ViewActivatedEventArgs>(pProxyObj);
    }

    internal static void mwc(Autodesk.Revit.Proxy.UI.Events.DialogBoxShowingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs>(pProxyObj);
    }

    internal static void mwd(Autodesk.Revit.Proxy.UI.Events.FormulaEditingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.FormulaEditingEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.FormulaEditingEventArgs>(pProxyObj);
    }

    internal static void mwe(Autodesk.Revit.Proxy.UI.Events.IdlingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.IdlingEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.IdlingEventArgs>(pProxyObj);
    }

    internal static void mwf(Autodesk.Revit.Proxy.UI.Events.ApplicationClosingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.ApplicationClosingEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.ApplicationClosingEventArgs>(pProxyObj);
    }

    internal static void mwg(Autodesk.Revit.Proxy.UI.Events.DisplayingOptionsDialogEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DisplayingOptionsDialogEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.DisplayingOptionsDialogEventArgs>(pProxyObj);
    }

    internal static void mwh(Autodesk.Revit.Proxy.UI.Events.DockableFrameVisibilityChangedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DockableFrameVisibilityChangedEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.DockableFrameVisibilityChangedEventArgs>(pProxyObj);
    }

    internal static void mwi(Autodesk.Revit.Proxy.UI.Events.DockableFrameFocusChangedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DockableFrameFocusChangedEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.DockableFrameFocusChangedEventArgs>(pProxyObj);
    }

    internal static void mwj(Autodesk.Revit.Proxy.UI.Events.FabricationPartBrowserChangedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.FabricationPartBrowserChangedEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.FabricationPartBrowserChangedEventArgs>(pProxyObj);
    }

    internal static void mwk(Autodesk.Revit.Proxy.UI.Events.TransferringProjectStandardsEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.TransferringProjectStandardsEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.TransferringProjectStandardsEventArgs>(pProxyObj);
    }

    internal static void mwl(Autodesk.Revit.Proxy.UI.Events.TransferredProjectStandardsEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.TransferredProjectStandardsEventArgs pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Events.TransferredProjectStandardsEventArgs>(pProxyObj);
    }

    internal static void mws(Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataItemProxy pProxyObj, ref Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataItem pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataItem>(pProxyObj);
    }

    internal static void mwt(Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy pProxyObj, ref Autodesk.Revit.DB.Fabrication.FabricationPartSizeMap pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.DB.Fabrication.FabricationPartSizeMap>(pProxyObj);
    }

    internal static void mwv(Autodesk.Revit.Proxy.DB.ExternalResourceLoadDataProxy pProxyObj, ref Autodesk.Revit.DB.ExternalResourceLoadData pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.DB.ExternalResourceLoadData>(pProxyObj);
    }

    internal static void mvf(Autodesk.Revit.Proxy.UI.SiteLinkerUIDataProxy pProxyObj, ref Autodesk.Revit.UI.SiteLinkerUIData pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.SiteLinkerUIData>(pProxyObj);
    }

    internal static void mvh(Autodesk.Revit.Proxy.UI.SnappingServiceDataProxy pProxyObj, ref Autodesk.Revit.UI.SnappingServiceData pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.SnappingServiceData>(pProxyObj);
    }

    internal static void mvi(Autodesk.Revit.Proxy.DB.Plumbing.PipeFittingAndAccessoryDataProxy pProxyObj, ref Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryData pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.DB.Plumbing.PipeFittingAndAccessoryData>(pProxyObj);
    }

    internal static void mvl(Autodesk.Revit.Proxy.UI.SelectionUIOptionsProxy pProxyObj, ref Autodesk.Revit.UI.SelectionUIOptions pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.UI.SelectionUIOptions>(pProxyObj);
    }

    internal static void mvn(Autodesk.Revit.Proxy.DB.XYZProxy pProxyObj, ref Autodesk.Revit.DB.XYZ pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.DB.XYZ>(pProxyObj);
    }

    internal static void mvo(Autodesk.Revit.Proxy.DB.PlaneProxy pProxyObj, ref Autodesk.Revit.DB.Plane pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.DB.Plane>(pProxyObj);
    }

    internal static void mvq(Autodesk.Revit.Proxy.DB.OutlineProxy pProxyObj, ref Autodesk.Revit.DB.Outline pPublicObj)
    {
        pPublicObj = publicFromProxy<Autodesk.Revit.DB.Outline>(pProxyObj);
    }

    /// <summary>
    /// List wrappers: all go through publicListFromProxy, with the same null and order rules.
    /// </summary>
    internal static void mtr(IList<DuctFittingAndAccessoryPressureDropUIDataItemProxy> proxyList, ref IList<DuctFittingAndAccessoryPressureDropUIDataItem> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        publicList = publicListFromProxy<DuctFittingAndAccessoryPressureDropUIDataItem>(proxyList);
    }

    internal static void mua(IList<PipeFittingAndAccessoryPressureDropUIDataItemProxy> proxyList, ref IList<PipeFittingAndAccessoryPressureDropUIDataItem> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        publicList = publicListFromProxy<PipeFittingAndAccessoryPressureDropUIDataItem>(proxyList);
    }

    internal static void mud(IList<RevitFileInfoProxy> proxyList, ref IList<RevitFileInfo> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        publicList = publicListFromProxy<RevitFileInfo>(proxyList);
    }

    internal static void mrq(IList<XYZProxy> proxyList, ref IList<XYZ> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        publicList = publicListFromProxy<XYZ>(proxyList);
    }

    internal static void mtz(IList<ExternalResourceLoadDataProxy> proxyList, ref IList<ExternalResourceLoadData> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        publicList = publicListFromProxy<ExternalResourceLoadData>(proxyList);
    }

    /// <summary>
    /// Public-to-proxy list. Null items are kept as null entries so positions line up with the
    /// input.
    /// </summary>
    internal static void mtx(IList<ExternalResourceLoadData> publicList, ref IList<ExternalResourceLoadDataProxy> proxyList, _api_publictype_tag_ilist __unnamed002)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<ExternalResourceLoadDataProxy>(publicList.Count);
            foreach (ExternalResourceLoadData publicObj in publicList)
            {
                proxyList.Add(publicObj == null ? null : publicObj.getProxy());
            }
        }
    }

    /// <summary>
    /// Returns a List behind the ICollection type. Duplicates and null items are kept, in
    /// enumeration order.
    /// </summary>
    internal static void lcv(ICollection<ElementId> publicCollection, ref ICollection<ElementIdProxy> proxyCollection, _api_publictype_tag_icollection __unnamed002)
    {
        if (publicCollection == null)
        {
            proxyCollection = null;
        }
        else
        {
            proxyCollection = new List<ElementIdProxy>(publicCollection.Count);
            foreach (ElementId publicObj in publicCollection)
            {
                proxyCollection.Add(publicObj == null ? null : publicObj.getProxy());
            }
        }
    }

    /// <summary>
    /// A new list, so later changes to either list do not reach the other. Strings themselves are
    /// shared, as they are immutable.
    /// </summary>
    internal static void mpg(IList<string> proxyList, ref IList<string> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<string>(proxyList);
        }
    }

    /// <summary>
    /// The copy uses the default int comparer. Any comparer on the source set is not carried over.
    /// </summary>
    internal static void mpl(ISet<int> proxySet, ref ISet<int> publicSet, _api_publictype_tag_iset __unnamed002)
    {
        if (proxySet == null)
        {
            publicSet = null;
        }
        else
        {
            publicSet = new HashSet<int>(proxySet);
        }
    }

    internal static void jcr(ISet<ElementIdProxy> proxySet, ref ISet<ElementId> publicSet, _api_publictype_tag_iset __unnamed002)
    {
        publicSet = publicSetFromProxy<ElementId>(proxySet);
    }

    internal static void mtw(ISet<FabricationPartSizeMapProxy> proxySet, ref ISet<FabricationPartSizeMap> publicSet, _api_publictype_tag_iset __unnamed002)
    {
        publicSet = publicSetFromProxy<FabricationPartSizeMap>(proxySet);
    }

    /// <summary>
    /// Each enum value is cast, and the numeric value is kept. Distinct proxy values stay distinct,
    /// so the result has the same count.
    /// </summary>
    internal static void mtv(ISet<ConnectorProfileTypeProxy> proxySet, ref ISet<ConnectorProfileType> publicSet, _api_publictype_tag_iset __unnamed002)
    {
        if (proxySet == null)
        {
            publicSet = null;
        }
        else
        {
            publicSet = new HashSet<ConnectorProfileType>();
            foreach (ConnectorProfileTypeProxy proxyObj in proxySet)
            {
                publicSet.Add((ConnectorProfileType)proxyObj);
            }
        }
    }

    /// <summary>
    /// Same Add rules as publicSetDictionaryFromProxy: a key converting to null or colliding with
    /// another throws. The int values are copied as is.
    /// </summary>
    internal static void mts(IDictionary<ElementIdProxy, int> proxyDictionary, ref IDictionary<ElementId, int> publicDictionary, _api_publictype_tag_idictionary __unnamed002)
    {
        if (proxyDictionary == null)
        {
            publicDictionary = null;
        }
        else
        {
            publicDictionary = new Dictionary<ElementId, int>(proxyDictionary.Count);
            foreach (KeyValuePair<ElementIdProxy, int> pair in proxyDictionary)
            {
                publicDictionary.Add(publicFromProxy<ElementId>(pair.Key), pair.Value);
            }
        }
    }

    internal static void mtt(IDictionary<ElementIdProxy, ISet<ElementIdProxy>> proxyDictionary, ref IDictionary<ElementId, ISet<ElementId>> publicDictionary, _api_publictype_tag_idictionary __unnamed002)
    {
        publicDictionary = publicSetDictionaryFromProxy<ElementIdProxy, ElementId>(proxyDictionary);
    }

    internal static void mtu(IDictionary<FabricationPartSizeMapProxy, ISet<FabricationPartSizeMapProxy>> proxyDictionary, ref IDictionary<FabricationPartSizeMap, ISet<FabricationPartSizeMap>> publicDictionary, _api_publictype_tag_idictionary __unnamed002)
    {
        publicDictionary = publicSetDictionaryFromProxy<FabricationPartSizeMapProxy, FabricationPartSizeMap>(proxyDictionary);
    }

    /// <summary>
    /// String keys pass through unconverted, so no key collisions can arise. Null values stay null
    /// instead of calling getProxy.
    /// </summary>
    internal static void mue(IDictionary<string, LinkLoadResult> publicDictionary, ref IDictionary<string, LinkLoadResultProxy> proxyDictionary, _api_publictype_tag_idictionary __unnamed002)
    {
        if (publicDictionary == null)
        {
            proxyDictionary = null;
        }
        else
        {
            proxyDictionary = new Dictionary<string, LinkLoadResultProxy>(publicDictionary.Count);
            foreach (KeyValuePair<string, LinkLoadResult> pair in publicDictionary)
            {
                LinkLoadResult publicValue = pair.Value;
                proxyDictionary.Add(pair.Key, publicValue == null ? null : publicValue.getProxy());
            }
        }
    }
}
