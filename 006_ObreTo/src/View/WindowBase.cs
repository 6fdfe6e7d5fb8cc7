/*
 * Base window whose Init only runs Translate, which looks up an element named MainPanel and passes
 * its children to LocRM.Traslator.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.View
{
    /// <summary>
    /// Base delle finestre del programma: inizializzazione e traduzione del pannello principale
    /// </summary>
    public class WindowBase : Window, IWindowGo, ILocalization
    {
        public virtual void Init()
        {
            Translate();
        }

        public virtual void Translate()
        {
            try
            {
                var mainPanel = FindName("MainPanel");
                // Windows without a Panel named MainPanel are left untranslated instead of
                // failing.
                if (mainPanel != null && mainPanel is Panel)
                {
                    LocRM.Traslator(((Panel)mainPanel).Children);
                }
            }
            catch (Exception ex)
            {
                // The exception is traced and swallowed, so Translate itself does not throw.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
    }
}
