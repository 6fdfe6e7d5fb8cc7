/*
 * A Binding preset so that data errors and setter exceptions become validation errors,
 * Validation.Error is raised for BrokenBindingNotifier, and the source is updated when focus
 * leaves.
 */
using System.Windows.Data;

namespace Talridor.Present.Validation
{
    public class ValidatedBinding : Binding
    {
        public ValidatedBinding()
        {
            Initialise();
        }

        public ValidatedBinding(string path) : base(path)
        {
            Initialise();
        }

        private void Initialise()
        {
            ValidatesOnDataErrors = true;
            ValidatesOnExceptions = true;
            NotifyOnValidationError = true;
            UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
        }
    }
}
