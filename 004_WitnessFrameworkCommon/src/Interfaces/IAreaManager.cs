/*
 * Contract for the component that holds areas, breach polylines and anchor nodes. Each kind is
 * added, changed or removed through a service update action, and areas and breach lines can also
 * be activated for a number of minutes. Areas and breach lines each pair a status check, which
 * takes a timeout warning value, with timeout-warning and timed-out events. SetTrackAreas takes a
 * track and returns a boolean result.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Common.Events;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface IAreaManager
    {
        IEnumerable<IArea> Areas { get; }

        IEnumerable<IBreachPolyLine> BreachPolyLines { get; }

        List<IAnchorNode> AnchorNodes { get; }

        event EventHandler<OnAreaUpdatedEventArgs> OnAreaTimeoutWarning;

        event EventHandler<OnAreaUpdatedEventArgs> OnAreaTimedOut;

        event EventHandler<OnBreachLineUpdatedEventArgs> OnBreachLineTimeoutWarning;

        event EventHandler<OnBreachLineUpdatedEventArgs> OnBreachLineTimedOut;

        IArea GetArea(int areaId);
        bool SetTrackAreas(ITrack track);
        void UpdateArea(IArea area, ServiceUpdateAction action);
        void UpdateAnchorNode(IAnchorNode node, ServiceUpdateAction action);
        IArea ChangeAreaActiveStatus(IArea area, int minutes);

        void CheckAreaStatus(int timeoutWarning);

        IBreachPolyLine GetBreachPolyLine(Guid breachPolyLineId);

        void UpdateBreachLine(IBreachPolyLine breachLine, ServiceUpdateAction action);

        IBreachPolyLine ChangeBreachLineActiveStatus(IBreachPolyLine breachLine, int minutes);

        void CheckBreachLineStatus(int timeoutWarning);
    }
}
