/*
 * Holds the title, text, buttons and icon of a message box for whoever handles the event, using
 * the WPF MessageBoxButton and MessageBoxImage types. All four values are fixed at construction.
 */
using System.Windows;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un messaggio da esporre in una message box
    /// </summary>
    public class MessageEventArgs
    {
        private string title;
        private string message;
        private MessageBoxButton mBoxButton;
        private MessageBoxImage mBoxImage;

        /// <summary>
        /// This overload has no title. It chains to the four-argument constructor with null, so
        /// Title is null for these messages.
        /// </summary>
        public MessageEventArgs(string message, MessageBoxButton button, MessageBoxImage image)
            : this(null, message, button, image)
        {
        }

        public MessageEventArgs(string title, string message, MessageBoxButton button, MessageBoxImage image)
        {
            Title = title;
            Message = message;
            MBoxButton = button;
            MBoxImage = image;
        }

        /// <summary>
        /// Null when the constructor without a title was used.
        /// </summary>
        public string Title
        {
            get { return title; }
            private set { title = value; }
        }

        public string Message
        {
            get { return message; }
            private set { message = value; }
        }

        public MessageBoxButton MBoxButton
        {
            get { return mBoxButton; }
            private set { mBoxButton = value; }
        }

        public MessageBoxImage MBoxImage
        {
            get { return mBoxImage; }
            private set { mBoxImage = value; }
        }
    }
}
