using System;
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
    [Collection("Plugins")]
    public class EnterpriseContainerTests
    {
        [Fact]
        public void ResolvesPluginExportByNameWithTheRegisteredParameter()
        {
            // The container scans "<folder of Witness.Framework.Common.dll>\Plugins"; this test
            // assembly holds the exported part below and goes there, under a name of its own so
            // that runs sharing the output folder never overwrite a loaded file.
            var commonFolder = Path.GetDirectoryName(typeof(EnterpriseContainer).Assembly.Location);
            var pluginFolder = Path.Combine(commonFolder, "Plugins");
            var pluginName = "Witness.Tests." + Guid.NewGuid().ToString("N") + ".dll";
            var pluginFile = Path.Combine(pluginFolder, pluginName);
            Directory.CreateDirectory(pluginFolder);
            File.Copy(typeof(EnterpriseContainerTests).Assembly.Location, pluginFile);
            try
            {
                var container = new EnterpriseContainer();
                container.Initialise(pluginName);
                container.RegisterType<ITestPluginParameter, TestPluginParameter>();
                var parameter = new TestPluginParameter();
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
    }

    public class TestPluginParameter : ITestPluginParameter
    {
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
