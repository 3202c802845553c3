/*
 * Adds identity, name, connection and enable state, and an update step to radar readings.
 */
namespace Witness.Canary.Simulator.Interfaces
{
	public interface IRadarDataViewModel : IRadarData
	{
        int ObjectId { get;}
		string Name { get; set; }
        bool IsConnected { get; set; }
		bool IsEnabled { get; set; }
	    void UpdateData();
	}
}
