/*
 * Drives a role-picking dialog over a DataTable of roles, where the IsSelected column marks the
 * user's choice. OK collects the checked rows and skips any row whose NAME equals the localized
 * "none" label. It writes the remaining names and ids into RoleName and RoleId as comma-separated
 * lists, then closes the window with DialogResult true. Cancel closes it with DialogResult false.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.CF
{
    public class SelectRoleViewModel:NotificationObject
    {
        public DelegateCommand<Window> OKCommand { get; private set; }

        public DelegateCommand<Window> CancelCommand { get; private set; }

        public Dictionary<string, object> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }
        private Dictionary<string, object> _data = new Dictionary<string, object>();

        public SelectRoleViewModel()
        {
            OKCommand = new DelegateCommand<Window>(OK);
            CancelCommand = new DelegateCommand<Window>(Cancel);

            // The role table comes from DynamicDataProvider and must carry IsSelected, NAME and ID
            // columns for OK to work.
            DataTable = new DynamicDataProvider().Role;
        }
        public Window Win
        {
            get;
            set;
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="window"></param>
        public void OK(Window window)
        {
            // bool.Parse accepts only "True" or "False" text, ignoring case and surrounding
            // whitespace. Every IsSelected cell must render as one of these, or the parse throws.
            List<DataRow> res = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()) ).ToList();
            if (res != null)
            {
                List<string> names = new List<string>();
                List<string> ids = new List<string>();
                foreach (var item in res)
                {
                    // Each name and its id are appended in the same step, so position n in
                    // RoleName matches position n in RoleId. For example, checked rows (1, Admin)
                    // and (3, Clerk) give RoleName "Admin,Clerk" and RoleId "1,3". If nothing is
                    // checked, both are empty strings.
                    if(item["NAME"].ToString() != Language.Get("Lang.None"))
                    {
                        names.Add(item["NAME"].ToString());
                        ids.Add(item["ID"].ToString());
                    }
                    
                }
                RoleName = string.Join(",", names);
                RoleId = string.Join(",", ids);
                if (window != null)
                {
                    // RoleName and RoleId are already set at this point, so they hold the
                    // selection when the dialog returns true.
                    window.DialogResult = true;
                    window.Close();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }
           
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="window"></param>
        public void Cancel(Window window)
        {
            // A null window is ignored, so the command does nothing without a CommandParameter.
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();
            }
        }

        private DataTable _dataTable;

        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }

        private DataRow _row;

        public DataRow Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        private String _roleName;

        public String RoleName
        {
            get { return _roleName; }
            set { _roleName = value; RaisePropertyChanged("RoleName"); }
        }

        private String _roleId;

        public String RoleId
        {
            get { return _roleId; }
            set { _roleId = value; RaisePropertyChanged("RoleId"); }
        }


    }
}
