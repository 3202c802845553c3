/*
 * Keeps one parent module and a list of child entries, each with its own health data, and builds
 * IModuleInfo snapshots of them for a subclass to send through SendModuleInfo. The five-argument
 * UpdateInfo adds children or refreshes them. RemoveInfo only flags entries, and Tidy is what
 * drops flagged children from the list. Between RemoveInfo and Tidy, a snapshot still lists the
 * flagged children with Remove set, which lets one snapshot carry the removal. The child list is a
 * plain List with no locking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Core.Health;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF;

namespace Witness.Config
{
    public abstract class ModuleChildInfoHelper : IModuleChildInfoHelper
    {
        /// <summary>
        /// Holds the child entries; they are only added by the five-argument UpdateInfo and only
        /// taken out by Tidy.
        /// </summary>
        private readonly List<IModuleChildInfo> _childInfos;
        private readonly Guid _moduleUniqueId;
        private readonly int _moduleSourceId;
        private readonly string _moduleName;
        private readonly ModuleInfoType _moduleInfoType;
        private readonly IHealthInfoHelper _healthInfoHelper;
        /// <summary>
        /// Set by RemoveInfo for the module's own id. Nothing in this class clears it again, so
        /// every later snapshot reports Remove as true.
        /// </summary>
        private bool _remove;

        public abstract void SendModuleInfo();

        protected ModuleChildInfoHelper(Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType)
        {
            _moduleUniqueId = uniqueId;
            _moduleSourceId = sourceId;
            _moduleName = name;
            _remove = false;
            _moduleInfoType = moduleInfoType;
            _healthInfoHelper = new HealthInfoHelper();
            _childInfos = new List<IModuleChildInfo>();
        }

        /// <summary>
        /// Drops every child flagged Remove. The matches are gathered into a separate list first
        /// because calling Remove on _childInfos while the Where query is still enumerating it
        /// would throw InvalidOperationException.
        /// </summary>
        public void Tidy()
        {
            var toRemove = _childInfos.Where(c => c.Remove).ToList();
            toRemove.ForEach(c => _childInfos.Remove(c));
        }

        public bool ModuleExists(Guid uniqueId)
        {
            return _moduleUniqueId == uniqueId || _childInfos.Any(c => c.UniqueId == uniqueId);
        }

        /// <summary>
        /// Builds a new ModuleInfo on each read, stamped with the current UTC time and marked
        /// Online. Its Children list is a new list, so a later Tidy or add does not change a
        /// snapshot already taken. The child objects inside it are the same ones held here.
        /// </summary>
        public virtual IModuleInfo GetModuleInfo
        {
            get
            {
                var mi = new ModuleInfo(_moduleUniqueId, _moduleSourceId, _moduleName, _moduleInfoType)
                {
                    Raised = DateTime.UtcNow,
                    ConnectionStatus = ConnectionStatus.Online,
                    Children = new List<IModuleChildInfo>(_childInfos),
                    Remove = _remove,
                };

                return mi;
            }
        }

        public IHealthInfoHelper HealthInfoHelper { get { return _healthInfoHelper; } }

        /// <summary>
        /// Passing the module's own id flags the module and every child present at that moment;
        /// children added afterwards are not flagged. A child id flags only that child. An unknown
        /// id is ignored.
        /// </summary>
        public void RemoveInfo(Guid uniqueId)
        {
            if (_moduleUniqueId == uniqueId)
            {
                _remove = true;
                _childInfos.ForEach(c => c.Remove = true);
                return;
            }

            var child = _childInfos.FirstOrDefault(c => c.UniqueId == uniqueId);
            if (child == null)
                return;

            child.Remove = true;
        }

        /// <summary>
        /// Refreshes the timestamp and clears Remove, so calling it before Tidy undoes a RemoveInfo
        /// on that child. Unknown ids are ignored, and no child is created.
        /// </summary>
        public void UpdateInfo(Guid uniqueId)
        {
            var child = _childInfos.FirstOrDefault(c => c.UniqueId == uniqueId);
            if (child == null)
                return;

            child.Raised = System.DateTime.UtcNow;
            child.Remove = false;
        }

        /// <summary>
        /// Replaces the child's health list with a copy of the given sequence. A null sequence
        /// makes the List constructor throw ArgumentNullException. Unlike the single-argument
        /// overload, this one leaves Remove as it was.
        /// </summary>
        public void UpdateInfo(Guid uniqueId, IEnumerable<IHealthInfo> healthInfos)
        {
            var child = _childInfos.FirstOrDefault(c => c.UniqueId == uniqueId);
            if (child == null)
                return;

            child.HealthInfos = new List<IHealthInfo>(healthInfos);
            child.Raised = System.DateTime.UtcNow;
        }

        /// <summary>
        /// Adds the child if it is new, or refreshes it if it exists. For an existing child,
        /// sourceId, name and moduleInfoType are ignored, and Remove is not cleared.
        /// </summary>
        public void UpdateInfo(Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType, IEnumerable<IHealthInfo> healthInfos)
        {
            var child = _childInfos.FirstOrDefault(c => c.UniqueId == uniqueId);

            // A null health sequence becomes an empty list, so both branches below always get a
            // non-null source.
            var hInfos = healthInfos ?? new List<IHealthInfo>();

            if (child == null)
            {
                // FirstTime is true only for the call that creates the entry; every later call for
                // the same id sets it to false.
                _childInfos.Add(new ModuleChildInfo(uniqueId, sourceId, name, moduleInfoType, hInfos)
                {
                    Raised = DateTime.UtcNow,
                    FirstTime = true
                });
            }
            else
            {
                child.HealthInfos = new List<IHealthInfo>(hInfos);
                child.Raised = DateTime.UtcNow;
                child.FirstTime = false;
            }
        }
    }
}
