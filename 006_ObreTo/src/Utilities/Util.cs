/*
 * Static helpers for the client UI. They compose the message shown after a vehicle lookup by
 * plate, find a freshly started Internet Explorer process, copy a stream to a local file, detach
 * bindings from a WPF element tree, and supply per-country validation patterns for EU VAT numbers.
 * The methods share no state and can be called in any order, because each works only on its
 * arguments or, for the VAT table, builds its data anew on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Resources;
using System.Windows.Threading;
using System.Windows;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Diagnostics;
using System.Security.Cryptography;

namespace ObreTo.Utilities
{
    public class Util
    {
        /// <summary>
        /// restituisce la stringa da mostrare quando si cerca il veicolo per targa
        /// </summary>
        public static string composeGetInfoByTargaMessage(CEInfoTarga info, Veicolo veicolo)
        {
            string mex = String.Empty;
            // When Status is "4", the text is the service message, or a localized opening if that
            // is empty. A localized template follows it, in which $1 becomes the registration date
            // as dd/MM/yyyy, $2 the chassis number and $3 the engine code. For example, "Telaio
            // $2|Motore $3" becomes two lines holding the chassis number and the engine code.
            if (info.Status == "4")
            {
                mex = info.Message;
                if (string.IsNullOrEmpty(mex))
                    mex = LocRM.GetString(("CeTargaPartialFoundStartAdvise"));
                // Here "|" becomes a line break only in the appended template, not in
                // info.Message. info.Immatricolazione and veicolo are dereferenced without checks,
                // so they must be set on this path.
                mex += LocRM.GetString(("CeTargaPartialFoundAdvise")).Replace("|", System.Environment.NewLine).Replace("$1",
                                                                                             info.Immatricolazione.ToString("dd/MM/yyyy")).
                                                                                             Replace("$2", veicolo.NumeroTelaio).
                                                                                             Replace("$3", veicolo.CodiceMotore);
            }
            else
            {
                // Any other status shows the service message, or the localized not-found text if
                // that is empty, with every "|" turned into a line break.
                mex = info.Message;
                if (string.IsNullOrEmpty(mex))
                    mex = LocRM.GetString("CeTargaNotFoundAdvise");
                mex = mex.Replace("|", System.Environment.NewLine); ;
            }
            return mex;
        }

        /// <summary>
        /// Restituisce il processo IE più recente avviato tra startedAfter e i 5 secondi successivi.
        /// </summary>
        public static System.Diagnostics.Process GetInternetExplorerProcess(DateTime startedAfter)
        {
            // Matches processes named iexplore, ignoring case, whose start time lies in the closed
            // window from startedAfter to startedAfter plus 5 seconds, and takes the latest. It
            // returns null when none match; a process started 6 seconds after startedAfter is
            // outside the window.
            var lp = System.Diagnostics.Process.GetProcesses().Where(q => q.ProcessName.Equals("iexplore", StringComparison.InvariantCultureIgnoreCase) && q.StartTime >= startedAfter && q.StartTime <= (startedAfter.AddSeconds(5))).OrderByDescending(t => t.StartTime).FirstOrDefault();
            return lp;
        }

        #region Utilita Interne
        /// <summary>
        /// Reads from the stream's current position until Read returns 0 and writes each chunk of
        /// up to 64 KiB as it arrives. FileMode.Create creates the file or truncates an existing
        /// one. The source stream is not closed here.
        /// </summary>
        internal static void SaveFile(Stream saveFile, string localFilePath)
        {
            using (System.IO.FileStream fileStream = new System.IO.FileStream(localFilePath, System.IO.FileMode.Create))
            {
                byte[] buffer = new byte[65536];
                int bytesRead = saveFile.Read(buffer, 0, 65536);
                while (bytesRead > 0)
                {
                    fileStream.Write(buffer, 0, bytesRead);
                    bytesRead = saveFile.Read(buffer, 0, 65536);
                }
            }
        }

        /// <summary>
        /// Walks the element tree recursively to clear bindings. A Panel is descended into, and
        /// then its own bindings are cleared. A GroupBox, or either side of a FlipPanel, is only
        /// descended into when its content is a Panel, and its own bindings are left alone. Any
        /// other element has its data, command and input bindings cleared but is not descended
        /// into.
        /// </summary>
        internal static void UnBind(UIElementCollection uiec)
        {
            foreach (System.Windows.UIElement elem in uiec)
            {
                if (elem == null)
                    continue;
                if (elem is Panel)
                {
                    UnBind((elem as Panel).Children);
                    System.Windows.Data.BindingOperations.ClearAllBindings(elem);
                }
                else if (elem is GroupBox)
                {
                    if ((elem as GroupBox).Content is Panel)
                    {
                        Panel p = ((elem as GroupBox).Content as Panel);
                        if (p != null)
                            UnBind(p.Children);
                    }
                }
                else if (elem is FlipPanelLib.FlipPanel)
                {
                    if ((elem as FlipPanelLib.FlipPanel).BackContent is Panel)
                    {
                        UnBind(((elem as FlipPanelLib.FlipPanel).BackContent as Panel).Children);
                    }
                    if ((elem as FlipPanelLib.FlipPanel).FrontContent is Panel)
                    {
                        UnBind(((elem as FlipPanelLib.FlipPanel).FrontContent as Panel).Children);
                    }
                }
                else
                {
                    System.Windows.Data.BindingOperations.ClearAllBindings(elem);
                    elem.CommandBindings.Clear();
                    elem.InputBindings.Clear();
                    
                }
                
            }
        }
        #endregion Utilita Interne

        #region RulesPivaComunitarie
        /// <summary>
        /// Maps a Pair of country code and Italian country name to a regex for that country's VAT
        /// number. A new dictionary is built on every read, so one caller's changes never reach
        /// another. Each pattern has the form ^(...)?$, so an empty string also matches: for DK,
        /// "12345678" and "" match, but "1234567" does not.
        /// </summary>
        internal static Dictionary<Pair, string> RulesPivaComunitarie
        {
            get
            {
                return new Dictionary<Pair, string>() { 
                    { new Pair() { Key = "AT", Value = "Austria" }, "^([U]{1}\\d{8})?$" },
                    { new Pair() { Key = "BE", Value = "Belgio" }, "^([0]{1}\\d{9})?$" },
                    { new Pair() { Key = "BG", Value = "Bulgaria" }, "^(\\d{9,10})?$" },
                    { new Pair() { Key = "CY", Value = "Cipro" }, "^(\\d{8}[a-zA-Z]{1})?$" },
                    { new Pair() { Key = "DK", Value = "Danimarca" }, "^(\\d{8})?$" },
                    { new Pair() { Key = "EE", Value = "Estonia" }, "^(\\d{9})?$" },
                    { new Pair() { Key = "FI", Value = "Finlandia" }, "^(\\d{8})?$" }, 
                    { new Pair() { Key = "FR", Value = "Francia" }, "^([a-zA-Z0-9]{2}\\d{9})?$" },
                    { new Pair() { Key = "DE", Value = "Germania" }, "^(\\d{9})?$" },
                    { new Pair() { Key = "GB", Value = "Gran Bretagna" }, "^(\\d{9}|\\d{12}|[gGhH]{1}[dDaA]{1}\\d{3})?$" },
                    { new Pair() { Key = "EL", Value = "Grecia" }, "^(\\d{9})?$" },
                    { new Pair() { Key = "IE", Value = "Irlanda" }, "^(\\d{1}[a-zA-Z0-9]{1}\\d{5}[a-zA-Z0-9]{1})?$" }, 
                    { new Pair() { Key = "LV", Value = "Lettonia" }, "^(\\d{11})?$" },
                    { new Pair() { Key = "LT", Value = "Lituania" }, "^(\\d{9}|\\d{12})?$" },
                    { new Pair() { Key = "LU", Value = "Lussemburgo" }, "^(\\d{8})?$" },
                    { new Pair() { Key = "MT", Value = "Malta" }, "^(\\d{8})?$" },
                    { new Pair() { Key = "NL", Value = "Olanda" }, "^(\\d{9}[bB]{1}\\d{2})?$" },
                    { new Pair() { Key = "PL", Value = "Polonia" }, "^(\\d{10})?$" },
                    { new Pair() { Key = "PT", Value = "Portogallo" }, "^(\\d{9})?$" },
                    { new Pair() { Key = "CZ", Value = "Repubblica Ceca" }, "^(\\d{8,10})?$" },
                    { new Pair() { Key = "RO", Value = "Romania" }, "^(\\d{2,10})?$" },
                    { new Pair() { Key = "SK", Value = "Slovacchia" }, "^(\\d{10})?$" },
                    { new Pair() { Key = "SI", Value = "Slovenia" }, "^(\\d{8})?$" },
                    { new Pair() { Key = "ES", Value = "Spagna" }, "^([a-zA-Z0-9]{1}\\d{7}[a-zA-Z0-9]{1})?$" },
                    { new Pair() { Key = "SE", Value = "Svezia" }, "^(\\d{12})?$" },
                    { new Pair() { Key = "HU", Value = "Ungheria" }, "^(\\d{8})?$" }
                };
            }
        }
        #endregion RulesPivaComunitarie

    }
}
