using System;
using System.Collections.Generic;

namespace ObreTo
{
    /// <summary>
    /// Messaggi tra le parti del programma (App.CentralMessenger): chi registra un'azione per un messaggio
    /// la vede eseguita a ogni notifica di quel messaggio, dal thread che notifica
    /// </summary>
    public class Messenger
    {
        private readonly Dictionary<string, List<Action>> azioni = new Dictionary<string, List<Action>>();

        public void Register(string message, Action callback)
        {
            lock (azioni)
            {
                List<Action> lista;
                if (!azioni.TryGetValue(message, out lista))
                {
                    lista = new List<Action>();
                    azioni.Add(message, lista);
                }
                lista.Add(callback);
            }
        }

        public void NotifyColleagues(string message)
        {
            List<Action> lista;
            lock (azioni)
            {
                if (!azioni.TryGetValue(message, out lista)) return;
                lista = new List<Action>(lista);
            }
            foreach (Action callback in lista)
            {
                callback();
            }
        }
    }
}
