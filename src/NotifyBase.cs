/*
 * Base class for bindable models. Derived setters call SetField, which stores a new value and
 * raises PropertyChanged with the calling property's name, but only when the value differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace RalneTec
{
    //Basisklasse zum Implementieren der Propertychanged Value 
    [DataContract]
    public class NotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged([CallerMemberName] string PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        protected bool SetField<T> (ref T field, T value, [CallerMemberName] string PropertyName = null)
        {
            // EqualityComparer<T>.Default compares strings by content, so assigning an equal
            // string returns false and raises no event.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            NotifyPropertyChanged(PropertyName);
            return true;
        }
    }
}
