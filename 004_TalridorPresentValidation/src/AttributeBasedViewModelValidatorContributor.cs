/*
 * Checks a view model against the DataAnnotations ValidationAttribute instances declared on its
 * public properties. The Model setter records the model's runtime type, and each error query looks
 * up that type's ReflectionCache. The cache holds a compiled getter and the attribute array for
 * every property that has at least one validation attribute. Each property value is read through
 * its getter and passed to each attribute's IsValid, and every failing attribute contributes its
 * ErrorMessage. The caches sit in a static dictionary shared by all instances, and each type's
 * cache is built once under a lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Talridor.Present.Core;

namespace Talridor.Present.Validation
{
    public class AttributeBasedViewModelValidatorContributor : IViewModelValidationContributor
    {
        /// <summary>
        /// Runtime type of the current model, or typeof(object) when the model is null; it selects
        /// which ReflectionCache every query uses.
        /// </summary>
        private Type modelType;
        private IViewModel model;
        
        /// <summary>
        /// Holds reflection results for one view model type; building one scans properties and
        /// compiles expression trees, so instances are kept in the static dictionary and reused.
        /// </summary>
        internal class ReflectionCache
        {
            private static readonly Dictionary<Type, ReflectionCache> cache = new Dictionary<Type, ReflectionCache>();

            private readonly Type viewModelType;

            public ReflectionCache(Type viewModelType)
            {
                this.viewModelType = viewModelType;
                PropertyGetters = GetAllPropertyGetters();
                Validators = GetValidatorsPerProperty();
            }

            public Dictionary<string, Func<IViewModel, object>> PropertyGetters { get; private set; }
            public Dictionary<string, ValidationAttribute[]> Validators { get; private set; }

            private Dictionary<string, Func<IViewModel, object>> GetAllPropertyGetters()
            {
                return
                    viewModelType
                        .GetProperties()
                        .AsParallel()
                        .Where(p => GetValidations(p).Length != 0)
                        .ToDictionary(p => p.Name, GetValueGetter);
            }

            /// <summary>
            /// Uses the same filter as GetAllPropertyGetters, so both dictionaries share their
            /// keys, which lets GetCurrentErrors index PropertyGetters with any key taken from
            /// Validators.
            /// </summary>
            private Dictionary<string, ValidationAttribute[]> GetValidatorsPerProperty()
            {
                return
                    viewModelType
                        .GetProperties()
                        .AsParallel()
                        .Where(p => GetValidations(p).Length != 0)
                        .ToDictionary(p => p.Name, GetValidations);
            }

            private ValidationAttribute[] GetValidations(PropertyInfo property)
            {
                // Passing true also collects attributes declared on base definitions of an
                // overridden property.
                return (ValidationAttribute[]) 
                       Attribute.GetCustomAttributes(property, typeof (ValidationAttribute), true);
            }

            private Func<IViewModel, object> GetValueGetter(PropertyInfo property)
            {
                // Builds i => (object)(i as TViewModel).Prop, so reading a property costs a
                // delegate call rather than a reflection call; the final TypeAs boxes value-type
                // results.
                var instance = Expression.Parameter(typeof(IViewModel), "i");
                var convert = Expression.TypeAs(instance, viewModelType);
                var prop = Expression.TypeAs(Expression.Property(convert, property), typeof(object));
                return Expression.Lambda<Func<IViewModel, object>>(prop, instance).Compile();
            }

            public static ReflectionCache GetFor(Type type)
            {
                var caches = cache;
                // Lookup and insertion happen under one lock, so concurrent callers asking for a
                // new type end up sharing a single cache entry.
                lock (caches)
                {
                    if (!cache.ContainsKey(type))
                    {
                        cache.Add(type, new ReflectionCache(type));
                    }

                    return cache[type];
                }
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
                this.model = value;
                // With a null model, typeof(object) has no public properties, so both dictionaries
                // are empty and every query returns no errors.
                modelType = value == null ? typeof(object) : value.GetType();
            }
        }

        protected Dictionary<string, ValidationAttribute[]> Validators
        {
            get 
            { 
                return ReflectionCache.GetFor(modelType).Validators;
            }
        }

        protected Dictionary<string, Func<IViewModel, object>> PropertyGetters
        {
            get
            {
                return ReflectionCache.GetFor(modelType).PropertyGetters;
            }
        }

        #region IViewModelValidationContributor Members

        /// <summary>
        /// Returns an empty list for a name with no validation attributes. Example: a value of
        /// "abcdefg" on a property marked [Required] and [StringLength(5)] fails only StringLength,
        /// giving one message. Message order is not guaranteed because the query runs through PLINQ
        /// without ordering.
        /// </summary>
        public List<string> GetErrorsForProperty(string name)
        {
            if (PropertyGetters.ContainsKey(name))
            {
                var value = PropertyGetters[name].Invoke(Model);

                return Validators[name]
                    .AsParallel()
                    .Where(v => !v.IsValid(value))
                    .Select(v => v.ErrorMessage)
                    .ToList();
            }
            else
            {
                return new List<string>();
            }
        }

        public List<string> GetCurrentErrors()
        {
            // Flattens every (property, attribute) pair, reads the property value again for each
            // attribute, and keeps the ErrorMessage of each attribute that rejects the value.
            var errors = from i in Validators.AsParallel()
                         from v in i.Value
                         let e = new {key = i, v}
                         where !e.v.IsValid(PropertyGetters[e.key.Key].Invoke(Model))
                         select e.v.ErrorMessage;

            return errors.ToList();
        }

        #endregion
    }
}
