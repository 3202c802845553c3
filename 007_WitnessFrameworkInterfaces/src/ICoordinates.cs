/*
 * A latitude and longitude pair, with getters that return each value in degrees.
 */
namespace Witness.Framework.Interfaces
{
    public interface ICoordinates : IAuditable, IObjectBase
    {
        double Latitude { get; set; }

        double Longitude { get; set; }

        double GetLatitudeInDegrees();

        double GetLongitudeInDegrees();
    }
}
