using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.WpfSchedule.Model;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Prenotazioni dell'agenda dell'officina
    /// </summary>
    public class AgendaModel : BaseModel
    {
        public event AppointmentsEventHandler OnGetAppointmentsCompleted;

        public delegate void AppointmentsEventHandler(object sender, AppointmentsEventArgs ae, PrenotazioneEventArgs pr);

        #region GetAppointments
        /// <summary>
        /// Prenotazioni nel periodo, per la risorsa (-1: tutte le risorse)
        /// </summary>
        public void GetAppointmentsAsync(DateTime startDate, DateTime endDate, int idRisorsa)
        {
            StartAsync(() =>
            {
                Prenotazione[] elenco = GoProxy.GetAppointments(startDate, endDate, idRisorsa);
                List<Prenotazione> prenotazioni = elenco != null ? elenco.ToList() : new List<Prenotazione>();
                List<Appointment> appuntamenti = prenotazioni.Select(p => new Appointment { Id = p.Id, StartTime = p.DataInizio, EndTime = p.DataFine }).ToList();

                if (OnGetAppointmentsCompleted != null)
                    OnGetAppointmentsCompleted(this, new AppointmentsEventArgs(appuntamenti), new PrenotazioneEventArgs(prenotazioni));
            });
        }
        #endregion

        /// <summary>
        /// Sposta la prenotazione nel nuovo orario; restituisce le righe aggiornate
        /// </summary>
        public int UpdateAppointmentDate(int idPrenotazione, DateTime startDate, DateTime endDate)
        {
            return Esegui(() => GoProxy.UpdatePrenotazioneDate(idPrenotazione, startDate, endDate), 0);
        }

        /// <summary>
        /// Elimina la prenotazione; restituisce le righe eliminate (0: nessuna)
        /// </summary>
        public int DeleteAppointment(int idPrenotazione)
        {
            return Esegui(() => GoProxy.DeletePrenotazione(idPrenotazione), 0);
        }

        /// <summary>
        /// Prenotazione letta dal server (null se non trovata)
        /// </summary>
        public Prenotazione GetAppointment(int idPrenotazione)
        {
            return Esegui(() => GoProxy.GetAppointment(idPrenotazione));
        }

        /// <summary>
        /// Registra la nuova prenotazione; restituisce quella salvata (null in errore)
        /// </summary>
        public Prenotazione InsertPrenotazione(Prenotazione prenotazione)
        {
            return Esegui(() => GoProxy.InsertPrenotazione(prenotazione));
        }

        public Prenotazione UpdatePrenotazione(Prenotazione prenotazione)
        {
            return Esegui(() => GoProxy.UpdatePrenotazione(prenotazione));
        }
    }
}
