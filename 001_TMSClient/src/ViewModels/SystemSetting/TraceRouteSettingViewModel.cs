/*
 * Edits the "track.setting" row of t_config as text in an AvalonEdit document. The constructor
 * runs Query at once, so the editor opens with the stored value. Save rejects empty text and
 * re-checks whether the row exists. It then posts the trimmed text to "/config/update" or
 * "/config/add", and reloads on success.
 */
using ICSharpCode.AvalonEdit.Document;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Text;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.SystemSetting
{
    public class TraceRouteSettingViewModel : NotificationObject
    {
        TextDocument _remoteCostDocument = new TextDocument();
        public TextDocument RemoteCostDocument
        {
            get
            {
                return _remoteCostDocument;
            }
            set
            {
                _remoteCostDocument = value;
                RaisePropertyChanged("RemoteCostDocument");
            }
        }

        public DelegateCommand SaveCommand { get; set; }
        public DelegateCommand QueryCommand { get; set; }

        public TraceRouteSettingViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
            QueryCommand = new DelegateCommand(Query);
            // Runs the load while the view model is being built, before any view binds to it.
            QueryCommand.Execute();

        }

        private void Query()
        {
            var sql = "SELECT * FROM t_config where key = 'track.setting'";
            var dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
            // With no stored row, the document keeps whatever text it already has.
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            var setting = Converter.Convert<string>(dt.Rows[0]["VALUE"]);
            // A null VALUE is shown as an empty document.
            RemoteCostDocument.Text = setting ?? "";
        }

        private void Save()
        {
            // Whitespace-only text counts as empty and is not saved.
            if (string.IsNullOrEmpty(RemoteCostDocument.Text.Trim()))
            {
                MessageBox.Show(Language.TryGet("Lang.CheckBeforeConfirm"));
                return;
            }
            var param = new
            {
                key = "track.setting",
                value = RemoteCostDocument.Text.Trim()
            };
            var json = JsonConvert.SerializeObject(param);

            #region update or insert
            var selectSql = string.Format("SELECT * FROM t_config where key = 'track.setting'");
            // The row's existence is re-read at save time to choose between update and add, so a
            // row created elsewhere meanwhile is updated, not duplicated.
            var dt = DataRequest.Query(selectSql, DataColumnUtils.IsSelectedDefaultFalse);
            // A null result means the existence check failed, so nothing is posted.
            if (dt == null)
            {
                MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                return;
            }
            if (dt.Rows.Count > 0)
            {
                var result = DataRequest.Post<int?>("/config/update", json, alert: true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Reloads so the editor shows the value as stored.
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed") + result.Message);
                }
            }
            else
            {
                var result = DataRequest.Post<int?>("/config/add", json, alert: true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.AddSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + result.Message);
                }
            }
            #endregion
        }
    }
}
