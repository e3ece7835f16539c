using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.UI;
using Xunit;

namespace DorvaLia.Tests
{
    public class ManifestTests
    {
        [Fact]
        public void ManifestNamesProgramClassesOfItsEntryTypes()
        {
            var interfaces = new Dictionary<string, Type> { ["Application"] = typeof(IExternalApplication), ["Command"] = typeof(IExternalCommand) };
            var program = typeof(Main).Assembly;
            var addIns = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DorvaLia.addin")).Root.Elements("AddIn").ToList();
            Assert.Equal(typeof(Main).FullName, addIns.Single(a => (string)a.Attribute("Type") == "Application").Element("FullClassName").Value);
            foreach (var addIn in addIns)
            {
                Assert.Equal(Path.GetFileName(program.Location), (string)addIn.Element("Assembly"));
                var type = program.GetType((string)addIn.Element("FullClassName"));
                Assert.NotNull(type);
                Assert.True(interfaces[(string)addIn.Attribute("Type")].IsAssignableFrom(type), $"{type} is not {addIn.Attribute("Type")}");
            }
        }
    }
}
