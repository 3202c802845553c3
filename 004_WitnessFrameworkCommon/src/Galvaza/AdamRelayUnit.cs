/*
 * Describes one networked relay and input module by name, index, address, port and timeouts, and
 * maps its local relay and digital-input numbers onto one numbering shared by all units. The
 * properties are written as XML attributes by both XmlSerializer and YAXLib. The event-args class
 * carries a unit to event handlers.
 */
using System;
using System.Xml.Serialization;
using Witness.Framework.Common.Interfaces;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    public class AdamRelayUnitEventArgs : EventArgs
    {
        public AdamRelayUnitEventArgs(IAdamRelayUnit relayUnit)
        {
            RelayUnit = relayUnit;
        }

        public IAdamRelayUnit RelayUnit { get; set; }
    }

    public class AdamRelayUnit : IAdamRelayUnit
    {
        /// <summary>
        /// Each unit owns a block of six digital inputs and six relays; the two start indexes are
        /// not used by the mapping methods below.
        /// </summary>
        [XmlIgnore] public const int DiStartIndex = 1;
        [XmlIgnore] public const int DiTotal = 6;
        [XmlIgnore] public const int RelayStartIndex = 17;
        [XmlIgnore] public const int TotalRelays = 6;

        [XmlAttribute]
        [YAXAttributeForClass]
        public string ModuleName { get; set; }
        
        [XmlAttribute]
        [YAXAttributeForClass]
        public int IndexId { get; set; }
        
        [XmlAttribute]
        [YAXAttributeForClass]
        public int Port { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public string IPAddress { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int ConnectionTimeout { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int ReadWriteTimeout { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public Guid UniqueId { get; set; }



        /// <summary>
        /// Each new unit gets a fresh UniqueId; a deserialiser that sets the attribute overwrites
        /// it after this runs.
        /// </summary>
        public AdamRelayUnit()
        {
            Port = 502;
            ConnectionTimeout = 250;
            ReadWriteTimeout = 200;
            UniqueId = Guid.NewGuid();
            ModuleName = "Adam Unit";
        }

        public int GetGlobalRelayIndex(int localIndex)
        {
            // Example: IndexId 2 with localIndex 0 gives (2-1)*6+0+1 = 7, so IndexId must start at
            // 1 for the first unit to cover 1 to 6.
            return ((IndexId - 1)*TotalRelays) + localIndex + 1; // Relay is by 0 starting index, global is 1 based index.
        }

        public int GetGlobalDiIndex(int localIndex)
        {
            // Same block layout as relays, e.g. IndexId 3 with localIndex 5 gives 2*6+5+1 = 18.
            return ((IndexId - 1)*DiTotal) + localIndex + 1; // DI is by 0 starting index, global is 1 based index.
        }

    }
}
