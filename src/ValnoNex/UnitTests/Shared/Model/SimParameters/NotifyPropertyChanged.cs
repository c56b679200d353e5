using System.ComponentModel;

namespace ValnoNex.UnitTests.Shared.Model.SimParameters
{
    /// <summary>
    /// Base of the simulated parameters: raises PropertyChanged for a named property. The method lives in
    /// PropertyChangedNotifier because C# forbids a member named like its own class.
    /// </summary>
    public abstract class NotifyPropertyChanged : PropertyChangedNotifier
    {
    }

    public abstract class PropertyChangedNotifier : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
