/*
 * Wraps the GoProxy service channel for bank records (DatiBanca). The list lookup runs on a
 * background task and reports back through OnGetElencoCompleted with the rows sorted by BancaDesc.
 * Insert, update and delete are synchronous and return the channel's result, a fixed negative code
 * when the model is already disposed, or -1 after ManageException has handled a failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ObreTo.Model
{
    public class BancheModel : BaseModel
    {
       public event DatiBancaEventHandler OnGetElencoCompleted; 

       /// <summary>
       /// Signature of OnGetElencoCompleted handlers; the args carry the sorted list, or null when
       /// the service returned no array.
       /// </summary>
       public delegate void DatiBancaEventHandler(Object sender, Utilities.DatiBancaEventArgs pe);


       /// <summary>
       /// Returns at once; the five filter strings go to GetDatiBanca unchanged. Nothing is started
       /// after disposal. Because the event is raised from the task, subscribers that touch UI
       /// state must marshal to their own thread. On failure ManageException runs and the event is
       /// not raised.
       /// </summary>
       public void GetElencoAsync(String pDesc, String pAgenz, String pAbi, String pCab, String pCitta) 
       {
           try
           {
               if (!IsDisposed)
               {
                   Task.Factory.StartNew(() => 
                                        {
                                            try
                                            {
                                                var channel = GoProxy;
                                                OnEndGetDatiBanca(channel.GetDatiBanca(pDesc, pAgenz, pAbi, pCab, pCitta));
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
               ManageException(ex);
           }
       }

       /// <summary>
       /// Sorts by BancaDesc before raising the event. A null array becomes a null list, not an
       /// empty one, so subscribers must handle null.
       /// </summary>
       private void OnEndGetDatiBanca(Mivora.Common.CommonObject.DatiBanca[] elencoTmp) 
       {
           try
           {
               List<Mivora.Common.CommonObject.DatiBanca> elenco = null;

               if (elencoTmp != null)
                   elenco = elencoTmp.OrderBy(l => l.BancaDesc).ToList();

               if (OnGetElencoCompleted != null)
                   OnGetElencoCompleted(this, new Utilities.DatiBancaEventArgs(elenco));
           }
           catch (Exception ex)
           {
               ManageException(ex);
           }
       }

       /// <summary>
       /// Returns InsertBanca's result. If the model is already disposed it returns -3 without
       /// calling the service, and after an exception it returns -1.
       /// </summary>
       public int AddNew(Mivora.Common.CommonObject.DatiBanca recNuovo) 
       {
           var rowRes = -3;

           if (IsDisposed)
               return rowRes;

           IGoManagement channel = null;

           try
           {
               channel = GoProxy;
               rowRes = channel.InsertBanca(recNuovo);
           }
           catch (Exception ex)
           {
               ManageException(ex);
               return -1;
           }

           return rowRes;
       }

       /// <summary>
       /// Same pattern as AddNew, but the disposed-model code is -97.
       /// </summary>
       public int Update(Mivora.Common.CommonObject.DatiBanca recToModify) 
       {
           var rowRes = -97;

           if (IsDisposed)
               return rowRes;

           IGoManagement channel = null;

           try
           {
               channel = GoProxy;
               rowRes = channel.UpdateBanca(recToModify);
           }
           catch (Exception ex)
           {
               ManageException(ex);
               return -1;
           }

           return rowRes;
       }

       /// <summary>
       /// Same pattern as AddNew, but the disposed-model code is -2.
       /// </summary>
       public int DeleteRecord(int idToDelete) 
       {
           var rowRes = -2;

           if (IsDisposed)
               return rowRes;

           IGoManagement channel = null;

           try
           {
               channel = GoProxy;
               rowRes = channel.DeleteBanca(idToDelete);
           }
           catch (Exception ex)
           {
               ManageException(ex);
               return -1;
           }

           return rowRes;
       }         
    }
}
