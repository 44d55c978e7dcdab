/*
 * Pairs a menu item's data with the command that a click runs; both are set only in the
 * constructor and are read-only from outside.
 */
using System.Windows.Input;
using Controls.Models;

namespace Controls.ViewModels
{
    /// <summary>
    /// 子菜单: 点击时以 Data 为参数执行 Command
    /// </summary>
    public class MainMenuItemViewModel
    {
        public MainMenuItemViewModel(MainMenuItemModel data, ICommand command)
        {
            Data = data;
            Command = command;
        }

        public MainMenuItemModel Data { get; private set; }

        public ICommand Command { get; private set; }
    }
}
