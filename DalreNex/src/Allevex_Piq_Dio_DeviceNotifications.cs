using System;
using System.Collections.Generic;
using System.Linq;

namespace DalreNex
{
    /// <summary>
    /// Holds timestamped status lines for display, newest last, trimmed to the most recent 100; one
    /// static mutex guards every instance.
    /// </summary>
    public class Allevex_Piq_Dio_DeviceNotifications
    {
        private List<String> _Notifications = new List<string>();         // our "field" - notifications for the UI
        private static System.Threading.Mutex _DataAccessMutex = new System.Threading.Mutex();  // synchronise access (from another thread) to the notifications


        // set a notification - set a new one, btw 100 is enough
        public void SetNotification(string notification)
        {   // keep notifications within our dimension (ringbuffer'ish)
            // Not released in a finally, so an exception before ReleaseMutex leaves the mutex held
            // by this thread.
            _DataAccessMutex.WaitOne();

            // prepend a timestamp
            String timestampedNotification = DateTime.Now.ToString("HH:mm:ss.fff") + " " + notification;
            _Notifications.Add(timestampedNotification);     // add it for notification            
            // remove the oldest notifications that exceed 100
            while (_Notifications.Count() > 100) _Notifications.RemoveAt(0);  // remove the oldest

            _DataAccessMutex.ReleaseMutex();
        }


        // append a notification - update the latest one by appending some text to it!  Used if another thread supplies text without timestamp
        public void AppendNotification(String text)
        {   // extended the current received line with a new text (from another thread)
            _DataAccessMutex.WaitOne();

            // With an empty list the text is dropped; there is no line to extend.
            if (_Notifications.Count > 0)   // if there is an existing text
            {   _Notifications[_Notifications.Count-1] += text;     // append it straight away
            }

            _DataAccessMutex.ReleaseMutex();
        }


        // get notifications - a copy taken under the lock, so you can read it during updates
        public List<String> GetNotifications()  
        {   _DataAccessMutex.WaitOne();
            // Returns a copy, so callers read it outside the lock while other threads add, trim or
            // clear the list.
            List<String> notifications = new List<String>(_Notifications);
            _DataAccessMutex.ReleaseMutex();
            return notifications;
        }


        // clear
        public void ClearNotifications()
        {   _DataAccessMutex.WaitOne();
            _Notifications.Clear();
            _DataAccessMutex.ReleaseMutex();
        }

    }
}
