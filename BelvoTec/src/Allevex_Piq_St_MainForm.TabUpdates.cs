/*
 * Refreshes the controls of each tab on the main form from the connection state and a device-data
 * struct passed by ref together with a validity flag. When the device is connected and the data is
 * valid, each routine fills in values, images and annunciator colours and enables the controls.
 * Otherwise it blanks them with "-" and disables them. The fault-monitoring routine treats each
 * grid row's code, such as "E24", as a type letter plus a bit index into the error or warning
 * masks, then rolls the rows up into one summary label per group. The event-log routine rebuilds
 * its grid only when the event count or the log's update counter changes. Most modifying buttons
 * are also gated on the encoder speed being below _MaxAllowedSpeedForModifications_hrpm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;

using DalreNex;
using Encoding = System.Text.Encoding;
using System.Media;

using BelvoTec.Properties;


//---------------------------------------------
//                 NAMESPACE
//---------------------------------------------
namespace BelvoTec
{ 
    public partial class Allevex_Piq_St_MainForm : Form
    {
        //---------------------------------------------
        //                  METHODS
        //---------------------------------------------
        #region Methods
        //---------------------------------------------
        private void UpdateForm_TabFaultMonitoring(bool deviceConnected, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData, bool serviceDataValid)
        {
            // The four grids are processed by index, and grid i is summarised into
            // dataGridViewLabels[i], so both arrays must list their groups in the same order.
            DataGridView[] dataGridViews = new DataGridView[4]
            {
                dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring,
                dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring,
                dataGridView_TabFaultMonitoring_CableFaultMonitoring,
                dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring
            };

            Label[] dataGridViewLabels = new Label[4]
            {
                label_TabFaultMonitoring_ElectronicFaultMonitoring,
                label_TabFaultMonitoring_CouplingSlipFaultMonitoring,
                label_TabFaultMonitoring_CableFaultMonitoring,
                label_TabFaultMonitoring_TemperatureFaultMonitoring
            };

            // Clearing faults needs only a connection, so it stays available even when the service
            // data is invalid.
            button_TabFaultMonitoring_ClearAllFaults.Enabled = deviceConnected;
            // The && chain reads the speed only when serviceDataValid is true. At or above the
            // speed limit the button is disabled.
            button_TabFaultMonitoring_ConfigureFaultMonitor.Enabled = deviceConnected && serviceDataValid && (serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm);

            if (deviceConnected && serviceDataValid)
            {
                // The picture box stays visible in both branches; only Enabled tells the valid
                // state from the disconnected one.
                pictureBox_TabFaultMonitoring_AbzWiring.Visible = true;
                pictureBox_TabFaultMonitoring_AbzWiring.Enabled = true;
                // Any wiring value other than the two known ones clears both the image and the
                // caption.
                switch (serviceData.encoder_abzWiring)
                {
                    case Allevex_Piq_Dio_DeviceData.AbzWiring.Differential:
                        pictureBox_TabFaultMonitoring_AbzWiring.Set(Properties.Resources.Allevex_Piq_St_AbzWiring_Differential, "Differential");
                        break;


                    case Allevex_Piq_Dio_DeviceData.AbzWiring.SingleEnded:
                        pictureBox_TabFaultMonitoring_AbzWiring.Set(Properties.Resources.Allevex_Piq_St_AbzWiring_SingleEnded, "Single Ended");
                        break;


                    default:
                        pictureBox_TabFaultMonitoring_AbzWiring.Set(null, null);
                        break;
                }


                // With automatic calibration the resistance value is not shown. Otherwise it is
                // printed with its unit, e.g. 120 becomes "120 Ohm (Ω)".
                if(serviceData.encoder_loadInputCalibration== Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Automatic)
                    label_TabFaultMonitoring_loadInputResistance.Text = "AUTOMATIC";
                else
                    label_TabFaultMonitoring_loadInputResistance.Text = serviceData.encoder_loadInputResistance_ohm.ToString() + " Ohm (Ω)";

                
                for (int i = 0; i < 4; i++)
                {
                    DataGridView faultMonitoring_dataGridView = dataGridViews[i];
                    Label faultMonitoring_dataGridViewLabel = dataGridViewLabels[i];

                    // A pair is skipped entirely if either control is null, so its label keeps
                    // whatever it showed before.
                    if ((faultMonitoring_dataGridView != null) && (faultMonitoring_dataGridViewLabel != null))
                    {
                        // The first three flags are OR-ed over the rows of the group. The last
                        // three are set directly by a matching row. Together they drive the
                        // summary precedence below.
                        bool atLeastOneFaultWarningAvailable = false;
                        bool atLeastOneFaultWarningEnabled = false;
                        bool atLeastOneFaultWarningActive = false;
                        bool atLeastOneFaultWarningError = false;
                        bool atLeastOneFaultWarningRecovered = false;
                        bool atLeastOneFaultWarning = false;
                        for (int r = 0; r < faultMonitoring_dataGridView.RowCount; r++)
                        {
                            // Column 0 must hold a value; its text is the fault code that drives
                            // the whole row.
                            string faultCode = faultMonitoring_dataGridView[0, r].Value.ToString();

                            // The code splits into a type letter and a bit number. "E24" gives
                            // type "E" and index 24, which tests bit 1 << 24 of the error masks.
                            // int.Parse throws if the rest is not a number.
                            string faultType = faultCode.Substring(0, 1);
                            int faultIndex = int.Parse(faultCode.Substring(1));

                            // These defaults (nothing available, disabled colours) remain for a
                            // code whose letter is neither "E" nor "W". Such a row then
                            // contributes nothing to the group summary.
                            bool faultWarningAvailable = false;
                            bool faultWarningEnabled = false;
                            bool faultWarningActive = false;
                            Color annunciatorForeColor = _Annunciator_ForeColorDisabled;
                            Color annunciatorBackColor = _Annunciator_BackColorDisabled;
                            
                            // Error states are tested in a fixed order: not available, disabled,
                            // active error, recovered, inactive, then OK. The first set bit wins,
                            // so a bit set in both system_errorCode and system_recoveryCode shows
                            // ERROR.
                            if (faultType == "E")
                            {
                                // An int shift uses only the low five bits of its count, so
                                // indices must stay within 0-31 to reach distinct bits.
                                if ((serviceData.system_errorNotAvailableMask & (1 << faultIndex)) != 0)
                                {
                                    // An N/A row leaves every flag false and so is ignored when
                                    // the group summary is built.
                                    faultMonitoring_dataGridView[2, r].Value = "N/A";
                                    annunciatorBackColor = _Annunciator_BackColorDisabled;
                                    annunciatorForeColor = _Annunciator_ForeColorDisabled;
                                }
                                else if ((serviceData.system_errorDisabledMask & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "DISABLED";
                                    annunciatorBackColor = _Annunciator_BackColorDisabled;
                                    annunciatorForeColor = _Annunciator_ForeColorDisabled;

                                    // A disabled row counts as available but not enabled. A group
                                    // made only of such rows summarises as DISABLED.
                                    faultWarningAvailable = true;
                                }
                                else if ((serviceData.system_errorCode & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "ERROR";
                                    annunciatorBackColor = _Annunciator_BackColorError;
                                    annunciatorForeColor = _Annunciator_ForeColorError;

                                    // An active error marks the row available, enabled and active,
                                    // and flags the group for the ERROR summary.
                                    faultWarningAvailable = true;
                                    faultWarningEnabled = true;
                                    faultWarningActive = true;
                                    atLeastOneFaultWarningError = true;
                                }
                                else if ((serviceData.system_recoveryCode & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "RECOVERED";
                                    annunciatorBackColor = _Annunciator_BackColorRecovered;
                                    annunciatorForeColor = _Annunciator_ForeColorRecovered;

                                    // Recovered rows count as active too, so a group with a
                                    // recovered row and otherwise OK rows summarises as RECOVERED.
                                    faultWarningAvailable = true;
                                    faultWarningEnabled = true;
                                    faultWarningActive = true;
                                    atLeastOneFaultWarningRecovered = true;
                                }
                                else if ((serviceData.system_errorInactiveMask & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "INACTIVE";
                                    annunciatorBackColor = _Annunciator_BackColorDisabled;
                                    annunciatorForeColor = _Annunciator_ForeColorDisabled;

                                    // An inactive row is available and enabled but not active. A
                                    // group whose rows are all inactive or disabled summarises as
                                    // INACTIVE.
                                    faultWarningAvailable = true;
                                    faultWarningEnabled = true;
                                }
                                else
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "OK";
                                    annunciatorBackColor = _Annunciator_BackColorOk;
                                    annunciatorForeColor = _Annunciator_ForeColorOk;

                                    // OK sets all three flags without setting any of the error,
                                    // recovered or warning flags.
                                    faultWarningAvailable = true;
                                    faultWarningEnabled = true;
                                    faultWarningActive = true;
                                }
                            }

                            else if (faultType == "W")
                            {
                                // Warning rows use their own set of masks in the same order as
                                // errors, but warnings have no recovered state.
                                if ((serviceData.system_warningNotAvailableMask & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "N/A";
                                    annunciatorBackColor = _Annunciator_BackColorDisabled;
                                    annunciatorForeColor = _Annunciator_ForeColorDisabled;
                                }
                                else if ((serviceData.system_warningDisabledMask & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "DISABLED";
                                    annunciatorBackColor = _Annunciator_BackColorDisabled;
                                    annunciatorForeColor = _Annunciator_ForeColorDisabled;

                                    faultWarningAvailable = true;
                                }
                                else if ((serviceData.system_warningCode & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "WARNING";
                                    annunciatorBackColor = _Annunciator_BackColorWarning;
                                    annunciatorForeColor = _Annunciator_ForeColorWarning;

                                    // Sets the group's warning flag. It ranks below error and
                                    // recovered in the summary.
                                    faultWarningAvailable = true;
                                    faultWarningEnabled = true;
                                    faultWarningActive = true;
                                    atLeastOneFaultWarning = true;
                                }
                                else if ((serviceData.system_warningInactiveMask & (1 << faultIndex)) != 0)
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "INACTIVE";
                                    annunciatorBackColor = _Annunciator_BackColorDisabled;
                                    annunciatorForeColor = _Annunciator_ForeColorDisabled;

                                    faultWarningAvailable = true;
                                    faultWarningEnabled = true;
                                }
                                else
                                {
                                    faultMonitoring_dataGridView[2, r].Value = "OK";
                                    annunciatorBackColor = _Annunciator_BackColorOk;
                                    annunciatorForeColor = _Annunciator_ForeColorOk;

                                    // Warning rows count as active like error rows, so a group
                                    // of warnings can reach OK or WARNING.
                                    faultWarningAvailable = true;
                                    faultWarningEnabled = true;
                                    faultWarningActive = true;
                                }
                            }


                            // Only the six codes below get a rewritten description. Any other row
                            // keeps the text already in column 1.
                            string faultDescription = null;
                            switch (faultCode)
                            {
                                case "E8":
                                    faultDescription = "COUPLING SLIP DETECTED";
                                    // The speed window is appended only for rows that are not N/A,
                                    // so an unavailable row shows just the base text.
                                    if (faultWarningAvailable)
                                    {
                                        string couplingSlipDetectionMaxSpeedText = "PPR OUT OF RANGE";
                                        
                                        // A window is shown only when lower < upper. For example,
                                        // 10 and 3000 give "COUPLING SLIP DETECTED (10 - 3000
                                        // RPM)", while equal or reversed limits give "(PPR OUT OF
                                        // RANGE)".
                                        if (serviceData.system_lowerCouplingSlipDetectionSpeedLimit_rpm < serviceData.system_upperCouplingSlipDetectionSpeedLimit_rpm)
                                        {
                                            couplingSlipDetectionMaxSpeedText = serviceData.system_lowerCouplingSlipDetectionSpeedLimit_rpm.ToString() + " - " + serviceData.system_upperCouplingSlipDetectionSpeedLimit_rpm.ToString() + " RPM";
                                        }
                                        
                                        faultDescription += " (" + couplingSlipDetectionMaxSpeedText +")";
                                    }
                                    break;

                                case "E9":
                                    faultDescription = "CIRCULAR SPEED ABOVE UPPER ERROR LIMIT";
                                    // Each limit is appended only when the row is available, as
                                    // with E8.
                                    if (faultWarningAvailable)
                                        faultDescription += " (" + serviceData.system_upperCircularSpeedErrorLimit_rpm.ToString() + " RPM)";
                                    break;
                                        
                                case "E24":
                                    faultDescription = "TEMPERATURE ABOVE UPPER ERROR LIMIT";
                                    if (faultWarningAvailable)
                                        faultDescription += " (" + serviceData.system_upperPcbTemperatureErrorLimit_degC.ToString() + "°C)";
                                    break;

                                case "E25":
                                    faultDescription = "TEMPERATURE BELOW LOWER ERROR LIMIT";
                                    if (faultWarningAvailable)
                                        faultDescription += " (" + serviceData.system_lowerPcbTemperatureErrorLimit_degC.ToString() + "°C)";
                                    break;

                                case "W24":
                                    faultDescription = "TEMPERATURE UPPER WARNING LIMIT";
                                    if (faultWarningAvailable)
                                        faultDescription += " (" + serviceData.system_upperPcbTemperatureWarningLimit_degC.ToString() + "°C)";
                                    break;

                                case "W25":
                                    faultDescription = "TEMPERATURE BELOW WARNING LIMIT";
                                    if (faultWarningAvailable)
                                        faultDescription += " (" + serviceData.system_lowerPcbTemperatureWarningLimit_degC.ToString() + "°C)";
                                    break;
                            }
                            // A null description means the code had no case above, so the existing
                            // cell text is left alone.
                            if(faultDescription != null)
                            {
                                faultMonitoring_dataGridView[1, r].Value = faultDescription;
                            }


                            // Columns 0, 1 and 3 always get the fixed enabled colours. Only the
                            // status column 2 takes the per-state colours chosen above.
                            faultMonitoring_dataGridView[0, r].Style.BackColor = _Annunciator_BackColorEnabled;
                            faultMonitoring_dataGridView[0, r].Style.ForeColor = _Annunciator_ForeColorEnabled;

                            faultMonitoring_dataGridView[1, r].Style.BackColor = _Annunciator_BackColorEnabled;
                            faultMonitoring_dataGridView[1, r].Style.ForeColor = _Annunciator_ForeColorEnabled;

                            faultMonitoring_dataGridView[2, r].Style.BackColor = annunciatorBackColor;
                            faultMonitoring_dataGridView[2, r].Style.ForeColor = annunciatorForeColor;

                            faultMonitoring_dataGridView[3, r].Style.BackColor = _Annunciator_BackColorEnabled;
                            faultMonitoring_dataGridView[3, r].Style.ForeColor = _Annunciator_ForeColorEnabled;
                            // Column 3 shows 1 for an enabled row and 0 otherwise. The
                            // disconnected branch writes 2 instead.
                            faultMonitoring_dataGridView[3, r].Value = faultWarningEnabled ? 1 : 0;

                            // OR-ing over the rows means a single available, enabled or active row
                            // is enough to lift the group past that summary level.
                            atLeastOneFaultWarningAvailable |= faultWarningAvailable;
                            atLeastOneFaultWarningEnabled |= faultWarningEnabled;
                            atLeastOneFaultWarningActive |= faultWarningActive;
                        }

                        faultMonitoring_dataGridView.GridColor = System.Drawing.Color.LightSlateGray;


                        // The summary uses the first matching level: NOT AVAILABLE, DISABLED,
                        // INACTIVE, ERROR, RECOVERED, WARNING, then OK. A grid with zero rows
                        // leaves every flag false and shows NOT AVAILABLE. A group with one ERROR
                        // row and one RECOVERED row shows ERROR.
                        if (atLeastOneFaultWarningAvailable == false)
                        {
                            faultMonitoring_dataGridViewLabel.Text = "NOT AVAILABLE";
                            faultMonitoring_dataGridViewLabel.BackColor = _Annunciator_BackColorDisabled;
                            faultMonitoring_dataGridViewLabel.ForeColor = _Annunciator_ForeColorDisabled;
                        }
                        else if (atLeastOneFaultWarningEnabled == false)
                        {
                            faultMonitoring_dataGridViewLabel.Text = "DISABLED";
                            faultMonitoring_dataGridViewLabel.BackColor = _Annunciator_BackColorDisabled;
                            faultMonitoring_dataGridViewLabel.ForeColor = _Annunciator_ForeColorDisabled;
                        }
                        else if (atLeastOneFaultWarningActive == false)
                        {
                            // Reached when some row is enabled but none is active, i.e. every
                            // enabled row is INACTIVE.
                            faultMonitoring_dataGridViewLabel.Text = "INACTIVE";
                            faultMonitoring_dataGridViewLabel.BackColor = _Annunciator_BackColorDisabled;
                            faultMonitoring_dataGridViewLabel.ForeColor = _Annunciator_ForeColorDisabled;
                        }
                        else if (atLeastOneFaultWarningError)
                        {
                            faultMonitoring_dataGridViewLabel.Text = "ERROR";
                            faultMonitoring_dataGridViewLabel.BackColor = _Annunciator_BackColorError;
                            faultMonitoring_dataGridViewLabel.ForeColor = _Annunciator_ForeColorError;
                        }
                        else if (atLeastOneFaultWarningRecovered)
                        {
                            faultMonitoring_dataGridViewLabel.Text = "RECOVERED";
                            faultMonitoring_dataGridViewLabel.BackColor = _Annunciator_BackColorRecovered;
                            faultMonitoring_dataGridViewLabel.ForeColor = _Annunciator_ForeColorRecovered;
                        }
                        else if (atLeastOneFaultWarning)
                        {
                            faultMonitoring_dataGridViewLabel.Text = "WARNING";
                            faultMonitoring_dataGridViewLabel.BackColor = _Annunciator_BackColorWarning;
                            faultMonitoring_dataGridViewLabel.ForeColor = _Annunciator_ForeColorWarning;
                        }
                        else
                        {
                            // Reached when at least one row is active but none is in error,
                            // recovered or warning.
                            faultMonitoring_dataGridViewLabel.Text = "OK";
                            faultMonitoring_dataGridViewLabel.BackColor = _Annunciator_BackColorOk;
                            faultMonitoring_dataGridViewLabel.ForeColor = _Annunciator_ForeColorOk;
                        }

                        // Re-enables controls that the disconnected branch may have disabled on an
                        // earlier call.
                        faultMonitoring_dataGridView.Enabled = true;
                        faultMonitoring_dataGridViewLabel.Enabled = true;
                    }
                }
            }

            else
            {
                // Without a connection or with invalid data, every value is blanked and the grids
                // and labels are disabled. The picture box keeps its last image but is shown
                // disabled.
                pictureBox_TabFaultMonitoring_AbzWiring.Visible = true;
                pictureBox_TabFaultMonitoring_AbzWiring.Enabled = false;
                label_TabFaultMonitoring_loadInputResistance.Text = "-";
                
                for (int i = 0; i < 4; i++)
                {
                    DataGridView faultMonitoring_dataGridView = dataGridViews[i];
                    Label faultMonitoring_dataGridViewLabel = dataGridViewLabels[i];

                    if ((faultMonitoring_dataGridView != null) && (faultMonitoring_dataGridViewLabel != null))
                    {
                        // Labels go back to the standard system colours instead of annunciator
                        // colours.
                        faultMonitoring_dataGridViewLabel.Text = "-";
                        faultMonitoring_dataGridViewLabel.Enabled = false;
                        faultMonitoring_dataGridViewLabel.BackColor = System.Drawing.SystemColors.Control;
                        faultMonitoring_dataGridViewLabel.ForeColor = System.Drawing.SystemColors.ControlText;

                        faultMonitoring_dataGridView.GridColor = System.Drawing.Color.LightSlateGray;

                        // The base descriptions are rewritten without their limit suffixes, so no
                        // limits from earlier valid data remain on screen.
                        for (int r = 0; r < faultMonitoring_dataGridView.RowCount; r++)
                        {
                            string faultCode = faultMonitoring_dataGridView[0, r].Value.ToString();
                            string faultDescription = null;
                            switch (faultCode)
                            {
                                case "E8":
                                    faultDescription = "COUPLING SLIP DETECTED";
                                    break;

                                case "E9":
                                    faultDescription = "CIRCULAR SPEED ABOVE UPPER ERROR LIMIT";
                                    break;

                                case "E24":
                                    faultDescription = "TEMPERATURE ABOVE UPPER ERROR LIMIT";
                                    break;

                                case "E25":
                                    faultDescription = "TEMPERATURE BELOW LOWER ERROR LIMIT";
                                    break;

                                case "W24":
                                    faultDescription = "TEMPERATURE UPPER WARNING LIMIT";
                                    break;

                                case "W25":
                                    faultDescription = "TEMPERATURE BELOW WARNING LIMIT";
                                    break;
                            }
                            if (faultDescription != null)
                            {
                                faultMonitoring_dataGridView[1, r].Value = faultDescription;
                            }

                            faultMonitoring_dataGridView[0, r].Style.BackColor = System.Drawing.SystemColors.Control;
                            faultMonitoring_dataGridView[0, r].Style.ForeColor = System.Drawing.SystemColors.ControlText;

                            faultMonitoring_dataGridView[1, r].Style.BackColor = System.Drawing.SystemColors.Control;
                            faultMonitoring_dataGridView[1, r].Style.ForeColor = System.Drawing.SystemColors.ControlText;

                            faultMonitoring_dataGridView[2, r].Style.BackColor = System.Drawing.SystemColors.Control;
                            faultMonitoring_dataGridView[2, r].Style.ForeColor = System.Drawing.SystemColors.ControlText;
                            faultMonitoring_dataGridView[2, r].Value = "-";

                            faultMonitoring_dataGridView[3, r].Style.BackColor = System.Drawing.SystemColors.Control;
                            faultMonitoring_dataGridView[3, r].Style.ForeColor = System.Drawing.SystemColors.ControlText;
                            // Writes 2 into column 3, the value used for the disconnected state,
                            // distinct from the 0 and 1 written when data is valid.
                            faultMonitoring_dataGridView[3, r].Value = 2;
                        }

                        // Clearing the selection keeps no highlighted row in the disabled grid.
                        faultMonitoring_dataGridView.Enabled = false;
                        faultMonitoring_dataGridView.ClearSelection();
                    }
                }
            }
        }
        //---------------------------------------------
        private void UpdateForm_TabEventLog(bool deviceConnected, ref Allevex_Piq_Dio_DeviceData.TotalEventLog eventLog, bool eventLogValid)
        {
            // Like clearing faults, clearing the event log needs only a connection.
            button_TabEventLog_ClearEventLog.Enabled = deviceConnected;

            if (deviceConnected && eventLogValid)
            {
                // No events in event log
                //-------------------------------------
                if (eventLog.nrOfEvents <= 0)
                {
                    // An empty log, including a non-positive count, clears the rows and shows a
                    // label in their place.
                    dataGridView_TabEventLog_EventLog.Rows.Clear();
                    label_TabEventLog_EventLog.Text = "NO EVENTS LOGGED";
                    label_TabEventLog_EventLog.Visible = true;
                }
                
                // Events in event log
                //-------------------------------------
                else
                {
                    // The label is hidden whenever events exist, whether or not the grid is
                    // rebuilt.
                    label_TabEventLog_EventLog.Visible = false;

                    
                    // Check for update
                    //-------------------------------------
                    bool update = false;

                    // The grid is rebuilt when the row count differs from nrOfEvents, or when the
                    // counts match but updateCounter differs from the value stored in the Tag of
                    // the first cell. Since nrOfEvents > 0 here, equal counts guarantee that row 0
                    // exists.
                    if(eventLog.nrOfEvents!= dataGridView_TabEventLog_EventLog.RowCount)
                    {
                        update = true;
                    }
                    else if (eventLog.updateCounter != (uint)dataGridView_TabEventLog_EventLog[0, 0].Tag) // -> First cell always shows the newest event
                    {
                        update = true;
                    }


                    // Check for update
                    //-------------------------------------
                    if (update)
                    {
                        // Clean-up dataGridView
                        //-------------------------------------
                        while (dataGridView_TabEventLog_EventLog.Rows.Count < eventLog.nrOfEvents)
                        {
                            dataGridView_TabEventLog_EventLog.Rows.Add("", "", "", "", "");
                        }
                        while (dataGridView_TabEventLog_EventLog.Rows.Count > eventLog.nrOfEvents)
                        {
                            dataGridView_TabEventLog_EventLog.Rows.Remove(dataGridView_TabEventLog_EventLog.Rows[dataGridView_TabEventLog_EventLog.Rows.Count-1]);
                        }


                        // Update dataGridView
                        //-------------------------------------
                        for (int e=0; e < eventLog.nrOfEvents; e++)
                        {
                            // Every row is tagged with the log-wide update counter, not its own
                            // event number. Only the tag of row 0 is read back by the change check
                            // above.
                            uint eventCounter = eventLog.updateCounter;
                            string eventCounterText = eventLog.eventCounter_array[e].ToString();

                            // Seconds are split into days, hours, minutes and seconds with
                            // two-digit padding. 90061 s gives 1 day, remainder 3661 = 1 h, 61 %
                            // 60 = 1 min and 1 s, so "01:01:01:01". Days above 99 simply print
                            // more digits.
                            string eventTimestampText = ((uint)(eventLog.timeStamp_sec_array[e] / 86400)).ToString("D2") + ":"                     // Days
                                                        + (((uint)(eventLog.timeStamp_sec_array[e] % 86400) / 3600)).ToString("D2") + ":"          // Hours
                                                        + (((uint)(eventLog.timeStamp_sec_array[e] % 3600) / 60)).ToString("D2") + ":"             // Minutes
                                                        + (((uint)(eventLog.timeStamp_sec_array[e] % 60))).ToString("D2");           // Seconds


                            // The event type is shown as its numeric value. The readable
                            // description comes from the converter below.
                            string eventTypeText = ((uint)(eventLog.eventType_array[e])).ToString();
                            string eventLevel = BelvoTec_Application._DeviceData.ConvertLogEventLevelToString(eventLog.eventLevel_array[e]);

                            string description = "", correctiveAction = "";
                            // Description and corrective action are filled through ref parameters,
                            // so their "" initial values show if the converter leaves them unset.
                            BelvoTec_Application._DeviceData.ConvertLogEventTypeToString(eventLog.eventType_array[e], eventLog.eventParameter_array[e], ref description, ref correctiveAction);

                            dataGridView_TabEventLog_EventLog.Rows[e].SetValues(eventCounterText, eventTimestampText, eventTypeText, eventLevel, description, correctiveAction);
                            dataGridView_TabEventLog_EventLog[0, e].Tag = eventCounter;
                        }

                        // Clearing the selection and setting CurrentCell to null leaves no row
                        // highlighted after the rebuild.
                        dataGridView_TabEventLog_EventLog.Enabled = true;
                        dataGridView_TabEventLog_EventLog.ClearSelection();
                        dataGridView_TabEventLog_EventLog.CurrentCell = null;
                    }
                }
            }
            else
            {
                // Without a connection or with an invalid log, the grid is emptied and the label
                // is hidden, so neither rows nor "NO EVENTS LOGGED" appear.
                dataGridView_TabEventLog_EventLog.Rows.Clear();
                label_TabEventLog_EventLog.Visible = false;
            }
        }
        //---------------------------------------------
        private void UpdateForm_TabDeviceConfiguration(bool deviceConnected, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData, bool serviceDataValid)
        {
            // Configuring the device also requires the programmableUnitFlag bit in
            // device_modelAttributes, in addition to valid data and a speed below the limit.
            button_TabDeviceConfiguration_ConfigureDevice.Enabled = deviceConnected && serviceDataValid && ((serviceData.device_modelAttributes & (ushort)Allevex_Piq_Dio_DeviceData.ModelAttributes.programmableUnitFlag) != 0) && (serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm);

            if (deviceConnected && serviceDataValid)
            {
                // Pulses per revolution are shown as a plain number.
                label_TabDeviceConfiguration_PulsesPerRevolution.Enabled = true;
                label_TabDeviceConfiguration_PulsesPerRevolution.Text = serviceData.encoder_pulsesPerRevolution.ToString();

                pictureBox_TabDeviceConfiguration_ZPolarity.Enabled = true;
                switch (serviceData.encoder_zPolarity)
                {
                    case Allevex_Piq_Dio_DeviceData.ZPolarity.StandardActiveHigh:
                        pictureBox_TabDeviceConfiguration_ZPolarity.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZPolarity_StandardHigh, "Standard High");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZPolarity.InvertedActiveLow:
                        pictureBox_TabDeviceConfiguration_ZPolarity.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZPolarity_InvertedLow, "Inverted Low");
                        break;

                    default:
                        pictureBox_TabDeviceConfiguration_ZPolarity.Set(null, null);
                        break;
                }
                    
                // The Z index picture is derived from the gating option. The four AB combinations
                // map to 90, the four single-level A/B options to 180, and plain A or B to 360
                // electrical degrees.
                pictureBox_TabDeviceConfiguration_ZIndex.Enabled = true;
                switch (serviceData.encoder_zGating)
                {
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_10:
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_11:
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_01:
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_00:
                        pictureBox_TabDeviceConfiguration_ZIndex.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZIndex_90, "90  Electrical Degrees");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatA_1:
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatA_0:
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatB_1:
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatB_0:
                        pictureBox_TabDeviceConfiguration_ZIndex.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZIndex_180, "180 Electrical Degrees");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatA:
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatB:
                        pictureBox_TabDeviceConfiguration_ZIndex.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZIndex_360, "360 Electrical Degrees");
                        break;

                    default:
                        pictureBox_TabDeviceConfiguration_ZIndex.Set(null, null);
                        break;
                }

                pictureBox_TabDeviceConfiguration_ZGating.Enabled = true;
                // The same gating value is switched on again to pick the picture for its exact
                // option. Any value outside the ten listed clears both pictures.
                switch (serviceData.encoder_zGating)
                {
                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_00:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatABis00, "Z at AB is Low/Low");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_01:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatABis01, "Z at AB is Low/High");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_10:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatABis10, "Z at AB is High/low");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_11:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatABis11, "Z at AB is High/High");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatA_0:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatAis0, "Z at A is Low");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatA_1:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatAis1, "Z at A is High");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatB_0:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatBis0, "Z at B is Low");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatB_1:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatBis1, "Z at B is High");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatA:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatA, "Z at A");
                        break;

                    case Allevex_Piq_Dio_DeviceData.ZGating.ZatB:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_ZGating_ZatB, "Z at B");
                        break;

                    default:
                        pictureBox_TabDeviceConfiguration_ZGating.Set(null, null);
                        break;
                }
                    
                // Phasing, ABZ voltage and fault voltage follow the same pattern: one image and
                // caption per known value, cleared for anything else.
                pictureBox_TabDeviceConfiguration_Phasing.Enabled = true;
                switch (serviceData.encoder_phasing)
                {
                    case Allevex_Piq_Dio_DeviceData.Phasing.AleadingB:
                        pictureBox_TabDeviceConfiguration_Phasing.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_Phasing_AleadingB, "A leading B");
                        break;

                    case Allevex_Piq_Dio_DeviceData.Phasing.BleadingA:
                        pictureBox_TabDeviceConfiguration_Phasing.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_Phasing_BleadingA, "B leading A");
                        break;

                    default:
                        pictureBox_TabDeviceConfiguration_Phasing.Set(null, null);
                        break;
                }

                pictureBox_TabDeviceConfiguration_AbzVoltage.Enabled = true;
                switch (serviceData.encoder_abzVoltage)
                {
                    case Allevex_Piq_Dio_DeviceData.AbzVoltage.Ttl:
                        pictureBox_TabDeviceConfiguration_AbzVoltage.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_AbzVoltage_Ttl, "TTL");
                        break;

                    case Allevex_Piq_Dio_DeviceData.AbzVoltage.Htl:
                        pictureBox_TabDeviceConfiguration_AbzVoltage.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_AbzVoltage_Htl, "HTL");
                        break;

                    default:
                        pictureBox_TabDeviceConfiguration_AbzVoltage.Set(null, null);
                        break;
                }

                pictureBox_TabDeviceConfiguration_FaultVoltage.Enabled = true;
                switch (serviceData.encoder_faultVoltage)
                {
                    case Allevex_Piq_Dio_DeviceData.FaultVoltage.Ttl:
                        pictureBox_TabDeviceConfiguration_FaultVoltage.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_FaultVoltage_Ttl, "TTL");
                        break;

                    case Allevex_Piq_Dio_DeviceData.FaultVoltage.Htl:
                        pictureBox_TabDeviceConfiguration_FaultVoltage.Set(BelvoTec.Properties.Resources.Allevex_Piq_St_FaultVoltage_Htl, "HTL");
                        break;

                    default:
                        pictureBox_TabDeviceConfiguration_FaultVoltage.Set(null, null);
                        break;
                }
            }

            else
            {
                // When disconnected or invalid, the picture boxes keep their last image but are
                // disabled, and only the pulse count is blanked.
                label_TabDeviceConfiguration_PulsesPerRevolution.Enabled = false;
                label_TabDeviceConfiguration_PulsesPerRevolution.Text = "-";

                pictureBox_TabDeviceConfiguration_ZPolarity.Enabled = false;
                pictureBox_TabDeviceConfiguration_ZIndex.Enabled = false;
                pictureBox_TabDeviceConfiguration_ZGating.Enabled = false;
                pictureBox_TabDeviceConfiguration_Phasing.Enabled = false;
                pictureBox_TabDeviceConfiguration_AbzVoltage.Enabled = false;
                pictureBox_TabDeviceConfiguration_FaultVoltage.Enabled = false;
            }
        }
        //---------------------------------------------
        private void UpdateForm_TabMiscellaneous(bool deviceConnected, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData, bool serviceDataValid)
        {
            // Uploading firmware stays possible with invalid service data. The || reads the speed
            // only when the data is valid, and then requires it to be below the limit.
            button_TabMiscellaneous_UploadFirmware.Enabled = deviceConnected && ((serviceDataValid == false) || (serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm));
            // Downloading the configuration and creating a report need valid data but no speed
            // check, since they do not modify the device.
            button_TabMiscellaneous_DownloadConfiguration.Enabled = deviceConnected && serviceDataValid;
            button_TabMiscellaneous_UploadConfiguration.Enabled = deviceConnected && serviceDataValid && (serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm);
            button_TabMiscellaneous_RebootDevice.Enabled= deviceConnected && serviceDataValid && (serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm);
            // Resetting also requires that system_factoryDefaultsMissing is false, on top of valid
            // data and the speed limit.
            button_TabMiscellaneous_ResetToFactoryDefaults.Enabled = deviceConnected && serviceDataValid && (serviceData.system_factoryDefaultsMissing == false) && (serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm);
            button_TabMiscellaneous_CreateReport.Enabled = deviceConnected && serviceDataValid;
        }
        //-----------------------------------------------------------------
        private void UpdateForm_TabWebResources(bool deviceConnected, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData, bool serviceDataValid)
        {
        }
        //---------------------------------------------
        private void FormIoMonitorUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Refresh invalidates the picture box and repaints it at once, so each timer tick
            // redraws the IO monitor.
            pictureBox_IoMonitor.Refresh();
        }
        //---------------------------------------------
        #endregion
    }
}
