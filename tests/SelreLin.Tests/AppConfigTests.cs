using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>
    /// The unity section of SelreLin's App.config (SelreLin.exe.config), read as data: every mapping the
    /// container is configured with names a type of the program that implements its interface, and
    /// every service interface the program resolves is mapped.
    /// </summary>
    public class AppConfigTests
    {
        [Fact]
        public void UnityMappingsNameClassesThatImplementTheirInterfaces()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "SelreLin")))
            {
                dir = dir.Parent;
            }
            XElement container = XDocument.Load(Path.Combine(dir.FullName, "SelreLin", "App.config"))
                .Descendants("container").Single(c => (string)c.Attribute("name") == "MyContainer");
            var program = typeof(SelreLin.MatchService.MatchService).Assembly;

            var mapped = container.Elements("register").Select(r =>
            {
                Type from = program.GetType(((string)r.Attribute("type")).Split(',')[0], true);
                Type to = program.GetType(((string)r.Attribute("mapTo")).Split(',')[0], true);
                Assert.True(from.IsAssignableFrom(to), to + " does not implement " + from);
                return from;
            }).ToList();

            // The interfaces the program resolves from the container (the other two are cast or
            // assigned directly).
            var resolved = Directory.GetFiles(Path.Combine(dir.FullName, "SelreLin", "src", "IMatchService"), "*.cs")
                .Select(Path.GetFileNameWithoutExtension)
                .Except(new[] { "IInitialPortPara", "IProcessRulesJudgingService" });
            Assert.Empty(resolved.Except(mapped.Select(t => t.Name)));
        }
    }
}
