/*
 * Converts values between the public Revit API types and their proxy counterparts, in both
 * directions, with one static method per type pair on the partial class Module1. Public-to-proxy
 * methods call getProxy on the public object. Proxy-to-public methods either look up a creator
 * delegate in PublicAPIRuntimeMap and invoke it, or hand the work to another Module1 method such
 * as mvu or mwb. Collection methods build a new list, dictionary or set and convert it element by
 * element, while enum-tagged methods use a single cast. Every method returns its result through a
 * ref parameter, and every method except the enum, double and forwarding ones turns a null input
 * into a null result itself.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.UI;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.ApplicationServices;
using Autodesk.Revit.Proxy.UI.Events;
using Autodesk.Revit.Proxy.UI.Mechanical;
using Autodesk.Revit.Proxy.UI.Plumbing;
using Autodesk.Revit.Proxy.DB.ExtensibleStorage;
using Autodesk.Revit.Proxy.DB.Mechanical;
using Autodesk.Revit.Proxy.DB.Fabrication;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Mechanical;
using Autodesk.Revit.UI.Plumbing;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Fabrication;
namespace Autodesk.Revit.UI;

internal partial class Module1
{
    /// <summary>
    /// Converts a list of public XYZ points into a new list of proxies with the same length and
    /// order, so [p, null, q] becomes [proxy of p, null, proxy of q]. A null list gives null, while
    /// an empty list gives a new empty list. The trailing tag argument is not read in the body. Its
    /// type is part of the signature that separates this overload from the single-point msa below.
    /// </summary>
    internal static void msa(IList<XYZ> publicList, ref IList<XYZProxy> proxyList, _api_publictype_tag_ilist __unnamed002)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            // The capacity is set to the source count because the loop adds exactly one entry per
            // source element, so the list never has to grow.
            proxyList = new List<XYZProxy>(publicList.Count);
            foreach (XYZ publicObj in publicList)
            {
                // The null test keeps a null element as a null entry in its original position
                // instead of calling getProxy on it.
                XYZProxy proxyObj = publicObj == null ? null : publicObj.getProxy();
                proxyList.Add(proxyObj);
            }
        }
    }

    /// <summary>
    /// Single-point form of msa. A null point gives a null proxy, and any other point gives the
    /// result of its getProxy.
    /// </summary>
    internal static void msa(Autodesk.Revit.DB.XYZ pPublicObj, ref Autodesk.Revit.Proxy.DB.XYZProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// The as cast gives null instead of throwing when getProxy returns something other than a
    /// TableViewProxy. A null result can therefore come either from a null input or from a proxy of
    /// another type.
    /// </summary>
    internal static void msb(Autodesk.Revit.DB.TableView pPublicObj, ref Autodesk.Revit.Proxy.DB.TableViewProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy() as TableViewProxy;
    }

    /// <summary>
    /// The whole conversion is one explicit cast. There is no lookup table and no range check in
    /// this method.
    /// </summary>
    internal static void muf(SectionType publicObj, ref SectionTypeProxy proxyObj, _api_publictype_tag_enum __unnamed002)
    {
        proxyObj = (SectionTypeProxy)publicObj;
    }

    /// <summary>
    /// Does no work itself and passes both arguments to mvu. The null handling and the value
    /// written to pPublicObj are whatever mvu does.
    /// </summary>
    internal static void msd(Autodesk.Revit.Proxy.UI.TextEditorOptionsProxy pProxyObj, ref Autodesk.Revit.UI.TextEditorOptions pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mvu(pProxyObj, ref pPublicObj);
    }

    /// <summary>
    /// Copies a Guid-to-string dictionary into a new Dictionary that uses the default Guid
    /// comparer, whatever the concrete type or comparer of the source. Keys and values are carried
    /// over unchanged, and the strings are shared references, not copies. A null source gives null,
    /// and an empty source gives an empty dictionary.
    /// </summary>
    internal static void mug(IDictionary<Guid, string> proxyDictionary, ref IDictionary<Guid, string> publicDictionary, _api_publictype_tag_idictionary __unnamed002)
    {
        if (proxyDictionary == null)
        {
            publicDictionary = null;
        }
        else
        {
            publicDictionary = new Dictionary<Guid, string>(proxyDictionary.Count);
            foreach (KeyValuePair<Guid, string> pair in proxyDictionary)
            {
                Guid key = pair.Key;
                string value = pair.Value;
                // Values may be null, since Dictionary accepts null values. They are stored
                // exactly as read.
                publicDictionary.Add(key, value);
            }
        }
    }

    /// <summary>
    /// Mirror of mug in the public-to-proxy direction, with the same copy loop and the parameters
    /// swapped. Both sides are plain IDictionary&lt;Guid, string&gt;, so no element is converted.
    /// </summary>
    internal static void muh(IDictionary<Guid, string> publicDictionary, ref IDictionary<Guid, string> proxyDictionary, _api_publictype_tag_idictionary __unnamed002)
    {
        if (publicDictionary == null)
        {
            proxyDictionary = null;
        }
        else
        {
            proxyDictionary = new Dictionary<Guid, string>(publicDictionary.Count);
            foreach (KeyValuePair<Guid, string> pair in publicDictionary)
            {
                Guid key = pair.Key;
                string value = pair.Value;
                proxyDictionary.Add(key, value);
            }
        }
    }

    /// <summary>
    /// Pure forward to mvv; null handling and the result come from there.
    /// </summary>
    internal static void msh(Autodesk.Revit.Proxy.ApplicationServices.ApplicationProxy pProxyObj, ref Autodesk.Revit.ApplicationServices.Application pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mvv(pProxyObj, ref pPublicObj);
    }

    /// <summary>
    /// Pure forward to mvw, in the same way as msh.
    /// </summary>
    internal static void msi(Autodesk.Revit.Proxy.UI.UIDocumentProxy pProxyObj, ref Autodesk.Revit.UI.UIDocument pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mvw(pProxyObj, ref pPublicObj);
    }

    /// <summary>
    /// Public-to-proxy conversion of a model path. Null gives null; otherwise the result is
    /// whatever getProxy returns.
    /// </summary>
    internal static void msj(Autodesk.Revit.DB.ModelPath pPublicObj, ref Autodesk.Revit.Proxy.DB.ModelPathProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    internal static void msk(Autodesk.Revit.DB.OpenOptions pPublicObj, ref Autodesk.Revit.Proxy.DB.OpenOptionsProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Interface-tagged conversion of a callback. The work is handed entirely to moo, with the
    /// public object first and the proxy passed by reference.
    /// </summary>
    internal static void msl(Autodesk.Revit.DB.IOpenFromCloudCallback pPublicObj, ref Autodesk.Revit.Proxy.DB.IOpenFromCloudCallbackBase pProxyObj, _api_publictype_tag_interface __unnamed002)
    {
        moo(pPublicObj, ref pProxyObj);
    }

    /// <summary>
    /// Event-args conversion forwarded to mvz. The event-args methods from msm through msy each
    /// pass to their own helper, and mso through msy map in order onto mwb through mwl.
    /// </summary>
    internal static void msm(Autodesk.Revit.Proxy.UI.Events.ViewActivatingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.ViewActivatingEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mvz(pProxyObj, ref pPublicObj);
    }

    /// <summary>
    /// Untyped proxy-to-public conversion. A creator delegate is looked up for pProxyObj in
    /// PublicAPIRuntimeMap, and its result is stored without any cast, so the caller gets whatever
    /// object that creator builds.
    /// </summary>
    internal static void msn(object pProxyObj, ref object pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            // If no creator is found, pPublicObj is never assigned. Because it is a ref parameter,
            // the caller's previous value survives instead of becoming null.
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj);
            }
        }
    }

    /// <summary>
    /// One-line forward to mwb, like the other event-args methods.
    /// </summary>
    internal static void mso(Autodesk.Revit.Proxy.UI.Events.ViewActivatedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.ViewActivatedEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwb(pProxyObj, ref pPublicObj);
    }

    internal static void msp(Autodesk.Revit.Proxy.UI.Events.DialogBoxShowingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwc(pProxyObj, ref pPublicObj);
    }

    internal static void msq(Autodesk.Revit.Proxy.UI.Events.FormulaEditingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.FormulaEditingEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwd(pProxyObj, ref pPublicObj);
    }

    internal static void msr(Autodesk.Revit.Proxy.UI.Events.IdlingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.IdlingEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwe(pProxyObj, ref pPublicObj);
    }

    internal static void mss(Autodesk.Revit.Proxy.UI.Events.ApplicationClosingEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.ApplicationClosingEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwf(pProxyObj, ref pPublicObj);
    }

    internal static void mst(Autodesk.Revit.Proxy.UI.Events.DisplayingOptionsDialogEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DisplayingOptionsDialogEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwg(pProxyObj, ref pPublicObj);
    }

    internal static void msu(Autodesk.Revit.Proxy.UI.Events.DockableFrameVisibilityChangedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DockableFrameVisibilityChangedEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwh(pProxyObj, ref pPublicObj);
    }

    internal static void msv(Autodesk.Revit.Proxy.UI.Events.DockableFrameFocusChangedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.DockableFrameFocusChangedEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwi(pProxyObj, ref pPublicObj);
    }

    internal static void msw(Autodesk.Revit.Proxy.UI.Events.FabricationPartBrowserChangedEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.FabricationPartBrowserChangedEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwj(pProxyObj, ref pPublicObj);
    }

    internal static void msx(Autodesk.Revit.Proxy.UI.Events.TransferringProjectStandardsEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.TransferringProjectStandardsEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwk(pProxyObj, ref pPublicObj);
    }

    internal static void msy(Autodesk.Revit.Proxy.UI.Events.TransferredProjectStandardsEventArgsProxy pProxyObj, ref Autodesk.Revit.UI.Events.TransferredProjectStandardsEventArgs pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwl(pProxyObj, ref pPublicObj);
    }

    /// <summary>
    /// Uses the same as-cast pattern as msb. A proxy that is not a FamilySymbolProxy yields null.
    /// </summary>
    internal static void msz(Autodesk.Revit.DB.FamilySymbol pPublicObj, ref Autodesk.Revit.Proxy.DB.FamilySymbolProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy() as FamilySymbolProxy;
    }

    /// <summary>
    /// Converts each SketchGalleryOptionsProxy to SketchGalleryOptions with an explicit cast
    /// instead of a creator lookup, keeping count and order. A null list gives null.
    /// </summary>
    internal static void mrf(IList<SketchGalleryOptionsProxy> proxyList, ref IList<SketchGalleryOptions> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<SketchGalleryOptions>(proxyList.Count);
            foreach (SketchGalleryOptionsProxy proxyObj in proxyList)
            {
                // There is no per-element null test here, unlike the XYZ and ElementId lists,
                // because the cast is the entire element conversion.
                SketchGalleryOptions publicObj = (SketchGalleryOptions)proxyObj;
                publicList.Add(publicObj);
            }
        }
    }

    /// <summary>
    /// An ElementType whose getProxy result is not an ElementTypeProxy becomes null through the as
    /// cast.
    /// </summary>
    internal static void mtb(Autodesk.Revit.DB.ElementType pPublicObj, ref Autodesk.Revit.Proxy.DB.ElementTypeProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy() as ElementTypeProxy;
    }

    internal static void mtc(Autodesk.Revit.UI.UISaveAsOptions pPublicObj, ref Autodesk.Revit.Proxy.UI.UISaveAsOptionsProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Same shape as mrf, for face-based placement types: a new list of the same length and order,
    /// built from one cast per element.
    /// </summary>
    internal static void mrh(IList<FaceBasedPlacementTypeProxy> proxyList, ref IList<FaceBasedPlacementType> publicList, _api_publictype_tag_ilist __unnamed002)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<FaceBasedPlacementType>(proxyList.Count);
            foreach (FaceBasedPlacementTypeProxy proxyObj in proxyList)
            {
                FaceBasedPlacementType publicObj = (FaceBasedPlacementType)proxyObj;
                publicList.Add(publicObj);
            }
        }
    }

    internal static void mte(Autodesk.Revit.DB.FabricationServiceButton pPublicObj, ref Autodesk.Revit.Proxy.DB.FabricationServiceButtonProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    internal static void mtf(Autodesk.Revit.DB.FabricationItemFile pPublicObj, ref Autodesk.Revit.Proxy.DB.FabricationItemFileProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Same per-element routine as the list form of msa, applied to ElementId. Null entries are
    /// kept in place and a null list gives null.
    /// </summary>
    internal static void lcv(IList<ElementId> publicList, ref IList<ElementIdProxy> proxyList, _api_publictype_tag_ilist __unnamed002)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<ElementIdProxy>(publicList.Count);
            foreach (ElementId publicObj in publicList)
            {
                ElementIdProxy proxyObj = publicObj == null ? null : publicObj.getProxy();
                proxyList.Add(proxyObj);
            }
        }
    }

    /// <summary>
    /// Single-cast enum conversion, like muf.
    /// </summary>
    internal static void mui(FabricationReportType publicObj, ref FabricationReportTypeProxy proxyObj, _api_publictype_tag_enum __unnamed002)
    {
        proxyObj = (FabricationReportTypeProxy)publicObj;
    }

    internal static void mti(Autodesk.Revit.DB.FormatOptions pPublicObj, ref Autodesk.Revit.Proxy.DB.FormatOptionsProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Builds a new dictionary whose keys and values are each converted with getProxy, with a
    /// separate null test for each. Conversion happens before insertion, so duplicate detection
    /// uses the equality of ElementIdProxy, not that of ElementId.
    /// </summary>
    internal static void muj(IDictionary<ElementId, ElementId> publicDictionary, ref IDictionary<ElementIdProxy, ElementIdProxy> proxyDictionary, _api_publictype_tag_idictionary __unnamed002)
    {
        if (publicDictionary == null)
        {
            proxyDictionary = null;
        }
        else
        {
            // proxyDictionary is assigned before the loop runs. If Add throws below, the caller's
            // variable already refers to this partly filled dictionary.
            proxyDictionary = new Dictionary<ElementIdProxy, ElementIdProxy>(publicDictionary.Count);
            foreach (KeyValuePair<ElementId, ElementId> pair in publicDictionary)
            {
                ElementId publicKey = pair.Key;
                ElementIdProxy proxyKey = publicKey == null ? null : publicKey.getProxy();
                ElementId publicValue = pair.Value;
                ElementIdProxy proxyValue = publicValue == null ? null : publicValue.getProxy();
                // Add throws ArgumentNullException when a key has been converted to null, and
                // ArgumentException when two source keys have produced equal proxy keys. Either
                // exception ends the loop at that pair.
                proxyDictionary.Add(proxyKey, proxyValue);
            }
        }
    }

    /// <summary>
    /// Uses a HashSet with the default comparer and no preset capacity. Proxies that compare equal,
    /// or several null entries, collapse into one member, so the result can be smaller than the
    /// source, and its order is not tied to the source.
    /// </summary>
    internal static void muk(ISet<FabricationPartSizeMap> publicSet, ref ISet<Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy> proxySet, _api_publictype_tag_iset __unnamed002)
    {
        if (publicSet == null)
        {
            proxySet = null;
        }
        else
        {
            proxySet = new HashSet<Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy>();
            foreach (FabricationPartSizeMap publicObj in publicSet)
            {
                Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy proxyObj = publicObj == null ? null : publicObj.getProxy();
                // HashSet.Add returns false for a member already present instead of throwing, so
                // repeated proxies are dropped without an error.
                proxySet.Add(proxyObj);
            }
        }
    }

    /// <summary>
    /// Same single-cast pattern as muf and mui, for connector profile types.
    /// </summary>
    internal static void mul(ConnectorProfileType publicObj, ref ConnectorProfileTypeProxy proxyObj, _api_publictype_tag_enum __unnamed002)
    {
        proxyObj = (ConnectorProfileTypeProxy)publicObj;
    }

    /// <summary>
    /// A double needs no conversion, so the value is copied as it is; for example, 2.5 stays 2.5.
    /// </summary>
    internal static void mtm(double publicObj, ref double proxyObj, _api_publictype_tag_implicit __unnamed002)
    {
        proxyObj = publicObj;
    }

    /// <summary>
    /// Takes no tag argument, unlike msn. Otherwise it uses the same creator lookup, followed by an
    /// as cast, so a created object that is not a Color becomes null.
    /// </summary>
    internal static void mum(ColorProxy pProxyObj, ref Autodesk.Revit.DB.Color pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            // When no creator is registered, pPublicObj keeps the caller's value, as in msn.
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.DB.Color;
            }
        }
    }

    /// <summary>
    /// Public-to-proxy counterpart of mum. A non-Color proxy from getProxy gives null.
    /// </summary>
    internal static void mun(Autodesk.Revit.DB.Color pPublicObj, ref Autodesk.Revit.Proxy.DB.ColorProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy() as ColorProxy;
    }

    internal static void muo(Autodesk.Revit.DB.Document pPublicObj, ref Autodesk.Revit.Proxy.DB.DocumentProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Same creator lookup and as cast as mum, for DockablePaneId.
    /// </summary>
    internal static void mup(DockablePaneIdProxy pProxyObj, ref Autodesk.Revit.UI.DockablePaneId pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.UI.DockablePaneId;
            }
        }
    }

    /// <summary>
    /// Same lookup pattern as mum, for Rectangle; mur below goes the other way.
    /// </summary>
    internal static void muq(RectangleProxy pProxyObj, ref Autodesk.Revit.DB.Rectangle pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.DB.Rectangle;
            }
        }
    }

    internal static void mur(Autodesk.Revit.DB.Rectangle pPublicObj, ref Autodesk.Revit.Proxy.DB.RectangleProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    internal static void mus(DockablePane pPublicObj, ref DockablePaneProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Same lookup pattern as mum. A missing creator leaves the caller's DoubleClickOptions value
    /// untouched.
    /// </summary>
    internal static void mut(DoubleClickOptionsProxy pProxyObj, ref Autodesk.Revit.UI.DoubleClickOptions pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.UI.DoubleClickOptions;
            }
        }
    }

    /// <summary>
    /// Proxy-to-public form of the storage entity; muv is its counterpart in the other direction.
    /// </summary>
    internal static void muu(EntityProxy pProxyObj, ref Autodesk.Revit.DB.ExtensibleStorage.Entity pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.DB.ExtensibleStorage.Entity;
            }
        }
    }

    internal static void muv(Autodesk.Revit.DB.ExtensibleStorage.Entity pPublicObj, ref Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    internal static void muw(DuctFittingAndAccessoryDataProxy pProxyObj, ref Autodesk.Revit.DB.Mechanical.DuctFittingAndAccessoryData pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.DB.Mechanical.DuctFittingAndAccessoryData;
            }
        }
    }

    /// <summary>
    /// Same lookup pattern as mum, for Units.
    /// </summary>
    internal static void mux(UnitsProxy pProxyObj, ref Autodesk.Revit.DB.Units pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.DB.Units;
            }
        }
    }

    /// <summary>
    /// Tagged forward to mws. It gives no null handling of its own.
    /// </summary>
    internal static void mtr(Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataItemProxy pProxyObj, ref Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataItem pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mws(pProxyObj, ref pPublicObj);
    }

    /// <summary>
    /// Proxy-to-public form of a single size map, forwarded to mwt. muk does the set conversion in
    /// the public-to-proxy direction.
    /// </summary>
    internal static void mtw(Autodesk.Revit.Proxy.DB.Fabrication.FabricationPartSizeMapProxy pProxyObj, ref Autodesk.Revit.DB.Fabrication.FabricationPartSizeMap pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwt(pProxyObj, ref pPublicObj);
    }

    /// <summary>
    /// Inverse of mul, done with one cast back to the public type.
    /// </summary>
    internal static void mtv(ConnectorProfileTypeProxy proxyObj, ref ConnectorProfileType publicObj, _api_publictype_tag_enum __unnamed002)
    {
        publicObj = (ConnectorProfileType)proxyObj;
    }

    /// <summary>
    /// Any non-null View whose proxy is not a ViewProxy yields null through the as cast.
    /// </summary>
    internal static void muy(Autodesk.Revit.DB.View pPublicObj, ref Autodesk.Revit.Proxy.DB.ViewProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy() as ViewProxy;
    }

    /// <summary>
    /// Proxy-to-public counterpart of msj. It uses the creator lookup, and an unregistered proxy
    /// leaves pPublicObj unchanged.
    /// </summary>
    internal static void muz(ModelPathProxy pProxyObj, ref Autodesk.Revit.DB.ModelPath pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.DB.ModelPath;
            }
        }
    }

    internal static void mva(Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIData pPublicObj, ref Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Inverse of mva. The creator result is kept only if it is a
    /// DuctFittingAndAccessoryPressureDropUIData; any other object gives null.
    /// </summary>
    internal static void mvb(Autodesk.Revit.Proxy.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIDataProxy pProxyObj, ref Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIData pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.UI.Mechanical.DuctFittingAndAccessoryPressureDropUIData;
            }
        }
    }

    internal static void mtx(Autodesk.Revit.DB.ExternalResourceLoadData pPublicObj, ref Autodesk.Revit.Proxy.DB.ExternalResourceLoadDataProxy pProxyObj, _api_publictype_tag_commontype __unnamed002)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Proxy-to-public counterpart of mtx, forwarded entirely to mwv.
    /// </summary>
    internal static void mtz(Autodesk.Revit.Proxy.DB.ExternalResourceLoadDataProxy pProxyObj, ref Autodesk.Revit.DB.ExternalResourceLoadData pPublicObj, _api_publictype_tag_commontype __unnamed002)
    {
        mwv(pProxyObj, ref pPublicObj);
    }

    internal static void mvc(Autodesk.Revit.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIData pPublicObj, ref Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }

    /// <summary>
    /// Inverse of mvc for the plumbing data. It follows the same creator lookup and as-cast rules
    /// as mvb.
    /// </summary>
    internal static void mvd(Autodesk.Revit.Proxy.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIDataProxy pProxyObj, ref Autodesk.Revit.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIData pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if (publicAPICreator != null)
            {
                pPublicObj = publicAPICreator(pProxyObj) as Autodesk.Revit.UI.Plumbing.PipeFittingAndAccessoryPressureDropUIData;
            }
        }
    }

    /// <summary>
    /// Untagged public-to-proxy conversion. Null gives null; otherwise the result is whatever
    /// getProxy returns.
    /// </summary>
    internal static void mve(Autodesk.Revit.UI.SiteLinkerUIData pPublicObj, ref Autodesk.Revit.Proxy.UI.SiteLinkerUIDataProxy pProxyObj)
    {
        pProxyObj = pPublicObj == null ? null : pPublicObj.getProxy();
    }
}
