// Stand-in for Revit (not Revit's code): the proxy side (getProxy, a constructor taking the proxy) of public types that the program also uses.
using System.Runtime.CompilerServices;
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        DocumentProxy m_proxy;
        internal Document(DocumentProxy proxy) : this() { m_proxy = proxy; }
        internal DocumentProxy getProxy() => m_proxy ??= new DocumentProxy();
    }

    public partial class Element
    {
        static readonly ConditionalWeakTable<Element, ElementProxy> proxies = new ConditionalWeakTable<Element, ElementProxy>();
        internal Element(ElementProxy proxy) { proxies.Add(this, proxy); }
        internal ElementProxy getProxy() => proxies.GetValue(this, element => element switch
        {
            TableView _ => new TableViewProxy(),
            View _ => new ViewProxy(),
            FamilySymbol _ => new FamilySymbolProxy(),
            PointCloudType _ => new PointCloudTypeProxy(),
            ElementType _ => new ElementTypeProxy(),
            PointCloudInstance _ => new PointCloudInstanceProxy(),
            _ => new ElementProxy(),
        });
    }

    public partial class ElementType
    {
        internal ElementType(ElementTypeProxy proxy) : base(proxy) { }
    }

    public partial class FamilySymbol
    {
        internal FamilySymbol(FamilySymbolProxy proxy) : base(proxy) { }
    }

    public partial class View
    {
        internal View(ViewProxy proxy) : base(proxy) { }
    }

    public partial class TableView
    {
        internal TableView(TableViewProxy proxy) : base(proxy) { }
    }

    public partial class ElementId
    {
        internal ElementId(ElementIdProxy proxy) : this(proxy.Value) { }
        internal ElementIdProxy getProxy() => new ElementIdProxy(Value);
    }

    public partial class Outline
    {
        OutlineProxy m_proxy;
        internal Outline(OutlineProxy proxy) { m_proxy = proxy; }
        internal OutlineProxy getProxy() => m_proxy ??= new OutlineProxy();
    }

    public partial class XYZ
    {
        internal XYZ(XYZProxy proxy) : this(proxy.X, proxy.Y, proxy.Z) { }
        internal XYZProxy getProxy() => new XYZProxy(X, Y, Z);
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.Proxy.ApplicationServices;

    public partial class Application
    {
        ApplicationProxy m_proxy;
        internal Application(ApplicationProxy proxy) : this() { m_proxy = proxy; }
        internal ApplicationProxy getProxy() => m_proxy ??= new ApplicationProxy();
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.Proxy.UI;

    public partial class RevitCommandId
    {
        object m_proxy;
        internal RevitCommandId(object proxy) { m_proxy = proxy; }
        internal RevitCommandIdProxy getProxy() => (RevitCommandIdProxy)(m_proxy ??= new RevitCommandIdProxy());
    }

    public partial class UIApplication
    {
        object m_proxy;
        internal UIApplication(object proxy) { m_proxy = proxy; }
        internal UIApplicationProxy getProxy() => (UIApplicationProxy)(m_proxy ??= new UIApplicationProxy());
    }

    public partial class UIDocument
    {
        object m_proxy;
        internal UIDocument(object proxy) { m_proxy = proxy; }
        internal UIDocumentProxy getProxy() => (UIDocumentProxy)(m_proxy ??= new UIDocumentProxy());
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.Proxy.UI.Selection;

    public partial class Selection
    {
        object m_proxy;
        internal Selection(object proxy) { m_proxy = proxy; }
        internal SelectionProxy getProxy() => (SelectionProxy)(m_proxy ??= new SelectionProxy());
    }
}
