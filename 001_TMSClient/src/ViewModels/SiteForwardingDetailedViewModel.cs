/*
 * Shows one site-forwarding bag for viewing. Query loads the header row for BagNum into Dic and
 * the bag's lines (waybill number, sent and received pieces) into DataTable. Close closes the
 * window that the view passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Newtonsoft.Json;

    public class SiteForwardingDetailedViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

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

        public SiteForwardingDetailedViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            CloseCommand = new DelegateCommand<Window>(Close);
        }

        public void Query()
        {
            try
            {
                // A blank bag number returns early and leaves any earlier results on screen.
                if (string.IsNullOrWhiteSpace(BagNum))
                {
                    return;
                }
                // Single quotes are doubled because the bag number is placed inside a quoted SQL
                // string literal.
                var bagNum = BagNum.Replace("'", "''");
                // 1、查询详细信息时，主表、子表数据来源
                var q1 = string.Format(@"
                                select * from t_site_forwarding t
                                     where t.bag_num = '{0}'", bagNum);
                var q2 = string.Format(@"
                                select  i.waybill_num, 
                                        i.send_pieces,
                                        i.receive_pieces
                                      from  t_site_forwarding_item i
                                     where i.bag_num = '{0}'", bagNum);
                
                if (!string.IsNullOrEmpty(q1)  && !string.IsNullOrEmpty(q2) )
                {
                    try
                    {
                        // Dic is assigned before the lines are queried. If the second query fails,
                        // the header shown is the new one while the lines stay from the previous
                        // load. The inner catch handles query failures and the outer one handles
                        // the rest.
                        Dic = DataRequest.QueryDictionary(q1);
                        DataTable = DataRequest.Query(q2, DataColumnUtils.IsSelectedDefaultFalse, true);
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

        public void Close(Window win)
        {
            win.Close();
        }
    }
}
