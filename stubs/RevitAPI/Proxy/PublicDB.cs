// Stand-in for Revit (not Revit's code): the DB-side public types that only Module1 converts, with what Module1 needs of them.
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit
{
    public enum FabricationReportType { }
}

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// These enums have no members in this stub, unlike Revit, where ConnectorDomainType, for one,
    /// names domains such as DomainHvac and DomainPiping.
    /// </summary>
    public enum ConnectorDomainType { }
    public enum ExternalResourceUIBrowseResultType { }
    public enum SectionType { }

    public interface IOpenFromCloudCallback { }

    public partial class IOpenFromCloudCallbackProxy : IOpenFromCloudCallback
    {
        readonly IOpenFromCloudCallbackBase m_proxy;
        internal IOpenFromCloudCallbackProxy(IOpenFromCloudCallbackBase proxy) { m_proxy = proxy; }
        internal IOpenFromCloudCallbackBase getProxyAsIOpenFromCloudCallbackBase() => m_proxy;
    }

    public partial class Color
    {
        /// <summary>
        /// Color has no Red, Green or Blue and no public constructor here, unlike Revit, where new
        /// Color(r, g, b) builds one.
        /// </summary>
        ColorProxy m_proxy;
        internal Color(ColorProxy proxy) { m_proxy = proxy; }
        internal ColorProxy getProxy() => m_proxy ??= new ColorProxy();
    }

    public partial class ExternalResourceLoadData
    {
        ExternalResourceLoadDataProxy m_proxy;
        internal ExternalResourceLoadData(ExternalResourceLoadDataProxy proxy) { m_proxy = proxy; }
        internal ExternalResourceLoadDataProxy getProxy() => m_proxy ??= new ExternalResourceLoadDataProxy();
    }

    public partial class FabricationItemFile
    {
        FabricationItemFileProxy m_proxy;
        internal FabricationItemFile(FabricationItemFileProxy proxy) { m_proxy = proxy; }
        internal FabricationItemFileProxy getProxy() => m_proxy ??= new FabricationItemFileProxy();
    }

    public partial class FabricationServiceButton
    {
        FabricationServiceButtonProxy m_proxy;
        internal FabricationServiceButton(FabricationServiceButtonProxy proxy) { m_proxy = proxy; }
        internal FabricationServiceButtonProxy getProxy() => m_proxy ??= new FabricationServiceButtonProxy();
    }

    public partial class FormatOptions
    {
        FormatOptionsProxy m_proxy;
        internal FormatOptions(FormatOptionsProxy proxy) { m_proxy = proxy; }
        internal FormatOptionsProxy getProxy() => m_proxy ??= new FormatOptionsProxy();
    }

    public partial class LinkLoadResult
    {
        LinkLoadResultProxy m_proxy;
        internal LinkLoadResult(LinkLoadResultProxy proxy) { m_proxy = proxy; }
        internal LinkLoadResultProxy getProxy() => m_proxy ??= new LinkLoadResultProxy();
    }

    public partial class ModelPath
    {
        ModelPathProxy m_proxy;
        internal ModelPath(ModelPathProxy proxy) { m_proxy = proxy; }
        internal ModelPathProxy getProxy() => m_proxy ??= new ModelPathProxy();
    }

    public partial class OpenOptions
    {
        /// <summary>
        /// OpenOptions has no public constructor or settings in this stub, whereas Revit code
        /// creates one with new OpenOptions() before opening a document.
        /// </summary>
        OpenOptionsProxy m_proxy;
        internal OpenOptions(OpenOptionsProxy proxy) { m_proxy = proxy; }
        internal OpenOptionsProxy getProxy() => m_proxy ??= new OpenOptionsProxy();
    }

    public partial class Plane
    {
        PlaneProxy m_proxy;
        internal Plane(PlaneProxy proxy) { m_proxy = proxy; }
        internal PlaneProxy getProxy() => m_proxy ??= new PlaneProxy();
    }

    public partial class Rectangle
    {
        RectangleProxy m_proxy;
        internal Rectangle(RectangleProxy proxy) { m_proxy = proxy; }
        internal RectangleProxy getProxy() => m_proxy ??= new RectangleProxy();
    }

    public partial class Units
    {
        UnitsProxy m_proxy;
        internal Units(UnitsProxy proxy) { m_proxy = proxy; }
        internal UnitsProxy getProxy() => m_proxy ??= new UnitsProxy();
    }

    public partial class PointCloudInstance : Element
    {
        internal PointCloudInstance(PointCloudInstanceProxy proxy) : base(proxy) { }
    }

    public partial class PointCloudType : ElementType
    {
        internal PointCloudType(PointCloudTypeProxy proxy) : base(proxy) { }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    using Autodesk.Revit.Proxy.DB.ExtensibleStorage;

    public partial class Entity
    {
        EntityProxy m_proxy;
        internal Entity(EntityProxy proxy) { m_proxy = proxy; }
        internal EntityProxy getProxy() => m_proxy ??= new EntityProxy();
    }
}

namespace Autodesk.Revit.DB.Fabrication
{
    using Autodesk.Revit.Proxy.DB.Fabrication;

    public partial class FabricationPartSizeMap
    {
        FabricationPartSizeMapProxy m_proxy;
        internal FabricationPartSizeMap(FabricationPartSizeMapProxy proxy) { m_proxy = proxy; }
        internal FabricationPartSizeMapProxy getProxy() => m_proxy ??= new FabricationPartSizeMapProxy();
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    using Autodesk.Revit.Proxy.DB.Mechanical;

    public partial class DuctFittingAndAccessoryData
    {
        DuctFittingAndAccessoryDataProxy m_proxy;
        internal DuctFittingAndAccessoryData(DuctFittingAndAccessoryDataProxy proxy) { m_proxy = proxy; }
        internal DuctFittingAndAccessoryDataProxy getProxy() => m_proxy ??= new DuctFittingAndAccessoryDataProxy();
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    using Autodesk.Revit.Proxy.DB.Plumbing;

    public partial class PipeFittingAndAccessoryData
    {
        PipeFittingAndAccessoryDataProxy m_proxy;
        internal PipeFittingAndAccessoryData(PipeFittingAndAccessoryDataProxy proxy) { m_proxy = proxy; }
        internal PipeFittingAndAccessoryDataProxy getProxy() => m_proxy ??= new PipeFittingAndAccessoryDataProxy();
    }
}
