/*
 * StatusMessage pairs a text with the local time it was created, both fixed at construction;
 * StatusChangeEventArgs carries one such message to handlers of LogWriter.StatusChangeEvent.
 */
using System;
using System.Web;

namespace RMSWEBNEW
{
    public class StatusMessage
    {
        private string _sMessage;
        private DateTime _dMessageDateTime;

        public StatusMessage(string str)
        {
            _sMessage = str;
            _dMessageDateTime = DateTime.Now;
        }


        public string Message { get { return _sMessage; } }

        public DateTime MessageDateTime { get { return _dMessageDateTime; } }
    }

    public class StatusChangeEventArgs : EventArgs
    {

        private StatusMessage _cMsg;

        public StatusChangeEventArgs(StatusMessage msg)
        {
            _cMsg = msg;
        }

        public StatusMessage Message { get { return _cMsg; } }

    }
}
