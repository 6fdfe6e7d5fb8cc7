using System.Collections.Generic;
using ObreTo.ViewModel;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene i dati per istanziare una IUserControl dal nome della classe:
    /// argomenti in ingresso, stato del chiamante, stato della user control aperta e parametro del costruttore
    /// </summary>
    public class IUserControlParamEventArgs
    {
        private string className;
        private Dictionary<string, object> inArguments;
        private ViewModelState callerState;
        private ViewModelState state;
        private object param;

        public IUserControlParamEventArgs(string className, Dictionary<string, object> inArguments, ViewModelState callerState, ViewModelState state, object param = null)
        {
            ClassName = className;
            InArguments = inArguments;
            CallerState = callerState;
            State = state;
            Param = param;
        }

        public string ClassName
        {
            get { return className; }
            private set { className = value; }
        }

        public Dictionary<string, object> InArguments
        {
            get { return inArguments; }
            private set { inArguments = value; }
        }

        public ViewModelState CallerState
        {
            get { return callerState; }
            private set { callerState = value; }
        }

        public ViewModelState State
        {
            get { return state; }
            private set { state = value; }
        }

        public object Param
        {
            get { return param; }
            private set { param = value; }
        }
    }
}
