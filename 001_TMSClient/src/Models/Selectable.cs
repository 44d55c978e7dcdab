/*
 * Base for list items that can be ticked, such as Permission. IsSelected raises PropertyChanged on
 * every set, even when the value is unchanged.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
    /// <summary>
    /// 可勾选的列表项
    /// </summary>
    public class Selectable : NotificationObject
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
