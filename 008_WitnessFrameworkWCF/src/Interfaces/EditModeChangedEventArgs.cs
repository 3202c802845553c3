namespace Witness.Framework.WCF.Interfaces
{
  using System;
  using System.Runtime.Serialization;

  using Witness.Framework.Interfaces.Enums;

  /// <summary>
  /// Asks the edit mode controller to act for a module. The constructor takes the app before the
  /// name.
  /// </summary>
  [DataContract]
  public class EditModeChangedEventArgs : EventArgs
  {
    public EditModeChangedEventArgs(string moduleApp, string moduleName, Guid moduleUniqueId, EditModeUpdate action)
    {
      this.ModuleName = moduleName;
      this.ModuleApp = moduleApp;
      this.ModuleUniqueId = moduleUniqueId;
      this.Action = action;
    }

    /// <summary>
    /// Gets the name of the module which initiated the request
    /// </summary>
    [DataMember]
    public string ModuleApp { get; set; }

    /// <summary>
    /// Gets the name of the module which initiated the request
    /// </summary>
    [DataMember]
    public string ModuleName { get; set; }

    /// <summary>
    /// Gets the uniqueId of the object, if ModuleType is RadarPlot, then it will be the UniqueTrackId
    /// </summary>
    [DataMember]
    public Guid ModuleUniqueId { get; set; }

    /// <summary>
    /// Gets the action to take against the edit mode controller
    /// </summary>
    [DataMember]
    public EditModeUpdate Action { get; set; }
  }
}
