/*
 * Bindable pair of strings loaded from the XML type list: Type supplies the type name written into
 * generated code, and every setter stores its value and then raises PropertyChanged with the
 * property name.
 */
using System;
using System.ComponentModel;

namespace GeneraProperty
{
    public class DataType : INotifyPropertyChanged
    {
        #region 实现PropertyChange
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChange(string propertyName) {

            // With no subscribers yet, setting a property only stores the value.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        private string type;

        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                NotifyPropertyChange("Type");
            }
        }

        private string _value;

        public string Value
        {
            get { return _value; }
            set 
            {
                _value = value;
                NotifyPropertyChange("Value");
            }
        }
    }
}
