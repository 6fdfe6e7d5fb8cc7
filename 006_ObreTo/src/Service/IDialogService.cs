/*
 * Declares the message-box calls used through this interface. Each takes a title, message, buttons
 * and icon, and reports the user's choice only through its callback, whose argument type differs
 * by method.
 */
using System;
using System.Windows;
using Brite.Controls;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace ObreTo.Service
{
    public interface IDialogService
    {
        /// <summary>
        /// Standard buttons and icon, and the callback receives a MessageBoxResult.
        /// </summary>
        void Show(
            string title,
            string message,
            MessageBoxButton buttons,
            MessageBoxImage icon,
            Action<MessageBoxResult> onClosedCallback);

        /// <summary>
        /// Custom buttons, and the callback receives a string instead of a MessageBoxResult.
        /// </summary>
        void ShowCustom(
            string title,
            string message,
            List<MessageBoxExButton> buttons,
            ImageSource icon,
            Action<string> onClosedCallback);

        /// <summary>
        /// Adds a list of options and a typeOptions string, and the callback receives an Object.
        /// </summary>
        void ShowCustomWithOptions(
             string title,
            string message,
            List<Brite.Controls.MessageBoxExButton> buttons,
            ImageSource icon,
            List<MessageBoxExOptions> options,
            string typeOptions,
            Action<Object> onClosedCallback);

        void ShowCustomWithOptionsAndButtons(
             string title,
             string message,
             List<Brite.Controls.MessageBoxExButton> buttons,
             ImageSource icon,
             List<MessageBoxExOptions> options,
             string typeOptions,
             Action<Object> onClosedCallback);

        void ShowCustomMessageWithListOptions(
             string title,
             string message,
             List<Brite.Controls.MessageBoxExButton> buttons,
             ImageSource icon,
             List<Options> listOptions,
             Action<Object> onClosedCallback);
    }
}
