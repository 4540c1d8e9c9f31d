/*
 * Starts a Windows Forms app around device objects built in static fields and runs the main form
 * until it closes. It then closes those objects in reverse order of construction and deletes the
 * per-user data folder.
 */
namespace BelvoTec
{
  using DalreNex;
  using System;
  using System.Windows.Forms;
  using System.Globalization;

  internal static class BelvoTec_Application
  {
    public const UInt32 _OriginatorCodeUser = 1431520594u;
    public static NumberFormatInfo _Nfi = new NumberFormatInfo();
    /// <summary>
    /// Static initializers run in textual order, so each object receives the ones declared above
    /// it; reordering these fields would pass null instead.
    /// </summary>
    public static Allevex_Piq_Dio_DeviceData _DeviceData = new Allevex_Piq_Dio_DeviceData(_Nfi);
    public static Allevex_Piq_Dio_DeviceIo _DeviceIo = new Allevex_Piq_Dio_DeviceIo(_DeviceData);
    public static Allevex_Piq_Dio_DeviceNotifications _DeviceNotifications = new Allevex_Piq_Dio_DeviceNotifications();
    public static Allevex_Piq_Dio_DeviceControl _DeviceControl = new Allevex_Piq_Dio_DeviceControl(_DeviceIo, _DeviceNotifications);

    public static string _UserDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + AppDomain.CurrentDomain.FriendlyName;

    [STAThread]
    static void Main()
    {
      if ((_DeviceControl != null) && (_DeviceData != null) && (_DeviceIo != null))
      {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new Allevex_Piq_St_MainForm());
        // Runs only after the main form closes; control is closed first and data last.
        _DeviceControl.Close();
        _DeviceControl = null;
        _DeviceIo.Close();
        _DeviceIo = null;
        _DeviceData.Close();
        _DeviceData = null;
      }
      try
      {
        // Deletes recursively even when setup was skipped; any failure, such as a missing folder,
        // is ignored.
        System.IO.Directory.Delete(_UserDataFolder, true);
      }
      catch
      {
      }
    }
  }
}
