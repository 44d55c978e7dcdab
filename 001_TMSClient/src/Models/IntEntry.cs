/*
 * Pairs a nullable int Value with a Name on a Selectable base. Setting either one raises a change
 * notification named after that property.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
  public  class IntEntry : Selectable
    {
        private int? _value;

        public int? Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
    }
}
