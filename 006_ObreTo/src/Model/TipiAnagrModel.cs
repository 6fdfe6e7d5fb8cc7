/*
 * Lists and edits TipologiaAnagraf records through the GoProxy management channel. GetElencoAsync
 * fetches the list on a background task, sorts it by TipiAnDesc and hands it to
 * OnGetElencoCompleted subscribers. AddNew, Update and DeleteRecord call the channel synchronously
 * and return its integer result, with fixed codes for a disposed model and for exceptions. Each
 * operation checks IsDisposed first and sends exceptions to ManageException.
 */
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    public class TipiAnagrModel : BaseModel
    {
        
        #region Public Events
        
        public event TipiAnagrEventHandler OnGetElencoCompleted;
        
        #endregion

        #region Public Methods
        

        /// <summary>
        /// pDesc goes unchanged to GetTipiAnagr. The list arrives only through
        /// OnGetElencoCompleted, and nothing is raised when the model is disposed or the call
        /// fails.
        /// </summary>
        public void GetElencoAsync(string pDesc)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {

                            IGoManagementChannel channel = null;

                            try
                            {
                                channel = this.GoProxy;
                                this.OnEndGetTipiAnagr(channel.GetTipiAnagr(pDesc));

                            }
                            catch (System.Exception ex)
                            {
                                this.ManageException(ex);
                            }
                        });
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }
        
        /// <summary>
        /// OrderBy is stable, so records with equal TipiAnDesc keep the channel's order. A null
        /// array makes OrderBy throw ArgumentNullException, which goes to ManageException, and no
        /// event is raised.
        /// </summary>
        private void OnEndGetTipiAnagr(TipologiaAnagraf[] elencoTmp)
        {
            try
            {
                List<TipologiaAnagraf> elenco = elencoTmp.OrderBy(l => l.TipiAnDesc).ToList();
                
                if (this.OnGetElencoCompleted != null)
                    this.OnGetElencoCompleted(this, new TipiAnagrEventArgs(elenco));
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Returns the channel's result, -3 if the model is disposed, or -1 if the call throws.
        /// </summary>
        public int AddNew(TipologiaAnagraf recNuovo)
        {
            IGoManagementChannel channel = null;
            int result = -3;


            if (this.IsDisposed)
                return result;

            try
            {
                channel = this.GoProxy;
                result = channel.InsertTipoAnagr(recNuovo);
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }

            return result;
        }

        /// <summary>
        /// Same pattern, with -97 for a disposed model and -1 on exception.
        /// </summary>
        public int Update(TipologiaAnagraf recToModify)
        {
            IGoManagementChannel channel = null;
            int result = -97;


            if (this.IsDisposed)
                return result;

            try
            {
                channel = this.GoProxy;
                result = channel.UpdateTipoAnagr(recToModify);
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }

            return result;
        }

        /// <summary>
        /// Same pattern, with -2 for a disposed model and -1 on exception.
        /// </summary>
        public int DeleteRecord(int idToDelete)
        {
            IGoManagementChannel channel = null;
            int result = -2;


            if (this.IsDisposed)
                return result;

            try
            {
                channel = this.GoProxy;
                result = channel.DeleteTipoAnagr(idToDelete);
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }

            return result;
        }

        #endregion

        #region Delegates

        public delegate void TipiAnagrEventHandler(object sender, TipiAnagrEventArgs pe);

        #endregion
    }
}
