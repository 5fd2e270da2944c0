// Stand-in for ActionCommand of the Blend SDK (Microsoft.Expression.Interactions), which no NuGet
// registry here serves. Only what TypeViewModel and a WPF Button call: the Action constructor and
// ICommand.
using System;
using System.Windows.Input;

namespace Microsoft.Expression.Interactivity.Core
{
    public sealed class ActionCommand : ICommand
    {
        private readonly Action action;

        public ActionCommand(Action action)
        {
            this.action = action;
        }

        // CanExecute never changes, so nothing is kept for this event.
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            action();
        }
    }
}
