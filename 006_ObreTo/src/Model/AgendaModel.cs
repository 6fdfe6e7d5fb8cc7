/*
 * Reads and edits workshop bookings through the GoManagement channel obtained from GoProxy. The
 * booking list is loaded on a background task and delivered through OnGetAppointmentsCompleted,
 * which receives both the calendar Appointment list and the raw Prenotazione list. The
 * single-record methods call the server synchronously. When the model is disposed or the call
 * fails, they return a default value instead of throwing. Every catch passes the exception to
 * ManageException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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

        /// <summary>
        /// Handlers get two lists built from the same server array in the same order, so index i of
        /// the appointments matches index i of the bookings.
        /// </summary>
        public delegate void AppointmentsEventHandler(object sender, AppointmentsEventArgs ae, PrenotazioneEventArgs pr);

        #region GetAppointments
        /// <summary>
        /// Prenotazioni nel periodo, per la risorsa (-1: tutte le risorse)
        /// </summary>
        public void GetAppointmentsAsync(DateTime startDate, DateTime endDate, int idRisorsa)
        {
            try
            {
                if (!IsDisposed)
                {
                    // The server call and the event both run on the started task, so subscribers
                    // may be called off the caller's thread. Errors inside the task are caught
                    // there and never reach the caller.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            IGoManagementChannel channel = GoProxy;
                            OnEndGetAppointments(channel.GetAppointments(startDate, endDate, idRisorsa));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Only failures while starting the task arrive here; once the task has started,
                // the lambda's own catch handles its errors.
                ManageException(ex);
            }
        }

        private void OnEndGetAppointments(Prenotazione[] elencoTmp)
        {
            try
            {
                // A null array from the server becomes an empty list, so the event still fires,
                // with zero appointments.
                List<Prenotazione> prenotazioni = elencoTmp != null ? elencoTmp.ToList() : new List<Prenotazione>();
                // Each booking maps to one Appointment with the same Id, start and end; Oggetto
                // builds the subject text.
                List<Appointment> appuntamenti = prenotazioni.Select(p => new Appointment { Id = p.Id, StartTime = p.DataInizio, EndTime = p.DataFine, Subject = Oggetto(p) }).ToList();

                if (OnGetAppointmentsCompleted != null)
                    OnGetAppointmentsCompleted(this, new AppointmentsEventArgs(appuntamenti), new PrenotazioneEventArgs(prenotazioni));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Testo della prenotazione nel calendario: targa, cliente e note
        /// </summary>
        private static string Oggetto(Prenotazione p)
        {
            VeicoloCliente vc = p.VeicoloCliente;
            // Null or blank parts are dropped before joining with spaces. For example, targa "T",
            // no client and note "N" give "T N"; if all three parts are blank, the text is empty.
            return string.Join(" ", new[] { vc != null && vc.Veicolo != null ? vc.Veicolo.Targa : null, vc != null && vc.Cliente != null ? vc.Cliente.RagioneSociale : null, p.Note }
                .Where(s => !string.IsNullOrWhiteSpace(s)));
        }
        #endregion

        #region UpdateAppointmentDate
        /// <summary>
        /// Sposta la prenotazione nel nuovo orario; restituisce le righe aggiornate
        /// </summary>
        public int UpdateAppointmentDate(int idPrenotazione, DateTime startDate, DateTime endDate)
        {
            // A disposed model returns ErrUpdateData, a failed call returns -1, and otherwise the
            // server's count is returned unchanged.
            var esito = (int)ProxyErrorCode.ErrUpdateData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.UpdatePrenotazioneDate(idPrenotazione, startDate, endDate);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }
        #endregion

        #region DeleteAppointment
        /// <summary>
        /// Elimina la prenotazione; restituisce le righe eliminate: 0 se nessuna, anche in errore
        /// (UCAgendaViewModel segnala l'errore sullo 0)
        /// </summary>
        public int DeleteAppointment(int idPrenotazione)
        {
            var righe = 0;
            IGoManagementChannel channel = null;

            // Both the disposed case and a failed call yield 0, so callers cannot tell them apart
            // from a call that deleted no rows.
            if (IsDisposed) return righe;

            try
            {
                channel = GoProxy;
                righe = channel.DeletePrenotazione(idPrenotazione);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return 0;
            }
            return righe;
        }
        #endregion

        #region GetAppointment
        /// <summary>
        /// Prenotazione letta dal server (null se non trovata o in errore)
        /// </summary>
        public Prenotazione GetAppointment(int idPrenotazione)
        {
            IGoManagementChannel channel = null;
            // GetAppointment, InsertPrenotazione and UpdatePrenotazione share one pattern: null
            // when the model is disposed or the call throws, otherwise the server's object.
            if (IsDisposed) return null;

            try
            {
                channel = GoProxy;
                return channel.GetAppointment(idPrenotazione);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return null;
            }
        }
        #endregion

        #region InsertPrenotazione / UpdatePrenotazione
        /// <summary>
        /// Registra la nuova prenotazione; restituisce quella salvata (null in errore)
        /// </summary>
        public Prenotazione InsertPrenotazione(Prenotazione prenotazione)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return null;

            try
            {
                channel = GoProxy;
                // The returned object is the server's reply, not the argument passed in.
                return channel.InsertPrenotazione(prenotazione);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return null;
            }
        }

        /// <summary>
        /// Aggiorna la prenotazione; restituisce quella salvata (null in errore)
        /// </summary>
        public Prenotazione UpdatePrenotazione(Prenotazione prenotazione)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return null;

            try
            {
                channel = GoProxy;
                return channel.UpdatePrenotazione(prenotazione);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return null;
            }
        }
        #endregion
    }
}
