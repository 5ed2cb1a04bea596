using System;
using System.Windows.Input;

namespace quartzappwindows
{
    //Wraps an Action so the view models can hand it to the xaml as an ICommand
    public class DelegateCommand : ICommand
    {
        private readonly Action _action;

        public DelegateCommand(Action action)
        {
            _action = action;
        }

        //Runs the wrapped action
        public void Execute(object parameter)
        {
            _action();
        }

        //The commands can always be executed
        public bool CanExecute(object parameter)
        {
            return true;
        }

        //Never raised, since CanExecute never changes
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }
    }
}
