// Stand-in for the WPF Toolkit AutoCompleteBox (System.Windows.Controls.Input.Toolkit): an editable combo box
// whose drop-down shows only the items that match the typed text (ItemFilter, or "item text contains it").
using System.Windows;

namespace System.Windows.Controls
{
    public delegate bool AutoCompleteFilterPredicate<T>(string search, T item);

    public class AutoCompleteBox : ComboBox
    {
        static AutoCompleteBox()
        {
            TextProperty.OverrideMetadata(typeof(AutoCompleteBox),
                new FrameworkPropertyMetadata(string.Empty, (d, e) => ((AutoCompleteBox)d).Filtra()));
        }

        public AutoCompleteBox()
        {
            IsEditable = true;
            IsTextSearchEnabled = false;
        }

        public AutoCompleteFilterPredicate<object> ItemFilter { get; set; }

        private void Filtra()
        {
            string testo = Text;
            if (string.IsNullOrEmpty(testo))
            {
                Items.Filter = null;
                return;
            }
            Items.Filter = item => ItemFilter != null
                ? ItemFilter(testo, item)
                : item != null && item.ToString().IndexOf(testo, StringComparison.CurrentCultureIgnoreCase) >= 0;
            if (IsKeyboardFocusWithin && !Items.IsEmpty)
                IsDropDownOpen = true;
        }
    }
}
