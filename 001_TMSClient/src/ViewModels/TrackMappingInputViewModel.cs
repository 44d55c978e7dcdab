/*
 * Backs a dialog that edits an existing tracking map when Id is set, or creates a new one when it
 * is null. Query needs Id to be set first, and then copies the stored t_tracking_map row into the
 * bound fields. Track and SelectNetwork fill fields from picker dialogs. update posts the fields
 * to the update or add endpoint depending on Id, and on success sets the dialog's DialogResult to
 * true. The W_TrackingMap permission, checked once in the constructor, sets IsDisplayM and the
 * TrackingMapAuth visibility text.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class TrackMappingInputViewModel : NotificationObject
    {
        /// <summary>
        /// Result of the W_TrackingMap permission check; it is not checked again after
        /// construction.
        /// </summary>
        private bool _isDisplayM;
        /// <summary>
        /// Backs TrackingMapAuth.
        /// </summary>
        string _manageAuth;
        public DelegateCommand QueryCommand { get; set; }
        public DelegateCommand<System.Windows.Window> UpdateCommand { get; private set; }
        public DelegateCommand<System.Windows.Window> CloseCommand { get; private set; }
        //弹出追踪网络
        public DelegateCommand SelectNetworkCommand { get; private set; }
        public DelegateCommand TrackCommand { get; private set; }
        public bool IsDisplayM
        {
            get
            {
                return _isDisplayM;
            }
            set
            {
                _isDisplayM = value;
                RaisePropertyChanged("IsDisplayM");
            }
        }
        /// <summary>
        /// Holds "Visible" or "Collapsed". These are names of the WPF Visibility values, so a
        /// binding can convert the text directly.
        /// </summary>
        public string TrackingMapAuth
        {
            get
            {
                return _manageAuth;
            }
            set
            {
                _manageAuth = value;
                RaisePropertyChanged("TrackingMapAuth");
            }
        }
        /// <summary>
        /// Connected tracking networks, loaded once in the constructor.
        /// </summary>
        System.Data.DataTable _trackNetData;
        public System.Data.DataTable TrackNetData
        {
            get
            {
                return _trackNetData;
            }
            set
            {
                _trackNetData = value;
                RaisePropertyChanged("MyProperty");
            }
        }

        /// <summary>
        /// Kept as a string here and posted as is in the JSON payload, both when Query loads it and
        /// when Track copies it.
        /// </summary>
        string _trackingStatus;
        public string TrackingStatus
        {
            get
            {
                return _trackingStatus;
            }
            set
            {
                _trackingStatus = value;
                RaisePropertyChanged("TrackingStatus");
            }
        }
        string _localInfo;
        public string LocalInfo
        {
            get
            {
                return _localInfo;
            }
            set
            {
                _localInfo = value;
                RaisePropertyChanged("LocalInfo");
            }
        }
        string _standardInfo;
        public string StandardInfo
        {
            get
            {
                return _standardInfo;
            }
            set
            {
                _standardInfo = value;
                RaisePropertyChanged("StandardInfo");
            }
        }
        int? _id;
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        /// <summary>
        /// Holds either the value loaded by Query or the comma-joined names returned by the network
        /// picker.
        /// </summary>
        string _trackNetwork;
        public string TrackNetwork
        {
            get
            {
                return _trackNetwork;
            }
            set
            {
                _trackNetwork = value;
                RaisePropertyChanged("TrackNetwork");
            }
        }
        private List<StringEntry> _dataTrackingConfig;
        public List<StringEntry> DataTrackingConfig
        {
            get
            {
                return _dataTrackingConfig;
            }
            set
            {
                _dataTrackingConfig = value;
                RaisePropertyChanged("DataTrackingConfig");
            }
        }
        string _matchExpression;
        public string MatchExpression
        {
            get
            {
                return _matchExpression;
            }
            set
            {
                _matchExpression = value;
                RaisePropertyChanged("MatchExpression");
            }
        }
        string _trackCode;
        public string TrackCode
        {
            get
            {
                return _trackCode;
            }
            set
            {
                _trackCode = value;
                RaisePropertyChanged("TrackCode");
            }
        }

        string _variableExpression;
        public string VariableExpression
        {
            get
            {
                return _variableExpression;
            }
            set
            {
                _variableExpression = value;
                RaisePropertyChanged("VariableExpression");
            }
        }

        int? _status;
        public int? Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        string _memo;
        public string Memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }

        /// <summary>
        /// The getter works the value out from Id on every read and ignores whatever was stored. A
        /// null Id, 0 or a negative id gives "Collapsed". A binding refreshes only when Visibility
        /// itself is raised, not when Id changes.
        /// </summary>
        string _visibility;
        public string Visibility
        {
            get
            {
                if (Id > 0)
                {
                    _visibility = "Visible";
                }
                else
                {
                    _visibility = "Collapsed";
                }
                return _visibility;
            }

            set
            {
                _visibility = value;
                RaisePropertyChanged("Visibility");
            }

        }
        /// <summary>
        /// Raw row loaded by Query, keyed by upper-case column names.
        /// </summary>
        Dictionary<string, object> _data;
        public Dictionary<string, object> Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        /// <summary>
        /// Works out the permission flags before creating the commands, then loads the
        /// tracking-config list and the network table once.
        /// </summary>
        public TrackMappingInputViewModel()
        {
            // TrackingMapAuth below mirrors this flag as visibility text.
            IsDisplayM = UserPermition.HasPermition("W_TrackingMap");
            if (IsDisplayM)
            {
                TrackingMapAuth = "Visible";
            }
            else
            {
                TrackingMapAuth = "Collapsed";
            }
            QueryCommand = new DelegateCommand(Query);
            UpdateCommand = new DelegateCommand<System.Windows.Window>(update);
            CloseCommand = new DelegateCommand<System.Windows.Window>(CloseWindown);
            SelectNetworkCommand = new DelegateCommand(SelectNetwork);
            TrackCommand = new DelegateCommand(Track);
            DataTrackingConfig = new DynamicDataProvider().TrackingConfig;
            TrackNetData = new DynamicDataProvider().ConnectedTrackNetwrok;
        }


        /// <summary>
        /// Copies the picker's selection only when the dialog returns true. The code comes from the
        /// picker's Track_code property.
        /// </summary>
        public void Track()
        {
            TrackSelectedWindow win = new TrackSelectedWindow();
            if (win.ShowDialog() == true)
            {
                TrackingStatus = (win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).TrackingStatus;
                LocalInfo = (win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).LocalInfo;
                StandardInfo = (win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).StandardInfo;
                TrackCode = (win.DataContext as TMS.Client.ViewModels.WIN.TrackSelectedViewModel).Track_code;
            }
        }
        /// <summary>
        /// On OK, takes the picker's Result, which holds the selected network names joined by
        /// commas. Cancel leaves TrackNetwork unchanged, and any exception is shown in a message
        /// box.
        /// </summary>
        public void SelectNetwork()
        {

            TrackNetworkSelectWindow win = new TrackNetworkSelectWindow();
            if (win.ShowDialog() == true)
            {
                try
                {
                    var result = (win.DataContext as TMS.Client.ViewModels.TrackNetworkSelectWindowViewModel).Result;
                    TrackNetwork = result;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 修改查询
        /// </summary>
        public void Query()
        {
            // 添加时 (Id 为空) 没有可读的映射
            if (Id == null)
                return;
            // Any failure, including a missing key in the returned dictionary, is shown in a
            // message box. Fields assigned before it keep their new values.
            try
            {
                // The ? placeholder is bound to Id; the 1 = 1 term adds no filter.
                string sql = @"
                                select t1.id,
                            t1.tracking_network,
                            t1.tracking_code,
                            t1.match_expression,
                            t1.variable_expression,
                            t1.status,
                            t1.tracking_status,
                            t1.local_info,
                            t1.standard_info,
                            t1.memo
                       from t_tracking_map t1
                         where 1 = 1  and t1.id=?";
                // Data keeps the whole row; the lines below copy single columns into the bound
                // properties.
                Data = DataRequest.QueryDictionary(sql, new object[] { Id });
                TrackNetwork = Converter.Convert<string>(Data["TRACKING_NETWORK"]);
                TrackCode = Converter.Convert<string>(Data["TRACKING_CODE"]);
                MatchExpression = Converter.Convert<string>(Data["MATCH_EXPRESSION"]);
                VariableExpression = Converter.Convert<string>(Data["VARIABLE_EXPRESSION"]);
                Status = Converter.Convert<int?>(Data["STATUS"]);
                Memo = Converter.Convert<string>(Data["MEMO"]);
                TrackingStatus = Converter.Convert<string>(Data["TRACKING_STATUS"]);
                LocalInfo = Converter.Convert<string>(Data["LOCAL_INFO"]);
                StandardInfo = Converter.Convert<string>(Data["STANDARD_INFO"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Branches on Id. With an id it posts to the update endpoint; without one it posts to the
        /// add endpoint with the same fields minus id. On success it sets DialogResult to true,
        /// which closes a window shown with ShowDialog and tells the caller to refresh. On failure
        /// it shows the server's message and the dialog stays open.
        /// </summary>
        public void update(System.Windows.Window win)
        {
            if (Id.HasValue)
            {
                try
                {
                    var param = new
                    {
                        id = Converter.Convert<int?>(Id),
                        trackNetwork = Converter.Convert<string>(TrackNetwork),
                        matchExpression = Converter.Convert<string>(MatchExpression),
                        trackCode = Converter.Convert<string>(TrackCode),
                        variableExpression = Converter.Convert<string>(VariableExpression),
                        status = Converter.Convert<int?>(Status),
                        memo = Converter.Convert<string>(Memo),
                        localInfo = LocalInfo,
                        standardInfo = StandardInfo,
                        trackingStatus = TrackingStatus
                    };
                    // The localized "None" text counts as no network chosen.
                    if (param.trackNetwork.ToString() == Language.Get("Lang.None"))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.TrackingNetwork"));
                        return;
                    }
                    string paramJson = JsonConvert.SerializeObject(param);
                    var result = DataRequest.Post<int?>("/tracking/updateTrackingMap", paramJson);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        // Setting DialogResult on a modal WPF window also closes it.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed") + result.Message);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {

                    var param = new
                    {
                        trackNetwork = Converter.Convert<string>(TrackNetwork),
                        matchExpression = Converter.Convert<string>(MatchExpression),
                        trackCode = Converter.Convert<string>(TrackCode),
                        variableExpression = Converter.Convert<string>(VariableExpression),
                        status = Converter.Convert<int?>(Status),
                        memo = Converter.Convert<string>(Memo),
                        localInfo = LocalInfo,
                        standardInfo = StandardInfo,
                        trackingStatus = TrackingStatus
                    };
                    // The null check must come first: the next branch calls ToString on
                    // trackNetwork, which throws on null.
                    if (param.trackNetwork == null)
                    {

                        MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.TrackingNetwork"));
                        return;

                    }
                    else if (param.trackNetwork.ToString() == Language.Get("Lang.None"))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.TrackingNetwork"));
                        return;
                    }
                    else if (string.IsNullOrWhiteSpace(param.trackNetwork))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.TrackingNetwork"));
                        return;
                    }
                    string paramJson = JsonConvert.SerializeObject(param);
                    var result = DataRequest.Post<int?>("/tracking/addTrackingMap", paramJson);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + result.Message);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Closes without setting DialogResult, so the caller's ShowDialog returns false.
        /// </summary>
        public void CloseWindown(System.Windows.Window win)
        {
            win.Close();
        }
    }
}
