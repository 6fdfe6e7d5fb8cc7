/*
 * Keeps one process-wide list of Internet Explorer automation objects so they can all be quit
 * together. Windows are registered with Add2List and dropped with Remove2List. CloseAll calls Quit
 * on each registered window, empties the list and then raises OnCloseAll, even when the list was
 * already empty or a Quit failed.
 */
using System.Collections.Generic;
using System.Linq;

namespace ObreTo.Service
{
    public class InternetExplorerManager
    {

        /// <summary>
        /// Created on first access to Instance; the private constructor makes Instance the only way
        /// to get an object.
        /// </summary>
        private static InternetExplorerManager instance;

        private List<SHDocVw.InternetExplorer> iesList;

        private InternetExplorerManager()
        {
            iesList = new List<SHDocVw.InternetExplorer>();
        }

        #region event manager

        public event System.EventHandler OnCloseAll;

        #endregion

        #region public method

        public static InternetExplorerManager Instance
        {
            get
            {
                return instance ?? (instance = new InternetExplorerManager());
            }
        }

        public void Add2List(SHDocVw.InternetExplorer ie)
        {
            try
            {
                // Duplicates are ignored, so registering the same window twice still leaves one
                // entry and one Quit call.
                if (!Instance.iesList.Contains(ie))
                {
                    Instance.iesList.Add(ie);
                }
            }
            catch (System.Exception ex)
            {
                Session.Instance.GoLog.Trace("InternetExplorerManager.Add2List [39]", ex);
            }
        }

        public void Remove2List(SHDocVw.InternetExplorer ie)
        {
            try
            {
                if (Instance.iesList.Contains(ie))
                {
                    Instance.iesList.Remove(ie);
                }
            }
            catch (System.Exception ex)
            {
                Session.Instance.GoLog.Trace("InternetExplorerManager.Remove2List [54]", ex);
            }
        }

        /// <summary>
        /// Chiude tutti gli Internet Explorer gestitti dall' applicativo tramite la libreria SHDocVw -> Solution Explorer -> References
        /// </summary>
        public void CloseAll()
        {
            try
            {
                if (instance.iesList == null || instance.iesList.Count == 0)
                {
                    instance.iesList = new List<SHDocVw.InternetExplorer>();
                    if (OnCloseAll != null) OnCloseAll(this, System.EventArgs.Empty);
                    return;
                }

                // Null entries are skipped. If a Quit throws, the loop ends and control passes to
                // the catch, then to the clear and the event below.
                foreach (var ie in instance.iesList.Where(i => i != null))
                {
                    ie.Quit();
                }

            }
            catch (System.Exception ex)
            {
                Session.Instance.GoLog.Trace("InternetExplorerManager.CloseAll [74]", ex);
            }

            if (instance.iesList != null) instance.iesList.Clear();
            // Subscribers are notified after the list is emptied, on both the empty and the
            // non-empty path.
            if (OnCloseAll != null) OnCloseAll(this, System.EventArgs.Empty);
        }

        #endregion

    }
}
