/*
 * Contract with one method, RaiseCanExecuteChanged, that takes no arguments.
 */
using System.Windows;

namespace ObreTo.Command
{
    public interface IRaiseCommand
    {
        void RaiseCanExecuteChanged();
    }
}
