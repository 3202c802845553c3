/*
 * Declares read-only radar readings: packet rate, temperature and rotation.
 */
namespace Witness.Canary.Simulator.Interfaces
{
	public interface IRadarData
	{
        double PacketRate { get; }
		double Temperature { get;}
        double Rotation { get;}
	}
}
