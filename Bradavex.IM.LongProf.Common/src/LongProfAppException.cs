using System;

namespace Bradavex.IM.LongProf.Common
{
    /// <summary>
    /// Chyba v datech výkresu nebo projektu, kterou program ukáže uživateli. MainMessage je
    /// nadpis chybového okna; bez něj je null a volající použije vlastní.
    /// </summary>
    public class LongProfAppException : Exception
    {
        private string mainMessage;

        public LongProfAppException(string message) : base(message)
        {
        }

        public LongProfAppException(string message, string mainMessage) : base(message)
        {
            this.mainMessage = mainMessage;
        }

        public string MainMessage
        {
            get { return mainMessage; }
        }
    }
}
