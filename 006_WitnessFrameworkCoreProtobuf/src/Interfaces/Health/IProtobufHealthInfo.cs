/*
 * Contract for one serialisable health reading of a given HealthType: its Value, Delta, Min and
 * Max, a HealthStatus and a Changed flag.
 */
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Protobuf.Interfaces.Health
{
    public interface IProtobufHealthInfo : IProtobuf
    {
        HealthType HealthType { get; set; }
        HealthStatus HealthStatus { get; set; }
        double Value { get; set; }
        double Delta { get; set; }
        bool Changed { get; set; }
        double Max { get; set; }
        double Min { get; set; }
    }
}
