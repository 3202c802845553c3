/*
 * Settings for one server: priority, group name and an active flag.
 */
namespace Witness.Framework.WCF.Interfaces
{
    public interface IServerDetails
    {
        int Priority { get; set; }
        string GroupName { get; set; }
        bool Active { get; set; }
    }
}
