/*
 * Backs a dialog that edits only the memo of a bill. The caller sets Id, which also toggles the
 * computed Visibility, and the user types Memo. Save then posts the id and memo as JSON and closes
 * the dialog with a true result on success. The constructor wires the save and close commands to
 * these methods.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    public class UpdateBillMemoViewModel : NotificationObject
    {
        public DelegateCommand<Window> SaveCommand { get; private set; }

        private string _memo;
        private int? _id = null;
        private Dictionary<string, object> _data;


        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }
        /// <summary>
        /// 账单ID
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
                // Visibility has no setter and is computed from _id, so it is re-announced here:
                // Id 5 gives "Visible", and null gives "Collapsed".
                this.RaisePropertyChanged("Visibility");
            }
        }
        /// <summary>
        /// 列表信息
        /// </summary>
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }
        /// <summary>
        /// 显示更新列表信息
        /// </summary>
        public string Visibility
        {
            get
            {
                if (_id.HasValue)
                    return "Visible";
                return "Collapsed";
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="win"></param>
        public void Save(Window win)
        {
            var data = new
            {
                id = this.Id,
                memo = this.Memo
            };

            // A null, empty or whitespace-only memo stops the save before any request is sent;
            // only the memo is checked.
            if (string.IsNullOrWhiteSpace(data.memo))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.UpdateMemo"));
                return;
            }

            var d = Newtonsoft.Json.JsonConvert.SerializeObject(data);

            // Posts with a 60000 ms timeout; on failure the message appends the server's
            // rst.Message after a colon.
            var rst = DataRequest.Post<string>("/fm/clientBill/updateBillItem", d, 60000, true);
            if (rst.Status == "success")
            {
                MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                win.DialogResult = true;
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.SaveFailed") + ":" + rst.Message);
            }

        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            win.Close();
        }


        /// <summary>
        /// Both commands take the Window passed as the command parameter: Save closes it through
        /// DialogResult, and CloseWindown through Close.
        /// </summary>
        public UpdateBillMemoViewModel()
        {
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }
    }
}
