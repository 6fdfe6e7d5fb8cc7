/*
 * Marks a view model that reports errors through IDataErrorInfo and exposes its
 * DefaultViewModelValidator.
 */
using System.ComponentModel;
using Talridor.Present.Core;

namespace Talridor.Present.Validation
{
    public interface IValidatingViewModel : IDataErrorInfo, IValidatable, IViewModel
    {
        DefaultViewModelValidator Validator { get; set; }
    }
}
