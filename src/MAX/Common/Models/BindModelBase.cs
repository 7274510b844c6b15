using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MAX.Common.Models
{
    /// <summary>
    /// Base for bindable models: properties store their value through SetProperty, which raises
    /// PropertyChanged.
    /// </summary>
    public abstract class BindModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged only when it differs from the old one.
        /// </summary>
        /// <returns>Whether the value changed</returns>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
