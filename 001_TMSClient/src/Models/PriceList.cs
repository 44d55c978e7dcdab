/*
 * Bindable record of a package's path, weight, dimensions, price, destination details and total
 * value, built on Prism's NotificationObject. Each property wraps a private field and raises
 * PropertyChanged with its own name on every assignment, so views bound to it refresh when any
 * value is replaced. Nothing is computed or checked here: price and total are only stored, and the
 * numeric fields are nullable so an unknown measurement stays null.
 */
using Microsoft.Practices.Prism.ViewModel;
using System;

namespace TMS.Client.Models
{
    public class PriceList: NotificationObject
    {

        private string _path;
        public string Path
        {
            get { return _path; }
            // The name passed to RaisePropertyChanged must match the property name exactly, or
            // bindings to Path will not update; the same holds for every setter below.
            set { _path = value; RaisePropertyChanged("Path"); }
        }

        private Nullable<decimal> _weight;
        public Nullable<decimal> Weight
        {
            get { return _weight; }
            set { _weight = value; RaisePropertyChanged("Weight"); }
        }

        private Nullable<decimal> _length;
        public Nullable<decimal> Length
        {
            get { return _length; }
            set { _length = value; RaisePropertyChanged("Length"); }
        }

        private Nullable<decimal> _width;
        public Nullable<decimal> Width
        {
            get { return _width; }
            set { _width = value; RaisePropertyChanged("Width"); }
        }

        private Nullable<decimal> _height;
        public Nullable<decimal> Height
        {
            get { return _height; }
            set { _height = value; RaisePropertyChanged("Height"); }
        }


        /// <summary>
        /// Price is not derived from Weight or the dimensions in this class; whatever sets it
        /// supplies the value.
        /// </summary>
        private Nullable<decimal> _price;
        public Nullable<decimal> Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        private string _des;
        public string Des
        {
            get { return _des; }
            set { _des = value; RaisePropertyChanged("Des"); }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set { _city = value; RaisePropertyChanged("City"); }
        }

        private string _postCode;
        public string PostCode
        {
            get { return _postCode; }
            set { _postCode = value; RaisePropertyChanged("PostCode"); }
        }

        private Nullable<decimal> _totalValue;
        public Nullable<decimal> TotalValue
        {
            get { return _totalValue; }
            set { _totalValue = value; RaisePropertyChanged("TotalValue"); }
        }
    }
}
