/*
 * A source of validation messages for a model, which can be asked for all its errors or for the
 * errors of one property name.
 */
using System.Collections.Generic;

namespace Talridor.Present.Validation
{
    using Core;

    public interface IViewModelValidationContributor
    {
        List<string> GetCurrentErrors();
        List<string> GetErrorsForProperty(string name);

        IViewModel Model { get; set; }
    }
}
