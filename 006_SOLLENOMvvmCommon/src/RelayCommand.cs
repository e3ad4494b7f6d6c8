using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SOLLENO.MvvmCommon
{
    /// <summary>
    /// A command that runs an action, when the optional canExecute allows it.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action Execute, Func<bool> CanExecute = null)
        {
            execute = Execute;
            canExecute = CanExecute;
        }

        /// <summary>
        /// Never raised: the view models hand out a new command each time their commands are read.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object Parameter)
        {
            return canExecute == null || canExecute();
        }

        public void Execute(object Parameter)
        {
            execute();
        }
    }

    /// <summary>
    /// A command that runs an asynchronous method with the command parameter.
    /// </summary>
    public class RelayCommandAsync<T> : ICommand
    {
        private readonly Func<T, Task> execute;

        public RelayCommandAsync(Func<T, Task> Execute)
        {
            execute = Execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object Parameter)
        {
            return true;
        }

        public async void Execute(object Parameter)
        {
            await execute((T)Parameter);
        }
    }

    /// <summary>
    /// A command that runs an asynchronous method.
    /// </summary>
    public class RelayCommandAsync : RelayCommandAsync<object>
    {
        public RelayCommandAsync(Func<Task> Execute) : base(_ => Execute())
        {
        }
    }
}
