// Stand-in for Prism 4's Microsoft.Practices.Prism.Commands (not served by any registry):
// commands that call a delegate.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        readonly Action<T> executeMethod;

        public DelegateCommand(Action<T> executeMethod)
        {
            if (executeMethod == null) throw new ArgumentNullException("executeMethod");
            this.executeMethod = executeMethod;
        }

        // no command of the client has a can-execute test: each can always run
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public void Execute(T parameter)
        {
            executeMethod(parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return true;
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter == null ? default(T) : (T)parameter);
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action executeMethod)
            : base(o => executeMethod())
        {
            if (executeMethod == null) throw new ArgumentNullException("executeMethod");
        }

        public void Execute()
        {
            Execute(null);
        }
    }
}
