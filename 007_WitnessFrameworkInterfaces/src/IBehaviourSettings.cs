namespace Witness.Framework.Interfaces
{
    public interface IBehaviourSettings
    {
    }
}
