/*
 * Contract for a settings store read and written by group and name strings, with explicit Load and
 * Save, a loaded flag, an update check period, and change and report events.
 */
using System;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface IConfigController
    {
        event EventHandler<ConfigChangedEventArgs> OnConfigChanged;
        event EventHandler<EventReportArgs> OnEventReport;
        bool IsLoaded { get; }
        int UpdateCheckPeriod { get; set; }
        void Load();
        void Save();
        string GetSettings(string group, string name);
        void UpdateSettings(string group, string name, string data);
    }
}
