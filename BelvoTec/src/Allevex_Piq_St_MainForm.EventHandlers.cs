/*
 * Handles the main window's events by reading device state through
 * BelvoTec_Application._DeviceData and sending commands through
 * BelvoTec_Application._DeviceControl. A timer mirrors the fault LED and alarm states into cached
 * fields and repaints the live view only when they change. A paint handler scrolls transmit and
 * receive events across a strip, using a 15 ms step clock that it advances itself. The four fault
 * grids and their labels share one set of handlers that toggle disable masks or clear faults by
 * bit. Most device buttons send a query, then poll every 10 ms for up to one second for data
 * younger than 1000 ms before they open a dialog or write a file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Allevex_CsToolBox;
using DalreNex;

namespace BelvoTec
{
  public partial class Allevex_Piq_St_MainForm : Form
  {
    /// <summary>
    /// Works out the four fault LED states and the alarm state to show, compares them with the
    /// cached fields, and refreshes the live view only on a change, so an unchanged state causes no
    /// redraw.
    /// </summary>
    private void FormLogoUpdateTimer_Tick(object sender, EventArgs e)
    {
      // These Off and NotAvailable defaults stay in place when the device is not connected or when
      // its service data is 1000 ms old or older, so stale data lights no LED.
      Allevex_Piq_Dio_DeviceData.LedStates electronicFaultLedState   = Allevex_Piq_Dio_DeviceData.LedStates.Off;
      Allevex_Piq_Dio_DeviceData.LedStates couplingSlipFaultLedState = Allevex_Piq_Dio_DeviceData.LedStates.Off;
      Allevex_Piq_Dio_DeviceData.LedStates cableFaultLedState        = Allevex_Piq_Dio_DeviceData.LedStates.Off;
      Allevex_Piq_Dio_DeviceData.LedStates temperatureFaultLedState  = Allevex_Piq_Dio_DeviceData.LedStates.Off;
      Allevex_Piq_Dio_DeviceData.SignalStates alarmSignalState       = Allevex_Piq_Dio_DeviceData.SignalStates.NotAvailable;
      Allevex_Piq_Dio_DeviceData.ServiceData serviceData             = new Allevex_Piq_Dio_DeviceData.ServiceData();
      // GetServiceData fills serviceData by ref, and the value it returns is compared against 1000
      // here as an age in milliseconds.
      int lastQryAgeMs                                           = BelvoTec_Application._DeviceData.GetServiceData( ref serviceData );
      if (BelvoTec_Application._DeviceControl.GetControlState() == DeviceControlState.Connected && lastQryAgeMs < 1000)
      {
        electronicFaultLedState   = serviceData.system_electronicFaultLedState;
        couplingSlipFaultLedState = serviceData.system_couplingSlipFaultLedState;
        cableFaultLedState        = serviceData.system_cableFaultLedState;
        temperatureFaultLedState  = serviceData.system_temperatureFaultLedState;
        alarmSignalState          = serviceData.system_alarmSignalState;
        // Within each cycle of about 2 s measured from _TsLogoLedBlink, all four LEDs are forced
        // On from 1900 ms onward. For example, at an age of 1950 ms they show On and the stamp is
        // kept, and at 2030 ms they show On and the stamp restarts. The alarm state is never
        // forced.
        if (Allevex_Ctb_LibTime.CalcAgeMs( _TsLogoLedBlink ) >= 1900)
        {
          electronicFaultLedState   = Allevex_Piq_Dio_DeviceData.LedStates.On;
          couplingSlipFaultLedState = Allevex_Piq_Dio_DeviceData.LedStates.On;
          cableFaultLedState        = Allevex_Piq_Dio_DeviceData.LedStates.On;
          temperatureFaultLedState  = Allevex_Piq_Dio_DeviceData.LedStates.On;
          if (Allevex_Ctb_LibTime.CalcAgeMs( _TsLogoLedBlink ) >= 2000)
          {
            // The stamp restarts only at 2000 ms or later, so the forced-On window lasts from 1900
            // ms until the first tick at or past 2000 ms.
            _TsLogoLedBlink = Allevex_Ctb_LibTime.GetStampMs();
          }
        }
      }
      // The new states are compared with the values cached from the previous tick, and all five
      // take part in the comparison.
      if (_ElectronicFaultLedState        != electronicFaultLedState   ||
          _CouplingSlipFaultLedState      != couplingSlipFaultLedState ||
          _CableFaultLedState             != cableFaultLedState        ||
          _TemperatureFaultLedState       != temperatureFaultLedState  ||
          _AlarmSignalState               != alarmSignalState            )
      {
        // The cache is updated before Refresh, so anything the repaint reads from these fields
        // already sees the new states.
        _ElectronicFaultLedState          = electronicFaultLedState;
        _CouplingSlipFaultLedState        = couplingSlipFaultLedState;
        _CableFaultLedState               = cableFaultLedState;
        _TemperatureFaultLedState         = temperatureFaultLedState;
        _AlarmSignalState                 = alarmSignalState;
        // Refresh invalidates the control and repaints it at once, not on a later message.
        pictureBox_LiveView.Refresh();
      }
    }
    private void buttonExit_Click( object sender, EventArgs e )
    {
      Close();
    }

    /// <summary>
    /// Sends the reboot command, then reloads the form's displayed data.
    /// </summary>
    private void button_RebootDevice_Click(object sender, EventArgs e)
    {
      BelvoTec_Application._DeviceControl.RebootDevice();
      UpdateFormData();
    }

    /// <summary>
    /// Draws a black strip with transmit bars in the upper half and receive bars in the lower half.
    /// Each bar is 3 px wide, at x = current tick − event tick, so an event from the current tick
    /// sits at the left edge and older events lie further right.
    /// </summary>
    private void pictureBox_IoMonitor_Paint(object sender, PaintEventArgs e)
    {
      Graphics graphics                      = e.Graphics;
      Rectangle rectangle                    = e.ClipRectangle;
      SolidBrush        brushRxOkBg          = new SolidBrush(Color.LightGreen);
      SolidBrush        brushRxErrBg         = new SolidBrush(Color.OrangeRed);
      SolidBrush        brushTxOkBg          = new SolidBrush(Color.LightGreen);
      SolidBrush        brushTxErrBg         = new SolidBrush(Color.OrangeRed);
      int               indicatorWidth       = 2;
      // Sizes come from the clip rectangle. For example, a height of 40 gives 40 >> 1 = 20, minus
      // 4, which is 16. Transmit bars then run from y = 2 to 18 and receive bars from y = 22 to
      // 38.
      int               indicatorHeight      = (rectangle.Height >> 1) - (2 * indicatorWidth);
      int               indicatorYOffsetRx   = (3 * indicatorWidth) + indicatorHeight;
      // Receive bars use this value as their height, and it equals indicatorHeight.
      int               indicatorYOffsetTx   = indicatorHeight;

      // Clearing to black on every paint removes the previous frame's bars before the current
      // event positions are drawn.
      graphics.Clear(Color.Black);

      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

      // Time since the last paint is added to a carry-over, whole 15 ms steps are taken, and the
      // remainder is kept. For example, a 37 ms gap plus 5 ms carried over gives 42 ms, which is 2
      // steps with 12 ms kept. The strip therefore scrolls one pixel per 15 ms however often it is
      // painted.
      _TsIoAgeMs += Allevex_Ctb_LibTime.CalcAgeMs( _TsIoMonitor );
      _TsIoMonitor = Allevex_Ctb_LibTime.GetStampMs();
      int elapsedSteps = _TsIoAgeMs / 15;
      _TsIoAgeMs -= elapsedSteps * 15;

      // The tick is read before it is advanced, so this paint uses the old value. The bars move by
      // elapsedSteps steps on the next paint.
      int eventTick  = BelvoTec_Application._DeviceIo._EventTick;
      // The shared event tick on the device IO object is advanced here, inside the paint handler,
      // so its rate depends on how often this control is painted.
      BelvoTec_Application._DeviceIo._EventTick += elapsedSteps;

      // Events tagged 0 (OK, light green) are drawn in one pass and events tagged 1 (error,
      // orange-red) in a second pass. An error bar therefore covers an OK bar at the same x.
      // Events with any other tag are not drawn.
      List<DeviceIoEvent> txEvents = Allevex_Piq_Dio_DeviceIo.GetDeviceTxEvents();
      foreach( DeviceIoEvent deviceIoEvent in txEvents )
      {
        if( deviceIoEvent.tagEvent == 0 )
        {
          graphics.FillRectangle( brushTxOkBg, eventTick - deviceIoEvent.tickEvent, indicatorWidth, 3, indicatorHeight );
        }
      }
      foreach( DeviceIoEvent deviceIoEvent in txEvents )
      {
        if( deviceIoEvent.tagEvent == 1 )
        {
          graphics.FillRectangle( brushTxErrBg, eventTick - deviceIoEvent.tickEvent, indicatorWidth, 3, indicatorHeight );
        }
      }
      // Receive events follow the same two-pass order, so an error bar again covers an OK bar at
      // the same x.
      List<DeviceIoEvent> rxEvents = Allevex_Piq_Dio_DeviceIo.GetDeviceRxEvents();
      foreach( DeviceIoEvent deviceIoEvent in rxEvents )
      {
        if( deviceIoEvent.tagEvent == 0 )
        {
          graphics.FillRectangle( brushRxOkBg, eventTick - deviceIoEvent.tickEvent, indicatorYOffsetRx, 3, indicatorYOffsetTx );
        }
      }
      foreach( DeviceIoEvent deviceIoEvent in rxEvents )
      {
        if( deviceIoEvent.tagEvent == 1 )
        {
          graphics.FillRectangle( brushRxErrBg, eventTick - deviceIoEvent.tickEvent, indicatorYOffsetRx, 3, indicatorYOffsetTx );
        }
      }
      // Four new brushes are created on every paint and released here at its end.
      brushRxOkBg.Dispose();
      brushRxErrBg.Dispose();
      brushTxOkBg.Dispose();
      brushTxErrBg.Dispose();
    }

    /// <summary>
    /// The dialog opens with the last firmware file. The chosen path is remembered and the upload
    /// is sent only when the dialog returns OK.
    /// </summary>
    private void button_UploadFirmware_Click(object sender, EventArgs e)
    {
      Allevex_Piq_St_FirmwareDataUploadForm firmwareDataUploadForm = new Allevex_Piq_St_FirmwareDataUploadForm( _FirmwareFile );
      if( firmwareDataUploadForm.ShowDialog( this ) == DialogResult.OK )
      {
        _FirmwareFile = firmwareDataUploadForm._FirmwareFile;
        BelvoTec_Application._DeviceControl.UploadFirmware( _FirmwareFile );
      }
    }

    /// <summary>
    /// Shared by all four fault grids: clearing the selection after a click keeps rows from staying
    /// highlighted.
    /// </summary>
    private void dataGridView_FaultMonitoring_CellClick( object sender, DataGridViewCellEventArgs e )
    {
      ( (DataGridView) sender ).ClearSelection();
    }
    /// <summary>
    /// Each fault grid routes its cell click to the shared handler above.
    /// </summary>
    private void dataGridView_ElectronicFaultMonitoring_CellClick( object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellClick( sender, e );
    }

    private void dataGridView_CouplingSlipFaultMonitoring_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellClick( sender, e );
    }

    private void dataGridView_CableFaultMonitoring_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellClick( sender, e );
    }

    private void dataGridView_TemperatureFaultMonitoring_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellClick( sender, e );
    }

    /// <summary>
    /// Shared mouse-leave handler for the four grids, which also drops any selection.
    /// </summary>
    private void dataGridView_FaultMonitoring_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      ( (DataGridView) sender ).ClearSelection();
    }
    private void dataGridView_TemperatureFaultMonitoring_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellMouseLeave( sender, e );
    }

    private void dataGridView_CableFaultMonitoring_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellMouseLeave( sender, e );
    }

    private void dataGridView_CouplingSlipFaultMonitoring_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellMouseLeave( sender, e );
    }

    private void dataGridView_ElectronicFaultMonitoring_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      dataGridView_FaultMonitoring_CellMouseLeave( sender, e );
    }

    /// <summary>
    /// Shared click handler for the four fault grids. A click in column 3 toggles the row's disable
    /// bit, and a left or right click in any other cell clears that row's fault if it is active or
    /// recovered.
    /// </summary>
    private void dataGridView_FaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      DataGridView dataGridView = (DataGridView) sender;
      // HitTest gives a row index of -1 for the header or the empty area below the rows, which the
      // row >= 0 checks filter out.
      int row    = dataGridView.HitTest(e.X, e.Y).RowIndex;
      int column = dataGridView.HitTest(e.X, e.Y).ColumnIndex;

      if (row >= 0 && column == 3)
      {
        // Column 0 holds a fault code: its first letter gives the kind and the rest gives the bit
        // number. For example, "E5" gives type "E", faultId 5 and mask 0x20. A code whose tail is
        // not an integer makes Int32.Parse throw.
        string error   = dataGridView[ 0, row ].Value.ToString();
        string type    = error.Substring(0, 1);
        int    faultId = Int32.Parse( error.Substring( 1 ) );
        if (type == "E")
        {
          // Column 2 holds the fault's state text. A "DISABLED" row sends 0 for its bit and any
          // other state sends 1, so each click flips the disable setting.
          if (dataGridView[2, row].Value.ToString() == "DISABLED")
          {
            BelvoTec_Application._DeviceControl.AlterDisabledErrorMask((uint)(0x1 << faultId), (ushort) 0 );
          }
          else
          {
            BelvoTec_Application._DeviceControl.AlterDisabledErrorMask((uint)(0x1 << faultId), (ushort) 1 );
          }
        }
        else if (type == "W")
        {
          if( dataGridView[ 2, row ].Value.ToString() == "DISABLED" )
          {
            BelvoTec_Application._DeviceControl.AlterDisabledWarningMask( (uint) ( 0x1 << faultId ), (ushort) 0 );
          }
          else
          {
            BelvoTec_Application._DeviceControl.AlterDisabledWarningMask( (uint) ( 0x1 << faultId ), (ushort) 1 );
          }
        }
        // The UI thread pauses about 100 ms before new service data is requested and about 100 ms
        // after, so the mask change has time to reach the device first.
        Thread.Sleep(100);
        BelvoTec_Application._DeviceControl.QueryServiceData();
        Thread.Sleep(100);
      }
      else if (row >= 0)
      {
        string error   = dataGridView[ 0, row ].Value.ToString();
        string type    = error.Substring( 0, 1 );
        int    faultId = Int32.Parse( error.Substring( 1 ) );
        // Only left and right clicks clear a fault. The single bit goes to ClearError for both E
        // and W rows.
        if( e.Button == MouseButtons.Left || e.Button == MouseButtons.Right )
        {
          if (dataGridView[2, row].Value.ToString() == "ERROR" || dataGridView[2, row].Value.ToString() == "RECOVERED" )
          {
            BelvoTec_Application._DeviceControl.ClearError( (uint) ( 0x1 << faultId ) );
          }
        }
      }
      // The selection is dropped after every click, whichever branch ran.
      dataGridView.ClearSelection();
    }
    /// <summary>
    /// Each grid forwards its mouse click to the shared handler with the grid as sender.
    /// </summary>
    private void dataGridView_ElectronicFaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      dataGridView_FaultMonitoring_MouseClick(sender, e);
    }

    private void dataGridView_CouplingSlipFaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      dataGridView_FaultMonitoring_MouseClick(sender, e);
    }
    private void dataGridView_CableFaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      dataGridView_FaultMonitoring_MouseClick(sender, e);
    }

    private void dataGridView_TemperatureFaultMonitoring_MouseClick( object sender, MouseEventArgs e )
    {
      dataGridView_FaultMonitoring_MouseClick(sender, e);
    }

    /// <summary>
    /// ORs the bit of every E row in the given grid into one mask and clears them with a single
    /// ClearError call. For example, rows E0, W1 and E3 give an error mask of 0x9. An empty grid
    /// sends a mask of 0.
    /// </summary>
    private void label_FaultMonitoring_MouseClick( object sender, DataGridView dataGridView, MouseEventArgs e )
    {
      uint faultMaskError   = 0;
      uint faultMaskWarning = 0;
      for (int row = 0; row < dataGridView.RowCount; ++row)
      {
        string error   = dataGridView[ 0, row ].Value.ToString();
        string type    = error.Substring(0, 1);
        int    faultId = Int32.Parse( error.Substring( 1 ) );
        if (type == "E")
        {
          faultMaskError |= (uint) ( 0x1 << faultId );
        }
        else if (type == "W")
        {
          faultMaskWarning |= (uint) ( 0x1 << faultId );
        }
      }
      if( e.Button == MouseButtons.Left || e.Button == MouseButtons.Right )
      {
        BelvoTec_Application._DeviceControl.ClearError( faultMaskError );
      }
    }

    /// <summary>
    /// Each label passes its own grid, since the label click itself carries no grid.
    /// </summary>
    private void label_ElectronicFaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      label_FaultMonitoring_MouseClick(sender, dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring, e);
    }
    private void label_CouplingSlipFaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      label_FaultMonitoring_MouseClick(sender, dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring, e);
    }

    private void label_CableFaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      label_FaultMonitoring_MouseClick(sender, dataGridView_TabFaultMonitoring_CableFaultMonitoring, e);
    }

    private void label_TemperatureFaultMonitoring_MouseClick(object sender, MouseEventArgs e)
    {
      label_FaultMonitoring_MouseClick(sender, dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring, e);
    }

    /// <summary>
    /// Requests the configuration, then polls every 10 ms for up to 1000 ms from tsQuery for a copy
    /// younger than 1000 ms. A timeout, or any exception while saving, ends in the same error box.
    /// </summary>
    private void button_DownloadConfiguration_Click(object sender, EventArgs e)
    {
      BelvoTec_Application._DeviceControl.QueryDeviceConfiguration();
      Thread.Sleep(100);
      try
      {
        int tsQuery = Allevex_Ctb_LibTime.GetStampMs();
        do
        {
          Thread.Sleep( 10 );
          Allevex_Piq_Dio_DeviceData.DeviceConfiguration deviceConfiguration = new Allevex_Piq_Dio_DeviceData.DeviceConfiguration();
          int lastQryAgeMs = BelvoTec_Application._DeviceData.GetDeviceConfiguration( ref deviceConfiguration );
          if (lastQryAgeMs < 1000)
          {
            SaveFileDialog saveFileDialog     = new SaveFileDialog();
            // The dialog starts at the last configuration file's folder and name only while that
            // file still exists, and otherwise at empty values.
            saveFileDialog.InitialDirectory   = File.Exists( _ConfigurationFile ) ? Path.GetDirectoryName( _ConfigurationFile ) : "";
            saveFileDialog.FileName           = File.Exists( _ConfigurationFile ) ? Path.GetFileName( _ConfigurationFile ) : "";
            saveFileDialog.Filter = "PulseIQ™ Configuration File (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            if( saveFileDialog.ShowDialog() == DialogResult.OK )
            {
              _ConfigurationFile = saveFileDialog.FileName;
              XmlWriterSettings xmlWriterSettings        = new XmlWriterSettings();
              xmlWriterSettings.Indent                   = true;
              xmlWriterSettings.IndentChars              = "  ";
              xmlWriterSettings.NewLineChars             = "\r\n";
              xmlWriterSettings.NewLineHandling          = NewLineHandling.Replace;
              XmlWriter xmlWriter                        = XmlWriter.Create( saveFileDialog.FileName, xmlWriterSettings );
              xmlWriter.WriteStartDocument();
              xmlWriter.WriteStartElement( "PulseIQ" );
              xmlWriter.WriteStartElement( "Device-Configuration" );
              // The configuration text is written inside square brackets, and the upload handler
              // strips them again.
              xmlWriter.WriteString(       "[" + deviceConfiguration.deviceConfiguration + "]" );
              xmlWriter.WriteEndElement();
              xmlWriter.WriteEndElement();
              xmlWriter.WriteEndDocument();
              xmlWriter.Close();
            }
            // The handler returns after any fresh reading, so cancelling the save dialog neither
            // retries nor shows the error.
            return;
          }
        }
        while( Allevex_Ctb_LibTime.CalcAgeMs( tsQuery ) < 1000 );
        // This is reached only when the polling window ends without fresh data, and the throw
        // sends control to the catch below.
        throw new Exception();
      }
      catch
      {
        MessageBox.Show( "Could not receive or save device configuration!", Text );
      }
    }

    /// <summary>
    /// Reads a file written by the download above, the configuration in the Device-Configuration
    /// element between square brackets, and sends it to the device as the user.
    /// </summary>
    private void button_UploadConfiguration_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog     = new OpenFileDialog();
      openFileDialog.InitialDirectory   = File.Exists( _ConfigurationFile ) ? Path.GetDirectoryName( _ConfigurationFile ) : "";
      openFileDialog.FileName           = File.Exists( _ConfigurationFile ) ? Path.GetFileName( _ConfigurationFile ) : "";
      openFileDialog.Filter             = "Configuration File (*.xml)|*.xml|All files (*.*)|*.*";
      openFileDialog.FilterIndex        = 0;
      openFileDialog.RestoreDirectory   = true;
      if( openFileDialog.ShowDialog() == DialogResult.OK )
      {
        try
        {
          XmlDocument xmlDocument       = new XmlDocument();
          xmlDocument.Load( openFileDialog.FileName );
          // //Device-Configuration matches the first such element anywhere in the file. If the
          // element is missing, the null result throws and lands in the catch. Trimming happens in
          // order, so "  [abc]  " becomes "abc", and TrimStart and TrimEnd remove every leading
          // '[' and trailing ']'.
          string configuration          = xmlDocument.SelectSingleNode( "//Device-Configuration" ).InnerText.Trim().TrimStart( '[' ).TrimEnd( ']' );
          // The path is remembered only after the file has loaded and the element has been found,
          // before the configuration is sent.
          _ConfigurationFile            = openFileDialog.FileName;
          BelvoTec_Application._DeviceControl.SetDeviceConfiguration( BelvoTec_Application._OriginatorCodeUser, configuration );
        }
        catch
        {
          MessageBox.Show( "Could not read or send device configuration!", Text );
        }
      }
    }

    private void button_ClearAllFaults_Click(object sender, EventArgs e)
    {
      // 0xFFFFFFFF sets all 32 bits, so every fault bit is cleared in one call.
      BelvoTec_Application._DeviceControl.ClearError( 0xFFFFFFFF );
    }
    /// <summary>
    /// The fault-monitoring tab's clear-all button does the same as the main clear-all button.
    /// </summary>
    private void button_TabFaultMonitoring_ClearAllFaults_Click( object sender, EventArgs e )
    {
      button_ClearAllFaults_Click( sender, e );
    }

    private void pictureBox_LiveView_Click(object sender, EventArgs e)
    {
      // Hands a fixed web address to Process.Start when the live view is clicked.
      Process.Start( "https://www.encoder-vendor.example/products_and_solutions/hs35iq-hollow-shaft-encoder" );
    }

    /// <summary>
    /// Opens the configuration dialog with the encoder's current settings once fresh service data
    /// shows a programmable unit turning slower than _MaxAllowedSpeedForModifications_hrpm.
    /// </summary>
    private void button_ConfigureDevice_Click(object sender, EventArgs e)
    {
      BelvoTec_Application._DeviceControl.QueryServiceData();
      Thread.Sleep( 100 );
      try
      {
        int tsQuery = Allevex_Ctb_LibTime.GetStampMs();
        do
        {
          Thread.Sleep( 10 );
          Allevex_Piq_Dio_DeviceData.ServiceData serviceData = new Allevex_Piq_Dio_DeviceData.ServiceData();
          int lastQryAgeMs = BelvoTec_Application._DeviceData.GetServiceData( ref serviceData );
          // All three conditions are checked again on every poll. A device without the
          // programmable flag, or one turning at or above the speed limit for the whole second,
          // ends in the error box.
          if (lastQryAgeMs < 1000 &&
              ( serviceData.device_modelAttributes & (ushort) Allevex_Piq_Dio_DeviceData.ModelAttributes.programmableUnitFlag ) != 0 &&
              serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm)
          {
            Allevex_Piq_St_DeviceConfigurationForm deviceConfigurationForm     = new Allevex_Piq_St_DeviceConfigurationForm(                            serviceData.encoder_pulsesPerRevolution,
                                                                                                                                                serviceData.encoder_phasing,
                                                                                                                                                serviceData.encoder_zGating,
                                                                                                                                                serviceData.encoder_zPolarity,
                                                                                                                                                serviceData.encoder_abzVoltage,
                                                                                                                                                serviceData.encoder_faultVoltage );
            if( deviceConfigurationForm.ShowDialog( this ) == DialogResult.OK )
            {
            }
            return;
          }
        }
        while( Allevex_Ctb_LibTime.CalcAgeMs( tsQuery ) < 1000 );
        throw new Exception();
      }
      catch
      {
        MessageBox.Show( "Could not configure device!", Text );
      }
    }

    private void button_ResetToFactoryDefaults_Click(object sender, EventArgs e)
    {
      // The device is reset to factory defaults only when the user answers Yes.
      if (MessageBox.Show( "Resetting the device configuration to factory defaults may impact the performance of your system.\n\nAre you sure you want to change the device configuration to the factory defaults?",
                           "PulseIQ™ Service Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) == DialogResult.Yes)
      {
        BelvoTec_Application._DeviceControl.ResetConfigurationToFactoryDefaults();
      }
    }

    /// <summary>
    /// Sends three queries back to back, then needs all three replies fresh in the same polling
    /// pass. For example, ages of 200, 300 and 1200 ms keep the loop polling until the event log
    /// also drops below 1000 ms.
    /// </summary>
    private void button_CreateReport_Click(object sender, EventArgs e)
    {
      BelvoTec_Application._DeviceControl.QueryServiceData();
      BelvoTec_Application._DeviceControl.QueryDeviceConfiguration();
      BelvoTec_Application._DeviceControl.QueryEventLog();
      Thread.Sleep(100);
      try
      {
        int tsQuery = Allevex_Ctb_LibTime.GetStampMs();
        do
        {
          Thread.Sleep( 10 );
          Allevex_Piq_Dio_DeviceData.ServiceData serviceData           = new Allevex_Piq_Dio_DeviceData.ServiceData();
          int                                lastQryAgeMsSs        = BelvoTec_Application._DeviceData.GetServiceData( ref serviceData );
          Allevex_Piq_Dio_DeviceData.DeviceConfiguration deviceConfiguration = new Allevex_Piq_Dio_DeviceData.DeviceConfiguration();
          int                                lastQryAgeMsCc        = BelvoTec_Application._DeviceData.GetDeviceConfiguration( ref deviceConfiguration );
          Allevex_Piq_Dio_DeviceData.EventLog    eventLog              = new Allevex_Piq_Dio_DeviceData.EventLog();
          int                                lastQryAgeMsEl        = BelvoTec_Application._DeviceData.GetEventLog( ref eventLog );
          if (lastQryAgeMsSs < 1000 && lastQryAgeMsCc < 1000 && lastQryAgeMsEl < 1000)
          {
            SaveFileDialog saveFileDialog                = new SaveFileDialog();
            saveFileDialog.InitialDirectory              = File.Exists( _ReportFile ) ? Path.GetDirectoryName( _ReportFile ) : "";
            saveFileDialog.FileName                      = File.Exists( _ReportFile ) ? Path.GetFileName( _ReportFile ) : "";
            saveFileDialog.Filter                        = "PulseIQ™ Report File (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog.FilterIndex                   = 0;
            saveFileDialog.RestoreDirectory              = true;
            if( saveFileDialog.ShowDialog() == DialogResult.OK )
            {
              _ReportFile                                = saveFileDialog.FileName;
              // The inner catch reports a report-writing failure with its own message. The return
              // that follows keeps the outer "did not receive" message from also appearing.
              try
              {
                Allevex_Piq_St_ReportCreator reportCreator = new Allevex_Piq_St_ReportCreator();
                reportCreator.CreateReport( _ReportFile, serviceData, deviceConfiguration, eventLog );
              }
              catch
              {
                MessageBox.Show("Could not create report file!", Text);
              }
            }
            return;
          }
        }
        while( Allevex_Ctb_LibTime.CalcAgeMs( tsQuery ) < 1000 );
        throw new Exception();
      }
      catch
      {
        MessageBox.Show( "Did not receive report data!", Text );
      }
    }

    /// <summary>
    /// Polls for fresh service data showing a speed below the modification limit, derives six cable
    /// resistances, and opens the fault monitor dialog with the current limits and readings.
    /// </summary>
    private void button_ConfigureFaultMonitor_Click(object sender, EventArgs e)
    {
      BelvoTec_Application._DeviceControl.QueryServiceData();
      Thread.Sleep( 100 );
      try
      {
        int tsQuery = Allevex_Ctb_LibTime.GetStampMs();
        do
        {
          Thread.Sleep( 10 );
          Allevex_Piq_Dio_DeviceData.ServiceData serviceData = new Allevex_Piq_Dio_DeviceData.ServiceData();
          int lastQryAgeMs = BelvoTec_Application._DeviceData.GetServiceData( ref serviceData );
          if (lastQryAgeMs < 1000 &&
              serviceData.encoder_circularSpeed_hrpm < _MaxAllowedSpeedForModifications_hrpm)
          {
            // Each resistance stays 0 when its current reading is 0, and that 0 is what the dialog
            // receives for the channel.
            ushort cableResistorANot_Ohm = 0;
            ushort cableResistorA_Ohm    = 0;
            ushort cableResistorBNot_Ohm = 0;
            ushort cableResistorB_Ohm    = 0;
            ushort cableResistorZNot_Ohm = 0;
            ushort cableResistorZ_Ohm    = 0;
            // Cable resistance is computed from the device's reported supply only when ABZ voltage
            // is Htl; otherwise a fixed 5000 mV is used.
            ushort systemVoltage_mV      = serviceData.encoder_abzVoltage == Allevex_Piq_Dio_DeviceData.AbzVoltage.Htl ? serviceData.system_voltage_mV : (ushort) 5000;
            // Each resistance is voltage * 100 / current. For example, 5000 mV with a reading of
            // 250 gives 2000 Ω. A zero reading leaves the value at 0, which avoids division by
            // zero, and a resistance above 65535 Ω is shown as 65535 Ω.
            if (serviceData.cable_currentSignal_A_hma > 0)
            {
              // Math.Min caps the double before the cast, and the cast drops the fraction. For
              // example, 5000 × 100 / 300 = 1666.67, which becomes 1666 Ω.
              cableResistorA_Ohm = (ushort) Math.Min( ushort.MaxValue, systemVoltage_mV * 100d / serviceData.cable_currentSignal_A_hma );
            }
            if (serviceData.cable_currentSignal_ANot_hma > 0)
            {
              cableResistorANot_Ohm = (ushort) Math.Min( ushort.MaxValue, systemVoltage_mV * 100d / serviceData.cable_currentSignal_ANot_hma );
            }
            if (serviceData.cable_currentSignal_B_hma > 0)
            {
              cableResistorB_Ohm = (ushort) Math.Min( ushort.MaxValue, systemVoltage_mV * 100d / serviceData.cable_currentSignal_B_hma );
            }
            if (serviceData.cable_currentSignal_BNot_hma > 0)
            {
              cableResistorBNot_Ohm = (ushort) Math.Min( ushort.MaxValue, systemVoltage_mV * 100d / serviceData.cable_currentSignal_BNot_hma );
            }
            if (serviceData.cable_currentSignal_Z_hma > 0)
            {
              cableResistorZ_Ohm = (ushort) Math.Min( ushort.MaxValue, systemVoltage_mV * 100d / serviceData.cable_currentSignal_Z_hma );
            }
            if (serviceData.cable_currentSignal_ZNot_hma > 0)
            {
              cableResistorZNot_Ohm = (ushort) Math.Min( ushort.MaxValue, systemVoltage_mV * 100d / serviceData.cable_currentSignal_ZNot_hma );
            }
            // Whether ABZ wiring can be configured comes from one bit of the model attributes and
            // is passed as a bool. The resistances are passed in the order inverted then plain for
            // each channel.
            Allevex_Piq_St_FaultMonitorConfigurationForm faultMonitorConfigurationForm = new Allevex_Piq_St_FaultMonitorConfigurationForm(                         serviceData.encoder_loadInputCalibration,
                                                                                                                                                                  serviceData.encoder_loadInputResistance_ohm,
                                                                                                                                                                  ( serviceData.device_modelAttributes & (ushort) Allevex_Piq_Dio_DeviceData.ModelAttributes.configurableAbzWiringFlag ) != 0,
                                                                                                                                                                  serviceData.encoder_abzWiring,
                                                                                                                                                                  serviceData.system_lowerPcbTemperatureErrorLimit_degC,
                                                                                                                                                                  serviceData.system_upperPcbTemperatureErrorLimit_degC,
                                                                                                                                                                  serviceData.system_lowerPcbTemperatureWarningLimit_degC,
                                                                                                                                                                  serviceData.system_upperPcbTemperatureWarningLimit_degC,
                                                                                                                                                                  serviceData.system_upperCircularSpeedErrorLimit_rpm,
                                                                                                                                                                  cableResistorANot_Ohm,
                                                                                                                                                                  cableResistorA_Ohm,
                                                                                                                                                                  cableResistorBNot_Ohm,
                                                                                                                                                                  cableResistorB_Ohm,
                                                                                                                                                                  cableResistorZNot_Ohm,
                                                                                                                                                                  cableResistorZ_Ohm );
            if( faultMonitorConfigurationForm.ShowDialog( this ) == DialogResult.OK )
            {
            }
            return;
          }
        }
        while( Allevex_Ctb_LibTime.CalcAgeMs( tsQuery ) < 1000 );
        throw new Exception();
      }
      catch
      {
        MessageBox.Show( "Could not configure monitor!", Text );
      }
    }

    private void button_ClearEventLog_Click(object sender, EventArgs e)
    {
      // Clears the device's event log only on Yes, then reloads the form's data.
      if( MessageBox.Show( "All history will be cleared!\nThis action cannot be undone!\nAre you sure you want to clear the complete event log?",
                           "PulseIQ™ Service Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) == DialogResult.Yes )
      {
        BelvoTec_Application._DeviceControl.ClearEventLog();
        UpdateFormData();
      }
    }

    /// <summary>
    /// Owner-draws each tab header: it fills the page's back colour, then draws the page text
    /// shifted 1 px right and 2 px up when the state equals Selected, or 1 px down otherwise.
    /// </summary>
    private void tabControl_MainForm_DrawItem(object sender, DrawItemEventArgs e)
    {
      TabPage page = tabControl_MainForm.TabPages[e.Index];
      // The using block releases the background brush as soon as the fill is done.
      using( SolidBrush backBrush = new SolidBrush( page.BackColor ) ) e.Graphics.FillRectangle( backBrush, e.Bounds );
      Rectangle paddedBounds = e.Bounds;
      int yOffset = ( e.State == DrawItemState.Selected ) ? -2 : 1;
      paddedBounds.Offset( 1, yOffset );
      TextRenderer.DrawText( e.Graphics, page.Text, tabControl_MainForm.Font, paddedBounds, page.ForeColor );
    }

    private void tabControl_MainForm_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The web view is given its page on the first tab change that still finds it at about:blank,
      // and later changes leave it alone.
      if (webView_TabWebResources_WebInfo.Source.AbsoluteUri == "about:blank")
      {
        webView_TabWebResources_WebInfo.Source = new Uri( _Hs35iqProductPage_Url );
      }
      // The form's data is reloaded on every tab change, whether or not the web view was loaded.
      UpdateFormData();
    }
  }
}
