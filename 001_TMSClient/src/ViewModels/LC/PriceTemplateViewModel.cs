/*
 * Backs a dialog that edits a price template string and closes its window on confirm or cancel;
 * the window arrives as the command parameter, and only Confirm sets the dialog result to true.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System.Windows;
using TMS.Client.Model;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.LC
{
    public class PriceTemplateViewModel : NotificationObject
    {
        public DelegateCommand<Window> ConfirmCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        private string _priceTemplate;
        public string PriceTemplate
        {
            get
            {
                return this._priceTemplate;
            }
            set
            {
                this._priceTemplate = value;
                RaisePropertyChanged("PriceTemplate");
            }
        }

        public PriceTemplateViewModel()
        {
            ConfirmCommand = new DelegateCommand<Window>(Confirm);
            CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        public void Confirm(Window window)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog; the
            // caller then reads true, while Cancel leaves it unset so ShowDialog returns false.
            window.DialogResult = true;
            window.Close();
        }

        public void Cancel(Window window)
        {
            window.Close();
        }
    }
}
