/*
 * Abstract root for view models. Every subclass must supply its own Close.
 */
namespace ObreTo.ViewModel
{
    public abstract class BaseViewModel
    {
        protected BaseViewModel()
        {
        }

        public abstract void Close();
    }
}
