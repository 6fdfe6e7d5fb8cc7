/*
 * Checks that DefaultViewModelValidator, using the attribute contributor, reports the
 * DataAnnotations errors of a small view model. Validatore builds the validator. The tests cover
 * the combined error list, the per-property indexer and Error text, re-checking after a property
 * changes, and a disabled validator.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Talridor.Present.Core;
using Talridor.Present.Validation;
using Xunit;

namespace ObreTo.Tests
{
    public class ValidationTests
    {
        public class ClienteViewModel : IViewModel
        {
            [Required(ErrorMessage = "Nome obbligatorio")]
            public string Nome { get; set; }

            /// <summary>
            /// The range is inclusive, so 0 fails and 5 passes.
            /// </summary>
            [Range(1, 10, ErrorMessage = "Quantita fuori intervallo")]
            public int Quantita { get; set; }
        }

        private static DefaultViewModelValidator Validatore(ClienteViewModel vm, bool enabled = true)
        {
            return new DefaultViewModelValidator(new AttributeBasedViewModelValidatorContributor()) { Model = vm, Enabled = enabled };
        }

        [Fact]
        public void Validator_ReportsTheErrorsOfTheAttributes()
        {
            var validator = Validatore(new ClienteViewModel { Nome = null, Quantita = 0 });

            Assert.False(validator.IsValid);
            // Sorting makes the check independent of the order in which the validator reports its
            // errors.
            Assert.Equal(new[] { "Nome obbligatorio", "Quantita fuori intervallo" }, validator.GetCurrentErrors().OrderBy(e => e));
        }

        [Fact]
        public void Property_ReportsItsErrorText_UntilTheValueIsFixed()
        {
            var vm = new ClienteViewModel { Nome = null, Quantita = 5 };
            var validator = Validatore(vm);

            // A valid property gives an empty string, not null.
            Assert.Equal("", validator["Quantita"]);
            Assert.Equal("Nome obbligatorio", validator["Nome"]);
            Assert.Equal("Nome obbligatorio", validator.Error);

            // The property is changed after the validator is built. The assertions that follow
            // show that it validates the current values each time.
            vm.Nome = "Rossi";

            Assert.Equal("", validator["Nome"]);
            Assert.True(validator.IsValid);
        }

        [Fact]
        public void DisabledValidator_ReportsNoErrors()
        {
            // A default view model has Nome null and Quantita 0, both invalid, so a true result
            // here can only come from Enabled being false.
            Assert.True(Validatore(new ClienteViewModel(), false).IsValid);
        }
    }
}
