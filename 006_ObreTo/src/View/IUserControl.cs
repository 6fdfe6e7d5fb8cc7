using System.Collections.Generic;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.View
{
    /// <summary>
    /// In and out arguments are exchanged by string key, so caller and view must use the same keys.
    /// DataContext matches the WPF property, so controls satisfy it directly.
    /// </summary>
    public interface IUserControl
    {
        // Init before show view
        void Init();

        // Close view
        void Close();

        // Return true if exist pending operation to save or cancel
        bool ExistPendingOperation();

        // Out arguments
        Dictionary<string, object> GetOutArguments();

        // In arguments
        void SetInArguments(Dictionary<string, object> input);

        // ViewModel of the view
        object DataContext { get; set; }
    }
}
