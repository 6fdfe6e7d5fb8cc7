/*
 * Provides localized strings from an embedded resource set in the session's current culture, and
 * walks WPF control trees to write translated text into them. One private instance owns the
 * ResourceManager, and GetString and Traslator each create it on first use. Traslator passes a
 * UIElementCollection to traslate, which picks a case by each child's exact runtime type through
 * the type-to-code dictionary. Each case reads the key from Tag, or else from the current tooltip,
 * column header or item content, and descends into panels, ribbons, menus, tabs and flip panels.
 * SetLanguage only changes the session culture, so controls already on screen keep their text
 * until another pass runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Resources;
using DevComponents.WpfRibbon;
using System.Globalization;

namespace ObreTo.Utilities
{
    public class LocRM
    {
        /// <summary>
        /// Codes used as the case labels in traslate; each must be distinct and match its entry in
        /// dictionary, because the switch compares the looked-up value against these.
        /// </summary>
        const int RibbonInt = 1;
        const int RibbonBarInt = 2;
        const int ButtonInt = 3;
        const int LabelInt = 4;
        const int CheckBoxInt = 5;
        const int RadioButtonInt = 6;
        const int TextBlockInt = 7;
        const int TextBoxInt = 8;
        const int MenuInt = 9;
        const int GroupBoxInt = 10;
        const int TabNavigationInt = 11;
        const int TabControlInt = 12;
        const int DataGridInt = 13;
        const int ComboBoxInt = 14;
        const int FlipPanelInt = 15;
        const int ScrollViewerInt = 16;
        /// <summary>
        /// Created on the first call to GetString or Traslator; the private constructor keeps other
        /// code from making further instances.
        /// </summary>
        private static LocRM instance;


        /// <summary>
        /// Keyed by exact runtime type: traslate looks up item.GetType(), so a class derived from
        /// one of these controls finds no entry and is only reached if it is a Panel.
        /// </summary>
        IDictionary<Type, int> dictionary = new Dictionary<Type, int>
                {
                    {typeof(Ribbon), RibbonInt},
                    {typeof(RibbonBar), RibbonBarInt},
                    {typeof(Button), ButtonInt},
                    {typeof(Label), LabelInt},
                    {typeof(CheckBox), CheckBoxInt},
                    {typeof(RadioButton), RadioButtonInt},
                    {typeof(TextBlock), TextBlockInt},
                    {typeof(TextBox), TextBoxInt},
                    {typeof(Menu), MenuInt},
                    {typeof(GroupBox), GroupBoxInt},
                    {typeof(DevComponents.WpfEditors.TabNavigation), TabNavigationInt},
                    {typeof(TabControl), TabControlInt},
                    {typeof(DataGrid), DataGridInt},
                    {typeof(ComboBox), ComboBoxInt},
                    {typeof(FlipPanelLib.FlipPanel),FlipPanelInt },
                    {typeof(System.Windows.Controls.ScrollViewer),ScrollViewerInt }
                };


        /// <summary>
        /// Shared by every lookup made through instance.
        /// </summary>
        private readonly ResourceManager _locRM;

        private LocRM()
        {
            _locRM = CreateRM();
        }


        /// <summary>
        /// Lookup order, traced: a non-empty resource in the session culture is returned as is. If
        /// it is empty or missing and the session culture's Name equals Utils.de's Name, a second
        /// lookup in Utils.it is returned. Otherwise the key itself is returned, so an untranslated
        /// key shows on screen instead of blank text.
        /// </summary>
        public static string GetString(string key)
        {
            // Lazy creation here lets callers use GetString before any Traslator call.
            if (instance == null)
            {
                instance = new LocRM();
            }
            try
            {               
                string str = instance._locRM.GetString(key, ObreTo.Service.Session.Instance.CurrentCulture);
                if (String.IsNullOrEmpty(str))
                {
                    //key
                    if (Mivora.Common.CommonObject.Utils.de.Name.Equals(ObreTo.Service.Session.Instance.CurrentCulture.Name))
                        str = instance._locRM.GetString(key, Mivora.Common.CommonObject.Utils.it);
                    else str = key;
                }
                return str;
            }
            catch (Exception ex)
            {
                // If the lookup throws, the error is logged and the key is looked up again without
                // a culture, which ResourceManager resolves with the thread's current UI culture;
                // a null result falls back to the key.
                Service.Session.Instance.GoLog.Trace(typeof(LocRM).FullName, ex);
                return instance._locRM.GetString(key) ?? key;
            }
        }

        private ResourceManager CreateRM()
        {
            // The base name must match the resource's manifest name in the assembly that holds
            // LocRM; culture variants are then found through ResourceManager's normal satellite
            // lookup.
            return new ResourceManager("ObreTo.Resource.Language", GetType().Assembly);
        }

        /// <summary>
        /// The culture name goes to user settings only when mustSave is true, so an unsaved switch
        /// is lost at restart; the session culture is set either way and is read by every later
        /// GetString call.
        /// </summary>
        public static void SetLanguage(CultureInfo ci, bool mustSave)
        {

            if (mustSave)
            {
                ObreTo.Properties.Settings.Default.Language = ci.Name;
                ObreTo.Properties.Settings.Default.Save();
            }
            Service.Session.Instance.CurrentCulture = ci;
        }

        /// <summary>
        /// Entry point for a translation pass over a control tree. Any exception from the walk is
        /// logged here and ends the pass, so controls after the failing one keep their old text.
        /// </summary>
        public static void Traslator(UIElementCollection uiec)
        {
            if (instance == null)
            {
                instance = new LocRM();
            }

            try
            {
                instance.traslate(uiec);
            }
            catch (Exception ex)
            {
                Service.Session.Instance.GoLog.Trace(typeof(LocRM).FullName, ex);
            }
        }

        // Metodo Ricorsivo
        private void traslateMenuItem(IEnumerable<MenuItem> ic)
        {
            // Depth-first: each item's header is set from its Tag key before its own MenuItem
            // children are handled. OfType drops separators and other non-MenuItem entries, and
            // the recursion stops at a level that has none.
            foreach (MenuItem m in ic)
            {
                if (m == null)
                {
                    continue;
                }

                if (m.Tag != null)
                    m.Header = GetString(m.Tag.ToString());

                IEnumerable<MenuItem> submenu = ((System.Collections.IEnumerable)m.Items).OfType<MenuItem>();

                if (submenu.Any())
                {
                    traslateMenuItem(submenu);
                }

            }

        }

        // Metodo Ricorsivo
        private void traslateButtonDropDown(IEnumerable<ButtonDropDown> ic)
        {
            // Same depth-first walk for drop-down buttons; its input always comes from OfType,
            // which leaves out null items.
            foreach (ButtonDropDown m in ic)
            {
                if (m.Tag != null)
                    m.Header = GetString(m.Tag.ToString());

                IEnumerable<ButtonDropDown> submenu = ((System.Collections.IEnumerable)m.Items).OfType<ButtonDropDown>();

                if (submenu.Any())
                {
                    traslateButtonDropDown(submenu);
                }

            }

        }


        private void traslate(UIElementCollection uiec)
        {

            foreach (var item in uiec)
            {
                if (item == null)
                {
                    continue;
                }
                Type t = item.GetType();
                // A type with no dictionary entry is not translated itself. A Panel among these is
                // entered so that its children are still reached; any other control ends that
                // branch.
                if (!dictionary.ContainsKey(t))
                {
                    var p = item as Panel;
                    if (p != null)
                        traslate(p.Children);
                    continue;
                }

                switch (dictionary[t])
                {
                    case RibbonInt:
                        Ribbon rib = item as Ribbon;
                        // Only the first ribbon item is visited, and only when it is a
                        // RibbonBarPanel; an empty ribbon is skipped.
                        if (rib.Items == null || rib.Items.Count == 0)
                            break;

                        RibbonBarPanel rbp = rib.Items[0] as RibbonBarPanel;
                        if (rbp != null)
                            traslate(rbp.Children);
                        break;
                    case RibbonBarInt:
                        RibbonBar rbb = item as RibbonBar;
                        // Only ButtonDropDown entries of the bar are translated: the header comes
                        // from Tag, and nested drop-downs go through traslateButtonDropDown.
                        foreach (var subItem in rbb.Items)
                        {
                            if (subItem is ButtonDropDown)
                            {
                                ButtonDropDown bdd = subItem as ButtonDropDown;

                                if (bdd.Tag != null)
                                    bdd.Header = GetString(bdd.Tag.ToString());

                                IEnumerable<ButtonDropDown> submenu = ((System.Collections.IEnumerable)bdd.Items).OfType<ButtonDropDown>();

                                if (submenu.Any())
                                {
                                    traslateButtonDropDown(submenu);
                                }
                            }

                        }
                        break;
                    case ButtonInt:
                        Button b = item as Button;
                        // Tag keeps the resource key, so a later pass in another culture
                        // translates again from the same key.
                        if (b.Tag != null)
                        {
                            b.Content = GetString(b.Tag.ToString());
                        }

                        break;
                    case LabelInt:
                        Label l = item as Label;
                        if (l.Tag != null)
                        {
                            l.Content = GetString(l.Tag.ToString());
                            // The tooltip is translated only when the label also has a Tag, and
                            // the tooltip's current text serves as its key.
                            if (l.ToolTip != null)
                                l.ToolTip = GetString(l.ToolTip.ToString());
                        }
                        break;
                    case CheckBoxInt:
                        CheckBox cb = item as CheckBox;
                        if (cb.Tag != null)
                        {
                            cb.Content = GetString(cb.Tag.ToString());
                        }
                        break;
                    case RadioButtonInt:
                        RadioButton rb = item as RadioButton;
                        if (rb.Tag != null)
                        {
                            rb.Content = GetString(rb.Tag.ToString());
                        }
                        break;
                    case TextBlockInt:
                        TextBlock tb = item as TextBlock;
                        if (tb.Tag != null)
                            tb.Text = GetString(tb.Tag.ToString());
                        break;
                    case TextBoxInt:
                        TextBox tbox = item as TextBox;
                        // The text box's own text is left alone; only a tooltip is translated,
                        // keyed by its current text.
                        if (tbox.ToolTip != null) tbox.ToolTip = GetString(tbox.ToolTip.ToString());
                        break;
                    case MenuInt:
                        // Top-level menu items are handled here and deeper levels through
                        // traslateMenuItem.
                        foreach (MenuItem m in (item as Menu).Items)
                        {
                            if (m.Tag != null)
                                m.Header = GetString(m.Tag.ToString());

                            IEnumerable<MenuItem> submenu =
                                ((System.Collections.IEnumerable)m.Items).OfType<MenuItem>();

                            if (submenu.Any())
                            {
                                traslateMenuItem(submenu);
                            }

                        }
                        break;
                    case GroupBoxInt:
                        GroupBox gb = item as GroupBox;
                        if (gb.Tag != null)
                            gb.Header = GetString(gb.Tag.ToString());

                        // The header comes from Tag. Content is walked when it is a Panel, or
                        // translated by the same rules as the LabelInt case when it is a single
                        // Label; any other content is ignored.
                        if (gb.Content is System.Windows.Controls.Panel)
                        {
                            var p = gb.Content as System.Windows.Controls.Panel;
                            if (p != null)
                                traslate(p.Children);
                        }
                        else if (gb.Content is System.Windows.Controls.Label)
                        {
                            var label = gb.Content as System.Windows.Controls.Label;
                            if (label != null)
                            {
                                if (label.Tag != null)
                                {
                                    label.Content = GetString(label.Tag.ToString());
                                    if (label.ToolTip != null)
                                        label.ToolTip = GetString(label.ToolTip.ToString());

                                }
                            }
                        }
                        break;
                    case TabNavigationInt:
                        DevComponents.WpfEditors.TabNavigation tn = item as DevComponents.WpfEditors.TabNavigation;
                        // Each tab header is keyed by Tag. Content that implements
                        // View.ILocalization translates itself through Translate instead of being
                        // walked here.
                        foreach (DevComponents.WpfEditors.SuperTabItem sti in tn.Items)
                        {
                            if (sti.Tag != null)
                                sti.Header = GetString(sti.Tag.ToString());

                            // chiamo il traduci del viewmodel
                            if (sti.Content != null && sti.Content is View.ILocalization)
                            {
                                (sti.Content as View.ILocalization).Translate();
                            }


                        }
                        break;

                    case TabControlInt:
                        TabControl tc = item as TabControl;
                        foreach (TabItem ti in tc.Items)
                        {
                            if (ti.Tag != null)
                                ti.Header = GetString(ti.Tag.ToString());

                            // Tab content is handled in three shapes: a DataGrid, a DataGrid
                            // placed directly inside a ScrollViewer, or a Panel whose children are
                            // walked. Column headers use their current text as the key.
                            if (ti.Content != null && ti.Content is System.Windows.Controls.DataGrid)
                            {
                                foreach (var column in (ti.Content as System.Windows.Controls.DataGrid).Columns)
                                {
                                    if (column.Header != null) column.Header = GetString(column.Header.ToString());
                                }
                            }
                            else if (ti.Content != null && ti.Content is System.Windows.Controls.ScrollViewer)
                            {
                                if ((ti.Content as System.Windows.Controls.ScrollViewer).Content is System.Windows.Controls.DataGrid)
                                {
                                    System.Windows.Controls.DataGrid ucDataGrid = (System.Windows.Controls.DataGrid)(ti.Content as System.Windows.Controls.ScrollViewer).Content;
                                    foreach (var column in ucDataGrid.Columns)
                                    {
                                        if (column.Header != null) column.Header = GetString(column.Header.ToString());
                                    }
                                }
                            }
                            else if (ti.Content != null)
                            {
                                var pannello = ti.Content as System.Windows.Controls.Panel;
                                if (pannello != null)
                                {
                                    traslate(pannello.Children);
                                }

                            }
                        }
                        break;

                    case DataGridInt:
                        foreach (var column in (item as DataGrid).Columns)
                        {
                            if (column.Header != null) column.Header = GetString(column.Header.ToString());
                        }
                        break;
                    case ComboBoxInt:
                        ComboBox cbx = item as ComboBox;
                        if (cbx.Items.Count >= 0)
                        {
                            // Each ComboBoxItem uses its current Content text as the key, and data
                            // items that aren't ComboBoxItem are skipped. This inner catch logs a
                            // failure and drops the rest of this combo box without ending the
                            // whole walk.
                            try
                            {
                                foreach (var elm in cbx.Items)
                                {
                                    var cbi = elm as ComboBoxItem;
                                    if (cbi == null)
                                        continue;
                                    cbi.Content = GetString(cbi.Content.ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                Service.Session.Instance.GoLog.Trace(this, ex);
                            }
                        }
                        break;
                    case FlipPanelInt:
                        FlipPanelLib.FlipPanel fp = item as FlipPanelLib.FlipPanel;
                        // Both faces are walked, back first, whenever their content is a Panel,
                        // whichever face is showing.
                        if (fp.BackContent is System.Windows.Controls.Panel)
                        {
                            traslate((fp.BackContent as System.Windows.Controls.Panel).Children);
                        }
                        if (fp.FrontContent is System.Windows.Controls.Panel)
                        {
                            traslate((fp.FrontContent as System.Windows.Controls.Panel).Children);
                        }

                        break;

                    case ScrollViewerInt:
                        var sv = item as System.Windows.Controls.ScrollViewer;
                        // Only a DataGrid placed directly in the scroll viewer is translated;
                        // other content is not walked.
                        if (sv.Content != null && sv.Content is System.Windows.Controls.DataGrid)
                        {
                            foreach (var column in (sv.Content as System.Windows.Controls.DataGrid).Columns)
                            {
                                if (column.Header != null) column.Header = GetString(column.Header.ToString());
                            }
                        }

                        break;
                    default:
                        break;
                }

            }

        }
    }
}
