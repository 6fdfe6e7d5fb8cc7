/*
 * Works out inspection and emission-check due months from the registration month and year and
 * those of the last check. CalculateNext does the inspection arithmetic and returns the last day
 * of the due month; CalcolaRevisione formats that as MM/yyyy and IsExpired compares it with the
 * end of the current month. A year of 0 or less means no registration: empty text, or not expired.
 */
using System;
using Mivora.Common.CommonObject.Helpers;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Scadenze del veicolo calcolate come le stored procedure del server
    /// </summary>
    public static class StoreProcedureImplentation
    {
        private const int ANNI_PRIMA_REVISIONE = 4;
        private const int ANNI_REVISIONE = 2;
        private const int ANNI_REVISIONE_SPECIALE = 1;
        private const int ANNI_BOLLINO_BLU = 1;

        /// <summary>
        /// Ultimo giorno del mese della prossima revisione: 4 anni dall'immatricolazione,
        /// poi ogni 2 anni dall'ultima revisione (ogni anno per i veicoli speciali);
        /// senza immatricolazione non c'è prossima revisione (DateTime.MaxValue)
        /// </summary>
        public static DateTime CalculateNext(int meseImm, int annoImm, int meseRev, int annoRev, bool isSpeciale)
        {
            if (annoImm <= 0) return DateTime.MaxValue;
            int anni = isSpeciale ? ANNI_REVISIONE_SPECIALE : ANNI_REVISIONE;
            // Registered in March of year Y with no inspection recorded gives March of Y+4 (Y+1 if
            // special); an inspection in May of year R gives May of R+2 (R+1 if special); the
            // result then moves to that month's last day. A month of 0 is raised to 1, while a
            // month above 12 makes the DateTime constructor throw.
            DateTime next = annoRev > 0 && meseRev > 0
                ? new DateTime(annoRev, meseRev, 1).AddYears(anni)
                : new DateTime(Math.Max(annoImm, 1), Math.Max(meseImm, 1), 1).AddYears(isSpeciale ? anni : ANNI_PRIMA_REVISIONE);
            return next.AddMonths(1).AddDays(-1);
        }

        public static string CalcolaRevisione(short annoImm, short meseImm, short annoRev, short meseRev, bool isSpeciale)
        {
            if (annoImm <= 0) return string.Empty;
            return CalculateNext(meseImm, annoImm, meseRev, annoRev, isSpeciale).ToString("MM/yyyy");
        }

        public static string CalcolaBollinoBlu(short annoImm, short meseImm, short annoBollino, short meseBollino)
        {
            if (annoImm <= 0) return string.Empty;
            // Emission check: one year after the last check, otherwise four years after
            // registration; only month and year are formatted, so no month-end step is needed.
            DateTime next = annoBollino > 0 && meseBollino > 0
                ? new DateTime(annoBollino, meseBollino, 1).AddYears(ANNI_BOLLINO_BLU)
                : new DateTime(annoImm, Math.Max((int)meseImm, 1), 1).AddYears(ANNI_PRIMA_REVISIONE);
            return next.ToString("MM/yyyy");
        }

        public static bool IsExpired(short meseImm, short annoImm, short meseRev, short annoRev, bool isSpeciale, TipoData tipo)
        {
            if (annoImm <= 0) return false;
            DateTime fineMese = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            // Expired only when the due month is already over: a vehicle due this month gives
            // equal dates and is not yet expired.
            return fineMese > CalculateNext(meseImm, annoImm, meseRev, annoRev, isSpeciale);
        }
    }
}
