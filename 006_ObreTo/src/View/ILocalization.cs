/*
 * Contract with a single parameterless Translate method.
 */
using ObreTo.View;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    public interface ILocalization
    {
        void Translate();
    }
}
