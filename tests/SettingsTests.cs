/*
 * xUnit creates a new instance for every test, so each test gets its own temporary folder from the
 * constructor, and Dispose removes it. Each test saves settings, reads the written file with
 * XDocument to check its XML shape independently of the deserialiser, then loads the values again.
 * The first test does this through SettingsController with a second controller; the second reuses
 * one XmlFileStorage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Common.Settings;
using Witness.Framework.Common.Utilities;
using Witness.Framework.Interfaces.Enums;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L1: SettingsController and XmlFileStorage write settings as YAXLib XML and read the
    /// same values back.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance gets a unique
        /// folder and concurrent or earlier runs cannot collide.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "WitnessSettings-" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Recursive deletion also removes the saved XML files; a non-recursive Delete throws
            // on a folder that is not empty.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SettingsControllerGivesDefaultsWithoutAFileAndLoadsWhatItSaved()
        {
            var controller = new SettingsController<CyclopsSettings>(typeof(CyclopsSettings), _folder);
            // The folder is new, so Load finds no file, still returns true, and reports IsNew with
            // default values.
            Assert.True(controller.Load());
            Assert.True(controller.IsNew);
            Assert.Equal("Cyclops", controller.Settings.ModuleName);

            controller.Settings.ModuleName = "Cyclops 2";
            controller.Settings.Port = 5001;
            controller.Settings.CameraModels = new List<CameraModel>
            {
                new CameraModel { Id = 3, ModelName = "MIC412 x18", A = -0.0074, CameraClass = "BoschMICCamera", MaxTilt = 45 }
            };
            Assert.True(controller.Save());

            // The test expects the saved file under this fixed name inside the folder it gave the
            // controller.
            var root = XDocument.Load(Path.Combine(_folder, "Witness.Framework.Common.Settings.xml")).Root;
            Assert.Equal("Cyclops 2", (string)root.Attribute("ModuleName"));
            // Scalars such as ModuleName are written as attributes of the root, while the
            // CameraModels list becomes a child element holding CameraModel elements.
            Assert.Equal("3", (string)root.Element("CameraModels").Element("CameraModel").Attribute("Id"));

            // A second controller on the same folder makes the values come from the file rather
            // than from memory.
            var reloaded = new SettingsController<CyclopsSettings>(typeof(CyclopsSettings), _folder);
            Assert.True(reloaded.Load());
            Assert.False(reloaded.IsNew);
            Assert.Equal("Cyclops 2", reloaded.Settings.ModuleName);
            Assert.Equal(5001, reloaded.Settings.Port);
            var model = reloaded.Settings.CameraModels.Single();
            Assert.Equal(new object[] { 3, "MIC412 x18", -0.0074, "BoschMICCamera", 45 },
                new object[] { model.Id, model.ModelName, model.A, model.CameraClass, model.MaxTilt });
        }

        [Fact]
        public void XmlFileStorageWritesTheRenamedRootAndLoadsTheSameValues()
        {
            var storage = new XmlFileStorage<BehaviourSettings>(Path.Combine(_folder, "Behaviour.xml"), true);
            // Load returns null when the file does not yet exist.
            Assert.Null(storage.Load());

            storage.Save(new BehaviourSettings
            {
                BehaviourType = BehaviourTypes.Oldest,
                TrackLife = 7,
                FilterType = BehaviourFilterType.Priority,
                Priority = AlarmPriority.High
            });

            var root = XDocument.Load(Path.Combine(_folder, "Behaviour.xml")).Root;
            // The root element is named Behaviour, not BehaviourSettings.
            Assert.Equal("Behaviour", root.Name.LocalName);
            Assert.Equal("Oldest", (string)root.Attribute("BehaviourType"));

            var loaded = storage.Load();
            // NumberOfTicksToFollow is never set before Save, so 10 is the value it has after
            // loading without being given one.
            Assert.Equal(new object[] { BehaviourTypes.Oldest, 7, 10, BehaviourFilterType.Priority, AlarmPriority.High },
                new object[] { loaded.BehaviourType, loaded.TrackLife, loaded.NumberOfTicksToFollow, loaded.FilterType, loaded.Priority });
        }
    }
}
