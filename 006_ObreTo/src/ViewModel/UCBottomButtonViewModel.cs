/*
 * Backs a row of toolbar buttons with nine bindable ICommand slots. A host passes
 * SetDelegateCommand a dictionary keyed by BottomButtonKey. Each slot takes the matching command,
 * or the shared DoNothingCommand when the key is absent, and each slot assignment raises
 * PropertyChanged so bindings pick up the new command. Close calls Dispose, which disposes only
 * those slot commands that are AsyncronousDelegateCommand instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCBottomButtonViewModel : BaseViewModel, INotifyPropertyChanged, IDisposable
    {
               
        /// <summary>
        /// Slot fields stay null until SetDelegateCommand runs; Dispose reads these fields
        /// directly, so a slot that was never set is passed over as null.
        /// </summary>
        private ICommand okCommand = null;
        public ICommand TbOKCommand
        {
            get { return okCommand; }
            set
            {
                okCommand = value;
                OnPropertyChanged("TbOKCommand"); 
            }
        }

        private ICommand deleteCommand = null;
        public ICommand TbDeleteCommand
        {
            get { return deleteCommand; }
            set
            { 
                deleteCommand = value;
                OnPropertyChanged("TbDeleteCommand");
            }
        }

        private ICommand newCommand = null;
        public ICommand TbNewCommand
        {
            get { return newCommand; }
            set 
            {
                newCommand = value;
                OnPropertyChanged("TbNewCommand");
            }
        }

        private ICommand editCommand = null;
        public ICommand TbEditCommand
        {
            get { return editCommand; }
            set 
            {
                editCommand = value;
                OnPropertyChanged("TbEditCommand");
            }
        }

        private ICommand searchCommand = null;
        public ICommand TbSearchCommand
        {
            get { return searchCommand; }
            set
            {
                searchCommand = value;
                OnPropertyChanged("TbSearchCommand");
            }
        }

        private ICommand printCommand = null;
        public ICommand TbPrintCommand
        {
            get { return printCommand; }
            set
            {
                printCommand = value; 
                OnPropertyChanged("TbPrintCommand");
            }
        }

        private ICommand clearSearchCommand = null;
        public ICommand TbClearSearchCommand
        {
            get { return clearSearchCommand; }
            set 
            {
                clearSearchCommand = value;
                OnPropertyChanged("TbClearSearchCommand");
            }
        }

        private ICommand selCommand = null;
        public ICommand TbSelCommand
        {
            get { return selCommand; }
            set 
            {
                selCommand = value;
                OnPropertyChanged("TbSelCommand");
            }
        }

        private ICommand reloadCommand = null;
        public ICommand TbReloadCommand
        {
            get { return reloadCommand; }
            set 
            {
                reloadCommand = value;
                OnPropertyChanged("TbReloadCommand");
            }
        }

        /// <summary>
        /// Fallback for buttons whose key is missing. It is created once in the constructor and
        /// shared by every empty slot, and its setter raises no PropertyChanged.
        /// </summary>
        private ObreTo.Command.DelegateCommand doNothingCommand;
        public DelegateCommand DoNothingCommand
        {
            get { return this.doNothingCommand; }
            set { this.doNothingCommand = value; }
        }

        #region PropertyChangedCallback
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. The name strings passed in must match
        /// the property names exactly, or WPF bindings will not refresh.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PropertyChangedCallback

        public UCBottomButtonViewModel()
        {
            // Pairs an empty action with a predicate that returns false for every parameter, so
            // the fallback does nothing and its condition is never met.
            DoNothingCommand = new DelegateCommand(DoNothingMethod, 
               o => false);
        }

        /// <summary>
        /// Can be called again to swap commands. Every slot is reassigned each time, so a key left
        /// out of a later dictionary sends that slot back to DoNothingCommand. Commands assigned
        /// earlier are not disposed here.
        /// </summary>
        public void SetDelegateCommand(Dictionary<BottomButtonKey, ICommand> delegates)
        {
            try
            {
                // A null dictionary is logged and treated as empty, so all nine slots get
                // DoNothingCommand instead of the call failing.
                if (delegates == null)
                {
                    Session.Instance.GoLog.Debug(this, "UCBottomButtonViewModel -> SetDelegateCommand: delagates Dictionary is null");
                    delegates = new Dictionary<BottomButtonKey, ICommand>();
                }

                TbOKCommand = retrieveDelegateCommand(BottomButtonKey.tbOK, delegates);
                TbDeleteCommand = retrieveDelegateCommand(BottomButtonKey.tbDelete, delegates);
                TbNewCommand = retrieveDelegateCommand(BottomButtonKey.tbNew, delegates);
                TbEditCommand = retrieveDelegateCommand(BottomButtonKey.tbEdit, delegates);
                TbSearchCommand = retrieveDelegateCommand(BottomButtonKey.tbSearch, delegates);
                TbPrintCommand = retrieveDelegateCommand(BottomButtonKey.tbPrint, delegates);
                TbClearSearchCommand = retrieveDelegateCommand(BottomButtonKey.tbClearSearch, delegates);
                TbSelCommand = retrieveDelegateCommand(BottomButtonKey.tbSel, delegates);
                TbReloadCommand = retrieveDelegateCommand(BottomButtonKey.tbReloadCommand, delegates);

            }
            catch (Exception ex)
            {
                // Failures are only traced; slots assigned before the failure keep their new
                // commands and the later ones keep their old values.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// For example, if only tbOK and tbNew are present, TbOKCommand and TbNewCommand get those
        /// commands and the other seven slots get DoNothingCommand.
        /// </summary>
        private ICommand retrieveDelegateCommand(BottomButtonKey bbk, Dictionary<BottomButtonKey, ICommand> delegates)
        {
            if (delegates.ContainsKey(bbk))
            {
                return delegates[bbk];
            }
            else
                return DoNothingCommand;
        }

        private void DoNothingMethod(object param)
        {
        }

        public override void Close()
        {
            Dispose();
        }

        /// <summary>
        /// Works through the backing fields, so no PropertyChanged is raised, and the fields still
        /// hold their references afterwards.
        /// </summary>
        public void Dispose()
        {
            DisposeCommand(okCommand);
            DisposeCommand(deleteCommand);
            DisposeCommand(newCommand);
            DisposeCommand(editCommand);
            DisposeCommand(searchCommand);
            DisposeCommand(printCommand);
            DisposeCommand(clearSearchCommand);
            DisposeCommand(selCommand);
            DisposeCommand(reloadCommand);
        }

        private void DisposeCommand(ICommand command)
        {
            // Commands that are not AsyncronousDelegateCommand instances are left alone; a null
            // slot also fails the cast and is skipped.
            var c = command as AsyncronousDelegateCommand;
            if (c != null)
                c.Dispose();
        }

    }
}
