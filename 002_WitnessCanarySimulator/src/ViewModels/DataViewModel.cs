using System.ComponentModel;

namespace Witness.Canary.Simulator.ViewModels
{
    /// <summary>
    /// Base of the simulator's view models: tells the bound form controls which property changed.
    /// </summary>
    public abstract class DataViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a property has changed, with the property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for <paramref name="propertyName"/>.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
