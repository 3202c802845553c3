using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Extensions
{
    /// <summary>
    /// Static class containing Extension methods for double data types.
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Convert speed from meters/second to a specific <see cref="SpeedUnits"/>.
        /// </summary>
        /// <param name="speedMetresPerSecond">Speed in meter/second.</param>
        /// <param name="speedUnit"><see cref="SpeedUnits"/> to convert the speed to.</param>
        /// <returns>The speed in specified <see cref="SpeedUnits"/></returns>
        public static double FromMetresPerSecondToSpeedUnit(this double speedMetresPerSecond, SpeedUnits speedUnit)
        {
            // Unknown units fall through to the default and return the input unchanged. Example:
            // 10 m/s gives 36 km/h, about 22.37 mph or 19.44 knots.
            switch (speedUnit)
            {
                case SpeedUnits.KilometersPerHour:
                    return speedMetresPerSecond * 3.6;
                case SpeedUnits.MilesPerHour:
                    return speedMetresPerSecond * 2.2369362920544;
                case SpeedUnits.Knots:
                    return speedMetresPerSecond * 1.9438444924574;
                case SpeedUnits.MetresPerSecond:
                    return speedMetresPerSecond;
                default:
                    return speedMetresPerSecond;
            }
        }

        /// <summary>
        /// Convert speed form <see cref="SpeedUnits"/> to meters/second.
        /// </summary>
        /// <param name="speedInSpeedUnits">Speed in <see cref="SpeedUnits"/></param>
        /// <param name="speedUnit"><see cref="SpeedUnits"/> to convert the speed from.</param>
        /// <returns>The speed in meters/second</returns>
        public static double ToMetresPerSecondFromSpeedUnit(this double speedInSpeedUnits, SpeedUnits speedUnit)
        {
            // Each factor is the reciprocal of the one in FromMetresPerSecondToSpeedUnit, e.g. 36
            // km/h × 0.2777… gives 10 m/s. Unknown units return the input unchanged.
            switch (speedUnit)
            {
                case SpeedUnits.KilometersPerHour:
                    return speedInSpeedUnits * 0.27777777777778;
                case SpeedUnits.MilesPerHour:
                    // Exact, since a mile is 1609.344 m and an hour 3600 s.
                    return speedInSpeedUnits * 0.44704;
                case SpeedUnits.Knots:
                    return speedInSpeedUnits * 0.51444444444;
                case SpeedUnits.MetresPerSecond:
                    return speedInSpeedUnits;
                default:
                    return speedInSpeedUnits;
            }
        }
    }
}
