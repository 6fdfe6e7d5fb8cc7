/*
 * Contract with a single parameterless Init method.
 */
using System.Windows;

namespace ObreTo.View
{
    public interface IWindowGo
    {
        void Init();
    }
}
