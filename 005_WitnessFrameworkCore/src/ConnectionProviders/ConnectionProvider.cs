/*
 * Defines the serializable settings for each kind of device connection. All of them share the base
 * Id, Name, type and status. Each subclass's parameterless constructor stamps its ConnectionType,
 * and most also set Status to NotTested. Serializers run that constructor on load, which restores
 * the two fields they skip. Copy constructors chain into the value constructors. The typed Equals
 * methods compare only the connection fields.
 */
using
  Witness.Framework.Core.Common;
using
  Witness.Framework.Interfaces;
using
  Witness.Framework.Interfaces.Enums;
using
  System;
using
  System.Xml.Serialization;
using
  YAXLib;

namespace Witness.Framework.Core.ConnectionProviders
{
  /// <summary>
  /// XmlSerializer can read and write a derived type through this base only when it is listed here;
  /// every subclass uses the same root element name.
  /// </summary>
  [XmlInclude(typeof(FlirConnectionProvider))]
  [XmlInclude(typeof(EthernetConnectionProvider))]
  [XmlInclude(typeof(SerialConnectionProvider))]
  [XmlInclude(typeof(VipXConnectionProvider))]
  [XmlInclude(typeof(BloodhoundConnectionProvider))]
  [XmlInclude(typeof(WitnessConnectionProvider))]
  [XmlInclude(typeof(IntellibusConnectionProvider))]
  [XmlInclude(typeof(PelcoIPConnectionProvider))]
  [XmlInclude(typeof(GenetecConnectionProvider))]
  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public abstract class ConnectionProvider : AuditableObject, IConnectionProvider
  {
    /// <summary>
    /// Protected, so only subclasses create instances and each sets its own ConnectionType.
    /// </summary>
    protected ConnectionProvider() { }

    [XmlAttribute]
    [YAXAttributeForClass]
    public int Id { get; set; }

    [XmlElement]
    public string Name { get; set; }

    /// <summary>
    /// Not serialized; restored on load by the subclass constructor.
    /// </summary>
    [XmlIgnore]
    [YAXDontSerialize]
    public ConnectionProviderTypes ConnectionType { get; protected set; }

    /// <summary>
    /// Not serialized either, so a loaded provider has the status its constructor sets.
    /// </summary>
    [XmlIgnore]
    [YAXDontSerialize]
    public ConnectionStatus Status { get; set; }

    /// <summary>
    /// MemberwiseClone makes a shallow copy: value fields are copied, while any reference-typed
    /// members are shared with the original.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }
  }

  /// <summary>
  /// Status is not set here, so it keeps its default enum value.
  /// </summary>
  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class HikVisionConnectionProvider : ConnectionProvider, IHikVisionConnectionProvider, IEquatable<HikVisionConnectionProvider>
  {
    public HikVisionConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.HiKVision;
    }

    public HikVisionConnectionProvider(string address, uint port, string username, string password) : this()
    {
      IpAddress = address;
      Port = port;
      UserName = username;
      Password = password;
    }

    /// <summary>
    /// Copies the four connection fields from any IHikVisionConnectionProvider; Id and Name are
    /// left at their defaults.
    /// </summary>
    public HikVisionConnectionProvider(IHikVisionConnectionProvider provider)
      : this(provider.IpAddress, provider.Port, provider.UserName, provider.Password)
    {
    }

    public string IpAddress { get; set; }
    public uint Port { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }

    /// <summary>
    /// Compares address, port and credentials with ordinal string equality, ignoring Id, Name and
    /// Status; other must not be null.
    /// </summary>
    public bool Equals(HikVisionConnectionProvider other)
    {
      return IpAddress == other.IpAddress && Port == other.Port && UserName == other.UserName &&
             Password == other.Password;
    }
  }

  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class OnvifConnectionProvider : ConnectionProvider, IOnvifConnectionProvider, IEquatable<OnvifConnectionProvider>
  {
    public OnvifConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Onvif;
      Status = ConnectionStatus.NotTested;
    }

    public OnvifConnectionProvider(string address, string username, string password): this()
    {
      Address = address;
      UserName = username;
      Password = password;
    }

    /// <summary>
    /// Copies address and credentials only; Id and Name are not carried over.
    /// </summary>
    public OnvifConnectionProvider(IOnvifConnectionProvider provider)
      : this(provider.Address, provider.UserName, provider.Password)
    {
    }

    public string Address{ get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }

    /// <summary>
    /// Same rule as the other typed Equals methods: credentials and address only, and other must
    /// not be null.
    /// </summary>
    public bool Equals(OnvifConnectionProvider other)
    {
      return Address == other.Address && UserName == other.UserName && Password == other.Password;
    }
  }

  /// <summary>
  /// Base for the IP-and-port device types below, which reuse Ip and Port.
  /// </summary>
  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class EthernetConnectionProvider : ConnectionProvider, IEthernetConnectionProvider, IEquatable<EthernetConnectionProvider>
  {
    public EthernetConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Ethernet;
    }

    public EthernetConnectionProvider(string ip, int port) : this()
    {
      Ip = ip;
      Port = port;
    }

    public EthernetConnectionProvider(EthernetConnectionProvider provider)
      : this(provider.Ip, provider.Port)
    {
    }

    public string Ip { get; set; }
    public int Port { get; set; }

    /// <summary>
    /// Equality is by Ip and Port only, so two subclasses with the same endpoint compare equal
    /// here.
    /// </summary>
    public bool Equals(EthernetConnectionProvider other)
    {
      return Ip == other.Ip && Port == other.Port;
    }
  }

  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class SerialConnectionProvider : ConnectionProvider
  {
    public SerialConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Serial;
      Status = ConnectionStatus.NotTested;
    }

    /// <summary>
    /// Parity uses System.IO.Ports.Parity directly.
    /// </summary>
    public SerialConnectionProvider(string comPort, int baudRate, System.IO.Ports.Parity parity) : this()
    {
      ComPort = comPort;
      BaudRate = baudRate;
      Parity = parity;
    }

    public SerialConnectionProvider(SerialConnectionProvider provider)
      : this(provider.ComPort, provider.BaudRate, provider.Parity)
    {
    }

    [XmlElement]
    public int BaudRate { get; set; }

    [XmlElement]
    public string ComPort { get; set; }

    [XmlElement]
    public System.IO.Ports.Parity Parity { get; set; }
  }

  /// <summary>
  /// Holds a URL and a COM ProgId string.
  /// </summary>
  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class VipXConnectionProvider : ConnectionProvider
  {
    public VipXConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.VipX;
      Status = ConnectionStatus.NotTested;
    }

    public VipXConnectionProvider(string url, string progId) : this()
    {
      Url = url;
      ProgId = progId;
    }

    public VipXConnectionProvider(VipXConnectionProvider provider)
      : this(provider.Url, provider.ProgId)
    {
    }

    [XmlElement]
    public string Url { get; set; }

    [XmlElement]
    public string ProgId { get; set; }
  }

  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class BloodhoundConnectionProvider : ConnectionProvider
  {
    public BloodhoundConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Bloodhound;
    }

    /// <summary>
    /// Copies no fields from the source; the result has only its type set.
    /// </summary>
    public BloodhoundConnectionProvider(BloodhoundConnectionProvider provider) : this()
    {

    }
  }

  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class WitnessConnectionProvider : ConnectionProvider
  {
    public WitnessConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Witness;
    }

    /// <summary>
    /// As with Bloodhound, nothing is copied from the source.
    /// </summary>
    public WitnessConnectionProvider(WitnessConnectionProvider provider) : this()
    {

    }
  }

  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class FlirConnectionProvider : EthernetConnectionProvider
  {
    /// <summary>
    /// EthernetConnectionProvider's constructor runs first and sets Ethernet; this one then
    /// overwrites it with Flir.
    /// </summary>
    public FlirConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Flir;
      Status = ConnectionStatus.NotTested;
    }

    public FlirConnectionProvider(string ipAddress, int port): this()
    {
      Ip = ipAddress;
      Port = port;
    }

    /// <summary>
    /// Accepts any Ethernet provider, so a plain Ethernet setting can be turned into a Flir one.
    /// </summary>
    public FlirConnectionProvider(EthernetConnectionProvider provider)
      : this(provider.Ip, provider.Port)
    {

    }
  }

  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class PelcoIPConnectionProvider : EthernetConnectionProvider
  {
    public int CameraId { get; set; }

    public PelcoIPConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.PelcoIP;
      Status = ConnectionStatus.NotTested;
    }

    /// <summary>
    /// CameraId defaults to 1 when omitted.
    /// </summary>
    public PelcoIPConnectionProvider(string ipAddress, int port, int cameraId = 1)
      : this()
    {
      Ip = ipAddress;
      Port = port;
      CameraId = cameraId;
    }

    public PelcoIPConnectionProvider(PelcoIPConnectionProvider provider)
      : this(provider.Ip, provider.Port, provider.CameraId)
    {

    }
  }

  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class Vision360IPConnectionProvider : EthernetConnectionProvider
  {
    public int CameraId { get; set; }

    /// <summary>
    /// Like PelcoIP, the base constructor's Ethernet type is overwritten here.
    /// </summary>
    public Vision360IPConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Vision360IP;
      Status = ConnectionStatus.NotTested;
    }

    public Vision360IPConnectionProvider(string ipAddress, int port, int cameraId = 1)
      : this()
    {
      Ip = ipAddress;
      Port = port;
      CameraId = cameraId;
    }

    public Vision360IPConnectionProvider(Vision360IPConnectionProvider provider)
      : this(provider.Ip, provider.Port, provider.CameraId)
    {

    }
  }

    [XmlRoot("ConnectionProvider")]
    [YAXSerializeAs("ConnectionProvider")]
    public class IntellibusConnectionProvider : EthernetConnectionProvider
    {
      public string UserName { get; set; }
      public string Password { get; set; }

      public IntellibusConnectionProvider()
      {
        ConnectionType = ConnectionProviderTypes.Intellibus;
        Status = ConnectionStatus.NotTested;
      }

      /// <summary>
      /// Port is not assigned and stays 0 unless set afterward.
      /// </summary>
      public IntellibusConnectionProvider(string ipAddress, string uid, string pwd) : this()
        {
            Ip = ipAddress;
            UserName = uid;
            Password = pwd;
        }
    }

    /// <summary>
    /// Serialized under the shared root name; Equals is not inherited from
    /// EthernetConnectionProvider because this class derives from the base directly.
    /// </summary>
    [XmlRoot("ConnectionProvider")]
    [YAXSerializeAs("ConnectionProvider")]
    public class GenetecConnectionProvider : ConnectionProvider, IEquatable<GenetecConnectionProvider>
    {
      public string ServerIp { get; set; }
      public string Username { get; set; }
      public string Password { get; set; }

      public GenetecConnectionProvider()
      {
        ConnectionType = ConnectionProviderTypes.Genetec;
        Status = ConnectionStatus.NotTested;
      }

      public GenetecConnectionProvider(string serverIp, string username, string password): this()
      {
        ServerIp = serverIp;
        Username = username;
        Password = password;
      }


      public GenetecConnectionProvider(GenetecConnectionProvider provider)
        : this(provider.ServerIp, provider.Username, provider.Password)
      {

      }


      /// <summary>
      /// Optimised strongly typed form of object.Equals()
      /// </summary>
      /// <param name="other">other instance to test for equality.</param>
      /// <returns>True if the object is equal to this one, false otherwise.</returns>
      public bool Equals(GenetecConnectionProvider other)
      {
        // Ordinal, case-sensitive comparison of server and credentials; Id, Name and Status are
        // ignored, and a null other throws.
        return
          ServerIp == other.ServerIp &&
          Username == other.Username &&
          Password == other.Password;
      }
    }


  /// <summary>
  /// Like Genetec, but with an Authmode string that also takes part in equality.
  /// </summary>
  [XmlRoot("ConnectionProvider")]
  [YAXSerializeAs("ConnectionProvider")]
  public class MilestoneConnectionProvider : ConnectionProvider, IEquatable<MilestoneConnectionProvider>
  {
    public string ServerIp { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public string Authmode { get; set; }


    public MilestoneConnectionProvider()
    {
      ConnectionType = ConnectionProviderTypes.Milestone;
      Status = ConnectionStatus.NotTested;
    }

    public MilestoneConnectionProvider(string serverIp, string username, string password, string authmode)
      : this()
    {
      ServerIp = serverIp;
      Username = username;
      Password = password;
      Authmode = authmode;
    }

    public MilestoneConnectionProvider(MilestoneConnectionProvider provider)
      : this(provider.ServerIp, provider.Username, provider.Password, provider.Authmode)
    {
    }


    /// <summary>
    /// All four string fields must match exactly; other must not be null.
    /// </summary>
    public bool Equals(MilestoneConnectionProvider other)
    {
      return
        ServerIp == other.ServerIp &&
        Username == other.Username &&
        Password == other.Password &&
        Authmode == other.Authmode;
    }
  }

}
