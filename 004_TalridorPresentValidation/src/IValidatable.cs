/*
 * Reports whether an object passes validation and gives its current error messages.
 */
namespace Talridor.Present.Validation
{
    public interface IValidatable
    {
        bool IsValid { get; }
        string[] Errors { get; }
    }
}
