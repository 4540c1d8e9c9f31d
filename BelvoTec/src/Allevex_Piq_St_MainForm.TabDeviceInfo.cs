/*
 * Fills the device-information tab of the main form from one snapshot of service data read from a
 * device. One routine takes a connection flag, the service data and a validity flag. The
 * clear-all-faults button follows the connection flag alone, while each label this routine handles
 * is either filled from the snapshot or blanked, depending on both flags together. When both hold,
 * raw device fields become display text: firmware version and checksum strings,
 * day:hour:minute:second durations, grouped counters, scaled temperature, voltage and speed, an
 * encoder pulse count and four colored annunciators. Otherwise each label falls back to "-", is
 * disabled, and the annunciators return to system colors, so nothing from an earlier snapshot
 * stays on screen.
 */
using System;
using System.Collections.Generic; // List<>
using System.Drawing;
using System.Windows.Forms;


using DalreNex;


namespace BelvoTec
{
    public partial class Allevex_Piq_St_MainForm : Form
    {
        #region Support functions
        /// <summary>
        /// Rewrites the whole tab on every call and keeps no state of its own between calls. It
        /// only reads serviceData despite the ref parameter; it writes Text, Enabled and, for the
        /// annunciators, BackColor and ForeColor. Both branches below touch the same set of labels,
        /// so a label added to one branch must also be added to the other, or it keeps its old
        /// contents when the flags change. Because it assigns WinForms control properties directly,
        /// it has to run on the thread that owns the form.
        /// </summary>
        private void UpdateForm_TabDeviceInfo(bool deviceConnected, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData, bool serviceDataValid)
        {
            // ###################################################
            // Evaluate device operation state and device condition
            // ###################################################
            #region Global, enable/disable controls
            this.button_TabDeviceInfo_ClearAllFaults.Enabled = deviceConnected;
            #endregion
            // ###################################################

            // ###################################################
            // Update device status
            // ###################################################
            #region Operation, label & status conditioning
            if ((deviceConnected) && (serviceDataValid))
            {
                // Model number, order number and date code are shown exactly as the device
                // reported them, with no parsing or checking.
                this.label_TabDeviceInfo_DeviceCharasteristics_ModelNumber.Text = serviceData.device_modelNumber;
                this.label_TabDeviceInfo_DeviceCharasteristics_ModelNumber.Enabled = true;

                this.label_TabDeviceInfo_DeviceCharasteristics_OrderNumber.Text = serviceData.device_orderNumber;
                this.label_TabDeviceInfo_DeviceCharasteristics_OrderNumber.Enabled = true;

                this.label_TabDeviceInfo_DeviceCharasteristics_DateCode.Text = serviceData.device_dateCode;
                this.label_TabDeviceInfo_DeviceCharasteristics_DateCode.Enabled = true;

                // Attemp to parse version:
                string strVersion = "-";
                try
                {
                    // Make sure we can parse the version, if so we have a "formal" version:
                    Version v = Version.Parse(serviceData.firmware_version);
                    // The "indev" version is indicated by a "minor revision" <> 0:
                    strVersion = serviceData.firmware_version + ((v.MinorRevision != 0) ? " (INDEV)" : "");
                } catch
                {
                    // Any parse exception lands here, for example a non-numeric part or a
                    // component count outside two to four. The raw version text is then shown with
                    // no INDEV tag, so an unparsable version is never marked either way.
                    strVersion = serviceData.firmware_version;
                }
                strVersion += (serviceData.firmware_svnRevision != "") ? " (" + serviceData.firmware_svnRevision + ")" : "";

                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_Version.Text = strVersion;
                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_Version.Enabled = true;

                // Build time is passed through as the text the device reported.
                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_BuildTime.Text = serviceData.firmware_buildTime;
                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_BuildTime.Enabled = true;

                // a: If checksum is 0xFFFF, then checksum data are not available in Pulse IQ software
                // b: compare checksum with the checksum read from Pulse- IQ memory
                if (serviceData.firmware_checksumCurrent == 0xFFFF)
                {
                    // 0xFFFF is tested before any comparison, so when the current checksum carries
                    // that marker the stored value is never shown beside it.
                    this.label_TabDeviceInfo_FirmwareCharasteristics_Checksum.Text = "NO-DATA";
                }
                else
                {
                    // Both values use the X4 format, four upper-case hex digits with leading
                    // zeros. A matching pair of 0x1A2B shows "[1A2B]". A current 0x1A2B against a
                    // stored 0x1A2C shows "[1A2B] != [1A2C]", with the current value first.
                    if (serviceData.firmware_checksumCurrent == serviceData.firmware_checksumStored)
                    {
                        this.label_TabDeviceInfo_FirmwareCharasteristics_Checksum.Text = $"[{serviceData.firmware_checksumCurrent.ToString("X4")}]";
                    }
                    else
                    {
                        this.label_TabDeviceInfo_FirmwareCharasteristics_Checksum.Text = $"[{serviceData.firmware_checksumCurrent.ToString("X4")}]" + " != " + $"[{serviceData.firmware_checksumStored.ToString("X4")}]";
                    }
                }
                // The checksum label is enabled in all three cases, including NO-DATA.
                this.label_TabDeviceInfo_FirmwareCharasteristics_Checksum.Enabled = true;

                // Total seconds are split into days, hours, minutes and seconds by division and
                // remainder. Only the day part is unpadded, so it can grow past two digits.
                // Example: 90061 s gives 90061/86400 = 1 day, (90061%86400)/3600 = 1 h,
                // (90061%3600)/60 = 1 min and 90061%60 = 1 s, shown as "1:01:01:01". The D2 format
                // works only on integer types, so each division here truncates.
                this.label_TabDeviceInfo_LifeCycleData_TotalOperatingTime.Text = (serviceData.lifeCycle_operatingTime_sec / 86400) + ":" +
                                                                                       ((serviceData.lifeCycle_operatingTime_sec % 86400) / 3600).ToString("D2") + ":" +
                                                                                       ((serviceData.lifeCycle_operatingTime_sec % 3600) / 60).ToString("D2") + ":" +
                                                                                       ((serviceData.lifeCycle_operatingTime_sec % 60)).ToString("D2");
                this.label_TabDeviceInfo_LifeCycleData_TotalOperatingTime.Enabled = true;

                // Counters use the pattern #,##0: digits are grouped in threes, the group
                // separator comes from the provider BelvoTec_Application._Nfi, and at least one
                // digit is always printed, so zero shows as "0". With a comma separator, 1234567
                // shows as "1,234,567". The boot and fault counters below use the same pattern and
                // provider.
                this.label_TabDeviceInfo_LifeCycleData_TotalcircularDistance.Text = string.Format(BelvoTec_Application._Nfi, "{0:#,##0}", serviceData.lifeCycle_circularDistance_rot);
                this.label_TabDeviceInfo_LifeCycleData_TotalcircularDistance.Enabled = true;

                this.label_TabDeviceInfo_LifeCycleData_NrOfSystemBoots.Text = string.Format(BelvoTec_Application._Nfi, "{0:#,##0}", serviceData.lifeCycle_nrOfSystemBoots);
                this.label_TabDeviceInfo_LifeCycleData_NrOfSystemBoots.Enabled = true;

                this.label_TabDeviceInfo_LifeCycleData_NrOfElectronicFaults.Text = string.Format(BelvoTec_Application._Nfi, "{0:#,##0}", serviceData.lifeCycle_nrOfElectronicFaults);
                this.label_TabDeviceInfo_LifeCycleData_NrOfElectronicFaults.Enabled = true;

                this.label_TabDeviceInfo_LifeCycleData_NrOfTemperatureFaults.Text = string.Format(BelvoTec_Application._Nfi, "{0:#,##0}", serviceData.lifeCycle_nrOfTemperatureFaults);
                this.label_TabDeviceInfo_LifeCycleData_NrOfTemperatureFaults.Enabled = true;

                this.label_TabDeviceInfo_LifeCycleData_NrOfCableFaults.Text = string.Format(BelvoTec_Application._Nfi, "{0:#,##0}", serviceData.lifeCycle_nrOfCableFaults);
                this.label_TabDeviceInfo_LifeCycleData_NrOfCableFaults.Enabled = true;

                this.label_TabDeviceInfo_LifeCycleData_NrOfCouplingSlipFaults.Text = string.Format(BelvoTec_Application._Nfi, "{0:#,##0}", serviceData.lifeCycle_nrOfCouplingSlipFaults);
                this.label_TabDeviceInfo_LifeCycleData_NrOfCouplingSlipFaults.Enabled = true;

                // System
                string localTimeTimespan = ((serviceData.system_localTime_Ms / 86400000)).ToString() + ":" +
                                          ((serviceData.system_localTime_Ms % 86400000) / 3600000).ToString("D2") + ":" +
                                          ((serviceData.system_localTime_Ms % 3600000) / 60000).ToString("D2") + ":" +
                                          ((serviceData.system_localTime_Ms % 60000) / 1000).ToString("D2");
                // The device clock in milliseconds goes through the same day:hh:mm:ss split as the
                // operating time, with every divisor scaled by 1000. Leftover milliseconds are
                // dropped, not rounded. Example: 3723500 ms gives 0 days, 1 h, 2 min and 3 s, with
                // the 500 ms discarded, shown as "0:01:02:03".
                this.label_TabDeviceInfo_SystemData_LocalTime.Text = localTimeTimespan;
                this.label_TabDeviceInfo_SystemData_LocalTime.Enabled = true;

                // The raw temperature is divided by 10 to give degrees Celsius with one decimal,
                // and Fahrenheit is derived from that as C × 1.8 + 32. The two-section format
                // always prints a sign, and zero takes the first section, giving "+0.0". Example:
                // 235 shows as "+23.5 °C / +74.3 °F", and -50 shows as "-5.0 °C / +23.0 °F".
                this.label_TabDeviceInfo_SystemData_CurrentTemperature.Text = string.Format(BelvoTec_Application._Nfi, "{0:+0.0;-0.0} °C", serviceData.system_temperature_tc / 10.0d) +
                                                                              " / " + 
                                                                              string.Format(BelvoTec_Application._Nfi, "{0:+0.0;-0.0} °F", serviceData.system_temperature_tc / 10.0d * 1.8d + 32.0d);
                this.label_TabDeviceInfo_SystemData_CurrentTemperature.Enabled = true;

                // Millivolts are divided by 1000 to give volts with three decimals and an explicit
                // sign, so 24150 shows as "+24.150 V" and 0 shows as "+0.000 V".
                this.label_TabDeviceInfo_SystemData_CurrentVoltage.Text = string.Format(BelvoTec_Application._Nfi, "{0:+0.000;-0.000} V", serviceData.system_voltage_mV / 1000.0d);
                this.label_TabDeviceInfo_SystemData_CurrentVoltage.Enabled = true;


                // Position and speed 
                UInt32 pulseNr = (UInt32)(((UInt64)(serviceData.encoder_position_12x20 & 0x000FFFFF) * (UInt64)serviceData.encoder_pulsesPerRevolution) >> 20);
                // The pulse count on the line above keeps only the low 20 bits of the encoder
                // position and treats them as a fraction of 2^20. It multiplies that by the pulses
                // per revolution and shifts right by 20, so the upper position bits play no part.
                // The product is formed in UInt64 before the shift so it does not wrap at 32 bits.
                // Example: low bits 0x80000 (524288, half of 2^20) with 1024 pulses per revolution
                // gives 524288 × 1024 >> 20 = 512.
                this.label_TabDeviceInfo_PositionData_PulseCount.Text = pulseNr.ToString();
                this.label_TabDeviceInfo_PositionData_PulseCount.Enabled = true;

                // Bit 0 of the position status reads as ERROR and bit 1 as WARNING. Both bits are
                // tested together first, so a value with both set shows "ERROR + WARNING" instead
                // of only the first match. Higher bits are ignored: 0x04 alone shows "OK", and
                // 0x07 shows "ERROR + WARNING".
                this.label_TabDeviceInfo_PositionData_PositionStatus.Text = ((serviceData.encoder_positionStatus & 0x03) == 0x03 ? "ERROR + WARNING" :
                                                                            ((serviceData.encoder_positionStatus & 0x01) == 0x01 ? "ERROR" :
                                                                            ((serviceData.encoder_positionStatus & 0x02) == 0x02 ? "WARNING" :
                                                                             "OK")));
                this.label_TabDeviceInfo_PositionData_PositionStatus.Enabled = true;

                // Speed is divided by 100 and shown with two signed decimals, so -1234 shows as
                // "-12.34" and 0 shows as "+0.00".
                this.label_TabDeviceInfo_PositionData_circularSpeed.Text = string.Format(BelvoTec_Application._Nfi, "{0:+0.00;-0.00}", serviceData.encoder_circularSpeed_hrpm / 100.0d);
                this.label_TabDeviceInfo_PositionData_circularSpeed.Enabled = true;

                // Always show the painted condition (not the realtime)
                switch (serviceData.system_electronicFaultLedState)
                {
                    // Each of the four annunciators maps its LED state from the snapshot to a text
                    // and a background/foreground color pair. Ok, Warning, Failure and Recovered
                    // each get their own colors, and Failure is labelled "ERROR". Undefined, Off,
                    // Disabled, Inactive and NotAvailable all share the disabled colors. So does
                    // any value outside the named members, which reaches default and shows "OUT OF
                    // RANGE".
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Undefined:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "UNDEFINED";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Off:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "OFF";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Disabled:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "DISABLED";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Inactive:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "INACTIVE";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "OK";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorOk;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorOk;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "WARNING";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorWarning;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorWarning;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "ERROR";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorError;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorError;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "RECOVERED";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorRecovered;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorRecovered;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.NotAvailable:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "NOT AVAILABLE";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    default:
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "OUT OF RANGE";
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                }
                // Enabled is set after the switch, so the label is enabled for every LED state,
                // including OUT OF RANGE.
                this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Enabled = true;

                // Always show the painted condition (not the realtime)
                switch (serviceData.system_couplingSlipFaultLedState)
                {
                    // The coupling-slip annunciator uses the same state-to-text-and-color mapping
                    // as the electronic-fault one. A change to the mapping has to be repeated in
                    // all four switches to keep the annunciators consistent.
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Undefined:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "UNDEFINED";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Off:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "OFF";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Disabled:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "DISABLED";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Inactive:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "INACTIVE";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "OK";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorOk;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorOk;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "WARNING";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorWarning;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorWarning;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "ERROR";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorError;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorError;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "RECOVERED";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorRecovered;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorRecovered;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.NotAvailable:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "NOT AVAILABLE";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    default:
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "OUT OF RANGE";
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                }
                this.label_TabDeviceInfo_CouplingSlipAnnunciator.Enabled = true;

                // Always show the painted condition (not the realtime)
                switch (serviceData.system_cableFaultLedState)
                {
                    // The cable-fault cases are listed in a different order, with Off before
                    // Undefined and Inactive before Disabled. C# switch cases match by value, not
                    // by position, so the result is the same as for the other annunciators.
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Off:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "OFF";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Undefined:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "UNDEFINED";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Inactive:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "INACTIVE";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Disabled:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "DISABLED";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "OK";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorOk;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorOk;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "WARNING";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorWarning;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorWarning;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "ERROR";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorError;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorError;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "RECOVERED";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorRecovered;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorRecovered;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.NotAvailable:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "NOT AVAILABLE";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    default:
                        this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "OUT OF RANGE";
                        this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                }
                this.label_TabDeviceInfo_CableFaultAnnunciator.Enabled = true;

                // Always show the painted condition (not the realtime)
                switch (serviceData.system_temperatureFaultLedState)
                {
                    // The temperature-fault annunciator uses the same mapping again. It is the
                    // last control filled in the valid branch.
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Undefined:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "UNDEFINED";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Off:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "OFF";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Disabled:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "DISABLED";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Inactive:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "INACTIVE";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "OK";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorOk;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorOk;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "WARNING";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorWarning;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorWarning;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "ERROR";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorError;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorError;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "RECOVERED";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorRecovered;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorRecovered;
                        break;
                    case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.NotAvailable:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "NOT AVAILABLE";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                    default:
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "OUT OF RANGE";
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = _Annunciator_BackColorDisabled;
                        this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = _Annunciator_ForeColorDisabled;
                        break;
                }
                this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Enabled = true;
            }
            else
            {
                // This blank branch is taken when the device is disconnected or the snapshot is
                // flagged invalid. Each label filled in the valid branch is reset to "-" and
                // disabled, so values from an earlier valid snapshot are not left on screen
                // looking current.
                this.label_TabDeviceInfo_DeviceCharasteristics_ModelNumber.Text = "-";
                this.label_TabDeviceInfo_DeviceCharasteristics_ModelNumber.Enabled = false;

                this.label_TabDeviceInfo_DeviceCharasteristics_OrderNumber.Text = "-";
                this.label_TabDeviceInfo_DeviceCharasteristics_OrderNumber.Enabled = false;

                this.label_TabDeviceInfo_DeviceCharasteristics_DateCode.Text = "-";
                this.label_TabDeviceInfo_DeviceCharasteristics_DateCode.Enabled = false;

                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_Version.Text = "-";
                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_Version.Enabled = false;

                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_BuildTime.Text = "-";
                this.label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_BuildTime.Enabled = false;

                this.label_TabDeviceInfo_FirmwareCharasteristics_Checksum.Text = "-";
                this.label_TabDeviceInfo_FirmwareCharasteristics_Checksum.Enabled = false;

                this.label_TabDeviceInfo_LifeCycleData_TotalOperatingTime.Text = "-";
                this.label_TabDeviceInfo_LifeCycleData_TotalOperatingTime.Enabled = false;

                this.label_TabDeviceInfo_LifeCycleData_TotalcircularDistance.Text = "-";
                this.label_TabDeviceInfo_LifeCycleData_TotalcircularDistance.Enabled = false;

                this.label_TabDeviceInfo_LifeCycleData_NrOfSystemBoots.Text = "-";
                this.label_TabDeviceInfo_LifeCycleData_NrOfSystemBoots.Enabled = false;

                this.label_TabDeviceInfo_LifeCycleData_NrOfElectronicFaults.Text = "-";
                this.label_TabDeviceInfo_LifeCycleData_NrOfElectronicFaults.Enabled = false;

                this.label_TabDeviceInfo_LifeCycleData_NrOfTemperatureFaults.Text = "-";
                this.label_TabDeviceInfo_LifeCycleData_NrOfTemperatureFaults.Enabled = false;

                this.label_TabDeviceInfo_LifeCycleData_NrOfCableFaults.Text = "-";
                this.label_TabDeviceInfo_LifeCycleData_NrOfCableFaults.Enabled = false;

                this.label_TabDeviceInfo_LifeCycleData_NrOfCouplingSlipFaults.Text = "-";
                this.label_TabDeviceInfo_LifeCycleData_NrOfCouplingSlipFaults.Enabled = false;

                this.label_TabDeviceInfo_SystemData_LocalTime.Text = "-";
                this.label_TabDeviceInfo_SystemData_LocalTime.Enabled = false;

                this.label_TabDeviceInfo_SystemData_CurrentTemperature.Text = "-";
                this.label_TabDeviceInfo_SystemData_CurrentTemperature.Enabled = false;

                this.label_TabDeviceInfo_SystemData_CurrentVoltage.Text = "-";
                this.label_TabDeviceInfo_SystemData_CurrentVoltage.Enabled = false;

                this.label_TabDeviceInfo_PositionData_PulseCount.Text = "-";
                this.label_TabDeviceInfo_PositionData_PulseCount.Enabled = false;

                this.label_TabDeviceInfo_PositionData_PositionStatus.Text = "-";
                this.label_TabDeviceInfo_PositionData_PositionStatus.Enabled = false;

                this.label_TabDeviceInfo_PositionData_circularSpeed.Text = "-";
                this.label_TabDeviceInfo_PositionData_circularSpeed.Enabled = false;

                this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Text = "-";
                this.label_TabDeviceInfo_ElectronicFaultAnnunciator.Enabled = false;
                // The annunciators also get SystemColors.Control and ControlText back. The valid
                // branch painted them with state colors, and resetting only the text would leave
                // the last state's color showing.
                this.label_TabDeviceInfo_ElectronicFaultAnnunciator.BackColor = SystemColors.Control;
                this.label_TabDeviceInfo_ElectronicFaultAnnunciator.ForeColor = SystemColors.ControlText;

                this.label_TabDeviceInfo_CouplingSlipAnnunciator.Text = "-";
                this.label_TabDeviceInfo_CouplingSlipAnnunciator.Enabled = false;
                this.label_TabDeviceInfo_CouplingSlipAnnunciator.BackColor = SystemColors.Control;
                this.label_TabDeviceInfo_CouplingSlipAnnunciator.ForeColor = SystemColors.ControlText;

                this.label_TabDeviceInfo_CableFaultAnnunciator.Text = "-";
                this.label_TabDeviceInfo_CableFaultAnnunciator.Enabled = false;
                this.label_TabDeviceInfo_CableFaultAnnunciator.BackColor = SystemColors.Control;
                this.label_TabDeviceInfo_CableFaultAnnunciator.ForeColor = SystemColors.ControlText;

                this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Text = "-";
                this.label_TabDeviceInfo_TemperatureFaultAnnunciator.Enabled = false;
                this.label_TabDeviceInfo_TemperatureFaultAnnunciator.BackColor = SystemColors.Control;
                this.label_TabDeviceInfo_TemperatureFaultAnnunciator.ForeColor = SystemColors.ControlText;
            }
            #endregion
            // ###################################################
        }
        #endregion
    }
}
