/*
 * Declares initialise and send steps plus a list of validation error strings.
 */
using System.Collections.Generic;

namespace Witness.Canary.Simulator.Interfaces
{
    public interface IMessageControl
    {
        List<string> ValidationErrors { get; }
        void Initialise();
        bool SendMessage();
    }
}
