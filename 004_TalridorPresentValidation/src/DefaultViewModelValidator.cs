/*
 * Gathers validation errors for a view model from a set of contributors and formats them as
 * newline-joined strings suited to IDataErrorInfo. A BrokenBindingContributor is appended after
 * the supplied contributors, and setting Model passes the model on to every contributor. Queries
 * fan out across the contributors through PLINQ and concatenate their messages, so message order
 * is not guaranteed. While Enabled is false, which is its starting value, no contributor is
 * consulted and IsValid is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Talridor.Present.Core;

namespace Talridor.Present.Validation
{
    public class DefaultViewModelValidator : NotifiableObject
    {
        private readonly IList<IViewModelValidationContributor> contributors;
        private readonly BrokenBindingContributor brokenBindingContributor;

        private IViewModel model;
        private bool enabled;

        public DefaultViewModelValidator(params IViewModelValidationContributor[] contributors)
        {
            brokenBindingContributor = new BrokenBindingContributor();

            this.contributors = new List<IViewModelValidationContributor>(contributors ?? new IViewModelValidationContributor[0])
                                   {
                                        brokenBindingContributor
                                   };

            // Passes null to every contributor at the start, so attribute-based contributors begin
            // with an empty cache and can answer queries before a model is assigned.
            Model = null;
        }

        private IEnumerable<IViewModelValidationContributor> GetContributors()
        {
            if (!Enabled)
            {
                return new IViewModelValidationContributor[0];
            }
            else
            {
                return contributors;
            }
        }

        public IViewModel Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
                contributors.ForEach(x => x.Model = model);
            }
        }

        public string this[string columnName]
        {
            get 
            {
                // Raising a change for Error after each per-property read lets bindings on the
                // error summary refresh whenever any single property is revalidated.
                var errorsForProperty = FormatErrors(GetErrorsForProperty(columnName));

                OnPropertyChanged(() => Error);

                return errorsForProperty;
            }
        }

        public virtual string Error
        {
            get 
            {
                return FormatErrors(GetCurrentErrors());
            }
        }

        public List<string> GetCurrentErrors()
        {
            return GetContributors()
                .AsParallel()
                .SelectMany(x => x.GetCurrentErrors())
                .ToList();
        }

        private List<string> GetErrorsForProperty(string propertyName)
        {
            return GetContributors()
                .AsParallel()
                .SelectMany(x => x.GetErrorsForProperty(propertyName))
                .ToList();
        }

        private string FormatErrors(List<string> errorsToJoin)
        {
            // Drops null or empty messages, such as one from an attribute with no ErrorMessage
            // set; for example, ["A", "", "B"] becomes "A" and "B" on separate lines.
            errorsToJoin.RemoveAll(string.IsNullOrEmpty);

            return string.Join(Environment.NewLine, errorsToJoin.ToArray());
        }

        public List<string> BrokenBindings
        {
            get { return brokenBindingContributor.BrokenBindings; }
            set { brokenBindingContributor.BrokenBindings = value; }
        }

        public bool IsValid
        {
            get { return GetCurrentErrors().IsEmpty(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set 
            {
                enabled = value; 
                OnPropertyChanged(() => Enabled);
            }
        }
    }
}
