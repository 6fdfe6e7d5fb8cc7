/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace SELVEVIA.Tools.LibUpdater
{
    public delegate void ShowHandler();
}
