/*
 * Exposes the static Dialogs helpers through IDialogService, so callers get a dialog's outcome
 * through a callback instead of a return value. Each method passes its arguments unchanged to the
 * matching Dialogs call and then invokes the callback with the result. The callback runs
 * synchronously, on the calling thread, before the method itself returns. No state is kept between
 * calls.
 */
using System.Collections.Generic;
using System.Windows;

using Brite.Controls;

using ObreTo.Utilities;


namespace ObreTo.Service
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// The callback receives the MessageBoxResult from the standard button set. If the callback
        /// is null, a NullReferenceException is thrown only after the dialog has already closed.
        /// </summary>
        public void Show(string title, string message, MessageBoxButton buttons, MessageBoxImage icon, System.Action<MessageBoxResult> onClosedCallback)
        {
            MessageBoxResult _result = Dialogs.ShowMessage(title, message, buttons, icon);
            onClosedCallback(_result);
        }

        public void ShowCustom(string title, string message, List<MessageBoxExButton> buttons, System.Windows.Media.ImageSource icon, System.Action<string> onClosedCallback)
        {
            // The custom-button variant passes back a string, which the callback gets unchanged.
            string _result = Dialogs.ShowCustomMessage(title, message, buttons, icon);
            onClosedCallback(_result);
        }

        public void ShowCustomWithOptions(string title, string message, List<MessageBoxExButton> buttons, System.Windows.Media.ImageSource icon, List<MessageBoxExOptions> options, string typeOptions, System.Action<object> onClosedCallback)
        {
            // The result is typed object, so the callback must cast it to whatever the options
            // dialog produces.
            object _result = Dialogs.ShowCustomMessageWithOptions(title, message, buttons, icon, options, typeOptions);
            onClosedCallback(_result);
        }

        public void ShowCustomWithOptionsAndButtons(string title, string message, List<MessageBoxExButton> buttons, System.Windows.Media.ImageSource icon, List<MessageBoxExOptions> options, string typeOptions, System.Action<object> onClosedCallback)
        {
            object _result = Dialogs.ShowCustomMessageWithOptionsAndButtons(title, message, buttons, icon, options, typeOptions);
            onClosedCallback(_result);
        }

        /// <summary>
        /// Unlike the two options variants above, this one takes a List&lt;Options&gt; and no
        /// typeOptions string.
        /// </summary>
        public void ShowCustomMessageWithListOptions(string title, string message, List<MessageBoxExButton> buttons, System.Windows.Media.ImageSource icon, List<Options> options, System.Action<object> onClosedCallback)
        {
            object _result = Dialogs.ShowCustomMessageWithListOptions(title, message, buttons, icon, options);
            onClosedCallback(_result);
        }
    }
}
