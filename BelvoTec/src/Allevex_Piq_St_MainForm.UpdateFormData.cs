/*
 * Refreshes the main form from the device connection state. It sets the connect button caption.
 * While connected, it re-sends service-data and event-log queries once their intervals have
 * passed, using the shared timestamp fields kept between calls. It then reads the stored device
 * data and checks that the data is usable, shows or hides the interface controls, and passes the
 * data only to the update routine of the selected tab. Last, it rebuilds the notification box from
 * the current notification list.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Allevex_CsToolBox;
using DalreNex;
using static DalreNex.Allevex_Piq_Dio_DeviceData;

namespace BelvoTec
{
    ////////////////////////////////////////////////////////////////////////////////
    //
    // CLASS IMPLEMENTATION
    //
    ////////////////////////////////////////////////////////////////////////////////
    public partial class Allevex_Piq_St_MainForm : Form
    {
        // Member functions ////////////////////////////////////////////////////////
        #region Member functions

        private void UpdateFormData()
        {
            ////////////////////////////////////////
            // Connect/Disconnect button
            DeviceControlState state = BelvoTec_Application._DeviceControl.GetControlState();
            // The caption names each of the four known states; any other value falls to the
            // default caption.
            switch (state)
            {
                case DeviceControlState.Disconnected: button_ConnectDevice.Text = "CONNECT DEVICE"; break;
                case DeviceControlState.Connecting: button_ConnectDevice.Text = "CONNECTING DEVICE"; break;
                case DeviceControlState.Connected: button_ConnectDevice.Text = "DISCONNECT DEVICE"; break;
                case DeviceControlState.Disconnecting: button_ConnectDevice.Text = "DISCONNECTING DEVICE"; break;
                default: button_ConnectDevice.Text = "UNDEFINED STATE"; break;
            }

            ////////////////////////////////////////
            // Query service data & event log if connected
            if (state == DeviceControlState.Connected)
            {
                // Service data is re-requested at most every 250 ms and the event log at most
                // every 1000 ms, so calling this method more often does not multiply device
                // traffic.
                if (Allevex_Ctb_LibTime.CalcAgeMs(_TsQueryServiceData) >= 250)
                {
                    BelvoTec_Application._DeviceControl.QueryServiceData();
                    // The stamp is taken after the query call, so the interval counts from when
                    // the request was issued.
                    _TsQueryServiceData = Allevex_Ctb_LibTime.GetStampMs();
                }
                if (Allevex_Ctb_LibTime.CalcAgeMs(_TsQueryEventLog) >= 1000)
                {
                    BelvoTec_Application._DeviceControl.QueryTotalEventLog();
                    _TsQueryEventLog = Allevex_Ctb_LibTime.GetStampMs();
                }
            }

            ////////////////////////////////////////
            // Get service data
            ServiceData serviceData = new ServiceData();
            // Service data counts as valid only when the getter returns below 1000: a return of
            // 999 passes, 1000 fails.
            Boolean serviceData_isValid = (BelvoTec_Application._DeviceData.GetServiceData(ref serviceData) < 1000);

            ////////////////////////////////////////
            // Get event log
            TotalEventLog eventLog = new TotalEventLog();
            // The log needs a getter return below 2000, and all five parallel arrays must hold
            // exactly nrOfEvents entries. This lets tab code index them together; a log where one
            // array has 4 entries and nrOfEvents is 5 is rejected.
            Boolean eventLog_isValid = (BelvoTec_Application._DeviceData.GetTotalEventLog(ref eventLog) < 2000) && (eventLog.eventCounter_array.Count() == eventLog.nrOfEvents) && (eventLog.timeStamp_sec_array.Count() == eventLog.nrOfEvents) && (eventLog.eventType_array.Count() == eventLog.nrOfEvents) && (eventLog.eventLevel_array.Count() == eventLog.nrOfEvents) && (eventLog.eventParameter_array.Count() == eventLog.nrOfEvents);

            ////////////////////////////////////////
            // UI enable flags
            pictureBox_IoMonitor.Visible = (state == DeviceControlState.Connected);
            label_IoMonitor_Rx.Visible = (state == DeviceControlState.Connected);
            label_IoMonitor_Tx.Visible = (state == DeviceControlState.Connected);
            // The interface picker is hidden while connected. It and the connect button are
            // enabled only when at least one serial port is listed.
            combobox_Interface.Visible = (state != DeviceControlState.Connected);
            combobox_Interface.Enabled = (_SerialPorts.Count > 0);
            button_ConnectDevice.Enabled = (_SerialPorts.Count > 0);

            ////////////////////////////////////////
            // Update display data
            String currentTab = tabControl_MainForm.SelectedTab.Text;
            // Dispatch uses the selected tab's visible caption, so only that tab is refreshed. A
            // tab whose caption matches no case receives no update.
            switch (currentTab)
            {
                case "Device Info":                 UpdateForm_TabDeviceInfo((state == DeviceControlState.Connected), ref serviceData, serviceData_isValid); break;
                case "Fault Monitoring":            UpdateForm_TabFaultMonitoring((state == DeviceControlState.Connected), ref serviceData, serviceData_isValid); break;
                case "Event Log":                   UpdateForm_TabEventLog((state == DeviceControlState.Connected), ref eventLog, eventLog_isValid); break;
                case "Device Configuration":        UpdateForm_TabDeviceConfiguration((state == DeviceControlState.Connected), ref serviceData, serviceData_isValid); break;
                case "Miscellaneous":               UpdateForm_TabMiscellaneous((state == DeviceControlState.Connected), ref serviceData, serviceData_isValid); break;
                case "Web Resources":               UpdateForm_TabWebResources((state == DeviceControlState.Connected), ref serviceData, serviceData_isValid); break;
            }

            ////////////////////////////////////////
            // Update UI
            List<String> notifications = BelvoTec_Application._DeviceNotifications.GetNotifications();
            String notificationText = "";
            // Entries are joined with CRLF between them and none before the first: ["A","B"] gives
            // "A\r\nB", and an empty list gives "".
            for (int idx = 0; idx < notifications.Count(); idx++)
            {
                if (notificationText.Length > 0)
                {
                    notificationText = notificationText + "\r\n";
                }
                notificationText = notificationText + notifications[idx];
            }
            // The text is replaced only when it differs, so an unchanged list does not reset the
            // box each call. On a change, the caret moves to the end so the newest notification is
            // scrolled into view.
            if (textBoxNotifications.Text != notificationText)
            {
                textBoxNotifications.Text = notificationText;
                textBoxNotifications.SelectionStart = textBoxNotifications.Text.Length;
                textBoxNotifications.ScrollToCaret();
            }
        }
        #endregion
    }
}
