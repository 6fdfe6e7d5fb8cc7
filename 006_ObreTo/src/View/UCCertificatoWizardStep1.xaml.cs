/*
 * Shows an image canvas (ImgAuto) on which the user places and removes cross marks, and keeps
 * those crosses in the view model's PointsLine. attachEvent must run once DataContext is the
 * wizard view model: it subscribes to the points-loaded event, which redraws stored points, and to
 * the save request, which renders the canvas to an image and sends it through a short-lived
 * CertificatoModel. The send completes through the dispatcher in ReturnToDocument, which clears
 * hasThreadUncompled. Close checks that flag and waits for a pending send before handing control
 * back to the view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;
using Mivora.Common.PrintService;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCCertificatoWizardStep1.xaml
    /// </summary>
    public partial class UCCertificatoWizardStep1 : UCBase
    {
        /// <summary>
        /// Exists only for one image send: it is created in LocalViewModel_SaveImageAndClose and
        /// unsubscribed and disposed in ReturnToDocument.
        /// </summary>
        private CertificatoModel cm;

        public UCCertificatoWizardStep1()
        {
            InitializeComponent();
        }


        /// <summary>
        /// True from the start of SaveStreamImage until ReturnToDocument runs on the UI thread;
        /// Close polls it to wait for the send.
        /// </summary>
        private bool hasThreadUncompled = false;
        private void LocalViewModel_SaveImageAndClose(object sender, EventArgs e)
        {
            // The file name uses the certificate Id when it is positive and "0" otherwise: Id 12
            // gives canvas12.png in the common application data folder. The file is deleted at the
            // end of this method.
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "canvas" + ((LocalViewModel != null && LocalViewModel.Certificato != null && LocalViewModel.Certificato.Id > 0) ? LocalViewModel.Certificato.Id.ToString() : "0") + ".png");
            Common.SaveCanvas(250, 400, ImgAuto, 96, path);
            StreamFile sf = Common.SendCanvas(250, 400, ImgAuto, 96, ((LocalViewModel != null && LocalViewModel.Certificato != null && LocalViewModel.Certificato.Id > 0) ? LocalViewModel.Certificato.Id : 0));
            // When SendCanvas returns null, no model is created and the flag stays false, so Close
            // takes its normal path.
            if (sf != null)
            {
                cm = new CertificatoModel();
                cm.SendImageCompletedEvent += cm_SendImageCompletedEvent;
                // The flag is set before the send starts, so a Close that arrives while the send
                // is running will wait for it.
                hasThreadUncompled = true;
                cm.SaveStreamImage(sf);
            }
            // A failed delete is only traced, so a locked or missing file does not stop the save.
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        void cm_SendImageCompletedEvent(object sender, EventArgs e)
        {
            // Queues ReturnToDocument on this control's dispatcher at Send priority, so the view
            // model and the canvas are touched only on the UI thread.
            Dispatcher.BeginInvoke(new EventHandler(ReturnToDocument), DispatcherPriority.Send, sender, e);
        }

        private void ReturnToDocument(object sender, EventArgs e)
        {
            // Clearing the flag first lets the wait loop in Close stop on its next check.
            hasThreadUncompled = false;
            LocalViewModel._certificatoModel_SendImageCompletedEvent(sender, e);
            cm.SendImageCompletedEvent -= cm_SendImageCompletedEvent;
            cm.Dispose();
        }

        public void attachEvent()
        {
            LocalViewModel.OnGetCertificatoPointsCompleted += LocalViewModel_OnGetCertificatoPointsCompleted;
            LocalViewModel.SaveImageAndClose += LocalViewModel_SaveImageAndClose;
        }

        /// <summary>
        /// Points outside the canvas's current actual size are skipped. With ActualWidth 250, a
        /// point at X 300 is not drawn. AutoCloseIfFiltered runs in every case, including null or
        /// empty arguments.
        /// </summary>
        private void LocalViewModel_OnGetCertificatoPointsCompleted(CertificatoConformitaPointsEventArgs ccpea)
        {
            if (ccpea != null && ccpea.ListPoint != null && ccpea.ListPoint.Count > 0)
            {
                foreach (var point in ccpea.ListPoint)
                {
                    if (ImgAuto.ActualHeight >= point.Y && ImgAuto.ActualWidth >= point.X)
                    {
                        drawLine(point);
                    }
                }
            }
            LocalViewModel.AutoCloseIfFiltered();
        }

        /// <summary>
        /// A click first tries to remove a cross under the pointer. A new cross is added only when
        /// no existing cross is hit, so clicking twice in the same place removes the mark again.
        /// </summary>
        private void CanvasMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e != null)
            {
                Point clickPoint = e.GetPosition(ImgAuto);
                if (!strikeCross(e.GetPosition(ImgAuto)))
                {
                    drawLine(e.GetPosition(ImgAuto));
                }
            }
        }

        /// <summary>
        /// Returns null whenever DataContext is not a UCCertificatoWizardViewModel; callers that
        /// dereference it need the view model to be bound.
        /// </summary>
        private UCCertificatoWizardViewModel LocalViewModel
        {
            get { return (DataContext != null && DataContext is UCCertificatoWizardViewModel) ? DataContext as UCCertificatoWizardViewModel : null; }
        }


        /// <summary>
        /// Both lines of the Cross go onto the canvas. The cross is recorded in PointsLine, which
        /// is created if missing; without a view model it is displayed but not stored.
        /// </summary>
        private void drawLine(Point p)
        {
            Cross c = new Cross(p);

            ImgAuto.Children.Add(c.l1);
            ImgAuto.Children.Add(c.l2);
            if (LocalViewModel != null)
            {
                if (LocalViewModel.PointsLine == null) LocalViewModel.PointsLine = new ObservableCollection<Cross>();
                LocalViewModel.PointsLine.Add(c);
            }
        }

        /// <summary>
        /// Removes only the first cross whose IsStrike matches. It returns right after the Remove,
        /// so the foreach never continues over the changed collection. It returns false when there
        /// is no view model.
        /// </summary>
        private bool strikeCross(Point p)
        {
            if (LocalViewModel!=null)
            {
                if (LocalViewModel.PointsLine == null) LocalViewModel.PointsLine = new ObservableCollection<Cross>();
                foreach (var item in LocalViewModel.PointsLine)
                {
                    if (item.IsStrike(p))
                    {
                        ImgAuto.Children.Remove(item.l1);
                        ImgAuto.Children.Remove(item.l2);
                        LocalViewModel.PointsLine.Remove(item);
                        return true;
                    }
                }
            }
            return false;
        }

        public override void Close()
        {
            // Each loop pass pumps the dispatcher and sleeps 100 ms. The 40 passes cap the wait at
            // about four seconds.
            int timeout = 0;
            if (hasThreadUncompled)
            {

                while (hasThreadUncompled && timeout < 40)
                {
                    timeout++;
                    // An empty Invoke at Background priority makes the dispatcher first run queued
                    // work of higher priority, including the Send-priority ReturnToDocument.
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
                    if (hasThreadUncompled) Thread.Sleep(100);
                }
                hasThreadUncompled = false;
                // After a pending send, control returns through the view model's ReturnToDocument
                // instead of base.Close, and the two subscriptions below stay attached.
                LocalViewModel.ReturnToDocument(null);
            }
            else
            {
                LocalViewModel.OnGetCertificatoPointsCompleted -= LocalViewModel_OnGetCertificatoPointsCompleted;
                LocalViewModel.SaveImageAndClose -= LocalViewModel_SaveImageAndClose;
                base.Close();
            }
        }
    }
}
