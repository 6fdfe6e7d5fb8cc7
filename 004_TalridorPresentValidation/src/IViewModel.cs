/*
 * Declares IViewModel, a marker interface with no members.
 */
namespace Talridor.Present.Core
{
    public interface IViewModel
    {
    }
}
