/*
 * Exposes a Response string for binding. QueryCommand's handler assigns Response to itself, which
 * leaves the value unchanged but raises PropertyChanged, so bound controls read it again.
 */
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using TMS.Client.Utils;
using System.Windows;
using TMS.Client.Views;
using Newtonsoft.Json;

namespace TMS.Client.ViewModels
{
    public class MessageViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; set; }
        private string _response;
        public string Response
        {
            get { return _response; }
            set
            {
                _response = value;
                this.RaisePropertyChanged("Response");
            }
        }

        public MessageViewModel()
        {
            this.QueryCommand = new DelegateCommand(query);
        }
        public void query()
        {
            this.Response = Response;
        }
    }
}
