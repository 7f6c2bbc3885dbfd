// Stand-in for Unity's configuration package (Microsoft.Practices.Unity.Configuration, not served
// for Unity 5). It reads the "unity" section of the exe's config:
//   <unity><container name="..."><register type="Iface, Asm" mapTo="Class, Asm"><lifetime type="singleton"/></register></container></unity>
// and registers each mapping in a Unity 5 container.
using System;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    /// <summary>
    /// Registers each register element of the named container by Type.GetType names, ignoring any
    /// lifetime but singleton, unlike Unity's section, which also handles perthread and external
    /// lifetimes, type aliases and injection elements.
    /// </summary>
    public class UnityConfigurationSection : ConfigurationSection
    {
        private XElement section;

        protected override void DeserializeSection(XmlReader reader)
        {
            section = XElement.Load(reader);
        }

        public IUnityContainer Configure(IUnityContainer container, string configuredContainerName)
        {
            var config = section.Elements().FirstOrDefault(e => e.Name.LocalName == "container" && (string)e.Attribute("name") == configuredContainerName)
                ?? throw new ConfigurationErrorsException("No unity container named " + configuredContainerName);
            foreach (var register in config.Elements().Where(e => e.Name.LocalName == "register"))
            {
                Type from = Type.GetType((string)register.Attribute("type"), true);
                string mapTo = (string)register.Attribute("mapTo");
                Type to = mapTo == null ? from : Type.GetType(mapTo, true);
                string lifetime = (string)register.Elements().FirstOrDefault(e => e.Name.LocalName == "lifetime")?.Attribute("type");
                if (lifetime == "singleton")
                {
                    container.RegisterType(from, to, (string)register.Attribute("name"), new ContainerControlledLifetimeManager());
                }
                else
                {
                    container.RegisterType(from, to, (string)register.Attribute("name"), null);
                }
            }
            return container;
        }
    }
}
