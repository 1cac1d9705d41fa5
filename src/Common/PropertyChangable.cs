/*
 * Base class that gives subclasses a PropertyChanged event and a public OnPropertyChanged helper,
 * which raises the event with the given property name only when there are subscribers.
 */
using System.ComponentModel;

namespace Elvelor.Terminal.Common
{
    public abstract class PropertyChangable : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Member
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
