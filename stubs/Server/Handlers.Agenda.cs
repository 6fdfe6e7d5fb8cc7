// Stand-in for the maker's WCF server: the named handlers of the bookings (the others: Handlers.cs).
//  - UpdatePrenotazioneDate (its start and end);
//  - GetRisorseOfficina(tipo): the resources of a TipoRisorsa name: Tutto all of them, Disponibili the available
//    ones, Meccanico / Macchinario those of that type (RisTipo).
using System;
using System.Linq;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    public partial class Handlers
    {
        #region Agenda
        /// <summary>The bookings' operations that the conventions answer wrongly; false for the others</summary>
        private bool Agenda(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "UpdatePrenotazioneDate":
                        var prenotazioni = All<Prenotazione>().Where(p => p.Id == (int)arg(0)).ToList();
                        foreach (Prenotazione p in prenotazioni)
                        {
                            p.DataInizio = (DateTime)arg(1);
                            p.DataFine = (DateTime)arg(2);
                        }
                        answer = prenotazioni.Count;
                        return true;
                    case "GetRisorseOfficina":
                        var tipo = (TipoRisorsa)Enum.Parse(typeof(TipoRisorsa), (string)arg(0));
                        answer = All<RisorsaOfficina>().Where(r => tipo == TipoRisorsa.Tutto || (tipo == TipoRisorsa.Disponibili ? r.RisDisp : r.RisTipo == (int)tipo)).ToArray();
                        return true;
                }
            return false;
        }
        #endregion
    }
}
