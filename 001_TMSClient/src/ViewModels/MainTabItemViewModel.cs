/*
 * Holds the state of one tab item: the menu item it stands for (Data), the Frame that shows its
 * content, whether it is active, and five flags that enable or disable the close, close-others,
 * close-all, close-left and close-right actions. Every settable state property raises a change
 * notification, so anything bound to it updates. The five close commands take the tab's
 * MainMenuItemModel as their parameter. No command is created here; each has a public setter for
 * whatever owns the tab.
 */
using System.Windows;
using System.Windows.Controls;
using Controls.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.ViewModels
{
    public class MainTabItemViewModel:NotificationObject
    {
        public DelegateCommand<MainMenuItemModel> CloseCommand { get; set; }
        public DelegateCommand<MainMenuItemModel> CloseOtherCommand { get; set; }
        public DelegateCommand<MainMenuItemModel> CloseAllCommand { get; set; }
        public DelegateCommand<MainMenuItemModel> CloseLeftCommand { get; set; }
        public DelegateCommand<MainMenuItemModel> CloseRightCommand { get; set; }
        private bool _isActive = false;
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value;RaisePropertyChanged("IsActive"); }
        }

        /// <summary>
        /// Every close flag starts as true, so each close action is enabled until a setter turns it
        /// off.
        /// </summary>
        private bool _enableClose = true;

        public bool EnableClose
        {
            get { return _enableClose; }
            set { _enableClose = value; RaisePropertyChanged("EnableClose"); }
        }

        private bool _enableCloseOther = true;

        public bool EnableCloseOther
        {
            get { return _enableCloseOther; }
            set { _enableCloseOther = value; RaisePropertyChanged("EnableCloseOther"); }
        }

        private bool _enableCloseAll = true;

        public bool EnableCloseAll
        {
            get { return _enableCloseAll; }
            set { _enableCloseAll = value; RaisePropertyChanged("EnableCloseAll"); }
        }

        private bool _enableCloseLeft = true;

        public bool EnableCloseLeft
        {
            get { return _enableCloseLeft; }
            set { _enableCloseLeft = value; RaisePropertyChanged("EnableCloseLeft"); }
        }

        private bool _enableCloseRight = true;

        public bool EnableCloseRight
        {
            get { return _enableCloseRight; }
            set { _enableCloseRight = value; RaisePropertyChanged("EnableCloseRight"); }
        }

        private MainMenuItemModel _data;

        public MainMenuItemModel Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        private Frame _frame;

        public Frame Frame
        {
            get { return _frame; }
            set { _frame = value; RaisePropertyChanged("Frame"); }
        }

        /// <summary>
        /// Uses the menu item's text for the tab. Data must be set first; with Data null this call
        /// throws a NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return Data.ToString();
        }
    }
}
