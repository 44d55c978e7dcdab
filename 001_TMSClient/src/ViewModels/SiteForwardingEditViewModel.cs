/*
 * Edits one site-forwarding bag. Query loads the header row for BagNum into Dic, copies its values
 * into the bound properties, and loads the bag's lines into DataTable with a selection column.
 * AddLine, DeleteLine and IsSelectAll change those lines in memory only. Save checks every line
 * and posts the header with all lines in one update request, closing the dialog on success. Id
 * must be set before Query for any lines to load and before Save for anything to be sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Newtonsoft.Json;

    public class SiteForwardingEditViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand BatchNumCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand DeleteLineCommand { get; private set; }


        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }

        private Dictionary<string, object> _dic;
        public Dictionary<string, object> Dic
        {
            get { return _dic; }
            set
            {
                _dic = value;
                RaisePropertyChanged("Dic");
            }
        }

        /// <summary>
        /// Starts true. Query sets it false for send status 2 and true for status 1, and leaves it
        /// unchanged for any other status.
        /// </summary>
        private bool _isEnabled = true;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Filled from the header by Query or replaced with a timestamp by BatchNumLeftClick.
        /// </summary>
        private string _batchNum;

        public string BatchNum
        {
            get { return _batchNum; }
            set
            {
                _batchNum = value;
                RaisePropertyChanged("BatchNum");
            }
        }

        private string _sender;

        public string Sender
        {
            get { return _sender; }
            set
            {
                _sender = value;
                RaisePropertyChanged("Sender");
            }
        }

        /// <summary>
        /// Used in both queries and copied into every line AddLine creates. Query overwrites it
        /// with the stored BAG_NUM after loading.
        /// </summary>
        private string _bagNum;

        public string BagNum
        {
            get { return _bagNum; }
            set
            {
                _bagNum = value;
                RaisePropertyChanged("BagNum");
            }
        }

        private string _sendSite;

        public string SendSite
        {
            get { return _sendSite; }
            set
            {
                _sendSite = value;
                RaisePropertyChanged("SendSite");
            }
        }

        private string _receiveSite;

        public string ReceiveSite
        {
            get { return _receiveSite; }
            set
            {
                _receiveSite = value;
                RaisePropertyChanged("ReceiveSite");
            }
        }

        private string _sendMemo;

        public string SendMemo
        {
            get { return _sendMemo; }
            set
            {
                _sendMemo = value;
                RaisePropertyChanged("SendMemo");
            }
        }

        /// <summary>
        /// Record id of the bag. Save does nothing while it is null, and Query then loads no lines.
        /// </summary>
        private int? _id;
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Three-state: true or false is written into every row's IsSelected column, while null
        /// leaves the rows as they are. The loaded table must therefore have an IsSelected column.
        /// </summary>
        private bool? _IsSelectAll = false;
        public bool? IsSelectAll
        {
            get
            {
                return _IsSelectAll;
            }
            set
            {
                _IsSelectAll = value;
                if (_IsSelectAll.HasValue && DataTable != null)
                {
                    foreach (DataRow dr in DataTable.Rows)
                    {
                        dr["IsSelected"] = value;
                    }
                }
                RaisePropertyChanged("IsSelectAll");
            }
        }


        public SiteForwardingEditViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(Close);
            BatchNumCommand = new DelegateCommand(BatchNumLeftClick);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
        }

        public void Query()
        {
            try
            {
                // Single quotes are doubled because the value goes inside a quoted SQL literal; a
                // null BagNum becomes an empty string.
                var bagNum = (BagNum ?? "").Replace("'", "''");
                var f="";
                if (!Id.HasValue)
                {
                    // With no Id, "1!=1" matches nothing, so the line query still returns a table
                    // with all its columns but no rows, and AddLine can add to it.
                    f = "where 1!=1";
                }
                else
                {
                    f = string.Format("where t.bag_num = '{0}'", bagNum);
                    
                }

                // 1、查询详细信息时，主表、子表数据来源
                var q1 = string.Format(@"
                                                select t.batch_num,
                                                       t.sender,
                                                       t.send_status,
                                                       t.send_site,
                                                       t.receive_site,
                                                       t.bag_num,
                                                       t.send_memo
                                                  from t_site_forwarding t where t.bag_num='{0}'", bagNum);
                var q2 = string.Format(@"
                                              select  
                                                        t.id,
                                                        t.bag_num,  
                                                        t.waybill_num, 
                                                        t.send_pieces,
                                                        t.receive_pieces
                                                        from  t_site_forwarding_item t {0}",f);
                if (!string.IsNullOrEmpty(q1) && !string.IsNullOrEmpty(q1) )
                {
                    try
                    {
                        // Dic is assigned before the lines are queried. If the second query fails,
                        // the header is new while DataTable keeps the previous lines.
                        Dic = DataRequest.QueryDictionary(q1);
                        DataTable = DataRequest.Query(q2, DataColumnUtils.IsSelectedDefaultFalse);
                        // When no header row was found the bound properties keep their previous
                        // values.
                        if (Dic != null)
                        {
                            switch (Converter.Convert<int>(Dic["SEND_STATUS"]))
                            {
                                case 1:
                                    IsEnabled = true;
                                    break;
                                case 2:
                                    IsEnabled = false;
                                    break;
                            }
                            BatchNum = Converter.Convert<string>(Dic["BATCH_NUM"]);
                            Sender = Converter.Convert<string>(Dic["SENDER"]);
                            SendSite = Converter.Convert<string>(Dic["SEND_SITE"]);
                            ReceiveSite = Converter.Convert<string>(Dic["RECEIVE_SITE"]);
                            // BagNum is replaced by the stored value, which AddLine then copies
                            // into new lines.
                            BagNum = Converter.Convert<string>(Dic["BAG_NUM"]);
                            SendMemo = Converter.Convert<string>(Dic["SEND_MEMO"]);

                        }

                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void Save(Window win)
        {
            // Without an Id there is nothing to update, so Save returns without a message.
            if(!Id.HasValue)
            {
                return;
            }
            else 
            {
                var siteForwardingUpdateParam = new SiteForwardingUpdateParam();
                siteForwardingUpdateParam.id = Id;
                siteForwardingUpdateParam.batchNum = BatchNum;
                siteForwardingUpdateParam.sender = Sender;
                siteForwardingUpdateParam.sendSite = SendSite;
                siteForwardingUpdateParam.receiveSite = ReceiveSite;
                siteForwardingUpdateParam.bagNum = BagNum;
                siteForwardingUpdateParam.sendMemo = SendMemo;
                // A null DataTable leaves siteForwardingItems null in the request.
                if (DataTable != null)
                {
                    // 1、判断子表信息是否已填写
                    List<SiteForwardingItem> siteForwardingItems = new List<SiteForwardingItem>();
                    // Every line is checked before anything is sent. The first line missing a
                    // waybill number or a sent-pieces value stops the save with a message. For
                    // example, with three lines where the second has an empty waybill number,
                    // nothing is posted.
                    foreach (DataRow dr in DataTable.Rows)
                    {
                        if (string.IsNullOrWhiteSpace(Converter.Convert<string>(dr["WAYBILL_NUM"])))
                        {
                            MessageBox.Show(Language.Get("Lang.Alert.Input", "Lang.Number"));
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(Converter.Convert<string>(dr["SEND_PIECES"])))
                        {
                            MessageBox.Show(Language.Get("Lang.Alert.Input", "Lang.NumberOfPiecesSent"));
                            return;
                        }
                        // Received pieces are not sent. A line added by AddLine has no ID, so its
                        // id goes out as null.
                        siteForwardingItems.Add(new SiteForwardingItem
                        {
                            id = Converter.Convert<int?>(dr["ID"]),
                            bagNum = Converter.Convert<string>(dr["BAG_NUM"]),
                            waybillNum = Converter.Convert<string>(dr["WAYBILL_NUM"]),
                            sendPieces = Converter.Convert<int?>(dr["SEND_PIECES"])
                        });
                    }
                    siteForwardingUpdateParam.siteForwardingItems = siteForwardingItems;

                }
                // A field equal to the literal 无 is treated as not selected and blocks the save;
                // null or empty values pass this check.
                if (siteForwardingUpdateParam.sender == "无")
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Sendering"));
                }
                else if (siteForwardingUpdateParam.sendSite == "无")
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.SendSite"));
                }
                else if (siteForwardingUpdateParam.receiveSite == "无")
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ReceiveSite"));
                }
                else
                {
                    try
                    {
                        // Json.NET writes the public fields by name, so the lower-camel field
                        // names form the request body. Fields Save never sets, such as sendStatus
                        // and sendDate, go out as null.
                        var jsonData = JsonConvert.SerializeObject(siteForwardingUpdateParam);
                        var res = DataRequest.Post<int?>("/siteForwarding/update", jsonData);
                        if (res.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                            // For a window opened with ShowDialog, setting DialogResult closes it
                            // and returns true to the opener.
                            win.DialogResult = true;
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.UpdateFailed") + " " + res.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }
        }

        public void BatchNumLeftClick()
        {
            // Fourteen digits from year down to second, on a 24-hour clock. Two clicks within the
            // same second produce the same batch number.
            BatchNum = DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        public void Close(Window win)
        {
            win.Close();
        }

        public void AddLine()
        {
            // Requires DataTable to have been loaded by Query. The new line gets the current
            // BagNum and no ID.
            DataRow row = DataTable.NewRow();
            row["BAG_NUM"] = BagNum;
            DataTable.Rows.Add(row);
            // ToTable builds a new table from the default view. Assigning it through the property
            // raises the change notification, so the bound grid shows the added row.
            DataTable = DataTable.DefaultView.ToTable();
        }

        public void DeleteLine()
        {
            // Selected rows are gathered first and removed in a second loop, because removing from
            // Rows while enumerating it would throw. Removal is in memory only; Save posts
            // whatever lines remain.
            List<DataRow> dataRows = new List<DataRow>();
            // 1、遍历DataTable
            foreach(DataRow dr in DataTable.Rows)
            {
                // 1.1、判断是否选中，若选中把选中行添加到dataRows集合中
                if(dr["IsSelected"].Equals("True"))
                {
                    dataRows.Add(dr);
                }
            }
            // 2、遍历List<DataRow>dataRows
            foreach(var dr in dataRows)
            {
                // 2.1、从DataTable移除该DataRow
                DataTable.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// Same fields as SiteForwardingUpdateParam without id and sendDate. Each public field
        /// becomes a JSON property of the same name when serialized.
        /// </summary>
        public class SiteForwardingAddParam
        {
            public string batchNum;
            public string bagNum;
            public string sendSite;
            public int? sendStatus;
            public string sender;
            public string sendMemo;
            public string receiveSite;
            public int? receiveStatus;
            public string receiver;
            public string receiveMemo;
            public int? receiveResult;
            public List<SiteForwardingItem> siteForwardingItems;
        }

        /// <summary>
        /// Request body for the site-forwarding update. Save fills the id, header fields and line
        /// list, and leaves the status, receive and date fields null.
        /// </summary>
        public class SiteForwardingUpdateParam
        {
            public int? id;
            public string batchNum;
            public string bagNum;
            public string sendSite;
            public int? sendStatus;
            public string sender;
            public string sendMemo;
            public string receiveSite;
            public int? receiveStatus;
            public string receiver;
            public string receiveMemo;
            public int? receiveResult;
            public List<SiteForwardingItem> siteForwardingItems;
            public DateTime? sendDate;

        }
    }
}
