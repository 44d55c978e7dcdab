/*
 * Drives an edit dialog for one organization record. Query loads the row for Id into a dictionary
 * keyed by column name, and the view edits the values in Data. Save then adds or updates,
 * depending on whether the loaded ID is empty. Save and Close take the dialog window as their
 * parameter so they can end it; a successful save sets DialogResult to true, which gives the
 * caller a positive result. Id must be set before Query runs.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Controls;

namespace TMS.Client.ViewModels
{
    public class OrganizationInputViewModel : NotificationObject
    {
        /// <summary>
        /// Null means a new organization; any value means an existing one to edit.
        /// </summary>
        private int? _id;

        /// <summary>
        /// 服务端传来的数据
        /// </summary>
        private Dictionary<string, object> _data;


        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
                // Visibility is derived from Id, so it is announced again along with it.
                RaisePropertyChanged("Visibility");
            }
        }
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        public string Visibility
        {
            // Returns visibility names as strings for binding, so bound controls show only when an
            // existing record is being edited.
            get { return Id != null ? "Visible" : "Collapsed"; }
        }

        public OrganizationInputViewModel()
        {
            // Save and Close receive the dialog window as the command parameter.
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }

        public void Query()
        {
            try
            {
                var sql = string.Format(@"
                            select
                                o.id,
	                            o.name,
	                            o.alias,
	                            o.type,
	                            o.address,
	                            o.contact,
                                o.status,
                                o.memo,
	                            o.phone
                            from
	                            t_organization o where o.id = ?");
                // The id goes in as a positional "?" parameter and is not formatted into the SQL
                // text. The returned keys are the upper-case column names that Save reads; for a new
                // record (no row) they come with null values.
                Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Save(Window win)
        {
            // Data stays null until Query has run; Save then returns without any message.
            if (Data == null)
                return;

            try
            {
                // The loaded ID, not the Id property, decides between add and update; when Query
                // found no row, ID is null and Save adds a new record.
                var id = Data["ID"].Convert<int?>();
                if (id == null)
                {
                    // A new record is sent with no id or status field.
                    var model = new
                    {
                        name = Data["NAME"].Convert<string>(),
                        alias = Data["ALIAS"].Convert<string>(),
                        type = Data["TYPE"].Convert<string>(),
                        address = Data["ADDRESS"].Convert<string>(),
                        contact = Data["CONTACT"].Convert<string>(),
                        phone = Data["PHONE"].Convert<string>(),
                        memo = Data["MEMO"].Convert<string>()
                    };
                    // Name is checked before type, so only the first missing field is reported,
                    // and nothing is posted.
                    if (string.IsNullOrWhiteSpace(model.name))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(model.type))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Types"));
                        return;
                    }
                    var strParam = JsonConvert.SerializeObject(model);
                    var result = DataRequest.Post<int?>("/organization/add", strParam);
                    // Any status other than "success" shows a generic failure message; the
                    // server's own message is not displayed.
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.AddSuccess"));
                        // Setting DialogResult on a window shown with ShowDialog closes it and
                        // makes ShowDialog return true.
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.AddFailed"));
                    }
                }
                else
                {
                    // An update also requires status, which adding does not.
                    var model = new
                    {
                        id = id,
                        name = Data["NAME"].Convert<string>(),
                        alias = Data["ALIAS"].Convert<string>(),
                        type = Data["TYPE"].Convert<string>(),
                        address = Data["ADDRESS"].Convert<string>(),
                        contact = Data["CONTACT"].Convert<string>(),
                        phone = Data["PHONE"].Convert<string>(),
                        status = Data["STATUS"].Convert<string>(),
                        memo = Data["MEMO"].Convert<string>()
                    };
                    if (string.IsNullOrWhiteSpace(model.name))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(model.type))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Types"));
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(model.status))
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.State"));
                        return;
                    }
                    var strParam = JsonConvert.SerializeObject(model);
                    var result = DataRequest.Post<int?>("/organization/update", strParam);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                    }
                }
            }
            catch (Exception ex)
            {
                // A key missing from Data or a failed request lands here and is shown rather than
                // thrown.
                MessageBox.Show(ex.Message);
            }

        }

        public void CloseWindown(Window win)
        {
            // Closes without setting DialogResult, so the caller's ShowDialog returns false.
            win.Close();
        }
    }
}
