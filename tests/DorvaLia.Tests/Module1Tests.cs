/*
 * Exercises Module1's static helpers that convert between public API objects and their proxy
 * counterparts. Single objects go through PublicAPIRuntimeMap; lists, sets, dictionaries and enums
 * go through ref output arguments. Type pairs are registered with PublicAPITypeMap before element
 * conversions, and each collection test checks that nulls survive the round trip. The last test
 * calls a pointer-taking helper from unsafe code.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Fabrication;
using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Fabrication;
using Autodesk.Revit.Proxy.UI;
using Autodesk.Revit.Proxy.UI.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.Utility;
using Xunit;

namespace DorvaLia.Tests
{
    public class Module1Tests
    {
        [Fact]
        public void RegistrationMakesTheRuntimeMapCreateThePublicObject()
        {
            // After mpa, the runtime map supplies a creator that wraps the given view proxy in a
            // UIView holding that same proxy.
            Module1.mpa();
            var viewProxy = new UIViewProxy();
            var view = Assert.IsType<UIView>(PublicAPIRuntimeMap.getPublicAPICreator(viewProxy)(viewProxy));
            Assert.Same(viewProxy, view.getProxy());

            // mpc is called before mso, which fills its ref argument with event args wrapping the
            // given proxy.
            Module1.mpc();
            var argsProxy = new ViewActivatedEventArgsProxy();
            ViewActivatedEventArgs args = null;
            Module1.mso(argsProxy, ref args);
            Assert.Same(argsProxy, args.getProxy());
        }

        [Fact]
        public void ListConvertsToProxiesAndBackKeepingNulls()
        {
            // Registering the XYZ pair lets mrz map each point to an XYZProxy and mrx map it back.
            PublicAPITypeMap.registerPublicTypeMap(typeof(XYZ), typeof(XYZProxy));
            IList<XYZ> points = new List<XYZ> { new XYZ(1, 2, 3), null };

            IList<XYZProxy> proxies = null;
            Module1.mrz(points, ref proxies);
            IList<XYZ> back = null;
            Module1.mrx(proxies, ref back);

            // The point's coordinates survive both directions, and the null at index 1 stays null
            // in both lists instead of being dropped.
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { proxies[0].X, proxies[0].Y, proxies[0].Z });
            Assert.True(points[0].IsAlmostEqualTo(back[0]));
            Assert.Null(proxies[1]);
            Assert.Null(back[1]);
        }

        [Fact]
        public void SetConvertsToPublicAndBackKeepingNulls()
        {
            // The set test needs its own registration for the size-map pair.
            PublicAPITypeMap.registerPublicTypeMap(typeof(FabricationPartSizeMap), typeof(FabricationPartSizeMapProxy));
            var proxy = new FabricationPartSizeMapProxy();
            ISet<FabricationPartSizeMapProxy> proxies = new HashSet<FabricationPartSizeMapProxy> { proxy, null };

            ISet<FabricationPartSizeMap> maps = null;
            Module1.mql(proxies, ref maps);
            ISet<FabricationPartSizeMapProxy> back = null;
            Module1.mtk(maps, ref back);

            // Both members survive, null included, so the set still counts 2; converting back
            // gives a set equal to the original proxies.
            Assert.Equal(2, maps.Count);
            Assert.Contains(null, maps);
            Assert.True(back.SetEquals(proxies));
        }

        [Fact]
        public void DictionariesConvertBothWaysKeepingNulls()
        {
            // Guid keys and string values pass through msf and mse unchanged, the null value
            // included.
            IDictionary<Guid, string> names = new Dictionary<Guid, string> { [Guid.NewGuid()] = "a", [Guid.NewGuid()] = null };
            IDictionary<Guid, string> proxyNames = null, back = null;
            Module1.msf(names, ref proxyNames);
            Module1.mse(proxyNames, ref back);
            Assert.Equal(names, back);

            // ElementId keys convert with the value 5 kept, and a null value maps to null.
            PublicAPITypeMap.registerPublicTypeMap(typeof(ElementId), typeof(ElementIdProxy));
            IDictionary<ElementId, ElementId> ids = new Dictionary<ElementId, ElementId> { [new ElementId(5)] = null };
            IDictionary<ElementIdProxy, ElementIdProxy> proxyIds = null;
            Module1.mtj(ids, ref proxyIds);
            var proxyPair = Assert.Single(proxyIds);
            Assert.Equal(5, proxyPair.Key.Value);
            Assert.Null(proxyPair.Value);

            // In the nested case, one key maps to a set that contains a null member, and another
            // key maps to a null set.
            IDictionary<ElementIdProxy, ISet<ElementIdProxy>> proxySets = new Dictionary<ElementIdProxy, ISet<ElementIdProxy>>
            {
                [proxyPair.Key] = new HashSet<ElementIdProxy> { new ElementIdProxy(7), null },
                [new ElementIdProxy(6)] = null,
            };
            IDictionary<ElementId, ISet<ElementId>> sets = null;
            Module1.mqh(proxySets, ref sets);
            // A new ElementId(5) finds the converted entry. The null member and the null set both
            // remain.
            Assert.True(sets[new ElementId(5)].SetEquals(new[] { new ElementId(7), null }));
            Assert.Null(sets[new ElementId(6)]);
        }

        [Fact]
        public void EnumsConvertBothWays()
        {
            // The enum value 3 is carried as the same integer in both directions.
            DockPositionProxy proxy = default;
            Module1.mpq((DockPosition)3, ref proxy);
            DockPosition back = default;
            Module1.mpp(proxy, ref back);
            Assert.Equal(3, (int)proxy);
            Assert.Equal((DockPosition)3, back);

            ConnectorProfileTypeProxy shapeProxy = default;
            // mtl converts a single profile type, and mqk turns a set of proxies back into one
            // holding Rectangular.
            Module1.mtl(ConnectorProfileType.Rectangular, ref shapeProxy);
            ISet<ConnectorProfileType> shapes = null;
            Module1.mqk(new HashSet<ConnectorProfileTypeProxy> { shapeProxy }, ref shapes);
            Assert.Equal(ConnectorProfileType.Rectangular, Assert.Single(shapes));
        }

        [Fact]
        public unsafe void WrapperHookCallsItsCreatorAndHandsBackItsArgument()
        {
            // createdCount is static, so it is read before the call and compared with one more
            // afterwards.
            int before = ISnappingServerInterfaceWrapperCreator.createdCount;
            var table = new ISnappingServerInterfaceWrapperCreatorConstructor();

            // mmy must hand back the very pointer it was given, here the address of the local
            // table.
            Assert.True(&table == Module1.mmy(&table));
            Assert.Equal(before + 1, ISnappingServerInterfaceWrapperCreator.createdCount);
        }
    }
}
