// Stand-in for Xamarin.CommunityToolkit.ObjectModel.AsyncCommand: an ICommand that runs its Task delegate.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    /// <summary>
    /// Runs <c>execute</c> on Execute; while a run is under way and multiple executions are not
    /// allowed, CanExecute is false. An exception goes to <c>onException</c> when one is given.
    /// </summary>
    public abstract class BaseAsyncCommand<T> : ICommand
    {
        readonly Func<T, Task> _execute;
        readonly Func<object, bool> _canExecute;
        readonly Action<Exception> _onException;
        readonly bool _continueOnCapturedContext;
        readonly bool _allowsMultipleExecutions;
        int _executionCount;

        protected BaseAsyncCommand(Func<T, Task> execute, Func<object, bool> canExecute, Action<Exception> onException, bool continueOnCapturedContext, bool allowsMultipleExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute ?? (_ => true);
            _onException = onException;
            _continueOnCapturedContext = continueOnCapturedContext;
            _allowsMultipleExecutions = allowsMultipleExecutions;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) =>
            (_allowsMultipleExecutions || _executionCount == 0) && _canExecute(parameter);

        public async void Execute(object parameter)
        {
            try
            {
                await ExecuteAsync(ToParameter(parameter)).ConfigureAwait(_continueOnCapturedContext);
            }
            catch (Exception ex) when (_onException != null)
            {
                _onException(ex);
            }
        }

        public async Task ExecuteAsync(T parameter)
        {
            _executionCount++;
            if (!_allowsMultipleExecutions && _executionCount == 1)
                ChangeCanExecute();
            try
            {
                await _execute(parameter).ConfigureAwait(_continueOnCapturedContext);
            }
            finally
            {
                _executionCount--;
                if (!_allowsMultipleExecutions && _executionCount == 0)
                    ChangeCanExecute();
            }
        }

        public void ChangeCanExecute() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        static T ToParameter(object parameter)
        {
            if (parameter is T value)
                return value;
            if (parameter == null)
                return default;
            return (T)Convert.ChangeType(parameter, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }
    }

    public class AsyncCommand : BaseAsyncCommand<object>
    {
        public AsyncCommand(Func<Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false, bool allowsMultipleExecutions = true)
            : base(_ => execute(), canExecute, onException, continueOnCapturedContext, allowsMultipleExecutions)
        {
        }

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute, Action<Exception> onException = null, bool continueOnCapturedContext = false, bool allowsMultipleExecutions = true)
            : base(_ => execute(), _ => canExecute(), onException, continueOnCapturedContext, allowsMultipleExecutions)
        {
        }

        public Task ExecuteAsync() => ExecuteAsync(null);
    }

    public class AsyncCommand<T> : BaseAsyncCommand<T>
    {
        public AsyncCommand(Func<T, Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false, bool allowsMultipleExecutions = true)
            : base(execute, canExecute, onException, continueOnCapturedContext, allowsMultipleExecutions)
        {
        }
    }
}
