// Stand-in for Prism.Commands of the Prism.Core package, which NuGet here does not serve.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// Always executable; Execute runs the action with the command parameter.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _executeMethod;

        public event EventHandler? CanExecuteChanged { add { } remove { } }

        public DelegateCommand(Action<T> executeMethod)
            => _executeMethod = executeMethod;

        public bool CanExecute(object? parameter)
            => true;

        public void Execute(object? parameter)
            => _executeMethod((T)parameter!);
    }

    public class DelegateCommand : DelegateCommand<object?>
    {
        public DelegateCommand(Action executeMethod)
            : base(_ => executeMethod())
        {
        }
    }
}
