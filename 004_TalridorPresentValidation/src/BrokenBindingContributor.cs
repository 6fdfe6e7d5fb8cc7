/*
 * Reports one error for each property name held in BrokenBindings, with messages of the form "Name
 * is invalid."; any other name yields an empty list. Model is stored but not read when errors are
 * computed.
 */
using System.Collections.Generic;
using System.Linq;
using Talridor.Present.Core;

namespace Talridor.Present.Validation
{
    public class BrokenBindingContributor : IViewModelValidationContributor
    {
        public BrokenBindingContributor()
        {
            BrokenBindings = new List<string>();
        }

        public List<string> GetCurrentErrors()
        {
            return BrokenBindings.Select(GetErrorMessage).ToList();
        }

        public List<string> GetErrorsForProperty(string name)
        {
            if (!BrokenBindings.Contains(name))
            {
                return new List<string>();
            }

            return new List<string>{ GetErrorMessage(name) };
        }

        private string GetErrorMessage(string name)
        {
            return name + " is invalid.";
        }

        /// <summary>
        /// This list can be replaced; DefaultViewModelValidator reads and writes it through its own
        /// BrokenBindings property.
        /// </summary>
        public List<string> BrokenBindings { get; set; }

        public IViewModel Model
        {
            get;
            set;
        }
    }
}
