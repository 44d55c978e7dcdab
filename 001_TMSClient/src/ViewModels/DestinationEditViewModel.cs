/*
 * Backs a dialog that edits one destination record. Query loads the row for Id into the Data
 * dictionary and that destination's postcodes into Postcode, and Save posts the edited values back
 * to the server. The view and Save both use the upper-case column keys that Query produces, so Id
 * must be set and QueryCommand run before Save can read them. Save chooses between adding and
 * updating by whether Data holds an ID. Save and Cancel receive the hosting Window so they can
 * close it or set its DialogResult. The W_Des permission, read once at construction, sets
 * IsDisplayM and DesAuth.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.CF;

namespace TMS.Client.ViewModels
{
    public class DestinationEditViewModel : NotificationObject
    {
        private bool _isDisplayM;

        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set { _isDisplayM = value; RaisePropertyChanged("IsDisplayM"); }
        }

        private string _desAuth;

        /// <summary>
        /// Holds the string form of a Visibility value, "Visible" or "Collapsed". It is set once in
        /// the constructor from the same permission check as IsDisplayM.
        /// </summary>
        public string DesAuth
        {

            get { return _desAuth; }
            set { _desAuth = value; RaisePropertyChanged("DesAuth"); }
        }


        private int? _id;

        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// Starts empty. Save indexes it by fixed keys such as "ID" and "NAME", which an empty
        /// dictionary does not contain, so Query must fill it first.
        /// </summary>
        private Dictionary<string, object> _data = new Dictionary<string, object>();

        public Dictionary<string, object> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }
        private string _postcode;

        /// <summary>
        /// Holds all postcodes as one text block, one per line, joined with CRLF by Query. Save
        /// sends the block unchanged in the postcodes field.
        /// </summary>
        public string Postcode
        {
            get { return _postcode; }
            set { _postcode = value; RaisePropertyChanged("Postcode"); }
        }
        /// <summary>
        /// Both window commands take the hosting Window as their command parameter.
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public DelegateCommand QueryCommand { get; private set; }


        public DestinationEditViewModel()
        {
            // The permission is checked only here, so a change in the user's rights shows only in
            // a newly built view model.
            IsDisplayM = UserPermition.HasPermition("W_Des");
            if(IsDisplayM)
            {
                DesAuth="Visible";
            }
            else
            {
                DesAuth="Collapsed";
            }
            SaveCommand = new DelegateCommand<Window>(Save);
            CancelCommand = new DelegateCommand<Window>(Cancel);
            QueryCommand = new DelegateCommand(Query);
        }
        /// <summary>
        /// Builds an anonymous object from Data and Postcode, stops if the name is empty, and
        /// serialises the object to JSON. It posts to the add endpoint when there is no ID and to
        /// the update endpoint otherwise. On a "success" status it sets DialogResult to true, which
        /// closes a window opened with ShowDialog and makes that call return true. On failure the
        /// window stays open and shows the server's message.
        /// </summary>
        public void Save(Window win)
        {
            // The property names here become the JSON field names sent to the server. For example,
            // postcode_expression is sent exactly under that name.
            var info = new
            {
                id = Converter.Convert<int?>(Data["ID"]),
                code = Converter.Convert<string>(Data["CODE"]),
                name = Converter.Convert<string>(Data["NAME"]),
                postcode_expression = Converter.Convert<string>(Data["POSTCODE_EXPRESSION"]),
                phone_expression = Converter.Convert<string>(Data["PHONE_EXPRESSION"]),
                alias = Converter.Convert<string>(Data["ALIAS"]),
                postcodes = Converter.Convert<string>(Postcode)
            };
            // A null or empty name stops the save here, before any JSON is built or sent.
            if (string.IsNullOrEmpty(info.name))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                return;
            }
            string jsonStr = JsonConvert.SerializeObject(info);
            // A missing ID means a new record, which goes to /des/add. A present ID sends the same
            // JSON to /des/update.
            if (!info.id.HasValue)
            {
                if (string.IsNullOrWhiteSpace(info.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                }
                else
                {
                    Result<int?> result = DataRequest.Post<int?>("/des/add", jsonStr, 60000, true);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        // The server's Message is appended to the localized failure text, so the
                        // user sees why the save was refused.
                        MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                    }
                }
            }
            else
            {
                if (!info.id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Des"));
                    return;
                }
                Result<int?> result = DataRequest.Post<int?>("/des/update", jsonStr, 60000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
        }

        /// <summary>
        /// Closes the window without setting DialogResult, so the caller's ShowDialog returns
        /// false.
        /// </summary>
        public void Cancel(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// Loads the destination row for Id into Data. Then, only if Id and the loaded Data are
        /// both non-null, it loads the postcodes. An exception from either query is shown in a
        /// message box rather than thrown. If the first query throws, Data keeps its previous
        /// value.
        /// </summary>
        public void Query()
        {
            try
            {
                // The alias column joins the row's own alias with its extra aliases from
                // t_des_alias, using ' | ' as the separator. Extra aliases equal to the row's
                // alias, ignoring case, are left out. For example, own alias 'A' with extras 'a',
                // 'B' and 'C' gives 'A | ' followed by B and C joined by ' | '. The ? placeholder
                // is bound to Id.
                string sql = @"
                                 select t.id,
                                       t.name,
                                       t.code,
                                       t.postcode_expression,
                                       t.phone_expression,
                                       t.memo,
                                       t.create_user,
                                       t.create_date,
                                       t.modify_user,
                                       t.modify_date,
                                       t.status,
                                       (select count(t3.postcode)
                                          from t_des_postcode t3
                                         where t3.des_id = 0) as postcode_count,
                                       (case
                                         when t.alias is null then
                                          tmp.alias
                                         else
                                          t.alias || ' | ' || tmp.alias
                                       end) alias
                                  from t_des t
                                  left join (select t1.des_id,
                                                    listagg(t1.alias, ' | ') within group(order by des_id) as alias
                                               from t_des_alias t1
                                              inner join t_des t2
                                                 on t1.des_id = t2.id
                                              where t2.alias is null or upper(t1.alias) != upper(t2.alias)
                                              group by des_id) tmp
                                    on t.id = tmp.des_id
                                 where t.id = ? ";
                Data = DataRequest.QueryDictionary(sql, new object[] { Id }, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (Id != null && Data != null)
            {
                try
                {
                    string sql = "select t.postcode from t_des_postcode t where t.des_id = ?";
                    var item = DataRequest.QueryList<string>(sql, new object[] { Id });
                    // Joins the list one postcode per line. For example, ["100000", "200000"]
                    // becomes "100000\r\n200000".
                    Postcode = string.Join("\r\n", item);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
