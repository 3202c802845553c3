using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// IRulePluginConfig
    /// </summary>
    public interface IRulePluginConfig : IAuditable, IObjectBase, ICloneable
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        int Id { get; set; }

        /// <summary>
        /// Gets the name of the rule.
        /// </summary>
        /// <value>The name of the rule.</value>
        string RuleName { get; }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>The severity.</value>
        ThreatTypes Severity { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the type of the time restriction.
        /// </summary>
        /// <value>The type of the time restriction.</value>
        TimeRestrictionTypes TimeRestrictionType { get; set; }

        /// <summary>
        /// Gets or sets the time restriction.
        /// </summary>
        /// <value>The time restriction.</value>
        IDateTimeRestriction TimeRestriction { get; set; }

        /// <summary>
        /// Gets or sets the allowance.
        /// </summary>
        /// <value>The allowance.</value>
        int Allowance { get; set; }

        /// <summary>
        /// Gets or sets the reset.
        /// </summary>
        /// <value>The reset.</value>
        int Reset { get; set; }

        /// <summary>
        /// Gets or sets the type of the sub.
        /// </summary>
        /// <value>The type of the sub.</value>
        RuleSubType SubType { get; set; }

        /// <summary>
        /// Gets or sets the alarm config.
        /// </summary>
        /// <value>The alarm config.</value>
        IAlarmConfig AlarmConfig { get; set; }

        /// <summary>
        /// Gets or sets the hide.
        /// </summary>
        /// <value>The hide.</value>
        HideAction Hide { get; set; }

        /// <summary>
        /// Gets or sets whether the rule has a search action
        /// </summary>
        /// <value>
        ///   <c>true</c> if this rule is a search; otherwise, <c>false</c>.
        /// </value>
        bool Persist { get; set; }

        /// <summary>
        /// Gets or sets whether [trace violation logging].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [trace violation logging]; otherwise, <c>false</c>.
        /// </value>
        bool TraceLogging { get; set; }

        /// <summary>
        /// Gets or sets whether the rule is enabled
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use rule allowance curve].
        /// </summary>
        /// <value><c>true</c> if [use rule allowance curve]; otherwise, <c>false</c>.</value>
        bool UseRuleAllowanceCurve { get; set; }

        /// <summary>
        /// Gets or sets the allowance curve increment.
        /// </summary>
        /// <value>The allowance curve increment.</value>
        int AllowanceCurveIncrement { get; set; }

        /// <summary>
        /// Gets or sets the allowance curve decrement.
        /// </summary>
        /// <value>The allowance curve decrement.</value>
        int AllowanceCurveDecrement { get; set; }

        /// <summary>
        /// Gets or sets the type of the classification.
        /// </summary>
        /// <value>The type of the classification.</value>
        ClassificationTypes ClassificationType{ get; set; }
        
        /// <summary>
        /// Gets or sets the classification probability.
        /// </summary>
        /// <value>The classification probability.</value>
        double ClassificationProbability { get; set; }

        /// <summary>
        /// When true, tracks without a classification still match a classification filter.
        /// </summary>
        bool IncludeUnclassified { get; set; }
        /// <summary>
        /// Typed clone that replaces ICloneable.Clone for callers using this interface.
        /// </summary>
        IRulePluginConfig Clone();

        /// <summary>
        /// Gets or sets the id of the sender the rule can process data from
        /// </summary>
        List<int> SenderRadars { get; set; }

        /// <summary>
        /// Gets or sets whether the rule can process data from all loaded senders
        /// </summary>
        bool AllRadars { get; set; }

        /// <summary>
        /// Gets or sets whether to process tracks that have been deleted
        /// </summary>
        bool UseDeletedTracks { get; set; }

        /// <summary>
        /// Gets or sets whether to count coasted tracks
        /// </summary>
        bool CountCoastedTracks { get; set; }

        /// <summary>
        /// Calculate the break[s] dynamically
        /// </summary>
        bool UseDynamicBreakCount { get; set; }

        /// <summary>
        /// Minimum break count - used in the case of dynamic
        /// </summary>
        int MinDynamicBreakCount { get; set; }

        /// <summary>
        /// Gets or sets the disarm sensor id.
        /// </summary>
        /// <value>The disarm sensor id.</value>
        int DisarmSensorId { get; set; }

        /// <summary>
        /// Gets or sets whether the sensor has to be in on or off state to disarm
        /// </summary>
        /// <value><c>true</c> if [disarm sensor state]; otherwise, <c>false</c>.</value>
        bool DisarmSensorState { get; set; }

        /// <summary>
        /// Gets or sets whether the rule will disarm on a timer
        /// </summary>
        /// <value><c>true</c> if [use disarm timer]; otherwise, <c>false</c>.</value>
        bool UseDisarmTimer { get; set; }

        /// <summary>
        /// Gets or sets the disarm time period.
        /// </summary>
        /// <value>The disarm time period.</value>
        int DisarmTimePeriod { get; set; }

        /// <summary>
        /// Gets or sets the rules to disarm.
        /// </summary>
        /// <value>The rules to disarm.</value>
        List<IRuleDisarmConfig> RulesToDisarm { get; set; }
    }
}
