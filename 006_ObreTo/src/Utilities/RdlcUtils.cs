/*
 * Fills Microsoft Reporting LocalReport objects for the workshop's printable documents, such as
 * estimates, invoices, summary invoices, work sheets, receipts, credit notes and transport notes.
 * CompilaReport clones the source document or documents and sets a Stato code by report type. It
 * then dispatches to one Compila method per document family, passing a page size in rows and
 * character budgets for the code and description columns. Each Compila method filters the detail
 * rows and fills the caller's ive (VAT summary) and totals lists through ref. It wraps long codes
 * and descriptions into extra rows with SplitLines and pads the table with GenerateBlankRows.
 * Finally it adds the "DataSet1", "Testata" and optional "DettagliSupplementari" data sources plus
 * report parameters, with header text drawn from Session.Instance.CurrentUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Reporting.WinForms;
using Mivora.Common.CommonObject;
using System.Drawing;
using System.Windows.Forms;
using ObreTo.Service;
using ObreTo.Model;
using ObreTo.Model.ReportWrapper;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Holds no instance state: every method reads the logged-in user through
    /// Session.Instance.CurrentUser at call time, so the same call can give different output for
    /// different users. Dispose is empty, so wrapping an instance in a using block releases
    /// nothing.
    /// </summary>
    public class RdlcUtils : IDisposable
    {
        /// <summary>
        /// Year threshold compared with DocRFNoPagData.Year and DocRicFiscData.Year in the receipt
        /// methods. A receipt dated 2020 or later can get
        /// NOME_DOCUMENTO_PER_CORRISPETTIVI_ELETTRONICI as its title; one dated 2019 falls back to
        /// NOME_DOCUMENTO_PER_RF.
        /// </summary>
        public const int YEAR_OBBLIGO_CORRISPETTIVI_ELETTRONICI = 2020;
        /// <summary>
        /// Receipt title chosen when the document date reaches
        /// YEAR_OBBLIGO_CORRISPETTIVI_ELETTRONICI and no other title wins first.
        /// </summary>
        public const string NOME_DOCUMENTO_PER_CORRISPETTIVI_ELETTRONICI = "Documento Accompagnatorio Scontrino Elettronico";
        /// <summary>
        /// Receipt title used when the user has IsStampaDicituraRF set, or when the receipt date is
        /// before YEAR_OBBLIGO_CORRISPETTIVI_ELETTRONICI.
        /// </summary>
        public const string NOME_DOCUMENTO_PER_RF = "Ricevuta Fiscale";
        /// <summary>
        /// Returns the user's IntestazioneRagSoc only when the header is requested and the user has
        /// no header image. The text header and the image header from
        /// GetPathImageIntestazioneOfficina therefore never appear together.
        /// </summary>
        internal string GetRagioneSocialeIntestazioneOfficina(bool isVisible)
        {
            // Empty string, not null, when hidden, so the Intestazione field is always a usable
            // string.
            return isVisible && !Session.Instance.CurrentUser.HasHeaderImage ? Session.Instance.CurrentUser.IntestazioneRagSoc : string.Empty;
        }
        /// <summary>
        /// Builds the workshop address block as one string whose entries are separated by "|". Each
        /// optional field is added only when it is not null or whitespace, and its label comes from
        /// LocRM.GetString. The order is: address, VAT number with REA, fiscal code, share capital,
        /// phone with fax, mobile, mail, then ExtraHeaderInfo. Like the name method, it returns
        /// empty when the header is hidden or the user has a header image.
        /// </summary>
        internal string GetIndirizzoIntestazioneOfficina(bool isVisible)
        {
            // " - " is used only when both VAT number and REA are present, so a lone value never
            // carries a dangling dash. For example, Piva "123" with Rea "R1" gives "<PivaCF
            // label>: 123 - <UserRea label>: R1".
            var separatorPivaRea = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Piva) &&
                                    !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Rea))
                                        ? " - " : string.Empty;
            // Labelled REA text, or empty when REA is blank. It is placed after the VAT separator
            // in the block below.
            string Rea = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Rea) ?
                            LocRM.GetString("UserRea") + ": " + Session.Instance.CurrentUser.Rea : string.Empty);
            // Same rule for the phone line: the dash between phone and fax appears only when both
            // are set.
            var separatorTelFax = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Telefono) &&
                                    !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Fax))
                                        ? " - " : string.Empty;
            // Fax also carries the "|" that closes the whole phone line whenever phone or fax is
            // present. With only Telefono "555" the line becomes "<UserTel label>: 555" + "" + ""
            // + "|". With neither set, nothing is added and no empty entry appears.
            string Fax = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Fax) ?
                             LocRM.GetString("UserFax") + ": " + Session.Instance.CurrentUser.Fax : string.Empty) +
                         (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Telefono) ||
                         !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Fax) ? "|" : string.Empty);

            // The "|" after the address and after the VAT/REA part is always written, so a user
            // without VAT number and REA still gets an empty entry there. The fiscal code,
            // capital, mobile and mail parts bring their own trailing "|" only when present.
            return isVisible && !Session.Instance.CurrentUser.HasHeaderImage ?
                       (Session.Instance.CurrentUser.IntestazioneIndirizzo + "|" +
                       (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Piva) ?
                        LocRM.GetString("PivaCF") + ": " + Session.Instance.CurrentUser.Piva : string.Empty) +
                       separatorPivaRea + Rea + "|" +
                       (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.CodiceFiscale) ?
                       LocRM.GetString("CodFis") + ": " + Session.Instance.CurrentUser.CodiceFiscale + "|" : string.Empty) +
                       (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.CapitaleSociale) ?
                        LocRM.GetString("UserCapSoc") + ": " + Session.Instance.CurrentUser.CapitaleSociale + "|" : string.Empty) +
                       (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Telefono) ?
                        LocRM.GetString("UserTel") + ": " + Session.Instance.CurrentUser.Telefono : string.Empty) +
                       separatorTelFax + Fax +
                       (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Cellulare) ?
                         LocRM.GetString("UserCel") + ": " + Session.Instance.CurrentUser.Cellulare + "|" : string.Empty) +
                       (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Mail) ?
                         Session.Instance.CurrentUser.Mail + "|" : string.Empty) + Session.Instance.CurrentUser.ExtraHeaderInfo ?? string.Empty
                       )
                       : string.Empty;
        }
        /// <summary>
        /// Builds a header for a conformity certificate from Intestazione, VAT number, phone, fax
        /// and mail. Unlike the other builders, it tests for null rather than whitespace and always
        /// writes the four "|" separators. A null field therefore leaves an empty entry: Piva null
        /// and Telefono "555" give "&lt;Intestazione&gt;||&lt;UserTel label&gt;: 555|...".
        /// </summary>
        internal string GetIntestazioneCertificatoConformita(bool isVisible)
        {
            string IntestazioneCertificatoConformita = Session.Instance.CurrentUser.Intestazione + "|"
                    + (Session.Instance.CurrentUser.Piva != null ? LocRM.GetString("PivaCF") + ": " + Session.Instance.CurrentUser.Piva : "") + "|"
                    + (Session.Instance.CurrentUser.Telefono != null ? LocRM.GetString("UserTel") + ": " + Session.Instance.CurrentUser.Telefono : "") + "|"
                    + (Session.Instance.CurrentUser.Fax != null ? LocRM.GetString("UserFax") + ": " + Session.Instance.CurrentUser.Fax : "") + "|"
                    + (Session.Instance.CurrentUser.Mail ?? "");
            // Hidden when not requested or when the user prints a header image instead.
            return isVisible && !Session.Instance.CurrentUser.HasHeaderImage ? IntestazioneCertificatoConformita : string.Empty;
        }

        /// <summary>
        /// Builds the transport-note address block with the same entry order and separator rules as
        /// GetIndirizzoIntestazioneOfficina. It starts from IntestazioneIndirizzoForDdt, ends at
        /// the mail without a trailing "|" or ExtraHeaderInfo, and ignores HasHeaderImage.
        /// SetParameterInIntestazioneDdt always calls it with true.
        /// </summary>
        internal string GetIntestazioneDocumentoTrasporto(bool isVisible)
        {
            // Dash only when both VAT number and REA are set, as in the general header.
            var separatorPivaRea = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Piva) &&
                                    !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Rea))
                                        ? " - " : string.Empty;
            // Labelled REA text or empty.
            string Rea = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Rea) ?
                            LocRM.GetString("UserRea") + ": " + Session.Instance.CurrentUser.Rea : string.Empty);
            // Dash only when both phone and fax are set.
            var separatorTelFax = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Telefono) &&
                                    !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Fax))
                                        ? " - " : string.Empty;
            // Fax text plus the "|" that closes the phone line whenever phone or fax exists.
            string Fax = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Fax) ?
                             LocRM.GetString("UserFax") + ": " + Session.Instance.CurrentUser.Fax : string.Empty) +
                         (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Telefono) ||
                         !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Fax) ? "|" : string.Empty);

            // Same concatenation as the general address block, but the mail is the final entry
            // with nothing after it.
            string IntestazioneDocumentoTrasporto = Session.Instance.CurrentUser.IntestazioneIndirizzoForDdt + "|" +
                             (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Piva) ?
                              LocRM.GetString("PivaCF") + ": " + Session.Instance.CurrentUser.Piva : string.Empty) +
                             separatorPivaRea + Rea + "|" +
                             (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.CodiceFiscale) ?
                             LocRM.GetString("CodFis") + ": " + Session.Instance.CurrentUser.CodiceFiscale + "|" : string.Empty) +
                             (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.CapitaleSociale) ?
                              LocRM.GetString("UserCapSoc") + ": " + Session.Instance.CurrentUser.CapitaleSociale + "|" : string.Empty) +
                             (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Telefono) ?
                              LocRM.GetString("UserTel") + ": " + Session.Instance.CurrentUser.Telefono : string.Empty) +
                             separatorTelFax + Fax +
                             (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Cellulare) ?
                               LocRM.GetString("UserCel") + ": " + Session.Instance.CurrentUser.Cellulare + "|" : string.Empty) +
                             (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Mail) ?
                               Session.Instance.CurrentUser.Mail : string.Empty);
            // Only isVisible decides; a header image does not suppress this block.
            return isVisible ? IntestazioneDocumentoTrasporto : string.Empty;
        }

        /// <summary>
        /// Returns a "file:" URI to the user's header image, so the report can load it as an
        /// external image. This only works because CompilaReport sets EnableExternalImages to true.
        /// It returns null, not empty, when hidden or when there is no image, and
        /// SetCommonParameter passes that value as "PathHeader".
        /// </summary>
        internal string GetPathImageIntestazioneOfficina(bool isVisible)
        {
            // The image is used only when the header is requested and the user HasHeaderImage, the
            // mirror of the text-header condition.
            return isVisible && Session.Instance.CurrentUser.HasHeaderImage ? "file:" + Session.Instance.CurrentUser.Image.FullFileName : null;
        }
        /// <summary>
        /// Returns "&lt;IntestazioneRagSoc&gt; - IBAN &lt;FirstIbanValue&gt;", "IBAN
        /// &lt;FirstIbanValue&gt;" when the company name is empty, or an empty string when the user
        /// has no IBAN. The Compila methods treat a non-blank result as one of the conditions for
        /// showing the IBAN, through IsHiddenIban.
        /// </summary>
        internal string GetIbanOfficina()
        {
            StringBuilder IBAN = new StringBuilder(string.Empty);
            // A whitespace-only IBAN counts as missing, so the result stays empty and the IBAN is
            // later hidden.
            if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.FirstIbanValue))
            {
                IBAN.Append(Session.Instance.CurrentUser.IntestazioneRagSoc);
                // The separator goes in only when a company name was actually appended. With name
                // "Officina" and IBAN "X1" the result is "Officina - IBAN X1".
                if (IBAN.Length > 0)
                    IBAN.Append(" - ");
                IBAN.Append("IBAN ");
                IBAN.Append(Session.Instance.CurrentUser.FirstIbanValue);
            }
            return IBAN.ToString();
        }
        /// <summary>
        /// Turns document rows into printable rows so that no code or description is wider than its
        /// column. Each budget is the measured pixel width of maxLenCode or maxLenDesc 'W'
        /// characters in the given font. For each non-empty row it works on a Clone, optionally
        /// prefixes the manufacturer code to the description, then cuts the too-wide text into
        /// heads with SplitString. The first row keeps the original data with the first heads, and
        /// each following row is a new DettaglioDocumento holding only the remaining code and
        /// description pieces. Returns a new list, leaving the input list itself unchanged.
        /// </summary>
        internal List<DettaglioDocumento> SplitLines(List<DettaglioDocumento> full, Font font, int maxLenCode, int maxLenDesc, bool hasCodProdColumn = false)
        {
            // Measuring a run of 'W's gives the widest plausible text of that many characters. A
            // maxLen of 0 measures as width 0, and the "> 0" guards below then turn wrapping off
            // for that column.
            SizeF widthCodIfFixed = TextRenderer.MeasureText(new string('W', maxLenCode), font);
            SizeF widthDescIfFixed = TextRenderer.MeasureText(new string('W', maxLenDesc), font);

            // Output list; it grows by one row per wrapped line, so its count can exceed the input
            // count.
            List<DettaglioDocumento> splitted = new List<DettaglioDocumento>();
            foreach (var f in full)
            {
                // Empty rows are dropped here, so they never reach the report or the row count
                // used by GenerateBlankRows.
                if (f.IsEmpty) continue;
                DettaglioDocumento morerows, mod;
                morerows = (DettaglioDocumento)f.Clone();
                // The manufacturer code is merged into the description only when the report has no
                // separate code column, the user enables ShowCodProd and the row has a code. For
                // example, code "AB12" and description "Filtro olio" become "[AB12] Filtro olio",
                // which is then measured and wrapped as a whole.
                if (!hasCodProdColumn &&
                    Session.Instance.CurrentUser != null &&
                    Session.Instance.CurrentUser.ShowCodProd &&
                    !string.IsNullOrWhiteSpace(morerows.CodiceProduttore))
                {
                    morerows.DescArt = string.Format("[{0}] {1}", morerows.CodiceProduttore, morerows.DescArt ?? string.Empty);
                }
                // Null descriptions and codes are treated as empty strings, which always fit and
                // so never enter the loop.
                string currDesc = morerows.DescArt == null ? string.Empty : morerows.DescArt.Trim();
                SizeF widthDesc = TextRenderer.MeasureText(currDesc, font);
                string currCode = morerows.CodiceGriglia == null ? string.Empty : morerows.CodiceGriglia.Trim();
                SizeF widthCode = TextRenderer.MeasureText(currCode, font);
                // Each pass emits one printed row. The loop ends only when both remaining texts
                // fit their budgets, so a long description with a short code produces continuation
                // rows whose code is empty.
                while ((widthCodIfFixed.Width > 0 && widthCode.Width > widthCodIfFixed.Width) ||
                       (widthDescIfFixed.Width > 0 && widthDesc.Width > widthDescIfFixed.Width))
                {
                    bool hasCode = false;
                    // Only a column that is still too wide is cut on this pass.
                    if (widthCodIfFixed.Width > 0 && widthCode.Width > widthCodIfFixed.Width)
                    {
                        // SplitString shortens currCode through ref and returns the head, which
                        // ChangeCode writes into the current row. The remainder is measured again
                        // for the next test.
                        ChangeCode(morerows, SplitString(ref currCode, font, maxLenCode));
                        widthCode = TextRenderer.MeasureText(currCode, font);
                        hasCode = true;
                    }

                    bool hasDescription = false;
                    // Same step for the description. With the 54-character budget, a 70-character
                    // description yields a first head of at most 54 characters, cut back to its
                    // last space, and the rest goes to the next row.
                    if (widthDescIfFixed.Width > 0 && widthDesc.Width > widthDescIfFixed.Width)
                    {
                        morerows.DescArt = SplitString(ref currDesc, font, maxLenDesc);
                        widthDesc = TextRenderer.MeasureText(currDesc, font);
                        hasDescription = true;
                    }
                    // The filled row is stored before a fresh one is created, so heads always come
                    // before their continuations in the output.
                    splitted.Add(morerows);
                    morerows = new DettaglioDocumento();
                    // A continuation row receives the remaining code only if the code was cut on
                    // this pass; otherwise its code is empty so the code is not printed twice.
                    ChangeCode(morerows, hasCode ? currCode : string.Empty);
                    // Same rule for the description remainder. The new row has no price or
                    // quantity set here, so the values stay on the first row.
                    morerows.DescArt = hasDescription ? currDesc : string.Empty;
                }
                // Adds the last piece, or the whole row when nothing needed wrapping.
                splitted.Add(morerows);
            }
            return splitted;
        }

        /// <summary>
        /// Splits a customer header on separator, dropping empty entries, and wraps every entry
        /// that is wider than maxLen 'W's into several entries with SplitString. It then joins
        /// everything back with the same separator. For example, with separator "|", an over-long
        /// street entry becomes two entries and the result gains one more "|". Input must not be
        /// null, since Split is called on it directly.
        /// </summary>
        internal string ResizeIntestazioneCliente(string input, string separator, Font font, int maxLen)
        {
            string[] splitted = input.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            List<string> elabInput = new List<string>();
            // Width budget measured once for all entries; a maxLen of 0 gives 0 and disables
            // wrapping.
            SizeF widthIfFixed = TextRenderer.MeasureText(new string('W', maxLen), font);
            foreach (var s in splitted)
            {
                string remSplitted, curr;
                remSplitted = s;
                // Each entry is trimmed before measuring, so surrounding spaces do not count
                // towards its width.
                curr = remSplitted.Trim();
                SizeF width = TextRenderer.MeasureText(curr, font);
                // Each pass takes one head off curr and keeps it as its own entry, until the
                // remainder fits.
                while (widthIfFixed.Width > 0 && width.Width > widthIfFixed.Width)
                {
                    string sub;
                    sub = SplitString(ref curr, font, maxLen);
                    width = TextRenderer.MeasureText(curr, font);
                    elabInput.Add(sub);
                }
                // A remainder that is empty or whitespace after the final cut is not added, so no
                // blank entry is produced.
                if (!string.IsNullOrWhiteSpace(curr))
                    elabInput.Add(curr);
            }
            return string.Join(separator, elabInput);
        }

        /// <summary>
        /// Writes a wrapped code piece into the field that holds the row's code, which depends on
        /// TipoRiga. For TipoRiga 2 it goes into CodiceGriglia. Otherwise it goes into
        /// ArticoloAssociato.CodiceOE and the other two article codes are cleared, so the article
        /// carries only this piece as its code.
        /// </summary>
        private void ChangeCode(DettaglioDocumento split, string code)
        {
            if (split.TipoRiga == 2)
            {
                split.CodiceGriglia = code;
            }
            else
            {
                // Requires ArticoloAssociato to be non-null for rows whose TipoRiga is not 2.
                split.ArticoloAssociato.CodiceOE = code;
                split.ArticoloAssociato.CodiceTelefonicoMivora = string.Empty;
                split.ArticoloAssociato.CodiceAltroFornitore = string.Empty;
            }
        }

        /// <summary>
        /// Joins only the entries that are not null or whitespace. For example, { "A", " ", null,
        /// "B" } with "|" gives "A|B", a single survivor is returned as it is, and an array with no
        /// usable entry gives an empty string. The array itself must not be null.
        /// </summary>
        internal string StringArrayConcatenateWithSeparator(string[] list, string separator)
        {
            if (list.Any(s => !string.IsNullOrWhiteSpace(s)))
            {
                var notEmptyStrings = list
                                        .Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
                // A single survivor yields the same string that Join would produce.
                if (notEmptyStrings.Length == 1)
                {
                    return notEmptyStrings[0];
                }
                return String.Join(separator, notEmptyStrings);
            }
            return string.Empty;
        }
        /// <summary>
        /// Same joining as StringArrayConcatenateWithSeparator, but returns d when every entry is
        /// blank, or an empty string if d is null. The Compila methods pass "-" so their note field
        /// is never empty: { null, "" } gives "-", while { null, "Nota" } gives "Nota".
        /// </summary>
        internal string StringArrayConcatenateWithSeparatorAndDefault(string[] list, string separator, string d)
        {
            if (list.Any(s => !string.IsNullOrWhiteSpace(s)))
            {
                var notEmptyStrings = list
                                        .Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
                if (notEmptyStrings.Length == 1)
                {
                    return notEmptyStrings[0];
                }
                return string.Join(separator, notEmptyStrings);
            }
            return d ?? string.Empty;
        }

        /// <summary>
        /// Cuts a head that fits maxLen 'W's off str and returns it trimmed, writing the trimmed
        /// remainder back through ref. It starts from the first maxLen characters and adds one
        /// character at a time until the measured width exceeds the budget or the string ends. It
        /// then moves the cut back to the last space inside the head, if any. Callers reach it only
        /// when the text is wider than maxLen 'W's, which with the monospace font they pass means
        /// more than maxLen characters, so the initial Substring and str[incr] stay in range.
        /// </summary>
        private string SplitString(ref string str, Font font, int maxLen)
        {
            // Same budget as the caller's, recomputed from maxLen and font.
            SizeF widthIfFixed = TextRenderer.MeasureText(new string('W', maxLen), font);
            string firstpart = str.Substring(0, maxLen);
            string curr = firstpart;
            SizeF width = TextRenderer.MeasureText(curr, font);
            // incr is the index of the next character to try; it starts just after the initial
            // head.
            int incr = maxLen;
            // With a monospace font, appending the first extra character already exceeds the
            // budget, so the head is exactly the first maxLen characters. A proportional font can
            // take more narrow characters before stopping.
            while (width.Width <= widthIfFixed.Width)
            {
                curr += str[incr];
                width = TextRenderer.MeasureText(curr, font);
                if (width.Width > widthIfFixed.Width)
                {
                    // The overflowing character is excluded: the head keeps characters 0 to incr-1
                    // and incr marks where the remainder starts.
                    firstpart = curr.Substring(0, incr);
                    break;
                }
                // The string ran out while still fitting, so the whole text becomes the head.
                if (incr == str.Length - 1)
                {
                    firstpart = curr;
                    break;
                }
                incr++;
            }
            // Word-boundary cut, traced with maxLen 5 on "ABCD EFGHIJ": the head is "ABCD ", its
            // last space is at 4, so the returned head is "ABCD" and str becomes "EFGHIJ". A space
            // at index 0 does not count, and the cut then falls at incr instead.
            int i = firstpart.LastIndexOf(' ');
            if (i > 0)
            {
                firstpart = firstpart.Substring(0, i);
            }
            else
            {
                // No usable space: the text is cut mid-word at incr, so "ABCDEFGHIJ" with maxLen 5
                // gives "ABCDE" and leaves "FGHIJ".
                i = incr;
            }
            // The remainder is trimmed, so the space used as the cut point does not start the next
            // printed row.
            str = str.Substring(i).Trim();
            return firstpart.Trim();
        }

        /// <summary>
        /// Returns the empty rows to append after the detail rows so that the table, together with
        /// the rows reserved for the VAT summary, supplementary details, extra totals and split
        /// payment, fills the page. It never returns null: when the computed count is zero or
        /// negative the list is empty. numeroRighePerPagina must not be zero, since it is used as a
        /// modulo divisor; callers pass 27 to 35.
        /// </summary>
        internal List<DettaglioDocumento> GenerateBlankRows(int numeroRigheDettagli,
                                                                    int numeroRighePerPagina,
                                                                    int numeroRigheCastelletoIva,
                                                                    int extraForTotals = 0,
                                                                    int numeroDettagliSupplementari = 0,
                                                                    bool isPA = false,
                                                                    bool useSplitPayment = false,
                                                                    string _tipoDoc = "")
        {
            List<DettaglioDocumento> empties = new List<DettaglioDocumento>();
            int numBlankRows;
            // Detail rows that fall on the last page. With 10 rows and 29 per page this is 10;
            // with 31 rows it is 2.
            int numRowPerPagina = numeroRigheDettagli % numeroRighePerPagina;
            // At least one supplementary-detail row is always reserved, even when the document has
            // none.
            int numDettagliSupp = Math.Max(1, numeroDettagliSupplementari);

            // Only totals beyond the first three reserve extra rows: a totals count of 5 becomes
            // 2, while 3 or fewer become 0.
            if (extraForTotals > 3) extraForTotals -= 3; else extraForTotals = 0;

            int extraForSplitPayment = 0;
            // One extra row is reserved for the split-payment or PA line.
            if (isPA || useSplitPayment)
            {
                extraForSplitPayment = 1;
            }

            int nXTotalesRegimeForfettario = 0;
            int nRisEstrForReport = 0;
            // VAT-inclusive layout branch. It is taken when the user is on the flat-rate scheme
            // and _tipoDoc is not exactly "RicevutaFiscale", or when the user prints VAT-inclusive
            // amounts and _tipoDoc is "Preventivo" or "OrdineLavoro". Callers pass an empty string
            // by default, so flat-rate users take this branch for every caller that omits
            // _tipoDoc.
            if ((Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario && !"RicevutaFiscale".Equals(_tipoDoc)) ||
                (Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav && ("Preventivo".Equals(_tipoDoc) || "OrdineLavoro".Equals(_tipoDoc))))
            {
                // Three fixed rows for this layout's totals block.
                nXTotalesRegimeForfettario = 3;
                nRisEstrForReport = numDettagliSupp + extraForTotals; //aggiunti i righi extra per riga su SubRepDescSupp e riga extra per totali
                // Free rows left on the first page; this branch does not use the modulo above.
                int countDiffForReport = numeroRighePerPagina - numeroRigheDettagli;
                if (countDiffForReport > 0)
                {
                    // Worked case: 10 detail rows, 29 per page, 2 supplementary details and a
                    // totals count of 5 give reserved rows 2 + 2 = 4, free rows 19, and blanks 19
                    // - 4 - 0 - 3 = 12.
                    numBlankRows = countDiffForReport - nRisEstrForReport - extraForSplitPayment - nXTotalesRegimeForfettario;
                    if (nRisEstrForReport > countDiffForReport)
                        numBlankRows -= Math.Abs(countDiffForReport);
                }
                else//gestisce le righe negative
                {
                    // Detail rows reach or pass one page. For 31 rows, 29 per page, 4 reserved and
                    // no split payment, countDiffForReport is -2, giving 29 - 2 - 4 - 0 - 3 = 20
                    // blanks.
                    numBlankRows = numeroRighePerPagina - Math.Abs(countDiffForReport) - nRisEstrForReport - extraForSplitPayment - nXTotalesRegimeForfettario;
                }
            }
            else
            {
                // Standard layout reserve: at least 5 rows for the VAT summary (or its size + 2),
                // plus the supplementary rows, one more row and the extra totals. With 2 VAT
                // rates, no supplementary details and 1 total this is max(5, 4) + 1 + 1 + 0 = 7.
                nRisEstrForReport = Math.Max(5, numeroRigheCastelletoIva + 2) + numDettagliSupp + 1 + extraForTotals;
                // The last page still has room for the reserved block.
                if (numRowPerPagina >= 0 &&
                    numRowPerPagina <= numeroRighePerPagina - nRisEstrForReport - extraForSplitPayment)
                {
                    // Pads the last page up to the reserved block. With 10 rows on the page, 29
                    // per page and 7 reserved, that gives 29 - 7 - 10 = 12 blanks.
                    numBlankRows = numeroRighePerPagina - nRisEstrForReport - numRowPerPagina - extraForSplitPayment;
                }
                else
                {
                    // The reserved block no longer fits after the rows, so the last page is filled
                    // and a further page is padded too. With 25 rows on the page, 29 per page and
                    // 7 reserved, that gives 29 - 25 + (29 - 7) = 26 blanks.
                    numBlankRows = numeroRighePerPagina - numRowPerPagina + (numeroRighePerPagina - nRisEstrForReport) - extraForSplitPayment;
                }
            }

            if (numBlankRows > 0)
            {
                for (int i = 0; i < numBlankRows; i++)
                {
                    // Blank rows carry only empty code and description strings.
                    empties.Add(
                        new DettaglioDocumento
                        {
                            CodiceArticolo = string.Empty,
                            DescArt = string.Empty
                        }
                    );
                }
            }
            return empties;
        }
        /// <summary>
        /// Delegates to the source document's CloneForNotaDiCredito. It passes the rows to credit,
        /// whether labour and consumables are included, and the consumables percentage, and returns
        /// its result unchanged.
        /// </summary>
        internal DocumentoEmesso ElaboraDocumentoEmessoPerNotaDiCredito(DocumentoEmesso source, List<DettaglioDocumento> dettagliNC, bool includiManodoperaInNc, bool includiMatConsInNc, decimal percMatConsumo)
        {
            var NcObject = source.CloneForNotaDiCredito(dettagliNC, includiManodoperaInNc, includiMatConsInNc, percMatConsumo);
            return NcObject;
        }

        /// <summary>
        /// Totals for a document known only as AbstractDocumento: total, rounding, deposit and
        /// status. Split payment, VAT and withholding keep their defaults, so only rounding,
        /// deposit and balance rows can follow the total.
        /// </summary>
        internal List<Pair> GetTotalsDataset(AbstractDocumento source)
        {
            var totals = GetTotalsDatasetFromValues(source.Totale, source.Arrotondamento, source.Caparra, source.StatoEnum);
            return totals;
        }

        /// <summary>
        /// Overload for issued documents. It also passes split payment, the VAT total and
        /// withholding data. source.IsDocElettronico is the value given for the isPA parameter of
        /// GetTotalsDatasetFromValues.
        /// </summary>
        internal List<Pair> GetTotalsDataset(DocumentoEmesso source)
        {
            // Withholding data is built only for documents flagged IsRitenutaAcconto; null
            // otherwise, which skips the withholding rows.
            var datiForRitenutaA = source.IsRitenutaAcconto ? SetDatiRitenutaAcconto(source) : null;
            return GetTotalsDatasetFromValues(source.Totale,
                                                source.Arrotondamento,
                                                source.Caparra,
                                                source.StatoEnum,
                                                source.UseSplitPayment,
                                                source.TotIva,
                                                source.IsDocElettronico,
                                                datiForRitenutaA);
        }

        /// <summary>
        /// Packs the withholding tax values as string key/value pairs that
        /// GetTotalsDatasetFromValues reads back by key name. The keys here and the lookups there
        /// must stay in step. Returns null when the document has no withholding.
        /// ImportoRitenutaAcconto must have a value in that case, because .Value is read without a
        /// check.
        /// </summary>
        internal List<Pair> SetDatiRitenutaAcconto(DocumentoEmesso d)
        {
            List<Pair> datiForRitenutaA = null;
            if (d.IsRitenutaAcconto)
            {
                datiForRitenutaA = new List<Pair>
                {
                    new Pair{Key = "IsRitenutaAcconto", Value = d.IsRitenutaAcconto.ToString()},
                    new Pair{Key = "PercRitenutaAcconto", Value = d.PercRitenutaAcconto},
                    new Pair{Key = "PercQuotaImponibile", Value = d.PercQuotaImponibile},
                    new Pair{Key = "ImportoRitenutaAcconto", Value = d.ImportoRitenutaAcconto.Value.Decimal2StringAsCurrency(2)},
                };
            }
            return datiForRitenutaA;
        }

        /// <summary>
        /// Builds the totals rows as label/value pairs, always starting with "Totale". The
        /// split-payment path lists the VAT the customer pays directly and the net amount.
        /// Otherwise rounding and deposit are subtracted and a "Saldo" row closes them. Withholding
        /// rows then subtract the withheld amount from whatever net value has been reached. All
        /// amounts are formatted with two decimals.
        /// </summary>
        internal List<Pair> GetTotalsDatasetFromValues(decimal totale,
                                                        decimal? arrotondamento,
                                                        decimal acconto,
                                                        StatoAbstractDocumento statoDoc,
                                                        bool useSplitPayment = false,
                                                        decimal iva = 0,
                                                        bool isPA = false,
                                                        List<Pair> datiForRitenutaAcconto = null)
        {
            List<Pair> Totals = new List<Pair> { new Pair { Key = "Totale", Value = totale.Decimal2StringAsCurrency(2) } };

            bool hasTotals = false;
            // The rounding sign is dropped: 0.40 and -0.40 both count as 0.40 subtracted, and a
            // null rounding counts as 0.
            decimal arrAbs = Math.Abs(arrotondamento ?? 0m);

            var parteNettoDaPagare = totale;
            // Split payment applies when the flag is set and the document is PA, already invoiced
            // or a credit note. Its rows appear only when VAT is positive: a total of 122.00 with
            // VAT 22.00 yields the VAT row and "Netto da pagare" 100.00.
            if (useSplitPayment &&
                (isPA || statoDoc == StatoAbstractDocumento.Fatturato || statoDoc == StatoAbstractDocumento.NotaDiCredito))
            {
                if (iva > 0)
                {
                    Totals.Add(new Pair { Key = "IVA a Vs. carico ex art. 17-ter, DPR n. 633/72", Value = iva.Decimal2StringAsCurrency(2) });
                    parteNettoDaPagare -= iva;
                    Totals.Add(new Pair { Key = "Netto da pagare", Value = parteNettoDaPagare.Decimal2StringAsCurrency(2) });
                }
            }
            else if (!isPA || !useSplitPayment || statoDoc == StatoAbstractDocumento.DaFatturare)
            {
                // Rounding is always shown as a negative amount, whatever its sign on input.
                if (arrAbs > 0)
                {
                    Totals.Add(new Pair { Key = "Arrotondamento", Value = ((-1 * arrAbs)).Decimal2StringAsCurrency(2) });
                    hasTotals = true;
                    parteNettoDaPagare -= arrAbs;
                }
                // A deposit of zero or less adds nothing.
                if (acconto > 0)
                {
                    Totals.Add(new Pair { Key = "Acconto", Value = acconto.Decimal2StringAsCurrency(2) });
                    hasTotals = true;
                    parteNettoDaPagare -= acconto;
                }
                // "Saldo" appears only when a rounding or deposit row was added. For a total of
                // 100.40, rounding 0.40 and deposit 20, the rows are Totale 100.40, Arrotondamento
                // -0.40, Acconto 20.00 and Saldo 80.00.
                if (hasTotals)
                {
                    Totals.Add(new Pair { Key = "Saldo", Value = parteNettoDaPagare.Decimal2StringAsCurrency(2) });
                }
            }
            // The withholding block needs every one of the four keys set by
            // SetDatiRitenutaAcconto; a missing key would make FirstOrDefault return null before
            // .Value is read.
            if (datiForRitenutaAcconto != null && datiForRitenutaAcconto.Count > 0)
            {
                bool isRitAcc = Convert.ToBoolean(datiForRitenutaAcconto.FirstOrDefault(a => a.Key.Equals("IsRitenutaAcconto")).Value);
                if (isRitAcc)
                {
                    // Label such as "Ritenuta d'acconto del 20%". The taxable share is appended
                    // only when its text is not exactly "100", so "50" gives "... del 20% sul
                    // 50%".
                    var textRitenutaAcconto = "Ritenuta d'acconto del " + datiForRitenutaAcconto.FirstOrDefault(a => a.Key.Equals("PercRitenutaAcconto")).Value + "%";
                    if (!datiForRitenutaAcconto.FirstOrDefault(a => a.Key.Equals("PercQuotaImponibile")).Value.Equals("100"))
                        textRitenutaAcconto += " sul " + datiForRitenutaAcconto.FirstOrDefault(a => a.Key.Equals("PercQuotaImponibile")).Value + "%";
                    Totals.Add(new Pair { Key = textRitenutaAcconto, Value = datiForRitenutaAcconto.FirstOrDefault(a => a.Key.Equals("ImportoRitenutaAcconto")).Value });
                    // The withheld amount is subtracted from the running net. With a total of
                    // 122.00 and 20.00 withheld, "Netto da pagare" is 102.00, and any earlier
                    // deposit or VAT deduction is already in the running value.
                    parteNettoDaPagare -= Convert.ToDecimal(datiForRitenutaAcconto.FirstOrDefault(a => a.Key.Equals("ImportoRitenutaAcconto")).Value);
                    Totals.Add(new Pair { Key = "Netto da pagare", Value = parteNettoDaPagare.Decimal2StringAsCurrency(2) });
                }
            }
            return Totals;
        }

        /// <summary>
        /// Sets a report parameter only when the report declares one with exactly this name
        /// (ordinal, case-sensitive match). Unknown names, blank names and reports without
        /// parameters are ignored silently. This lets the Compila methods set parameters such as
        /// "ShowSconto" on layouts that may not define them.
        /// </summary>
        internal void SetParameter(LocalReport lr, ReportParameterInfoCollection parameters, string paramName, string paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName) || parameters == null || parameters.Count == 0) return;

            if (parameters.Any(p => paramName.Equals(p.Name)))
                lr.SetParameters(new ReportParameter(paramName, paramValue));
        }

        /// <summary>
        /// Bool overload: the value is sent as bool.ToString(), that is "True" or "False", under
        /// the same name check.
        /// </summary>
        internal void SetParameter(LocalReport lr, ReportParameterInfoCollection parameters, string paramName, bool paramValue)
        {
            if (String.IsNullOrWhiteSpace(paramName) || parameters == null || parameters.Count == 0) return;

            if (parameters.Any(p => paramName.Equals(p.Name)))
                lr.SetParameters(new ReportParameter(paramName, paramValue.ToString()));
        }

        /// <summary>
        /// ReportViewer entry point: takes the viewer's LocalReport and runs the LocalReport
        /// overload on it with the same arguments.
        /// </summary>
        public void CompilaReport(ref ReportViewer _reportViewer, ref List<SubIva> ive, ref List<Pair> totals, object _sourceDocuments, ReportEnum _tipoReport, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string tipoDoc = null)
        {
            LocalReport localReport = _reportViewer.LocalReport;
            CompilaReport(ref localReport,
                          ref ive,
                          ref totals,
                          _sourceDocuments,
                          _tipoReport,
                          showHeaderGarage,
                          ref paramSubRep,
                          tipoDoc);
        }

        /// <summary>
        /// Dispatches on _tipoReport. The summary-invoice types expect _sourceDocuments to be a
        /// DocumentoEmesso[], and every other type expects an AbstractDocumento, so a mismatched
        /// object throws InvalidCastException. Each branch sets a Stato code on the working copy
        /// and calls one Compila method with the page size and column budgets for that layout.
        /// Types with no case leave the report untouched.
        /// </summary>
        public void CompilaReport(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, object _sourceDocuments, ReportEnum _tipoReport, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string tipoDoc = null)
        {
            object re = null;
            switch (_tipoReport)
            {
                case ReportEnum.FattRiep:
                case ReportEnum.FattRiepElettronica:
                case ReportEnum.FattRiepSplitPayment:
                case ReportEnum.FattRiepRegimeForfettario:
                case ReportEnum.FattRiepElettronicaRegimeForfettario:
                    // Summary invoices are cloned one by one into a new array.
                    re = ((DocumentoEmesso[])_sourceDocuments).Select(a => (DocumentoEmesso)a.Clone()).ToArray();
                    break;
                default:
                    // All later work, including the Stato assignments below, is done on what Clone
                    // returns.
                    re = ((AbstractDocumento)_sourceDocuments).Clone();
                    break;
            }
            var rep = re;
            // Needed so the report can load the "file:" header image path produced by
            // GetPathImageIntestazioneOfficina.
            _localReport.EnableExternalImages = true;
            switch (_tipoReport)
            {
                case ReportEnum.Preventivo:
                case ReportEnum.PreventivoRegimeForfettario:
                    // 29 detail rows per page, 14 characters for codes, 54 for descriptions.
                    CompilaPreventivo(ref _localReport, ref ive, ref totals, (Preventivo)rep, 29, 14, 54, showHeaderGarage, ref paramSubRep);
                    break;
                case ReportEnum.Documento:
                case ReportEnum.DocumentoElettronico:
                case ReportEnum.DocumentoSplitPayment:
                case ReportEnum.DocumentoElettronicoRegimeForfettario:
                case ReportEnum.DocumentoRegimeForfettario:
                    ((AbstractDocumento)rep).Stato = 2;
                    // For every invoice variant the row count is 28 and the code budget 14. Only
                    // the description budget changes: 48 for the electronic, electronic flat-rate
                    // and split-payment variants, and 54 for the rest.
                    CompilaFattura(ref _localReport, ref ive, ref totals, (DocumentoEmesso)rep, _tipoReport == ReportEnum.DocumentoElettronico
                                                                                                || _tipoReport == ReportEnum.DocumentoElettronicoRegimeForfettario
                                                                                                ? 28 : _tipoReport == ReportEnum.DocumentoSplitPayment ? 28 : 28
                                                                                , _tipoReport == ReportEnum.DocumentoElettronico || _tipoReport == ReportEnum.DocumentoElettronicoRegimeForfettario
                                                                            ? 14 : _tipoReport == ReportEnum.DocumentoSplitPayment ? 14 : 14
                                                                            , _tipoReport == ReportEnum.DocumentoElettronico || _tipoReport == ReportEnum.DocumentoElettronicoRegimeForfettario
                                                                            ? 48 : _tipoReport == ReportEnum.DocumentoSplitPayment ? 48 : 54
                                            , showHeaderGarage, ref paramSubRep, tipoDoc);
                    break;
                case ReportEnum.FattRiep:
                case ReportEnum.FattRiepElettronica:
                case ReportEnum.FattRiepSplitPayment:
                case ReportEnum.FattRiepRegimeForfettario:
                case ReportEnum.FattRiepElettronicaRegimeForfettario:
                    // The cloned array is passed whole; CompilaFatturaRiep merges it into one
                    // document.
                    var documentiRiepilogati = (DocumentoEmesso[])rep;
                    // Summary invoices use 30 rows and 14-character codes. The description budget
                    // is 48 only for FattRiepElettronica and FattRiepSplitPayment, and 54 for the
                    // other three variants, including the electronic flat-rate one.
                    CompilaFatturaRiep(ref _localReport, ref ive, ref totals, documentiRiepilogati, _tipoReport == ReportEnum.FattRiepElettronica
                                                                                    ? 30 : _tipoReport == ReportEnum.FattRiepSplitPayment ? 30 : 30
                                                                , _tipoReport == ReportEnum.FattRiepElettronica
                                                                ? 14 : _tipoReport == ReportEnum.FattRiepSplitPayment ? 14 : 14
                                                                , _tipoReport == ReportEnum.FattRiepElettronica
                                                                ? 48 : _tipoReport == ReportEnum.FattRiepSplitPayment ? 48 : 54
                                                , showHeaderGarage, ref paramSubRep, tipoDoc);
                    break;
                case ReportEnum.FoglioLavDoc:
                case ReportEnum.FoglioLavDocWithCondioniVettura:
                case ReportEnum.FoglioLavDocRegimeForfettario:
                case ReportEnum.FoglioLavDocWithCondioniVetturaRegimeForfettario:
                    ((AbstractDocumento)rep).Stato = 0;
                    // Work sheets use 29 rows, 14 and 54 characters; their Stato code is 0.
                    CompilaFoglioDiLavoro(ref _localReport, ref ive, ref totals, (DocumentoEmesso)rep, 29, 14, 54, showHeaderGarage, ref paramSubRep);
                    break;
                case ReportEnum.LavEseguita:
                case ReportEnum.LavEseguitaRegimeForfettario:
                    ((AbstractDocumento)rep).Stato = 1;
                    // Completed-work documents use 28 rows, 14 and 54 characters, and pass tipoDoc
                    // for the title.
                    CompilaLavEseguita(ref _localReport, ref ive, ref totals, (DocumentoEmesso)rep, 28, 14, 54, showHeaderGarage, ref paramSubRep,tipoDoc);
                    break;
                case ReportEnum.NotaCredito:
                case ReportEnum.NotaCreditoElettronica:
                case ReportEnum.NotaCreditoSplitPayment:
                case ReportEnum.NotaCreditoRegimeForfettario:
                case ReportEnum.NotaCreditoElettronicaRegimeForfettario:
                    ((AbstractDocumento)rep).Stato = 4;
                    // Credit notes use 29 rows and 14-character codes. The description budget is
                    // 48 for NotaCreditoElettronica and NotaCreditoSplitPayment, and 54 for the
                    // other variants.
                    CompilaNotaDiCredito(ref _localReport, ref ive, ref totals, (DocumentoEmesso)rep, _tipoReport == ReportEnum.NotaCreditoElettronica
                                                                                                ? 29 : _tipoReport == ReportEnum.NotaCreditoSplitPayment ? 29 : 29
                                                                                                , _tipoReport == ReportEnum.NotaCreditoElettronica
                                                                            ? 14 : _tipoReport == ReportEnum.NotaCreditoSplitPayment ? 14 : 14
                                                                            , _tipoReport == ReportEnum.NotaCreditoElettronica
                                                                            ? 48 : _tipoReport == ReportEnum.NotaCreditoSplitPayment ? 48 : 54
                                                                            , showHeaderGarage, ref paramSubRep, tipoDoc);
                    break;
                case ReportEnum.RicevutaFisc:
                case ReportEnum.RicevutaFiscDupliceCopia:
                    ((AbstractDocumento)rep).Stato = 3;
                    // Receipts, single or duplicate copy, use 27 rows with 14 and 54 characters.
                    CompilaRicevutaFiscale(ref _localReport, ref ive, ref totals, (DocumentoEmesso)rep, 27, 14, 54, showHeaderGarage, ref paramSubRep, tipoDoc);
                    break;
                case ReportEnum.RicevutaFiscCmFatt:
                case ReportEnum.RicevutaFiscCmFattDupliceCopia:
                    ((AbstractDocumento)rep).Stato = 3;
                    // Receipts laid out as invoices share the receipt Stato code and sizes, but
                    // are compiled with a VAT summary.
                    CompilaRicevutaFiscaleComeFattura(ref _localReport, ref ive, ref totals, (DocumentoEmesso)rep, 27, 14, 54, showHeaderGarage, ref paramSubRep, tipoDoc);
                    break;
                case ReportEnum.BollaReso:
                    ((AbstractDocumento)rep).Stato = 105;
                    // Return notes use 35 rows and a narrower 48-character description. The
                    // sub-report parameters are not passed, so paramSubRep is left as the caller
                    // gave it.
                    CompilaBollaReso(ref _localReport, ref ive, ref totals, (DocumentoTrasporto)rep, 35, 14, 48, showHeaderGarage, tipoDoc);
                    break;
                case ReportEnum.DDT:
                    ((AbstractDocumento)rep).Stato = 105;
                    // Transport notes use 35 rows, 14 and 54 characters, and also leave
                    // paramSubRep unchanged.
                    CompilaDDT(ref _localReport, ref ive, ref totals, (DocumentoTrasporto)rep, 35, 14, 54, showHeaderGarage, tipoDoc);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Compiles an estimate. It computes the VAT summary, wraps the rows, and either converts
        /// them to VAT-inclusive prices (when the user prints VAT-inclusive estimates) or takes
        /// plain totals. It then pads with blank rows and adds the data sources and parameters. The
        /// order matters: ive and totals must be ready before GenerateBlankRows, because their
        /// counts decide how many rows are reserved.
        /// </summary>
        private void CompilaPreventivo(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, Preventivo _preventivo, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep)
        {
            var parameters = _localReport.GetParameters();

            var doc = _preventivo;

            List<DettaglioDocumento> onlyDets = doc.Dettagli;
            // The VAT summary is written to the caller's ive through ref; it is built from the
            // original rows before wrapping.
            ive = doc.ElaboraCastellettoIVA(onlyDets, true,
                                            Session.Instance.CurrentUser.PercIva,
                                            LocRM.GetString("IvaLbl"),
                                            LocRM.GetString("IvaEsente"),
                                            LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                            LocRM.GetString("rptMatCons"),
                                            LocRM.GetString("Arrotondamento"),
                                            Session.Instance.CurrentUser.MostraCostoManodopera
                                           );

            // Wrapping uses a 9-point generic monospace font, which makes each character budget an
            // exact character count.
            var detailsForReport = SplitLines(onlyDets,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);
            var dettSupp = doc.DettagliSupplementari;
            if (Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav)
            {
                // In VAT-inclusive mode the supplementary details are rebuilt, with null replaced
                // by an empty list. The balancing step then adds a "Maggiorazione" or "Sconto" row
                // when the VAT-inclusive prices do not add up to the document total.
                dettSupp = doc.ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(
                    onlyDets, false,
                    Session.Instance.CurrentUser.PercIva,
                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                    LocRM.GetString("rptMatCons"),
                    LocRM.GetString("Arrotondamento"),
                    Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<DettaglioDocumento>();
                SetValueForPreventivoWithImportiIvati(ref doc, ref totals, dettSupp, ref detailsForReport);
            }
            else
                totals = GetTotalsDataset(doc);

            // Passing "Preventivo" makes GenerateBlankRows use its VAT-inclusive layout whenever
            // the user has StampaImportiIvatiSuPrevOrdLav or is on the flat-rate scheme. The count
            // includes any balancing row added above.
            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, ive.Count, totals.Count, dettSupp != null ? dettSupp.Count : 0, false, false, "Preventivo");
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            // The name must match the report's detail dataset; blank rows are already appended, so
            // the report receives the padded list.
            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));
            string headerCliente = doc.IntestazioneFatturaForReport;

            var parametriTestata = new Intestazione(doc, false, string.Empty);
            // Title comes from the "UCPrintReportPreventivoViewModel" label. The user's estimate
            // note and the document note are joined with "|", giving "-" when both are blank.
            SetParameterInIntestazione(ref parametriTestata, showHeaderGarage,
                                        headerCliente ?? string.Empty,
                                        LocRM.GetString("UCPrintReportPreventivoViewModel"),
                                        StringArrayConcatenateWithSeparatorAndDefault(new[] { Session.Instance.CurrentUser.NotaPreventivo, doc.NoteDoc }, "|", "-"),
                                        string.Empty,
                                        string.Empty,
                                        string.Empty);

            // The IBAN is shown only when an IBAN text exists, a payment method is set, and that
            // payment method is not hidden in print.
            parametriTestata.IsHiddenIban = !((!string.IsNullOrWhiteSpace(parametriTestata.IbanOfficina) && _preventivo.ModPag != null) &&
            !_preventivo.ModPag.IsHiddenPagamentoInPrint);

            // Estimates never show the paid-invoice mark.
            parametriTestata.IsHiddenPaidInvoice = true;
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            // The supplementary dataset is added only if the report declares it, and a null list
            // is replaced with an empty one.
            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", dettSupp ?? new List<DettaglioDocumento>()));

            // Flat-rate wording follows the user setting; the parameter is skipped if the report
            // does not declare it.
            SetParameter(_localReport, parameters, "ShowDicituraRegimeForfettario", Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario);

            // The code-plus-description column header is chosen when at least one original row has
            // a manufacturer code.
            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                                onlyDets.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                                doc.IntestazioneFatturaForReport ?? string.Empty);

            SetParametersForSubReport(ref paramSubRep);
        }

        /// <summary>
        /// Compiles an invoice from the rows not moved to a credit note. Flat-rate users get
        /// VAT-inclusive rows and supplementary details rebuilt by the flat-rate routine; others
        /// get totals from GetTotalsDataset. Blank rows then reserve space for PA or split payment.
        /// The header shows a paid mark when the fee is flagged unpaid-as-paid, and the IBAN only
        /// when no paid mark is shown.
        /// </summary>
        private void CompilaFattura(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoEmesso _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();

            // Rows already credited (IsInNotaDiCredito) are excluded from every later step: VAT
            // summary, wrapping and totals.
            List<DettaglioDocumento> dettagliFatt = _doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList();
            ive = _doc.ElaboraCastellettoIVA(dettagliFatt, Session.Instance.CurrentUser.PercIva,
                                                LocRM.GetString("IvaLbl"),
                                                LocRM.GetString("IvaEsente"),
                                                LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                                LocRM.GetString("rptMatCons"),
                                                LocRM.GetString("Arrotondamento"),
                                                Session.Instance.CurrentUser.MostraCostoManodopera);

            var detailsForReport = SplitLines(dettagliFatt,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);
            var dettSupp = _doc.DettagliSupplementari;
            if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
            {
                dettSupp = _doc.ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(
                    dettagliFatt, false,
                    Session.Instance.CurrentUser.PercIva,
                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                    LocRM.GetString("rptMatCons"),
                    LocRM.GetString("Arrotondamento"),
                    Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<DettaglioDocumento>();
                // Replaces the row prices with VAT-inclusive ones, adds any balancing row, and
                // writes totals through ref.
                SetValuesForRicevutaFiscaleAndRegimeForfettario(ref _doc, ref totals, dettSupp, ref detailsForReport);
            }
            else
                totals = GetTotalsDataset(_doc);

            // Split payment is reserved only for non-PA documents, because PA documents already
            // reserve that row through isPA.
            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, ive.Count, totals.Count, dettSupp != null ? dettSupp.Count : 0,
                                                                _doc.IsPA, !_doc.IsPA && _doc.UseSplitPayment, _tipoDoc);
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));
            string headerCliente = _doc.IntestazioneFatturaForReport;

            // The second argument is true while the invoice number is still blank; "Anteprima"
            // goes along with it.
            var parametriTestata = new Intestazione(_doc, string.IsNullOrWhiteSpace(_doc.DocFattNum), "Anteprima");

            bool isVisible = showHeaderGarage;
            string intestazioneCliente = headerCliente ?? string.Empty;
            // Title defaults to "Fattura" when no tipoDoc is given.
            string titolo = (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc : "Fattura");
            string note = StringArrayConcatenateWithSeparatorAndDefault(new[] { Session.Instance.CurrentUser.NotaFattura, _doc.NoteDoc }, "|", "-");

            // The paid-invoice label appears only when DocFlagCorrispNonPag is 1.
            string paidInvoice = (_doc.DocFlagCorrispNonPag == 1 ? LocRM.GetString("PaidInvoice") : string.Empty);

            SetParameterInIntestazione(ref parametriTestata, isVisible,
                                        intestazioneCliente,
                                        titolo,
                                        note,
                                        paidInvoice,
                                        string.Empty,
                                        string.Empty);
            // Hidden when the label is blank or the "-" placeholder.
            parametriTestata.IsHiddenPaidInvoice = (string.IsNullOrWhiteSpace(parametriTestata.PaidInvoice) || "-".Equals(parametriTestata.PaidInvoice));
            // The IBAN shows only when there is no paid mark, an IBAN text exists, the payment
            // method is set and printable, and the document is not IsInGaranzia.
            parametriTestata.IsHiddenIban = !(
                (parametriTestata.IsHiddenPaidInvoice && !string.IsNullOrWhiteSpace(parametriTestata.IbanOfficina) && _doc.ModPag != null) &&
            !_doc.ModPag.IsHiddenPagamentoInPrint) || parametriTestata.IsInGaranzia;

            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", dettSupp ?? new List<DettaglioDocumento>()));

            // Invoices also pass the electronic flag, split payment, TipoFattura and stamp duty,
            // which SetCommonParameter turns into their own parameters.
            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                                dettagliFatt.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                                _doc.IntestazioneFatturaForReport,
                                _doc.IsDocElettronico, null,
                                _doc.UseSplitPayment, _doc.TipoFattura, _doc.ImportoBollo);

            SetParametersForSubReport(ref paramSubRep);
        }

        /// <summary>
        /// Merges several invoices into one summary invoice. Documents are read in
        /// GroupFieldForRiepilogativa order. Each document's uncredited rows are wrapped and tagged
        /// with their source document, and labour, consumables, hours and deposits are summed. The
        /// first array element then receives these sums and provides the header, payment method and
        /// flags for the whole print. Its total is finally recomputed from the merged VAT summary.
        /// </summary>
        private void CompilaFatturaRiep(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoEmesso[] _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();

            decimal totale = 0, caparra = 0;
            decimal manodoperaTotValore = 0, materialeDiConsumo = 0, manodoperaTotQtaOraria = 0;

            List<DettaglioDocumentoPerRiepilogativa> dettaglifatt = new List<DettaglioDocumentoPerRiepilogativa>();
            int numeroRigaCorr = 0;
            // A null array is treated as empty, so the loop below does nothing.
            if (_doc == null) _doc = new DocumentoEmesso[0];
            foreach (var doc in _doc.OrderBy(a => a.GroupFieldForRiepilogativa))
            {
                int before = dettaglifatt.Count;
                SplitLines(doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList(),
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE)
                                                .ForEach(d => dettaglifatt.Add(new DettaglioDocumentoPerRiepilogativa(d, doc)));
                // Counts the wrapped rows of this document plus one extra row per document. For
                // example, a document with 3 printed rows adds 4, and this count, not
                // dettaglifatt.Count, drives the blank-row padding.
                numeroRigaCorr += dettaglifatt.Count - before + 1;
                manodoperaTotValore += doc.ManodoperaTotValore;
                materialeDiConsumo += doc.MaterialeDiConsumo;
                manodoperaTotQtaOraria += doc.ManodoperaTotQtaOraria;
                caparra += doc.Caparra;
            }
            // Sum of the source totals; it is replaced below by the VAT-summary total.
            totale = (_doc.Sum(o => o.Totale));

            // With no documents, a placeholder with an empty Dettagli list takes the first place,
            // so doc2 and the header can still be built.
            if (_doc.Length == 0)
            {
                _doc = new[]{ new DocumentoEmesso(){
                   Dettagli = new List<DettaglioDocumento>()
                }};
            }

            // _doc[0] is the first element in the array's own order, not the first of the sorted
            // sequence. Its fields are overwritten with the aggregates.
            DocumentoEmesso doc2 = _doc[0];
            doc2.Totale = totale;
            doc2.ManodoperaTotValore = manodoperaTotValore;
            doc2.MaterialeDiConsumo = materialeDiConsumo;
            doc2.ManodoperaTotQtaOraria = manodoperaTotQtaOraria;
            doc2.Caparra = caparra;

            ive = doc2.ElaboraCastellettoIVA(dettaglifatt, Session.Instance.CurrentUser.PercIva,
                                                LocRM.GetString("IvaLbl"),
                                                LocRM.GetString("IvaEsente"),
                                                LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                                LocRM.GetString("rptMatCons"),
                                                LocRM.GetString("Arrotondamento"),
                                                Session.Instance.CurrentUser.MostraCostoManodopera);

            var dettSupp = doc2.DettagliSupplementari;
            if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
            {
                dettSupp = doc2.ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(
                    dettaglifatt.OfType<DettaglioDocumento>().ToList(), false,
                    Session.Instance.CurrentUser.PercIva,
                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                    LocRM.GetString("rptMatCons"),
                    LocRM.GetString("Arrotondamento"),
                    Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<DettaglioDocumento>();
            }
            // The total becomes the sum of Importo + IvaConScostamento over all VAT rates. Rates
            // of 100 + 22 and 50 + 0 give 172; an empty summary gives 0.
            doc2.Totale = ive != null && ive.Count > 0 ? ive.Sum(a => (a.Importo + a.IvaConScostamento)) : 0;

            var dataSetNames = _localReport.GetDataSourceNames();

            // Totals get no rounding (null), the merged deposit, and VAT equal to the summed
            // IvaConScostamento. doc2.IsDocElettronico goes into the isPA parameter, and
            // withholding rows are added only for a withholding document.
            totals = GetTotalsDatasetFromValues(doc2.Totale,
                                                null,
                                                doc2.Caparra,
                                                doc2.StatoEnum,
                                                doc2.UseSplitPayment,
                                                ive != null && ive.Count > 0 ? ive.Sum(a => a.IvaConScostamento) : 0,
                                                doc2.IsDocElettronico,
                                                doc2.IsRitenutaAcconto ? SetDatiRitenutaAcconto(doc2) : null);
            if (_doc.Length > 0)
            {

                // Blank rows use the default empty _tipoDoc, with no PA or split-payment
                // reservation.
                List<DettaglioDocumento> empties = GenerateBlankRows(numeroRigaCorr, NUMERO_RIGHE_DETTAGLI, ive.Count, totals.Count,
                                                                    dettSupp != null ? dettSupp.Count : 0);
                if (empties != null && empties.Count > 0)
                {
                    // Blank rows are wrapped with a null source document to match the dataset's
                    // row type.
                    dettaglifatt.AddRange(empties.Select(bd => new DettaglioDocumentoPerRiepilogativa(bd, null)));
                }

            }
            _localReport.DataSources.Add(new ReportDataSource("DataSet1", dettaglifatt));

            // Notes: the user's invoice note first, then every non-blank document note.
            // StringArrayConcatenateWithSeparatorAndDefault later drops a blank user note and
            // gives "-" when nothing is left.
            var note = new List<string> { Session.Instance.CurrentUser.NotaFattura };
            if (_doc.Any(a => !string.IsNullOrWhiteSpace(a.NoteDoc)))
            {
                note.AddRange(_doc.Where(a => !string.IsNullOrWhiteSpace(a.NoteDoc)).Select(b => b.NoteDoc));
            }

            string headerCliente = doc2.IntestazioneFatturaForReport;

            // Stato is set on doc2 before the header object is built from it.
            doc2.Stato = 2;
            var parametriTestata = new Intestazione(doc2, string.IsNullOrWhiteSpace(doc2.DocFattNum), "Anteprima");
            SetParameterInIntestazione(ref parametriTestata, showHeaderGarage,
                                        headerCliente ?? string.Empty,
                                        (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc : "Fattura"),
                                        StringArrayConcatenateWithSeparatorAndDefault(note.ToArray(), "|", "-"),
                                        string.Empty,
                                        string.Empty,
                                        string.Empty);
            // Summary invoices never show the paid mark.
            parametriTestata.IsHiddenPaidInvoice = true;
            parametriTestata.IsHiddenIban = !((!string.IsNullOrWhiteSpace(parametriTestata.IbanOfficina) && doc2.ModPag != null) &&
            !doc2.ModPag.IsHiddenPagamentoInPrint) || parametriTestata.IsInGaranzia;
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            // Uses the data-source names read earlier to decide whether the report wants
            // supplementary details.
            if (dataSetNames != null && dataSetNames.Count > 0 && dataSetNames.Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", dettSupp ?? new List<DettaglioDocumento>()));

            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                                dettaglifatt.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                                doc2.IntestazioneFatturaForReport,
                                doc2.IsDocElettronico, null,
                                doc2.UseSplitPayment, doc2.TipoFattura, doc2.ImportoBollo);

            SetParametersForSubReport(ref paramSubRep);
        }

        /// <summary>
        /// Compiles a work sheet. Its VAT-inclusive mode follows StampaImportiIvatiSuPrevOrdLav, as
        /// for estimates, but its balancing step is the receipt/flat-rate one, which also accounts
        /// for rounding. Blank rows use the "OrdineLavoro" tag. IBAN and paid mark are always
        /// hidden.
        /// </summary>
        private void CompilaFoglioDiLavoro(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoEmesso _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep)
        {
            var parameters = _localReport.GetParameters();

            List<DettaglioDocumento> dettagli = _doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList();
            ive = _doc.ElaboraCastellettoIVA(dettagli, true,
                                            Session.Instance.CurrentUser.PercIva,
                                            LocRM.GetString("IvaLbl"),
                                            LocRM.GetString("IvaEsente"),
                                            LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                            LocRM.GetString("rptMatCons"),
                                            LocRM.GetString("Arrotondamento"),
                                            Session.Instance.CurrentUser.MostraCostoManodopera);

            var detailsForReport = SplitLines(dettagli,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);
            var dettSupp = _doc.DettagliSupplementari;
            if (Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav)
            {
                dettSupp = _doc.ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(
                    dettagli, false,
                    Session.Instance.CurrentUser.PercIva,
                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                    LocRM.GetString("rptMatCons"),
                    LocRM.GetString("Arrotondamento"),
                    Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<DettaglioDocumento>();
                // Rewrites prices to VAT-inclusive values, adds any balancing row, and sets totals
                // through ref.
                SetValuesForRicevutaFiscaleAndRegimeForfettario(ref _doc, ref totals, dettSupp, ref detailsForReport);
            }
            else
                totals = GetTotalsDataset(_doc);

            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, ive.Count, totals.Count, dettSupp != null ? dettSupp.Count : 0, false, false, "OrdineLavoro");
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));
            // Whether amounts appear on the sheet follows the user's FlagPrnImpFoglioLav setting.
            SetParameter(_localReport, parameters, "ShowImpFoglioLav", Session.Instance.CurrentUser.FlagPrnImpFoglioLav);
            SetParameter(_localReport, parameters, "ShowDicituraRegimeForfettario", Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario);

            string headerCliente = _doc.IntestazioneFatturaForReport;

            var parametriTestata = new Intestazione(_doc, false, string.Empty);
            // Title comes from the "mnuFoglioLav" label; notes join the user's work-sheet note
            // with the document note.
            SetParameterInIntestazione(ref parametriTestata, showHeaderGarage,
                                        headerCliente ?? string.Empty,
                                        LocRM.GetString("mnuFoglioLav"),
                                        StringArrayConcatenateWithSeparatorAndDefault(new[] { Session.Instance.CurrentUser.NotaFoglioLavoro, _doc.NoteDoc }, "|", "-"),
                                        string.Empty,
                                        string.Empty,
                                        string.Empty);
            parametriTestata.IsHiddenIban = true;
            parametriTestata.IsHiddenPaidInvoice = true;
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", dettSupp ?? new List<DettaglioDocumento>()));

            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                                dettagli.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                                _doc.IntestazioneFatturaForReport ?? string.Empty);
            SetParametersForSubReport(ref paramSubRep);
        }

        /// <summary>
        /// Compiles a receipt. ive is not assigned here, so the caller's list keeps its previous
        /// value. Supplementary details are always rebuilt and prices always made VAT-inclusive.
        /// The title is chosen from San Marino, unpaid and date rules, and the header note reports
        /// unpaid status and partial payment.
        /// </summary>
        private void CompilaRicevutaFiscale(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoEmesso _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();

            List<DettaglioDocumento> dettagliFatt = _doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList();
            var detailsForReport = SplitLines(dettagliFatt,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);
            var dettSupp = _doc.ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(
                                    dettagliFatt,
                                    false,
                                    Session.Instance.CurrentUser.PercIva,
                                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                    LocRM.GetString("rptMatCons"),
                                    LocRM.GetString("Arrotondamento"),
                                    Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<DettaglioDocumento>();
            // Always VAT-inclusive, whatever the user's flat-rate setting.
            SetValuesForRicevutaFiscaleAndRegimeForfettario(ref _doc, ref totals, dettSupp, ref detailsForReport);

            // Reserves no VAT-summary rows (0) but does reserve the totals and supplementary rows.
            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, 0, totals.Count, dettSupp.Count);
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));
            // San Marino users get the "Ricevuta" title unless the unpaid rule below overrides it.
            if (Session.Instance.CurrentUser.IsSanMarino)
            {
                _tipoDoc = "Ricevuta";
            }
            StringBuilder note = new StringBuilder(string.Empty);
            if (_doc.DocFlagCorrispNonPag == 1)
            {
                // Unpaid receipts override any earlier title. They get the electronic-fees title
                // when the user prints that wording or part was paid, and the unpaid date is 2020
                // or later; otherwise "Ricevuta".
                _tipoDoc = ((Session.Instance.CurrentUser.IsStampaDicituraForRF_NP || _doc.DocImpCorrispPag > 0) && _doc.DocRFNoPagData.Year >= YEAR_OBBLIGO_CORRISPETTIVI_ELETTRONICI) ?
                            NOME_DOCUMENTO_PER_CORRISPETTIVI_ELETTRONICI
                            : "Ricevuta";
                note.Append("Corrispettivo Non Pagato. ");
            }
            // The partial-payment note appears only when something was paid but less than the
            // total. A payment of 30.456 is rounded away from zero to 30.46 and formatted with the
            // current culture's "N2" separators.
            if (_doc.DocImpCorrispPag > 0 && _doc.DocImpCorrispPag < _doc.Totale)
            {
                note.Append("Acconto € ");
                note.Append(decimal.Round(_doc.DocImpCorrispPag, 2, MidpointRounding.AwayFromZero).ToString("N2"));
            }

            string headerCliente = _doc.IntestazioneFatturaForReport;

            // The "still unnumbered" flag checks DocRFNoPagNum for unpaid receipts and
            // DocRicFiscNum for the others.
            var parametriTestata = new Intestazione(_doc, _doc.IsRicevutaFiscaleNP ? string.IsNullOrWhiteSpace(_doc.DocRFNoPagNum) : string.IsNullOrWhiteSpace(_doc.DocRicFiscNum), "Anteprima");

            SetParameterInIntestazione(ref parametriTestata,
                                        showHeaderGarage,
                                        headerCliente ?? string.Empty,
                                        (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc :
                                        Session.Instance.CurrentUser.IsStampaDicituraRF ?
                                        NOME_DOCUMENTO_PER_RF :
                                        _doc.DocRicFiscData.Year >= YEAR_OBBLIGO_CORRISPETTIVI_ELETTRONICI ?
                                            NOME_DOCUMENTO_PER_CORRISPETTIVI_ELETTRONICI :
                                            NOME_DOCUMENTO_PER_RF),
                                        StringArrayConcatenateWithSeparatorAndDefault(new[] { Session.Instance.CurrentUser.NotaRicevutaFiscale, _doc.NoteDoc }, "|", "-"),
                                        string.Empty,
                                        note.ToString(),
                                        string.Empty);
            // IBAN shown only with IBAN text and a printable payment method, and never for
            // IsInGaranzia.
            parametriTestata.IsHiddenIban = !(
                (!string.IsNullOrWhiteSpace(parametriTestata.IbanOfficina) && _doc.ModPag != null) &&
            !_doc.ModPag.IsHiddenPagamentoInPrint) || parametriTestata.IsInGaranzia;

            parametriTestata.IsHiddenPaidInvoice = true;
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", dettSupp));

            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                                dettagliFatt.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                                _doc.IntestazioneFatturaForReport);
            // The user's duplicate-copy setting selects the alternative sub-report sizes.
            SetParametersForSubReport(ref paramSubRep, Session.Instance.CurrentUser.IsRicFiscInDupliceCopia);
        }

        /// <summary>
        /// Rewrites every printed row to its VAT-inclusive price with a zero VAT class, then
        /// compares the sum of rows and supplementary details with the estimate total. Any
        /// difference becomes one balancing row of quantity 1: a total of 122.00 against rows of
        /// 121.99 adds "Maggiorazione" 0.01, while 121.50 against 122.00 adds "Sconto" -0.50.
        /// Totals are rebuilt with zero rounding.
        /// </summary>
        private void SetValueForPreventivoWithImportiIvati(ref Preventivo _doc, ref List<Pair> totals, List<DettaglioDocumento> dettSupp, ref List<DettaglioDocumento> detailsForReport)
        {
            foreach (var ddr in detailsForReport)
            {
                ddr.PrezArt = ddr.PrezzoArtIvato;
                ddr.ClsIvaArt = new Iva(0, "", 0);
            }
            decimal TotaleArticoli =
                 detailsForReport.Sum(a => a.TotaleScontrinoScontato) +
                 dettSupp.Sum(b => b.TotaleSupplementare);

            // The balancing row is appended to detailsForReport, so it counts when blank rows are
            // generated afterwards.
            decimal differenceWithDoc = _doc.Totale - TotaleArticoli;
            if (differenceWithDoc != 0)
            {
                detailsForReport.Add(
                    new DettaglioDocumento
                    {
                        DescArt = differenceWithDoc > 0 ? "Maggiorazione" : "Sconto",
                        PrezArt = differenceWithDoc,
                        ClsIvaArt = new Iva(0, "", 0),
                        QtaArt = 1
                    });
            }
            totals = GetTotalsDatasetFromValues(_doc.Totale, 0, _doc.Caparra, _doc.StatoEnum);
        }

        /// <summary>
        /// Same VAT-inclusive rewrite and balancing as for estimates, but the target is
        /// TotaleWithArrotondamento. For a credit note that excludes labour, consumables and
        /// rounding, supplementary totals are left out of the sum. When the document has a positive
        /// rounding, the first supplementary detail with a negative total supplies the rounding
        /// shown in the totals.
        /// </summary>
        private void SetValuesForRicevutaFiscaleAndRegimeForfettario(ref DocumentoEmesso _doc, ref List<Pair> totals, List<DettaglioDocumento> dettSupp, ref List<DettaglioDocumento> detailsForReport)
        {
            foreach (var ddr in detailsForReport)
            {
                ddr.PrezArt = ddr.PrezzoArtIvato;
                ddr.ClsIvaArt = new Iva(0, "", 0);
            }
            decimal TotaleArticoli = 0;
            // Credit notes that include none of labour, consumables or rounding compare only the
            // printed rows with the total.
            if (_doc.StatoEnum.Equals(StatoAbstractDocumento.NotaDiCredito) &&
                !_doc.IncludiManodoperaInNC &&
                !_doc.IncludiMatConsInNC &&
                !_doc.IncludiArrotondamentoInNC)
                TotaleArticoli = detailsForReport.Sum(a => a.TotaleScontrinoScontato);
            else
                TotaleArticoli = detailsForReport.Sum(a => a.TotaleScontrinoScontato) +
                                 dettSupp.Sum(b => b.TotaleSupplementare);

            DettaglioDocumento dett = null;
            // Worked case: TotaleWithArrotondamento 99.60 against rows totalling 100.00 gives
            // -0.40, added below as "Sconto" -0.40.
            decimal differenceWithDoc = _doc.TotaleWithArrotondamento - TotaleArticoli;
            if (_doc.Arrotondamento.HasValue && _doc.Arrotondamento.Value > 0)
            {
                // Only a positive document rounding looks for a negative supplementary line;
                // otherwise dett stays null and the rounding passed to the totals is 0.
                dett = dettSupp.FirstOrDefault(b => b.TotaleSupplementare < 0);
            }
            if (differenceWithDoc != 0)
            {
                detailsForReport.Add(
                    new DettaglioDocumento
                    {
                        DescArt = differenceWithDoc > 0 ? "Maggiorazione" : "Sconto",
                        PrezArt = differenceWithDoc,
                        ClsIvaArt = new Iva(0, "", 0),
                        QtaArt = 1
                    });
            }
            // GetTotalsDatasetFromValues uses the absolute value of this rounding, so the negative
            // supplementary amount is shown as a negative rounding row.
            totals = GetTotalsDatasetFromValues(_doc.Totale, dett != null ? dett.TotaleSupplementare : 0, _doc.Caparra, _doc.StatoEnum);
        }

        /// <summary>
        /// Compiles a receipt laid out like an invoice. It differs from CompilaRicevutaFiscale in
        /// keeping net prices with a real VAT summary, taking totals from GetTotalsDataset, and
        /// using the document's own supplementary details instead of rebuilding them. The title,
        /// unpaid note, IBAN and duplicate-copy rules are the same.
        /// </summary>
        private void CompilaRicevutaFiscaleComeFattura(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoEmesso _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();

            List<DettaglioDocumento> dettagliFatt = _doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList();
            // The VAT summary is written to the caller's ive, unlike the plain receipt.
            ive = _doc.ElaboraCastellettoIVA(dettagliFatt,
                                                Session.Instance.CurrentUser.PercIva,
                                                LocRM.GetString("IvaLbl"),
                                                LocRM.GetString("IvaEsente"),
                                                LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                                LocRM.GetString("rptMatCons"),
                                                LocRM.GetString("Arrotondamento"),
                                                Session.Instance.CurrentUser.MostraCostoManodopera
                                            );
            var detailsForReport = SplitLines(dettagliFatt,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);
            totals = GetTotalsDataset(_doc);

            // Blank rows reserve space for the VAT summary, totals and the document's own
            // supplementary details.
            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, ive.Count, totals.Count, _doc.DettagliSupplementari != null ? _doc.DettagliSupplementari.Count : 0);
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));
            // San Marino title, overridden by the unpaid rule below.
            if (Session.Instance.CurrentUser.IsSanMarino)
            {
                _tipoDoc = "Ricevuta";
            }
            StringBuilder note = new StringBuilder(string.Empty);
            if (_doc.DocFlagCorrispNonPag == 1)
            {
                // Same unpaid-receipt title rule as the plain receipt.
                _tipoDoc = ((Session.Instance.CurrentUser.IsStampaDicituraForRF_NP || _doc.DocImpCorrispPag > 0) && _doc.DocRFNoPagData.Year >= YEAR_OBBLIGO_CORRISPETTIVI_ELETTRONICI) ?
                            NOME_DOCUMENTO_PER_CORRISPETTIVI_ELETTRONICI
                            : "Ricevuta";
                note.Append("Corrispettivo Non Pagato. ");
            }
            // Partial-payment note only when 0 < paid < total.
            if (_doc.DocImpCorrispPag > 0 && _doc.DocImpCorrispPag < _doc.Totale)
            {
                note.Append("Acconto € ");
                note.Append(decimal.Round(_doc.DocImpCorrispPag, 2, MidpointRounding.AwayFromZero).ToString("N2"));
            }

            string headerCliente = _doc.IntestazioneFatturaForReport;

            // Unnumbered check on the unpaid or regular receipt number, by IsRicevutaFiscaleNP.
            var parametriTestata = new Intestazione(_doc, _doc.IsRicevutaFiscaleNP ? string.IsNullOrWhiteSpace(_doc.DocRFNoPagNum) : string.IsNullOrWhiteSpace(_doc.DocRicFiscNum), "Anteprima");

            SetParameterInIntestazione(ref parametriTestata,
                                        showHeaderGarage,
                                        headerCliente ?? string.Empty,
                                        (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc :
                                        Session.Instance.CurrentUser.IsStampaDicituraRF ?
                                        NOME_DOCUMENTO_PER_RF :
                                        _doc.DocRicFiscData.Year >= YEAR_OBBLIGO_CORRISPETTIVI_ELETTRONICI ?
                                            NOME_DOCUMENTO_PER_CORRISPETTIVI_ELETTRONICI :
                                            NOME_DOCUMENTO_PER_RF),
                                        StringArrayConcatenateWithSeparatorAndDefault(new[] { Session.Instance.CurrentUser.NotaRicevutaFiscale, _doc.NoteDoc }, "|", "-"),
                                        string.Empty,
                                        note.ToString(),
                                        string.Empty);
            // IBAN shown only with IBAN text and a printable payment method, and never for
            // IsInGaranzia.
            parametriTestata.IsHiddenIban = !(
                (!string.IsNullOrWhiteSpace(parametriTestata.IbanOfficina) && _doc.ModPag != null) &&
            !_doc.ModPag.IsHiddenPagamentoInPrint) || parametriTestata.IsInGaranzia;
            parametriTestata.IsHiddenPaidInvoice = true;
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", _doc.DettagliSupplementari ?? new List<DettaglioDocumento>()));

            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                                dettagliFatt.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                                _doc.IntestazioneFatturaForReport);
            SetParametersForSubReport(ref paramSubRep, Session.Instance.CurrentUser.IsRicFiscInDupliceCopia);
        }


        /// <summary>
        /// Compiles a completed-work document. A null document is replaced by an empty one.
        /// Flat-rate users get VAT-inclusive rows through the receipt/flat-rate balancing. A
        /// missing date becomes today and a missing number becomes "Anteprima", written onto the
        /// working document before the header is built.
        /// </summary>
        private void CompilaLavEseguita(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoEmesso _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();

            if (_doc == null) _doc = new DocumentoEmesso() { Dettagli = new List<DettaglioDocumento>() };
            List<DettaglioDocumento> dettagliFatt = _doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList() ?? new List<DettaglioDocumento>();
            ive = _doc.ElaboraCastellettoIVA(dettagliFatt, true,
                                            Session.Instance.CurrentUser.PercIva,
                                            LocRM.GetString("IvaLbl"),
                                            LocRM.GetString("IvaEsente"),
                                            LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                            LocRM.GetString("rptMatCons"),
                                            LocRM.GetString("Arrotondamento"),
                                            Session.Instance.CurrentUser.MostraCostoManodopera);

            var detailsForReport = SplitLines(dettagliFatt,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);
            var dettSupp = _doc.DettagliSupplementari;
            if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
            {
                dettSupp = _doc.ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(
                    dettagliFatt, false,
                    Session.Instance.CurrentUser.PercIva,
                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                    LocRM.GetString("rptMatCons"),
                    LocRM.GetString("Arrotondamento"),
                    Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<DettaglioDocumento>();
                SetValuesForRicevutaFiscaleAndRegimeForfettario(ref _doc, ref totals, dettSupp, ref detailsForReport);
            }
            else
                totals = GetTotalsDataset(_doc);

            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, ive.Count, totals.Count, dettSupp != null ? dettSupp.Count : 0);
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));
            string headerCliente = _doc.IntestazioneFatturaForReport;
            // DateTime.MinValue marks an unset date.
            _doc.DocLavEsegData = _doc.DocLavEsegData == DateTime.MinValue ? DateTime.Today : _doc.DocLavEsegData;
            _doc.DocLavEsegNum = string.IsNullOrWhiteSpace(_doc.DocLavEsegNum) ? "Anteprima" : _doc.DocLavEsegNum;
            var parametriTestata = new Intestazione(_doc, string.IsNullOrWhiteSpace(_doc.DocLavEsegNum), "Anteprima");
            SetParameterInIntestazione(ref parametriTestata, showHeaderGarage,
                                        headerCliente ?? string.Empty,
                                        (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc : "Lavorazione Eseguita"),
                                        StringArrayConcatenateWithSeparatorAndDefault(new[] { Session.Instance.CurrentUser.NotaFattura, _doc.NoteDoc }, "|", "-"),
                                        string.Empty,
                                        string.Empty,
                                        string.Empty);
            // IBAN and paid mark are never shown on this document.
            parametriTestata.IsHiddenIban = true;
            parametriTestata.IsHiddenPaidInvoice = true;
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", dettSupp ?? new List<DettaglioDocumento>()));

            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                               dettagliFatt.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                               _doc.IntestazioneFatturaForReport);
            SetParametersForSubReport(ref paramSubRep);
        }

        /// <summary>
        /// Compiles a credit note. It takes the credited rows and builds a credit document through
        /// CloneForNotaDiCredito with the labour and consumables flags and the user's consumables
        /// percentage. It copies a positive rounding only when rounding is included, recomputes the
        /// total from the VAT summary, then proceeds as for an invoice. Status, split payment and
        /// electronic flags for totals and parameters come from the original document.
        /// </summary>
        private void CompilaNotaDiCredito(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoEmesso _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, ref ParametersForSubReport paramSubRep, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();

            // Uses DettagliInNC when the document has rows, and an empty list otherwise.
            List<DettaglioDocumento> dettagliNC = _doc.Dettagli != null ? _doc.DettagliInNC : new List<DettaglioDocumento>();

            var doc = ElaboraDocumentoEmessoPerNotaDiCredito(_doc, dettagliNC, _doc.IncludiManodoperaInNC, _doc.IncludiMatConsInNC, Session.Instance.CurrentUser.PercentualeMaterialeConsumo);
            // Rounding is carried over only when included in the credit and greater than zero.
            if (_doc.IncludiArrotondamentoInNC && _doc.Arrotondamento.HasValue && _doc.Arrotondamento.Value > 0)
            {
                doc.Arrotondamento = _doc.Arrotondamento;
            }
            // The rounding line of the VAT summary uses the "ArrotondamentoStorno" label.
            ive = doc.ElaboraCastellettoIVA(dettagliNC, Session.Instance.CurrentUser.PercIva,
                                                LocRM.GetString("IvaLbl"),
                                                LocRM.GetString("IvaEsente"),
                                                LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                                                LocRM.GetString("rptMatCons"),
                                                LocRM.GetString("ArrotondamentoStorno"),
                                                Session.Instance.CurrentUser.MostraCostoManodopera);
            // Total = sum of Importo + IvaConScostamento per rate; 0 when the summary is empty.
            doc.Totale = ive != null && ive.Count > 0 ? ive.Sum(a => (a.Importo + a.IvaConScostamento)) : 0;
            var detailsForReport = SplitLines(dettagliNC,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);
            var dettSupp = doc.DettagliSupplementari;
            if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
            {
                dettSupp = doc.ElaboraDettagliSupplementariPerRF_FTRegimeForfettario(
                    dettagliNC, false,
                    Session.Instance.CurrentUser.PercIva,
                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                    LocRM.GetString("rptMatCons"),
                    LocRM.GetString("Arrotondamento"),
                    Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<DettaglioDocumento>();
                // Flat-rate users: VAT-inclusive rows, where the credit-note exclusion rule inside
                // the balancing step can leave supplementary totals out.
                SetValuesForRicevutaFiscaleAndRegimeForfettario(ref doc, ref totals, dettSupp, ref detailsForReport);
            }
            else
                totals = GetTotalsDatasetFromValues(doc.Totale,
                                                    null,
                                                    0,
                                                    _doc.StatoEnum,
                                                    _doc.UseSplitPayment,
                                                    ive != null && ive.Count > 0 ? ive.Sum(a => a.IvaConScostamento) : 0,
                                                    _doc.IsDocElettronico);
            // Extra totals count as 0, and _tipoDoc is the status enum's name as text. That name
            // is not "RicevutaFiscale", so flat-rate users get GenerateBlankRows' VAT-inclusive
            // layout.
            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, ive != null ? ive.Count : 0, _tipoDoc: _doc.StatoEnum.ToString(),
                                                    extraForTotals: 0, numeroDettagliSupplementari: dettSupp != null ? dettSupp.Count : 0,
                                                    isPA: _doc.IsPA, useSplitPayment: _doc.UseSplitPayment);
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));
            // A missing invoice reference becomes "-", which is then passed as numRef and always
            // written to NumeroRef.
            doc.DocFattNum = string.IsNullOrWhiteSpace(doc.DocFattNum) ? "-" : doc.DocFattNum;

            string headerCliente = _doc.IntestazioneFatturaForReport;

            var parametriTestata = new Intestazione(doc, string.IsNullOrWhiteSpace(doc.DocNotaCredNum), "Anteprima");
            // Title defaults to "Nota di Credito"; the notes are fixed to "-".
            SetParameterInIntestazione(ref parametriTestata, showHeaderGarage,
                                        headerCliente ?? string.Empty,
                                        (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc : "Nota di Credito"),
                                        "-",
                                        string.Empty,
                                        string.Empty,
                                        doc.DocFattNum);
            parametriTestata.IsHiddenIban = true;
            parametriTestata.IsHiddenPaidInvoice = true;
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", dettSupp ?? new List<DettaglioDocumento>()));

            SetCommonParameter(ref _localReport, parameters, showHeaderGarage,
                                dettagliNC.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)),
                                doc.IntestazioneFatturaForReport,
                                _doc.IsDocElettronico, null,
                                _doc.UseSplitPayment, _doc.TipoFattura);
            SetParametersForSubReport(ref paramSubRep);
        }
        /// <summary>
        /// Compiles a return note. There is no VAT summary or totals, and ive and totals stay
        /// untouched. Blank rows pass zero counts, which in the standard layout still reserve
        /// max(5, 2) + 1 + 1 = 7 rows: 10 detail rows on a 35-row page get 18 blanks. A flat-rate
        /// user takes GenerateBlankRows' other branch instead, because _tipoDoc is empty there.
        /// </summary>
        private void CompilaBollaReso(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoTrasporto _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();
            List<DettaglioDocumento> dettagli = _doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList();
            var detailsForReport = SplitLines(dettagli,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);

            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, 0, 0, 0);
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));

            // The unnumbered flag follows DDTNum.
            var parametriTestata = new Intestazione(_doc, string.IsNullOrWhiteSpace(_doc.DDTNum), "Anteprima");
            // The carrier header is filled whenever a Vettore exists, regardless of
            // TipoTrasportatore.
            SetParameterInIntestazioneDdt(ref parametriTestata,
                                          _doc.Destinatario.AnagraficaPrincipale.IntestazioneIndirizzoForReport,
                                          _doc.Vettore != null ? _doc.Vettore.AnagraficaPrincipale.IntestazioneIndirizzoForReport : string.Empty,
                                          (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc : "Bolla reso"),
                                          _doc.DataRitiro,
                                          _doc.Note,
                                          string.Empty,
                                          string.Empty,
                                          string.Empty);
            // The transport document itself is exposed as the "DataSet" source, in addition to
            // "DataSet1" and "Testata".
            _localReport.DataSources.Add(new ReportDataSource("DataSet", new List<DocumentoTrasporto> { _doc }));
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", _doc.DettagliSupplementari ?? new List<DettaglioDocumento>()));
            // The "Titolo" report parameter is fixed, while the header title defaults to "Bolla
            // reso" unless tipoDoc is given.
            SetParameter(_localReport, parameters, "Titolo", "Bolla di reso");
            // SetCommonParameter is not called here, so only this column header and the title are
            // set as parameters.
            SetParameter(_localReport, parameters, "DescrizioneColumn",
                                        LocRM.GetString(dettagli.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)) && Session.Instance.CurrentUser.ShowCodProd

                                       ? "ColumnCodProdDescr" : "ColumnOnlyDescr"));

        }
        /// <summary>
        /// Compiles a transport note like CompilaBollaReso, with the same zero-count blank rows and
        /// the extra "DataSet" source. The carrier header is printed only when the transport type
        /// is Vettore and a carrier is set.
        /// </summary>
        private void CompilaDDT(ref LocalReport _localReport, ref List<SubIva> ive, ref List<Pair> totals, DocumentoTrasporto _doc, int NUMERO_RIGHE_DETTAGLI, int CARATTERI_PER_CODICE, int CARATTERI_PER_DESCRIZIONE, bool showHeaderGarage, string _tipoDoc)
        {
            var parameters = _localReport.GetParameters();
            List<DettaglioDocumento> dettagli = _doc.Dettagli.Where(d => !d.IsInNotaDiCredito).ToList();
            var detailsForReport = SplitLines(dettagli,
                                                new Font(FontFamily.GenericMonospace, 9f),
                                                CARATTERI_PER_CODICE, CARATTERI_PER_DESCRIZIONE);

            List<DettaglioDocumento> empties = GenerateBlankRows(detailsForReport.Count(), NUMERO_RIGHE_DETTAGLI, 0, 0, 0);
            if (empties != null && empties.Count > 0)
            {
                detailsForReport.AddRange(empties);
            }

            _localReport.DataSources.Add(new ReportDataSource("DataSet1", detailsForReport));

            var parametriTestata = new Intestazione(_doc, string.IsNullOrWhiteSpace(_doc.DDTNum), "Anteprima");
            // The carrier block is filled only for TipoMezzoTrasportatore.Vettore; other transport
            // types get "-".
            SetParameterInIntestazioneDdt(ref parametriTestata,
                                          _doc.Destinatario.AnagraficaPrincipale.IntestazioneIndirizzoForReport,
                                          _doc.TipoTrasportatore == Convert.ToByte(TipoMezzoTrasportatore.Vettore) && _doc.Vettore != null ? _doc.Vettore.AnagraficaPrincipale.IntestazioneIndirizzoForReport : string.Empty,
                                          (!string.IsNullOrWhiteSpace(_tipoDoc) ? _tipoDoc : "DDT"),
                                          _doc.DataRitiro,
                                          _doc.Note,
                                          string.Empty,
                                          string.Empty,
                                          string.Empty);
            _localReport.DataSources.Add(new ReportDataSource("DataSet", new List<DocumentoTrasporto> { _doc }));
            _localReport.DataSources.Add(new ReportDataSource("Testata", new List<Intestazione> { parametriTestata }));

            if (_localReport.GetDataSourceNames().Any(a => "DettagliSupplementari".Equals(a)))
                _localReport.DataSources.Add(new ReportDataSource("DettagliSupplementari", _doc.DettagliSupplementari ?? new List<DettaglioDocumento>()));
            // Fixed "Titolo" parameter; the header title defaults to "DDT".
            SetParameter(_localReport, parameters, "Titolo", "Documento di trasporto");
            SetParameter(_localReport, parameters, "DescrizioneColumn",
                                        LocRM.GetString(dettagli.Any(a => !string.IsNullOrWhiteSpace(a.CodiceProduttore)) && Session.Instance.CurrentUser.ShowCodProd

                                       ? "ColumnCodProdDescr" : "ColumnOnlyDescr"));

        }
        /// <summary>
        /// Sets the parameters shared by the Compila methods: privacy text, discount column,
        /// description column header, header image path, electronic type or split payment, phone
        /// display and stamp duty. Each goes through SetParameter, so parameters the report lacks
        /// are skipped.
        /// </summary>
        private void SetCommonParameter(ref LocalReport _localReport, ReportParameterInfoCollection parameters, bool showHeaderGarage,
                                        bool existsOneCodiceProduttore, string intestazioneCliente, bool isDocElettronico = false,
                                        string CigCupCuf = null, bool SplitPaymentFattura = false, byte tipoFattElettronica = 0, decimal? importoBollo = 0)
        {
            SetParameter(_localReport, parameters, "PrivacyFix", Session.Instance.CurrentUser.DicituraPrivacy);
            SetParameter(_localReport, parameters, "ShowSconto", Session.Instance.CurrentUser.VisColonnaSconto);
            // The column header includes the manufacturer code only when some row has one and the
            // user enables ShowCodProd.
            SetParameter(_localReport, parameters, "DescrizioneColumn",
                                        LocRM.GetString(existsOneCodiceProduttore && Session.Instance.CurrentUser.ShowCodProd ? "ColumnCodProdDescr" : "ColumnOnlyDescr"));
            SetParameter(_localReport, parameters, "PathHeader", GetPathImageIntestazioneOfficina(showHeaderGarage));

            // For electronic documents only TipoFatturaElettronica is sent, so SplitPayment is set
            // only on non-electronic ones.
            if (isDocElettronico)
            {
                SetParameter(_localReport, parameters, "TipoFatturaElettronica", tipoFattElettronica.ToString());
            }
            else if (SplitPaymentFattura)
            {
                SetParameter(_localReport, parameters, "SplitPayment", SplitPaymentFattura);
            }
            SetParameter(_localReport, parameters, "ShowRecapitiTelefonici", Session.Instance.CurrentUser.IncludeTelInIntestazioneCliente);

            // Stamp duty is sent as an absolute amount and only when nonzero; null counts as 0. An
            // amount of -2 is sent as the formatted value of 2.
            var bollo = Math.Abs(importoBollo ?? 0);
            if (bollo > 0) SetParameter(_localReport, parameters, "ImportoBollo", bollo.Decimal2StringAsCurrency(2));
            
        }

        /// <summary>
        /// Fills paramSubRep with the sizing objects for the VAT and totals sub-reports, creating
        /// it when null so callers can pass a null reference. The values differ between the
        /// duplicate-copy receipt layout and the default.
        /// </summary>
        private void SetParametersForSubReport(ref ParametersForSubReport paramSubRep, bool isRFDupliceCopia = false)
        {
            if (paramSubRep == null) paramSubRep = new ParametersForSubReport();
            if (isRFDupliceCopia)
            {
                // The VAT sub-report sizes for a duplicate copy are set only when receipts are
                // printed as invoices; otherwise any existing ParamSubRepIva is left as is.
                if (Session.Instance.CurrentUser.IsRicFiscCmFatt) //Adattamento della lunghezza/larghezza per Copia di cortesia per RF come fattura
                {
                    paramSubRep.ParamSubRepIva = new ParamForSubReportIva(.175m, .645m, isRFDupliceCopia);
                }
                paramSubRep.ParamSubRepTot = new ParamForSubReportTot(.374m, .155m, isRFDupliceCopia); //Adattamento della lunghezza/larghezza per Copia di cortesia per RF 
            }
            else
            {
                // Flat-rate users get no VAT sub-report sizing here, keeping whatever
                // ParamSubRepIva already held.
                if (!Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
                    paramSubRep.ParamSubRepIva = new ParamForSubReportIva(.225m, .977m, false);
                paramSubRep.ParamSubRepTot = new ParamForSubReportTot(.430m, .200m, false); //default
            }
        }

        /// <summary>
        /// Fills the common header fields of an Intestazione: workshop name, address block, IBAN,
        /// customer header, title and note. A blank customer header becomes "-". PaidInvoice is
        /// always overwritten, empty when blank. NotPaid and NumeroRef are written only when
        /// non-blank, so earlier values stay otherwise.
        /// </summary>
        private void SetParameterInIntestazione(ref Intestazione i, bool showHeaderGarage, string intestazioneCliente, string titolo, string note, string paidInvoice, string notPaid, string numRef)
        {
            // Name and address follow showHeaderGarage and the header-image rule; the IBAN does
            // not.
            i.IntestazioneOfficina = GetRagioneSocialeIntestazioneOfficina(showHeaderGarage);
            i.IndirizzoOfficina = GetIndirizzoIntestazioneOfficina(showHeaderGarage);
            i.IbanOfficina = GetIbanOfficina();
            i.IntestazioneCliente = !string.IsNullOrWhiteSpace(intestazioneCliente) ? intestazioneCliente : "-";
            i.Titolo = titolo;
            i.Note = note;
            if (!string.IsNullOrWhiteSpace(paidInvoice))
                i.PaidInvoice = paidInvoice;
            else
                i.PaidInvoice = string.Empty;
            if (!string.IsNullOrWhiteSpace(notPaid)) i.NotPaid = notPaid;
            if (!string.IsNullOrWhiteSpace(numRef)) i.NumeroRef = numRef;
        }

        /// <summary>
        /// Fills the transport-note header. It uses the user's RagioneSociale and the transport
        /// address block with visibility forced on, so neither showHeaderGarage nor a header image
        /// hides them. A blank recipient or carrier becomes "-", and an unset pick-up date
        /// (DateTime.MinValue) becomes "-", otherwise it is formatted dd/MM/yyyy.
        /// </summary>
        private void SetParameterInIntestazioneDdt(ref Intestazione i, string intestazioneDestinatario,
                                                    string intestazioneVettore, string titolo, DateTime dataRitiro,
                                                    string note, string paidInvoice, string notPaid, string numRef)
        {
            i.IntestazioneOfficina = Session.Instance.CurrentUser.RagioneSociale;
            i.IndirizzoOfficina = GetIntestazioneDocumentoTrasporto(true);
            i.intestazioneDestinatario = !string.IsNullOrWhiteSpace(intestazioneDestinatario) ? intestazioneDestinatario : "-";
            i.intestazioneVettore = !string.IsNullOrWhiteSpace(intestazioneVettore) ? intestazioneVettore : "-";
            i.Titolo = titolo;
            i.dataRitiro = dataRitiro != DateTime.MinValue ? dataRitiro.ToString("dd/MM/yyyy") : "-";
            i.Note = note;
            // Same PaidInvoice, NotPaid and NumeroRef rules as the general header.
            if (!string.IsNullOrWhiteSpace(paidInvoice))
                i.PaidInvoice = paidInvoice;
            else
                i.PaidInvoice = string.Empty;
            if (!string.IsNullOrWhiteSpace(notPaid)) i.NotPaid = notPaid;
            if (!string.IsNullOrWhiteSpace(numRef)) i.NumeroRef = numRef;
        }

        /// <summary>
        /// Empty: the class owns nothing to release, and the Fonts created in the Compila methods
        /// are not tracked here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
