/*
 * Edits two tolerance values, weight error and cost error, kept in an OrderInputPreSettingModel
 * handled by SerializeUtils. Load copies them into bindable properties, Save writes them back and
 * closes the dialog, and Close dismisses it unchanged.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Models.Settings;
using System;
using System.Windows;
using TMS.Client.Utils;
using System.Windows.Controls;
using Microsoft.Win32;
using TMS.Client.Models;

namespace TMS.Client.ViewModels.FM
{
    public class ServiceProviderBillSettingViewModel : NotificationObject
    {
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand LoadCommand { get; private set; }

        decimal? _weightError;
        decimal? _costError;
        public decimal? WeightError { get { return _weightError; } set { _weightError = value; RaisePropertyChanged("WeightError"); } }
        public decimal? CostError { get { return _costError; } set { _costError = value;RaisePropertyChanged("CostError"); } }
    

        public ServiceProviderBillSettingViewModel()
        {
            LoadCommand = new DelegateCommand(Load);
            SaveCommand = new DelegateCommand<Window>(Add);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }

        public void Load()
        {
            
            try
            {
                // Any failure while reading the settings is swallowed, and both properties keep
                // their previous values.
                var  t = SerializeUtils.Get<OrderInputPreSettingModel>();
                this.WeightError = t.WeightError;
                this.CostError = t.CostError;
            }
            catch (Exception)
            {
            }
        }
        public void Add(Window win)
        {
            try
            {

                // The new values are set on the instance that Get returns before Save runs; Save
                // is given no object of its own.
                var t = SerializeUtils.Get<OrderInputPreSettingModel>();
                t.WeightError = this.WeightError;
                t.CostError =this.CostError;
                SerializeUtils.Save<OrderInputPreSettingModel>();
                MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                // Setting DialogResult on a window shown with ShowDialog closes it and makes
                // ShowDialog return true. This line runs only after the save and the message have
                // succeeded.
                win.DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void CloseWindown(Window win)
        {
            // Closing without setting DialogResult makes ShowDialog return false.
            win.Close();
        }
    }
}
