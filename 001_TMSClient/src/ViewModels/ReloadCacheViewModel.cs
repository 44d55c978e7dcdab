/*
 * Reloads DataCache and shows one row per loading step with its result. Load clears the rows,
 * registers Log as DataCache's handler and runs DataCache.Load; a Start event adds a row, and
 * Success, Failed or Finish events with the same Id update that row. New rows are added through
 * the application dispatcher, while updates to existing rows run on whichever thread raised the
 * event.
 */
using TMS.Client.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows;
using System.Collections.ObjectModel;

namespace TMS.Client.ViewModels
{
    public class ReloadCacheViewModel : NotificationObject
    {
        public DelegateCommand RunCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        /// <summary>
        /// One loading step shown in the list; the three flags stay null until a matching event
        /// sets one to true.
        /// </summary>
        public class EventItem : NotificationObject
        {
            private string _id;
            private string _status;
            private bool? _isSuccess;
            private bool? _isFailed;
            private bool? _isFinish;
            private string _message;

            public string Id
            {
                get { return _id; }
                set { _id = value; RaisePropertyChanged("Id"); }
            }

            public string Status
            {
                get { return _status; }
                set { _status = value; RaisePropertyChanged("Status"); }
            }

            public bool? IsSeccess
            {
                get { return _isSuccess; }
                set { _isSuccess = value; RaisePropertyChanged("IsSeccess"); }
            }

            public bool? IsFailed
            {
                get { return _isFailed; }
                set { _isFailed = value; RaisePropertyChanged("IsFailed"); }
            }

            public bool? IsFinish
            {
                get { return _isFinish; }
                set { _isFinish = value; RaisePropertyChanged("IsFinish"); }
            }

            public string Message
            {
                get { return _message; }
                set { _message = value; RaisePropertyChanged("Message"); }
            }
        }
        /// <summary>
        /// Created up front so Load can clear it without a null check.
        /// </summary>
        private ObservableCollection<EventItem> _data = new ObservableCollection<EventItem>();

        public ReloadCacheViewModel()
        {
            RunCommand = new DelegateCommand(Load);
            CloseCommand = new DelegateCommand<Window>(Close);
        }

        public ObservableCollection<EventItem> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        public void Load()
        {
            // Rows from an earlier run are removed before the reload starts.
            this.Data.Clear();

            // Assigning replaces any handler set before, so events from this load reach only this
            // instance's Log.
            DataCache.LogHandler = Log;
            DataCache.Load();

            // The collection already raises change events for each added row; this extra notice
            // fires once Load returns.
            RaisePropertyChanged("Data");
        }

        public void Close(Window win)
        {
            win.Close();
        }


        private void Log(LoadingEvent e)
        {
            if (e.Type == LoadingEvent.LoadingEventType.Start)
            {
                // Invoke waits until the row is added, so a later event for the same Id finds it
                // in the loop below.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Data.Add(new EventItem()
                    {
                        Id = e.Id,
                        Status = ">>",
                    });
                });

                return;
            }

            // Only the first row with a matching Id is updated; events whose Id has no row are
            // ignored.
            foreach (var item in Data)
            {
                if (item.Id == e.Id)
                {
                    if (e.Type == LoadingEvent.LoadingEventType.Success)
                    {
                        item.IsSeccess = true;
                        item.Status = "✔";
                    }
                    else if (e.Type == LoadingEvent.LoadingEventType.Failed)
                    {
                        item.IsFailed = true;
                        item.Status = "✘";
                        item.Message = e.Message;
                    }
                    else if(e.Type == LoadingEvent.LoadingEventType.Finish)
                    {
                        
                        // Finish only sets IsFinish and leaves Status and Message as the earlier
                        // Success or Failed event set them.
                        item.IsFinish = true;
                    }                 

                    break;
                }
            }
        }
    }
}
