using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Health
{
    /// <summary>
    /// A collection for storing health thresholds of various types.
    /// </summary>
    public class HealthInfoHelper : IHealthInfoHelper
    {
        /// <summary>
        /// One threshold per HealthType. Registering a type again replaces the earlier threshold.
        /// </summary>
        private readonly Dictionary<HealthType, IHealthThreshold> _healthThresholds;

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthInfoHelper"/> class.
        /// </summary>
        public HealthInfoHelper()
        {
            _healthThresholds = new Dictionary<HealthType, IHealthThreshold>();
        }

        /// <summary>
        /// Gets a list of the current health infos.
        /// </summary>
        public IEnumerable<IHealthInfo> HealthInfos
        {
            get
            {
                // ToList snapshots the collection, but the items are the thresholds' live
                // HealthInfo objects, which later updates modify in place.
                return _healthThresholds.Values.Select(h => h.HealthInfo).ToList();
            }
        }
        
        /// <summary>
        /// Adds a new HealthThreshold to the infos.
        /// This will add a new entry if the type hasn't already been used, otherwise the infos is overwritten.
        /// </summary>
        /// <param name="healthThreshold">The health threshold to add to the infos.</param>
        public void AddHealthThreshold(IHealthThreshold healthThreshold)
        {
            // A null healthThreshold throws on the ThresholdType access.
            if (_healthThresholds.ContainsKey(healthThreshold.ThresholdType))
            {
                _healthThresholds[healthThreshold.ThresholdType] = healthThreshold;
            }
            else
            {
                _healthThresholds.Add(healthThreshold.ThresholdType, healthThreshold);
            }
        }

        /// <summary>
        /// Updates the value of a threshold type in the infos.
        /// </summary>
        /// <param name="healthType">The item to update</param>
        /// <param name="value">The new value</param>
        /// <param name="expected">Expected value for this item</param>
        public void UpdateHealthInfo(HealthType healthType, double value, double expected = double.MaxValue)
        {
            // Readings for unregistered types are dropped silently. The default expected of
            // double.MaxValue tells the threshold there is no nominal value, so its MinValue and
            // MaxValue act as absolute limits.
            if(!_healthThresholds.ContainsKey(healthType))
                return;
          
            _healthThresholds[healthType].UpdateHealthInfo(value, expected);        
        }

        /// <summary>
        /// Update the HealthInfo for a particular health type.
        /// </summary>
        /// <param name="healthType">The type to update.</param>
        /// <param name="healthInfo">The <see cref="IHealthInfo"/> object with which to update the health info.</param>
        public void UpdateHealthInfo(HealthType healthType, Interfaces.NetworkData.IHealthInfo healthInfo)
        {
            // The received status is copied directly, and no allowance counting is done on this
            // path.
            if (!_healthThresholds.ContainsKey(healthType))
                return;

            _healthThresholds[healthType].UpdateHealthInfo(healthInfo); 
        }

        /// <summary>
        /// Updates the health threshold for a particular health type.
        /// </summary>
        /// <param name="healthType">The type to update.</param>
        /// <param name="healthInfo">The <see cref="IHealthInfo"/> object with which to update the health threshold.</param>
        public void UpdateHealthThreshold(HealthType healthType, Interfaces.NetworkData.IHealthInfo healthInfo)
        {
            if (!_healthThresholds.ContainsKey(healthType))
                return;

            _healthThresholds[healthType].UpdateHealthThreshold(healthInfo);
        }
    }
}
