using System.ComponentModel.Composition;
using System.IO;
using Witness.Framework.Common.Enterprise;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// EnterpriseContainer as FrmMain uses it: a part exported by contract name from an assembly in
    /// the Plugins folder is resolved with the parameter instance registered in the container.
    /// </summary>
    public class EnterpriseContainerTests
    {
        [Fact]
        public void ResolvesPluginExportByNameWithTheRegisteredParameter()
        {
            // The container scans "<folder of Witness.Framework.Common.dll>\Plugins"; this test
            // assembly holds the exported part below and goes there.
            var commonFolder = Path.GetDirectoryName(typeof(EnterpriseContainer).Assembly.Location);
            var pluginFolder = Path.Combine(commonFolder, "Plugins");
            var pluginFile = Path.Combine(pluginFolder, "Witness.Tests.dll");
            Directory.CreateDirectory(pluginFolder);
            File.Copy(typeof(EnterpriseContainerTests).Assembly.Location, pluginFile, true);
            try
            {
                var container = new EnterpriseContainer();
                container.Initialise("Witness.Tests.dll");
                container.RegisterType<ITestPluginParameter, TestPluginParameter>();
                var parameter = new TestPluginParameter { Name = "server" };
                container.RegisterInstance(parameter);

                var plugin = container.Resolve<ITestPlugin>("TestPluginInterface");

                Assert.IsType<TestPlugin>(plugin);
                Assert.Same(parameter, plugin.Parameter);
            }
            finally
            {
                // Other tests may use the same folder: only what this test put there is removed.
                File.Delete(pluginFile);
                if (Directory.GetFileSystemEntries(pluginFolder).Length == 0)
                {
                    Directory.Delete(pluginFolder);
                }
            }
        }
    }

    public interface ITestPluginParameter
    {
        string Name { get; }
    }

    public class TestPluginParameter : ITestPluginParameter
    {
        public string Name { get; set; }
    }

    public interface ITestPlugin
    {
        ITestPluginParameter Parameter { get; }
    }

    /// <summary>
    /// Exported as the simulator's plug-ins are: by contract name, built through an importing
    /// constructor taking the plug-in parameter.
    /// </summary>
    [Export("TestPluginInterface", typeof(ITestPlugin))]
    public class TestPlugin : ITestPlugin
    {
        [ImportingConstructor]
        public TestPlugin(ITestPluginParameter parameter)
        {
            Parameter = parameter;
        }

        public ITestPluginParameter Parameter { get; private set; }
    }
}
