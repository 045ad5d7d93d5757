using System;
using System.Windows.Input;

namespace RalneTec.Command {

    /// <summary>
    /// Wraps a delegate as an ICommand for XAML bindings.
    /// </summary>
    internal class RelayCommand : ICommand {

        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        /// <summary>
        /// Eventhandler to check every time for changed requests.
        /// </summary>
        public event EventHandler CanExecuteChanged {
            // Forwarding to CommandManager.RequerySuggested lets WPF re-query CanExecute by
            // itself, for example after input or focus changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        #region Constructor Plane

        /// <summary>
        /// Default Command with an <see langword="Action"/> to be executed and an optional predicate.
        /// </summary>
        /// <param name="execute">An default <see langword="Action"/>.</param>
        /// <param name="canExecute">An optional predicate.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public RelayCommand (Action<object> execute, Predicate<object> canExecute = null) {
            // A null action throws here at construction instead of at the first Execute.
            _execute = execute ?? throw new ArgumentNullException("Execute cannot be null");
            _canExecute = canExecute;
        }

        /// <summary>
        /// An extended <see cref="ICommand"/> which can include an other one.
        /// </summary>
        /// <param name="selectGroup">An embedded <see cref="ICommand"/>.</param>
        /// <param name="selectGroupCanExecute">An predicate for the embedded <see cref="ICommand"/>.</param>
        public RelayCommand (ICommand selectGroup, object selectGroupCanExecute) {
            this.selectGroup = selectGroup;
            this.selectGroupCanExecute = selectGroupCanExecute;
        }

        #endregion Constructor Plane

        #region ICommand Methods

        /// <summary>
        /// No predicate means the command can always run.
        /// </summary>
        public bool CanExecute (object parameter) => _canExecute == null || _canExecute(parameter);


        public void Execute (object parameter) => _execute(parameter);

        #endregion

        #region Fields

        /// <summary>
        /// Underlying <see cref="ICommand"/> the <see cref="selectGroupCanExecute"/> is linking to.
        /// </summary>
        private ICommand selectGroup;

        /// <summary>
        /// Predicate which checks if the underylaying <see cref="selectGroup"/> is enabled.
        /// </summary>
        private object selectGroupCanExecute;

        #endregion Fields
    }
}
