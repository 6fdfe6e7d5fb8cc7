// Stand-in for Brite.Controls' extended message box: the buttons, options and icon a custom dialog is given.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Brite.Controls
{
    /// <summary>A dialog button: the key returned when pressed and its text.</summary>
    public class MessageBoxExButton
    {
        public MessageBoxExButton(string key, string text, bool isDefault = false)
        {
            Key = key;
            Text = text;
            IsDefault = isDefault;
        }

        public string Key { get; private set; }
        public string Text { get; private set; }
        public bool IsDefault { get; private set; }
    }

    /// <summary>A choice (radio button or check box) of a dialog and the value it stands for.</summary>
    public class MessageBoxExOptions
    {
        public MessageBoxExOptions(string text, object value, bool isChecked)
        {
            Text = text;
            Value = value;
            IsChecked = isChecked;
        }

        public string Text { get; private set; }
        public object Value { get; private set; }
        public bool IsChecked { get; private set; }
    }

    /// <summary>A group of choices with its question, kind ("RadioButton"/"CheckBox") and closing text.</summary>
    public class Options
    {
        public Options(string question, List<MessageBoxExOptions> options, string typeOptions, string footer)
        {
            Question = question;
            OptionList = options;
            TypeOptions = typeOptions;
            Footer = footer;
        }

        public string Question { get; private set; }
        public List<MessageBoxExOptions> OptionList { get; private set; }
        public string TypeOptions { get; private set; }
        public string Footer { get; private set; }
    }

    /// <summary>What a dialog with options answers: the pressed button key and the chosen value.</summary>
    public class OptionResult
    {
        public object key;
        public object valueKey;
    }

    public static class MessageBoxExIcons
    {
        /// <summary>A round blue "?" icon.</summary>
        public static ImageSource Question
        {
            get
            {
                FormattedText testo = new FormattedText("?", System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"), 24, Brushes.White);
                DrawingGroup g = new DrawingGroup();
                g.Children.Add(new GeometryDrawing(Brushes.SteelBlue, null, new EllipseGeometry(new Point(16, 16), 16, 16)));
                g.Children.Add(new GeometryDrawing(Brushes.White, null, testo.BuildGeometry(new Point(16 - testo.Width / 2, 16 - testo.Height / 2))));
                return new DrawingImage(g);
            }
        }
    }
}
