using Allevex_CsToolBox;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

#pragma warning disable CS0169 // private nicht angesteuerte Struktur (hier soll ungenutzter Speicher entstehen)

namespace DalreNex
{
    public unsafe partial class Allevex_Piq_Dio_DeviceIo
    {
        // Maximale Nutzdatenlänge in Bytes
        private const ushort    D_PIQ_MAX_MESSAGE_BODY_LENGTH                                               =  400 ;


        // Protokollrevision                                                                                       
        private const ushort    D_PIQ_MESSAGE_HEADER_REVISION                                               =   1 ;
   
        // Projekt-Standard Nachrichten Host -> Gerät                                                              
        private const ushort    D_PIQ_MESSAGE_HOST_000_COMMON_REQUEST_IDENTIFIER                            =   0 ;
        /// <summary>
        /// Each message kind pairs an identifier with a revision; the request builders write both
        /// into TS_PIQ_MESSAGE_START, identifier first, as the first four bytes of the body.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_HOST_000_COMMON_REQUEST_REVISION                              =   1 ;
        /// <summary>
        /// The host-to-device identifiers 0, 1 and 2 are used by IssueCommonRequest,
        /// RequestHistogram and RequestDiagram. Each of these methods uses a fixed request struct
        /// of 36 bytes.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM_IDENTIFIER                         =   1 ;
        private const ushort    D_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM_REVISION                           =   1 ;
        private const ushort    D_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM_IDENTIFIER                           =   2 ;
        private const ushort    D_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM_REVISION                             =   1 ;

        // Projekt-Spezifische Nachrichten Host -> Gerät                                                           
        private const ushort    D_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION_IDENTIFIER                  = 100 ;
        /// <summary>
        /// Used by SendDeviceConfiguration, whose fixed part is followed by a variable hex-decoded
        /// payload.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION_REVISION                    =   1 ;

        /// <summary>
        /// Used by SetMonitorSettings. The matching request struct has the same field layout as the
        /// device's monitor-settings message, identifier 12.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS_IDENTIFIER                      = 101 ;
        private const ushort    D_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS_REVISION                        =   1 ;

        // Nachrichten Firmware-Update Host -> Gerät                                                               
        private const ushort    D_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK_IDENTIFIER                        = 200 ;
        /// <summary>
        /// The payload layout for this identifier is TS_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK
        /// further down.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK_REVISION                          =   1 ;


        // Projekt-Spezifische Nachrichten Gerät -> Host                                                           
        private const ushort    D_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION_IDENTIFIER                      =   1 ;
        /// <summary>
        /// Device-to-host identifiers reuse numbers that host-to-device messages also use (1 and 2
        /// in both sets). An identifier only has meaning together with the direction the frame
        /// travels.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION_REVISION                        =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA_IDENTIFIER                             =   2 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA_REVISION                               =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS_IDENTIFIER                        =   3 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS_REVISION                          =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA_IDENTIFIER                            =   4 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA_REVISION                              =   1 ;

        // obsolet ab Firmware 18.269.*
        private const ushort    D_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING_IDENTIFIER                          =   5 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING_REVISION                            =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE_IDENTIFIER                         =   6 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE_REVISION                           =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_007_HISTOGRAM_IDENTIFIER                               =   7 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_007_HISTOGRAM_REVISION                                 =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA_IDENTIFIER                           =   8 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA_REVISION                             =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_009_DIAGRAM_IDENTIFIER                                 =   9 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_009_DIAGRAM_REVISION                                   =   1 ;

        // obsolet ab Firmware 18.269.*
        private const ushort    D_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA_IDENTIFIER                     =  10 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA_REVISION                       =   1 ;

        // obsolet ab Firmware 18.269.*
        private const ushort    D_PIQ_MESSAGE_DEVICE_011_MOTION_DATA_IDENTIFIER                             =  11 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_011_MOTION_DATA_REVISION                               =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS_IDENTIFIER                        =  12 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS_REVISION                          =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA_IDENTIFIER                      =  13 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA_REVISION                        =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA_IDENTIFIER                            =  14 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA_REVISION                              =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION_IDENTIFIER                    =  15 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION_REVISION                      =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_IDENTIFIER                               =  16 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_REVISION                                 =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA_IDENTIFIER                       =  17 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA_REVISION                         =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_IDENTIFIER                         =  18 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_REVISION                           =   1 ;

        private const ushort    D_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS_IDENTIFIER                        =  19 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS_REVISION                          =   1 ;

        /// <summary>
        /// The console message has identifier 51, outside the 1 to 19 run of the other device
        /// messages. Its body ends in a variable text run, declared in
        /// TS_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA_IDENTIFIER                            =  51 ;
        private const ushort    D_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA_REVISION                              =   1 ;


        // Projekt-Spezifische Nachrichten Gerät <-> Host                                                          
        private const ushort    D_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK_IDENTIFIER                             = 900 ;
        /// <summary>
        /// Line check is listed for both directions. SendLineCheck is the host side, and it fills
        /// in both 16-bit fields from its arguments.
        /// </summary>
        private const ushort    D_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK_REVISION                               =   1 ;

   
        /// <summary>
        /// Copied into the tickEvent field of every Rx and Tx history entry when the entry is
        /// created. The methods here only read it, so each entry carries whatever value the owner
        /// last assigned before that send or receive.
        /// </summary>
        public int  _EventTick   = 0 ;
   
        /// <summary>
        /// Serial transport owned by this instance. Open hands it the port name and the receive
        /// callback, SendDataToDevice writes through it, and IsOpen and Close call it.
        /// </summary>
        private Allevex_Piq_Dio_DeviceInterface _SerialInterface            = new Allevex_Piq_Dio_DeviceInterface() ;

        /// <summary>
        /// Set only after the transport's Open returned null, and cleared only by Close. Every send
        /// method tests this flag, not the transport, so a port the transport has lost still passes
        /// the check until Close runs.
        /// </summary>
        private bool                        _DeviceIsOpen               = false ;

        /// <summary>
        /// Receive buffer for the 20-byte frame header. ReceiveDataFromDevice fills it byte by byte
        /// and reads fields through a pointer overlay once the bytes for a field are in. Body bytes
        /// never go here, so lengthBody and tag are still valid when the body completes.
        /// </summary>
        private byte[]                      _RxData_MessageHeader_Storage                                                                   = new byte[ sizeof( TS_PIQ_MESSAGE_HEADER ) ] ;
        /// <summary>
        /// Null while the receiver searches for or reads a header, and non-null only while a body
        /// is being collected, sized to the header's lengthBody. This null test is what switches
        /// ReceiveDataFromDevice between its header branch and its body branch.
        /// </summary>
        private byte[]                      _RxData_MessageBody_Storage                                                                     ;
        /// <summary>
        /// One cursor shared by both phases. It holds the count of header bytes stored while the
        /// body buffer is null, and the count of body bytes stored otherwise. Setting it to 0 while
        /// the body buffer is null restarts the header search.
        /// </summary>
        private ushort                      _RxData_DataReceptionIndex                                                                      =   0 ;
        /// <summary>
        /// DateTime ticks of the last received chunk, starting at construction time. A gap of more
        /// than 10000 ms before the next chunk discards any partial frame.
        /// </summary>
        private long                        _RxData_TimeStampPreviousDataReception                                                          = DateTime.Now.Ticks ;

        /// <summary>
        /// Adds the full framed length, header included, of every write attempt, including failed
        /// ones. It is read without locking through GetTotalTxCount.
        /// </summary>
        private ulong                       _TxTotalCount                                                                                   =   0 ;
        /// <summary>
        /// Adds every byte handed to the receive callback before any parsing, so it includes noise
        /// and bytes dropped during sync. It is read without locking through GetTotalRxCount.
        /// </summary>
        private ulong                       _RxTotalCount                                                                                   =   0 ;

        /// <summary>
        /// Copied into the tag field of every outgoing header; it is 0 until SetHostTag changes it.
        /// The tag from incoming headers goes to the device data object instead and never touches
        /// this field.
        /// </summary>
        private ushort                      _HostTag                                                                                        =   0 ;

        /// <summary>
        /// One static mutex guards both static event lists for every instance in the process. Each
        /// method that waits on it releases it before returning, on the same thread, as
        /// System.Threading.Mutex requires.
        /// </summary>
        private static Mutex                _DeviceIoMutex                                                                                  = new Mutex() ;
        /// <summary>
        /// Receives the header tag of each completed incoming frame with a body, through
        /// SetDeviceTag. It is set once by the constructor.
        /// </summary>
        private Allevex_Piq_Dio_DeviceData      _DeviceData ;


        /// <summary>
        /// Static, so the Rx history of every instance lands in this one list. Entries are appended
        /// at the end and trimmed from the front.
        /// </summary>
        private static List<DeviceIoEvent>  _DeviceRxEvents                                                                                 = new List<DeviceIoEvent>() ;
        /// <summary>
        /// Static Tx history shared by all instances. Each sent message adds two entries here, as
        /// described for AddDeviceTxEvent.
        /// </summary>
        private static List<DeviceIoEvent>  _DeviceTxEvents                                                                                 = new List<DeviceIoEvent>() ;



        /// <summary>
        /// Only stores the data object; no port is opened here. Until Open succeeds, every request
        /// method returns the closed-device text and writes nothing.
        /// </summary>
        public Allevex_Piq_Dio_DeviceIo( Allevex_Piq_Dio_DeviceData  deviceData )
        {
            _DeviceData                                 = deviceData ;
        }


        /// <summary>
        /// Appends an entry with the current millisecond stamp, the current _EventTick and the
        /// given tag. ReceiveDataFromDevice uses tag 0 for a body that ProcessMessageFromDevice
        /// accepted. It uses tag 1 for a rejected body, and for each header byte that leaves the
        /// receiver idle with nothing stored.
        /// </summary>
        private void AddDeviceRxEvent( int tag )
        {
            DeviceIoEvent           evtItem             = new DeviceIoEvent() ;

            evtItem.tsEvent                             = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs() ;
            evtItem.tickEvent                           = _EventTick ;
            evtItem.tagEvent                            = tag ;

            // Appending and trimming happen together under the static mutex, so threads serving
            // different instances cannot interleave changes to the shared list.
            _DeviceIoMutex.WaitOne() ;
            _DeviceRxEvents.Add( evtItem ) ;
            // Trimming looks only at the head and stops at the first entry that CalcAgeMs reports
            // as 30000 ms old or younger. On an empty list the count test ends the loop before
            // index 0 is read.
            while( ( _DeviceRxEvents.Count > 0 ) && ( Allevex_Ctb_LibTime.CalcAgeMs( _DeviceRxEvents[ 0 ].tsEvent ) > 30000 ))
                _DeviceRxEvents.RemoveAt( 0 ) ;
            _DeviceIoMutex.ReleaseMutex() ;
        }

        /// <summary>
        /// Returns a copy of the list taken under the mutex, so the caller can iterate it while
        /// receive activity keeps changing the live list. Entries older than 30000 ms can still
        /// appear, because stale entries are only removed when a new entry is added.
        /// </summary>
        public static List<DeviceIoEvent> GetDeviceRxEvents()
        {
            List<DeviceIoEvent> evtList ;

            _DeviceIoMutex.WaitOne() ;
            evtList = new List<DeviceIoEvent>( _DeviceRxEvents ) ;
            _DeviceIoMutex.ReleaseMutex() ;

            return( evtList ) ;
        }

        /// <summary>
        /// Same as AddDeviceRxEvent, but for the Tx list. SendDataToDevice calls it with the framed
        /// byte count as the tag, and SendMessageToDevice then calls it again with tag 0. A 42-byte
        /// body therefore yields one entry with tag 62 and one with tag 0.
        /// </summary>
        private void AddDeviceTxEvent( int tag )
        {
            DeviceIoEvent           evtItem             = new DeviceIoEvent() ;

            evtItem.tsEvent                             = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs() ;
            evtItem.tickEvent                           = _EventTick ;
            evtItem.tagEvent                            = tag ;

            _DeviceIoMutex.WaitOne() ;
            _DeviceTxEvents.Add( evtItem ) ;
            while( ( _DeviceTxEvents.Count > 0 ) && ( Allevex_Ctb_LibTime.CalcAgeMs( _DeviceTxEvents[ 0 ].tsEvent ) > 30000 ))
                _DeviceTxEvents.RemoveAt( 0 ) ;
            _DeviceIoMutex.ReleaseMutex() ;
        }

        /// <summary>
        /// Copy of the Tx history taken under the mutex. As with the Rx copy, stale entries stay in
        /// the list until the next Tx entry is added.
        /// </summary>
        public static List<DeviceIoEvent> GetDeviceTxEvents()
        {
            List<DeviceIoEvent> evtList ;

            _DeviceIoMutex.WaitOne() ;
            evtList = new List<DeviceIoEvent>( _DeviceTxEvents ) ;
            _DeviceIoMutex.ReleaseMutex() ;

            return( evtList ) ;
        }

        /// <summary>
        /// Framed bytes, header included, that have been passed to the transport since
        /// construction; a 42-byte body adds 62. It is not reset by Close or Open.
        /// </summary>
        public ulong GetTotalTxCount()
        {
            return( _TxTotalCount ) ;
        }

        /// <summary>
        /// Every byte delivered to the receive callback since construction, whether or not it
        /// became part of a valid frame.
        /// </summary>
        public ulong GetTotalRxCount()
        {
            return( _RxTotalCount ) ;
        }

        /// <summary>
        /// Returns null on success or an error text. The flag is set only on a null result, so a
        /// failed attempt leaves the object closed and Open can be called again. A second call
        /// without Close returns the already-opened text and leaves the first port in use.
        /// </summary>
        public string Open( string portName )
        {
        string                          err                                                                                             = null ;

            if( _DeviceIsOpen == false )
            {
                // Registers ReceiveDataFromDevice as the receive callback, so incoming bytes can
                // reach the parser from this point on.
                err                                         = _SerialInterface.Open( portName, ReceiveDataFromDevice ) ;

                if( err == null )
                {
                    _DeviceIsOpen                           = true ;
                }
            }
            else
            {
                err                                         = "Device already opened" ;
            }

            return( err ) ;
        }

        /// <summary>
        /// True only when both this object's flag and the transport report open. If the transport
        /// closes on its own, this becomes false, but the send methods test only the flag and keep
        /// trying to write.
        /// </summary>
        public bool IsOpen()
        {
        bool                            status                                                                                          = false ;

            if( _DeviceIsOpen == true )
            {
                if( _SerialInterface.IsOpen() == true )
                {
                    status                                  =   true ;
                }
            }

            return( status ) ;
        }

        public void Close()
        {
            if( _DeviceIsOpen == true )
            {
                // The transport is closed before the flag is cleared. The receive cursor and any
                // partial body are left as they are, so after a reopen they are only discarded by
                // the 10000 ms gap rule or by bytes that fail the header checks.
                _SerialInterface.Close() ;
                _DeviceIsOpen                               = false ;
            }
        }


        /// <summary>
        /// Sends identifier 0 with the enum's numeric value as type, and with the raw parameter
        /// count in length. The parameter bytes follow the request and are padded to an even count.
        /// For example, 3 parameter bytes give 4 + 36 + 4 + 2 = 46 bytes: the index goes 4, 40, 43,
        /// is bumped to 44, and the CRC over bytes 0 to 43 goes into bytes 44 and 45. A null
        /// parameter counts as 0 bytes and gives 42.
        /// </summary>
        public string IssueCommonRequest( DeviceIoCommonRequest type, byte[] parameter = null )
        {
        string                          err                                                                                             = null ;

            if( _DeviceIsOpen == true )
            {
            uint                            sizeParameter           = (uint)(( parameter == null ) ?  0 : parameter.Length) ;
            // (n + 1) & 0xFFFFFFFE rounds n up to an even number: 0 stays 0, 3 becomes 4 and 4
            // stays 4. This keeps the array the same size that the index reaches after the
            // odd-index bump below.
            byte[]                          messageBody             = new byte[
                                                                                   sizeof( TS_PIQ_MESSAGE_START              )
                                                                                 + sizeof( TS_PIQ_MESSAGE_HOST_000_COMMON_REQUEST )
                                                                                 + ( ( sizeParameter + 1 ) & 0xFFFFFFFE )           // Kombinationsparameter ggf. auf gerade Anzahl Bytes aufrunden, an Wortgrenze
                                                                                 + sizeof( TS_PIQ_MESSAGE_END              )
                                                                             ] ;
            // Write offset into the body. After the last step it equals messageBody.Length, and
            // the CRC call uses it as the count of bytes to cover.
            int                             indexMessageBody        =   0 ;
            unsafe
            {
                // Pinning the freshly allocated, all-zero array lets packed structs be laid over
                // it by pointer. Any field left unwritten, such as the reserved bytes, is sent as
                // zero.
                fixed( byte* px = messageBody )
                {
                TS_PIQ_MESSAGE_START*           messageStart            = (TS_PIQ_MESSAGE_START*)(px + indexMessageBody) ;
                                                messageStart->identifier                                                                = D_PIQ_MESSAGE_HOST_000_COMMON_REQUEST_IDENTIFIER ;
                                                messageStart->revision                                                                  = D_PIQ_MESSAGE_HOST_000_COMMON_REQUEST_REVISION ;
                indexMessageBody                                                                                                        += sizeof( TS_PIQ_MESSAGE_START ) ;

                TS_PIQ_MESSAGE_HOST_000_COMMON_REQUEST* messageRequest          = (TS_PIQ_MESSAGE_HOST_000_COMMON_REQUEST*)(px + indexMessageBody) ;
                                                        // The enum's numeric value is sent unchanged, cut to
                                                        // 16 bits.
                                                        messageRequest->type                                                            = (ushort)type ;
                                                        // Holds the unpadded count, 3 in the example above,
                                                        // not the rounded 4 that the array reserves.
                                                        messageRequest->length                                                          = (ushort)sizeParameter ;
                indexMessageBody                                                                                                        += sizeof( TS_PIQ_MESSAGE_HOST_000_COMMON_REQUEST ) ;

                for( ushort i = 0 ; i < sizeParameter ; i++, indexMessageBody++ )
                {
                    px[ indexMessageBody ]                  = parameter[ i ] ;
                }

                // The start and the request together take 40 bytes, so the index is odd here only
                // when the parameter count is odd. The skipped byte keeps its initial zero.
                if( ( indexMessageBody & 1 ) != 0 )                     // Kombinationsparameter auf gerade Anzahl Bytes runden, an Wortgrenze
                {
                    indexMessageBody++ ;
                }

                    // The CRC slot is still zero while Calc_Crc16 runs, and the length argument
                    // stops right in front of it. The word written here is then the last two bytes
                    // of the body.
                    TS_PIQ_MESSAGE_END* messageEnd              = (TS_PIQ_MESSAGE_END*)(px + indexMessageBody) ;
                                        messageEnd->crc                                                                                 = Allevex_Ctb_LibCrc.Calc_Crc16( ref messageBody, (uint)indexMessageBody ) ;       // Ohne CRC-Wort berechnen !
                indexMessageBody                                                                                                        += sizeof( TS_PIQ_MESSAGE_END ) ;

                    // The whole body, CRC included, goes to SendMessageToDevice, which puts the
                    // header in front. Its result becomes this method's result.
                    err                                 = SendMessageToDevice( ref messageBody, (uint)messageBody.Length ) ;
                }
            }
            }
            else
            {
                err                                         = "Device is closed " ;
            }

            return( err ) ;
        }


        /// <summary>
        /// Sends identifier 1 in a fixed 42-byte body: 4 start bytes, 36 request bytes and 2 CRC
        /// bytes. The enum value is cast straight into the type field, and the dummy and reserved
        /// bytes stay zero.
        /// </summary>
        public string RequestHistogram( Allevex_Piq_Dio_DeviceData.HistogramType type )
        {
        string                          err                                                                                             = null ;

            if( _DeviceIsOpen == true )
            {
            byte[]                          messageBody             = new byte[
                                                                                   sizeof( TS_PIQ_MESSAGE_START                   )
                                                                                 + sizeof( TS_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM )
                                                                                 + sizeof( TS_PIQ_MESSAGE_END                   )
                                                                             ] ;
            int                             indexMessageBody        =   0 ;
            unsafe
            {
                fixed( byte* px = messageBody )
                {
                TS_PIQ_MESSAGE_START*               messageStart            = (TS_PIQ_MESSAGE_START*)(px + indexMessageBody) ;
                                                    messageStart->identifier                                                           = D_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM_IDENTIFIER ;
                                                    messageStart->revision                                                             = D_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM_REVISION ;
                indexMessageBody                                                                                                       += sizeof( TS_PIQ_MESSAGE_START ) ;

                TS_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM*   messageRequest          = (TS_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM*)(px + indexMessageBody) ;
                                                            messageRequest->type                                                                = (ushort)type ;
                indexMessageBody                                                                                                                    += sizeof( TS_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM ) ;

                TS_PIQ_MESSAGE_END* messageEnd              = (TS_PIQ_MESSAGE_END*)(px + indexMessageBody) ;
                                    messageEnd->crc                                                                                         = Allevex_Ctb_LibCrc.Calc_Crc16( ref messageBody, (uint)indexMessageBody ) ;           // Ohne CRC-Wort berechnen !
                indexMessageBody                                                                                                            += sizeof( TS_PIQ_MESSAGE_END ) ;

                    err                                 = SendMessageToDevice( ref messageBody, (uint)messageBody.Length ) ;
                }
            }
            }
            else
            {
                err                                         = "Device is closed " ;
            }

            return( err ) ;
        }


        /// <summary>
        /// Sends identifier 2 in the same 42-byte layout as the histogram request. Unlike there,
        /// the type is mapped through the switch below instead of being cast, so the wire codes 0
        /// to 7 do not depend on the enum's numeric values.
        /// </summary>
        public string RequestDiagram( Allevex_Piq_Dio_DeviceData.DiagramType type )
        {
        string                          err                                                                                             = null ;

            if( _DeviceIsOpen == true )
            {
            byte[]                          messageBody             = new byte[
                                                                                   sizeof( TS_PIQ_MESSAGE_START                  )
                                                                                 + sizeof( TS_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM )
                                                                                 + sizeof( TS_PIQ_MESSAGE_END                  )
                                                                             ] ;
            int                             indexMessageBody        =   0 ;
            unsafe
            {
                fixed( byte* px = messageBody )
                {
                TS_PIQ_MESSAGE_START*              messageStart            = (TS_PIQ_MESSAGE_START*)(px + indexMessageBody) ;
                                                   messageStart->identifier                                                           = D_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM_IDENTIFIER ;
                                                   messageStart->revision                                                             = D_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM_REVISION ;
                indexMessageBody                                                                                                      += sizeof( TS_PIQ_MESSAGE_START ) ;

                TS_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM*   messageRequest          = (TS_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM*)(px + indexMessageBody) ;
                                                           // Any DiagramType value without a case in the switch
                                                           // below leaves 0xFFFF in the type field that is
                                                           // sent.
                                                           messageRequest->type                                                               = (ushort)0xFFFF ;

                switch( type )
                {
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CircularAcceleration    : messageRequest->type                                                                                      = 0 ; break ;
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_A           : messageRequest->type                                                                                      = 1 ; break ;
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_A_NOT       : messageRequest->type                                                                                      = 2 ; break ;
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_B           : messageRequest->type                                                                                      = 3 ; break ;
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_B_NOT       : messageRequest->type                                                                                      = 4 ; break ;
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_Z           : messageRequest->type                                                                                      = 5 ; break ;
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_Z_NOT       : messageRequest->type                                                                                      = 6 ; break ;
                    case Allevex_Piq_Dio_DeviceData.DiagramType.CircularSpeed           : messageRequest->type                                                                                      = 7 ; break ;
                }
                    
                // The index moves past the request only after the switch has written the final
                // type value, so the CRC below covers the mapped code.
                indexMessageBody                                                                                                                    += sizeof( TS_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM ) ;

                TS_PIQ_MESSAGE_END* messageEnd              = (TS_PIQ_MESSAGE_END*)(px + indexMessageBody) ;
                                    messageEnd->crc                                                                                         = Allevex_Ctb_LibCrc.Calc_Crc16( ref messageBody, (uint)indexMessageBody ) ;           // Ohne CRC-Wort berechnen !
                indexMessageBody                                                                                                            += sizeof( TS_PIQ_MESSAGE_END ) ;

                    err                                 = SendMessageToDevice( ref messageBody, (uint)messageBody.Length ) ;
                }
            }
            }
            else
            {
                err                                         = "Device is closed " ;
            }

            return( err ) ;
        }


        /// <summary>
        /// Sends identifier 900 with the caller's two 16-bit values copied unchecked into
        /// originator and recipient. The body is 4 + 36 + 2 = 42 bytes, and the 32 reserved bytes
        /// stay zero.
        /// </summary>
        public string SendLineCheck( UInt16 originator, UInt16 recipient )
        {
        string                          err                                                                                             = null ;

            if( _DeviceIsOpen == true )
            {
            byte[]                          messageBody             = new byte[
                                                                                   sizeof( TS_PIQ_MESSAGE_START         )
                                                                                 + sizeof( TS_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK )
                                                                                 + sizeof( TS_PIQ_MESSAGE_END         )
                                                                             ] ;
            int                             indexMessageBody        =   0 ;
            unsafe
            {
                fixed( byte* px = messageBody )
                {
                TS_PIQ_MESSAGE_START*              messageStart            = (TS_PIQ_MESSAGE_START*)(px + indexMessageBody) ;
                                                   messageStart->identifier                                                           = D_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK_IDENTIFIER ;
                                                   messageStart->revision                                                             = D_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK_REVISION ;
                indexMessageBody                                                                                                      += sizeof( TS_PIQ_MESSAGE_START ) ;

                TS_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK*   messageRequest          = (TS_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK*)(px + indexMessageBody) ;
                                                         messageRequest->originator                                                         = originator ; 
                                                         messageRequest->recipient                                                          = recipient ;
                indexMessageBody                                                                                                               += sizeof( TS_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK ) ;

                TS_PIQ_MESSAGE_END* messageEnd              = (TS_PIQ_MESSAGE_END*)(px + indexMessageBody) ;
                                    messageEnd->crc                                                                                         = Allevex_Ctb_LibCrc.Calc_Crc16( ref messageBody, (uint)indexMessageBody ) ;           // Ohne CRC-Wort berechnen !
                indexMessageBody                                                                                                            += sizeof( TS_PIQ_MESSAGE_END ) ;

                    err                                 = SendMessageToDevice( ref messageBody, (uint)messageBody.Length ) ;
                }
            }
            }
            else
            {
                err                                         = "Device is closed " ;
            }

            return( err ) ;
        }


        /// <summary>
        /// Copies all 24 arguments into a zeroed TS_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS of 76
        /// bytes, so the body is 4 + 76 + 2 = 82 bytes. No argument is range-checked here; for
        /// example, lower and upper temperature limits reach the device in whatever order the
        /// caller passes them.
        /// </summary>
        public string SetMonitorSettings ( UInt32 errorDisabledMask
                                         , UInt16 durationFaultRecoveredState_min
                                         , UInt16 durationCouplingSlipFault_sec
                                         , UInt16 durationCableFault_sec
                                         , Int16  lowerPcbTemperatureErrorLimit_degC
                                         , Int16  upperPcbTemperatureErrorLimit_degC
                                         , Int16  lowerPcbTemperatureWarningLimit_degC
                                         , Int16  upperPcbTemperatureWarningLimit_degC
                                         , UInt16 hysteresisPcbTemperatureRecovery_degC
                                         , UInt16 durationEncoderFault_sec
                                         , UInt16 slipDetectionCycleMonitorLength
                                         , UInt16 slipDetectionCycleMonitorThreshold
                                         , UInt16 slipDetectionSpeedChangeFactor_prcnt
                                         , UInt16 slipDetectionSpeedChangePeriod_ms
                                         , UInt16 slipDetectionPeakDeterminationPeriod_ms
                                         , UInt16 slipDetectionLowerSpeedLimit_rpm
                                         , UInt16 cableFaultDetectionCycleMonitorLength
                                         , UInt16 cableFaultDetectionCycleMonitorThreshold
                                         , UInt16 cableFaultDetectionLineDriverMaxCurrent_hmA
                                         , UInt16 cableFaultDetectionFaultSensitivityFactor_prcnt
                                         , UInt32 warningDisabledMask
                                         , UInt16 upperCircularSpeedErrorLimit_rpm
                                         , UInt16 lowCurrentSensingResistor_mOhm
                                         , UInt16 highCurrentSensingResistor_mOhm
                                         )
        {
        string                          err                                                                                             = null ;

            if( _DeviceIsOpen == true )
            {
            byte[]                          messageBody             = new byte[
                                                                                   sizeof( TS_PIQ_MESSAGE_START                    )
                                                                                 + sizeof( TS_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS )
                                                                                 + sizeof( TS_PIQ_MESSAGE_END                    )
                                                                             ] ;
            int                             indexMessageBody        =   0 ;
            unsafe
            {
                fixed( byte* px = messageBody )
                {
                TS_PIQ_MESSAGE_START*                   messageStart            = (TS_PIQ_MESSAGE_START*)(px + indexMessageBody) ;
                                                        messageStart->identifier                                                           = D_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS_IDENTIFIER ;
                                                        messageStart->revision                                                             = D_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS_REVISION ;
                indexMessageBody                                                                                                          += sizeof( TS_PIQ_MESSAGE_START ) ;

                // The struct fields follow the argument order, except for the obsolete slot
                // between cableFaultDetectionCycleMonitorThreshold and
                // cableFaultDetectionLineDriverMaxCurrent_hmA. That slot is never assigned and is
                // sent as zero, along with the 22 reserved bytes.
                TS_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS*   messageRequest          = (TS_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS*)(px + indexMessageBody) ;

                messageRequest->errorDisabledMask                               = errorDisabledMask ;
                messageRequest->durationFaultRecoveredState_min                 = durationFaultRecoveredState_min ;
                messageRequest->durationCouplingSlipFault_sec                   = durationCouplingSlipFault_sec ;
                messageRequest->durationCableFault_sec                          = durationCableFault_sec ;

                messageRequest->lowerPcbTemperatureErrorLimit_degC              = lowerPcbTemperatureErrorLimit_degC ;
                messageRequest->upperPcbTemperatureErrorLimit_degC              = upperPcbTemperatureErrorLimit_degC ;
                messageRequest->lowerPcbTemperatureWarningLimit_degC            = lowerPcbTemperatureWarningLimit_degC ;
                messageRequest->upperPcbTemperatureWarningLimit_degC            = upperPcbTemperatureWarningLimit_degC ;
                messageRequest->hysteresisPcbTemperatureRecovery_degC           = hysteresisPcbTemperatureRecovery_degC ;
                messageRequest->durationEncoderFault_sec                        = durationEncoderFault_sec ;

                messageRequest->slipDetectionCycleMonitorLength                 = slipDetectionCycleMonitorLength ;
                messageRequest->slipDetectionCycleMonitorThreshold              = slipDetectionCycleMonitorThreshold ;
                messageRequest->slipDetectionSpeedChangeFactor_prcnt            = slipDetectionSpeedChangeFactor_prcnt ;
                messageRequest->slipDetectionSpeedChangePeriod_ms               = slipDetectionSpeedChangePeriod_ms ;
                messageRequest->slipDetectionPeakDeterminationPeriod_ms         = slipDetectionPeakDeterminationPeriod_ms ;
                messageRequest->slipDetectionLowerSpeedLimit_rpm                = slipDetectionLowerSpeedLimit_rpm ;

                messageRequest->cableFaultDetectionCycleMonitorLength           = cableFaultDetectionCycleMonitorLength ;
                messageRequest->cableFaultDetectionCycleMonitorThreshold        = cableFaultDetectionCycleMonitorThreshold ;
                messageRequest->cableFaultDetectionLineDriverMaxCurrent_hmA     = cableFaultDetectionLineDriverMaxCurrent_hmA ;
                messageRequest->cableFaultDetectionFaultSensitivityFactor_prcnt = cableFaultDetectionFaultSensitivityFactor_prcnt ;

                messageRequest->warningDisabledMask                             = warningDisabledMask ;

                messageRequest->upperCircularSpeedErrorLimit_rpm                = upperCircularSpeedErrorLimit_rpm ;
                messageRequest->lowCurrentSensingResistor_mOhm                  = lowCurrentSensingResistor_mOhm ;
                messageRequest->highCurrentSensingResistor_mOhm                 = highCurrentSensingResistor_mOhm ;

                // The index moves past the request only after every field is written. It then
                // points at the CRC slot, offset 80 of the 82-byte body.
                indexMessageBody                                                                                                               += sizeof( TS_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS ) ;

                TS_PIQ_MESSAGE_END* messageEnd              = (TS_PIQ_MESSAGE_END*)(px + indexMessageBody) ;
                                    messageEnd->crc                                                                                         = Allevex_Ctb_LibCrc.Calc_Crc16( ref messageBody, (uint)indexMessageBody ) ;           // Ohne CRC-Wort berechnen !
                indexMessageBody                                                                                                            += sizeof( TS_PIQ_MESSAGE_END ) ;

                    err                                 = SendMessageToDevice( ref messageBody, (uint)messageBody.Length ) ;
                }
            }
            }
            else
            {
                err                                         = "Device is closed " ;
            }

            return( err ) ;
        }


        /// <summary>
        /// Sends identifier 100 with the caller's originator code. The configuration string is read
        /// as hex, two characters per byte, and its decoded bytes follow the request, padded to an
        /// even count. A null configuration throws when its Length is read, and a pair that is not
        /// hex makes Convert.ToByte throw FormatException. In both cases the exception ends the
        /// call before anything is written.
        /// </summary>
        public string SendDeviceConfiguration( uint originatorCode, string configuration )
        {
        string                          err                                                                                             = null ;

            if( _DeviceIsOpen == true )
            {
            // Half the character count, rounded down. For example, "0A1B2" has 5 characters, so 2
            // bytes (0x0A and 0x1B) are sent and the trailing character is ignored; the array is
            // then 4 + 40 + 2 + 2 = 48 bytes.
            uint                            lengthConfiguration     = (uint)configuration.Length >> 1 ;
            byte[]                          messageBody             = new byte[
                                                                                   sizeof( TS_PIQ_MESSAGE_START                     )
                                                                                 + sizeof( TS_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION )
                                                                                 + ( ( lengthConfiguration + 1 ) & 0xFFFFFFFE )
                                                                                 + sizeof( TS_PIQ_MESSAGE_END                     )
                                                                             ] ;
            int                             indexMessageBody        =   0 ;
            unsafe
            {
                fixed( byte* px = messageBody )
                {
                TS_PIQ_MESSAGE_START*              messageStart            = (TS_PIQ_MESSAGE_START*)( px + indexMessageBody ) ;
                                                   messageStart->identifier                                                           = D_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION_IDENTIFIER ;
                                                   messageStart->revision                                                             = D_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION_REVISION ;
                indexMessageBody                                                                                                      += sizeof( TS_PIQ_MESSAGE_START ) ;

                TS_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION*   messageRequest          = (TS_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION*)( px + indexMessageBody ) ;
                                                                    messageRequest->originatorCode                                                 = originatorCode ; 
                                                                    // The unpadded byte count is stored here, cut to 16
                                                                    // bits; it is 2 in the example above.
                                                                    messageRequest->length                                                         = (ushort)lengthConfiguration ;
                indexMessageBody                                                                                                                      += sizeof( TS_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION ) ;

                // Each pass parses the characters at 2i and 2i + 1 as one base-16 byte and stores
                // it at the current write offset.
                for( ushort i = 0 ; i < ( configuration.Length >> 1 ) ; i++, indexMessageBody++ )
                {
                    px[ indexMessageBody ]                  = Convert.ToByte( configuration.Substring( i * 2, 2 ), 16 ) ;
                }

                if( ( indexMessageBody & 1 ) != 0 )                     // Hie auf gerade Anzahl Bytes runden, an Wortgrenze
                {
                    indexMessageBody++ ;
                }

                TS_PIQ_MESSAGE_END* messageEnd              = (TS_PIQ_MESSAGE_END*)(px + indexMessageBody) ;
                                    messageEnd->crc                                                                                    = Allevex_Ctb_LibCrc.Calc_Crc16( ref messageBody, (uint)indexMessageBody ) ; // Ohne CRC-Wort berechnen !
                indexMessageBody                                                                                                       += sizeof( TS_PIQ_MESSAGE_END ) ;

                    err                                 = SendMessageToDevice( ref messageBody, (uint)messageBody.Length ) ;
                }
            }
            }
            else
            {
                err                                         = "Device is closed " ;
            }

            return( err ) ;
        }


        /// <summary>
        /// Puts a 20-byte header in front of a finished body and writes the result. The header
        /// holds four sync bytes, a header length of 20, header revision 1, the body length, the
        /// current host tag, six zero reserved bytes and a CRC16 over the first 18 header bytes.
        /// For example, a 42-byte body becomes a 62-byte frame with lengthBody 42. When the open
        /// flag is clear, nothing is written and no Tx entry is added.
        /// </summary>
        private string SendMessageToDevice( ref byte[] message, uint length )
        {
        string      err         = null ;

            if( _DeviceIsOpen == true )
            {
            // Header and body share one array, so a single Write call sends the whole frame.
            byte[]      headedMessage       = new byte[ (uint)sizeof( TS_PIQ_MESSAGE_HEADER ) + length ] ;
            int         index               = 0 ;

                unsafe
                {
                    fixed( byte* px = headedMessage )
                    {
                    TS_PIQ_MESSAGE_HEADER*      header          = (TS_PIQ_MESSAGE_HEADER*)(px + index) ;

                                                header->syncMagic1      = 0x5A ;                // Synchronisation: binär 01011010
                                                header->syncMagic2      = 0xA5 ;                // Synchronisation: binär 10100101
                                                header->syncMagic3      = 0x5A ;                // Synchronisation: binär 01011010
                                                header->syncMagic4      = 0xA5 ;                // Synchronisation: binär 10100101
                                                // This is the size of the header itself, 20.
                                                // ReceiveDataFromDevice drops any incoming header
                                                // whose length field differs.
                                                header->length          = (ushort)sizeof( TS_PIQ_MESSAGE_HEADER ) ;
                                                header->revision        = D_PIQ_MESSAGE_HEADER_REVISION ;
                                                // Cut to 16 bits. The receiver allocates exactly
                                                // this many bytes for the body that follows.
                                                header->lengthBody      = (ushort)length ;
                                                header->tag             = _HostTag ;
                                                // sizeof gives 20, and Marshal.SizeOf of the crc
                                                // field gives 2, so the CRC covers bytes 0 to 17:
                                                // sync bytes through reserved. The crc slot is still
                                                // zero while it is computed. ReceiveDataFromDevice
                                                // checks incoming headers over the same 18 bytes.
                                                header->crc             = Allevex_CsToolBox.Allevex_Ctb_LibCrc.Calc_Crc16( ref headedMessage, (uint)(sizeof( TS_PIQ_MESSAGE_HEADER )- Marshal.SizeOf( header->crc ) )) ;

                        index                               += sizeof( TS_PIQ_MESSAGE_HEADER ) ;
                    }
                }
                // The first length bytes of message are copied in right after the header. The
                // callers pass the full array length, so the whole body, including its trailing
                // CRC, is copied.
                System.Buffer.BlockCopy( message, 0, headedMessage, index, (int)length ) ;

                // The write result is returned as is. The tag-0 Tx entry is added whether or not
                // the write failed.
                err                         = SendDataToDevice( ref headedMessage, (uint)headedMessage.Length ) ;
                AddDeviceTxEvent( 0 ) ;
            }
            else
            {
                err                         = "Device is closed " ;
            }

            return( err ) ;
        }


        /// <summary>
        /// Lowest send layer: writes the bytes, adds them to the Tx total and records the byte
        /// count in the Tx history. It does not check the open state; its only caller does that.
        /// Returns null once written, or the error text of a failed write.
        /// </summary>
        private string SendDataToDevice( ref byte[] data, uint length )
        {
        // The counter and the Tx history are updated whatever Write returns, so the Tx total
        // counts every attempted byte.
        string      err         = _SerialInterface.Write( ref data, (int)length ) ;
            _TxTotalCount                       += length ;
            AddDeviceTxEvent( (int)length ) ;
            return( err ) ;
        }


        // Wird aufgerufen, wenn Daten gelesen wurden
        // WICHTIG: Funktion darf nicht reentrant sein !
        internal void ReceiveDataFromDevice( ref byte[] data, uint length )
        {
        // Taken once per chunk and used both for the gap check and as the new previous-reception
        // stamp.
        long                        timeStampNow                                            =  DateTime.Now.Ticks ;

            // Counted before parsing, so bytes later dropped during sync are included.
            _RxTotalCount                           += length ;

        // Gap since the previous chunk. The first chunk after construction is compared with the
        // construction time.
        TimeSpan                    ts                                                      = new TimeSpan( timeStampNow - _RxData_TimeStampPreviousDataReception ) ;

            // Ist letzes Datum zu lange her, bitte aktuelle Nachricht abbrechen
            if( ts.TotalMilliseconds > 10000 )
            {
                // Setting the cursor to 0 with the body buffer null drops a partial header or
                // body, and this chunk is parsed from its first byte as a fresh header search.
                _RxData_DataReceptionIndex               = 0 ;
                _RxData_MessageBody_Storage              = null ;
            }

            // Updated on every chunk, so the 10000 ms limit applies between chunks, not to a whole
            // frame. A frame that trickles in with shorter gaps is never cut off by this rule.
            _RxData_TimeStampPreviousDataReception  = timeStampNow ;

            unsafe
            {
                // The header buffer stays pinned for the whole chunk, so rxHeader can be read at
                // any step. Each field read reflects only the bytes stored so far, in the host's
                // byte order.
                fixed( byte* px = _RxData_MessageHeader_Storage )
                { 
                TS_PIQ_MESSAGE_HEADER*  rxHeader        = (TS_PIQ_MESSAGE_HEADER*)px ;

                    // Jedes einzelne Byte interpretieren
                    for( uint i = 0 ; i < length ; i++ )
                    {
                    byte        x = data[ i ] ;

                        // Nutzdaten
                        if( _RxData_MessageBody_Storage != null )
                        {
                            // The cursor cannot pass the buffer end: the buffer has exactly
                            // lengthBody bytes, and it is released as soon as the count reaches
                            // lengthBody.
                            _RxData_MessageBody_Storage[ _RxData_DataReceptionIndex++ ] = x ;
                            if( rxHeader->lengthBody == _RxData_DataReceptionIndex )
                            {
                                // The complete body goes to ProcessMessageFromDevice. Its boolean
                                // result only chooses the Rx event tag: 0 when it returns true, 1
                                // when it returns false.
                                if( ProcessMessageFromDevice( ref _RxData_MessageBody_Storage, rxHeader->lengthBody ))
                                {
                                    AddDeviceRxEvent( 0 ) ;
                                }
                                else
                                {
                                    AddDeviceRxEvent( 1 ) ;
                                }
                                // The tag of this frame's header is forwarded for accepted and
                                // rejected bodies alike; it is still valid because body bytes
                                // never reach the header buffer. Both cursor fields then reset, so
                                // the next byte starts a new header search.
                                _DeviceData.SetDeviceTag( rxHeader->tag ) ;
                                _RxData_MessageBody_Storage  = null ;
                                _RxData_DataReceptionIndex   = 0 ;
                            }
                        }

                        // Nachrichtenkopf
                        else
                        {
                            // The byte is stored first and the count raised after, so each check
                            // below tests how many header bytes are now in the buffer.
                            _RxData_MessageHeader_Storage[ _RxData_DataReceptionIndex++ ] = x ;

                            // Count 1 checks the first sync byte. Count 6 completes the length
                            // field at offsets 4 to 5, count 8 completes the revision at 6 to 7,
                            // and count 20 completes the CRC at 18 to 19. At counts 5, 7 and 9 to
                            // 19 the byte is only stored.
                            if( _RxData_DataReceptionIndex == 1 )
                            {
                                // A mismatch further on tries the current byte again as the
                                // first sync byte. For example, 5A 5A A5 5A A5 drops the first
                                // 5A and takes the second as the start of the sync sequence.
                                if( x != 0x5A ) _RxData_DataReceptionIndex = 0 ;
                            }
                            else if( _RxData_DataReceptionIndex == 2 )
                            {
                                // At count 2, a 5A instead of A5 sets the count to 1, so this byte
                                // is taken as a new first sync byte. Header byte 0 already holds
                                // 5A, so the buffer still matches.
                                if( x != 0xA5 ) _RxData_DataReceptionIndex = (ushort)(( x == 0x5A ) ? 1 : 0 ) ;
                            }
                            else if( _RxData_DataReceptionIndex == 3 )
                            {
                                // At count 3, anything other than 5A restarts the search at 0. No
                                // byte other than 5A could begin a new sync sequence, so no retry
                                // is needed.
                                if( x != 0x5A ) _RxData_DataReceptionIndex = 0 ;
                            }
                            else if( _RxData_DataReceptionIndex == 4 )
                            {
                                // Same rule as at count 2, applied to the second A5 of the sync
                                // sequence.
                                if( x != 0xA5 ) _RxData_DataReceptionIndex = (ushort)(( x == 0x5A ) ? 1 : 0 ) ;
                            }

                            else if( _RxData_DataReceptionIndex == 6 )
                            {
                                // Count 6 completes the 16-bit length field. Any value other than
                                // the header size, 20, drops the bytes gathered so far.
                                if( rxHeader->length != sizeof( TS_PIQ_MESSAGE_HEADER )) _RxData_DataReceptionIndex = 0 ;
                            }
                            else if( _RxData_DataReceptionIndex == 8 )
                            {
                                // Count 8 completes the revision field, which must equal
                                // D_PIQ_MESSAGE_HEADER_REVISION, 1. Any other value restarts the
                                // search.
                                if( rxHeader->revision != D_PIQ_MESSAGE_HEADER_REVISION ) _RxData_DataReceptionIndex = 0 ;
                            }

                            else if( _RxData_DataReceptionIndex == sizeof( TS_PIQ_MESSAGE_HEADER ))
                            {
                                // Compares the received CRC word at bytes 18 to 19 with a CRC16
                                // computed over bytes 0 to 17. Marshal.SizeOf gives 20 and 2 here,
                                // the same 18 bytes the sender covers.
                                if( rxHeader->crc != Allevex_CsToolBox.Allevex_Ctb_LibCrc.Calc_Crc16( ref _RxData_MessageHeader_Storage, (uint)(Marshal.SizeOf(typeof( TS_PIQ_MESSAGE_HEADER )) - Marshal.SizeOf(rxHeader->crc) ) ))
                                {
                                    _RxData_DataReceptionIndex = 0 ;
                                }
                                else
                                {
                                    // A valid header with a zero body length ends the frame with
                                    // nothing to process. ProcessMessageFromDevice is not called
                                    // and no tag is forwarded, and the check below logs it as tag
                                    // 1.
                                    if( rxHeader->lengthBody == 0 )
                                    {
                                         _RxData_DataReceptionIndex = 0 ;
                                    }
                                    else
                                    {
                                        // A new buffer of exactly lengthBody bytes is allocated
                                        // for each frame, at most 65535 since the field is 16
                                        // bits. The cursor restarts at 0 to count body bytes.
                                        _RxData_MessageBody_Storage  = new byte[ rxHeader->lengthBody ] ;
                                        _RxData_DataReceptionIndex   = 0 ;
                                    }
                                }
                            }

                            // Runs after every header byte. Whenever the receiver has just gone
                            // idle, with no body pending and nothing stored, it adds an Rx entry
                            // with tag 1. This covers each byte that resets the count to 0 and
                            // each body-less header, so noise between frames adds one entry per
                            // byte. A 5A seen at count 2 or 4 sets the count to 1 and adds no
                            // entry.
                            if(( _RxData_MessageBody_Storage == null ) && ( _RxData_DataReceptionIndex == 0 ))
                            {
                                AddDeviceRxEvent( 1 ) ;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Takes effect from the next SendMessageToDevice call; frames already written keep the tag
        /// they were built with.
        /// </summary>
        public void SetHostTag( ushort tag )
        {
            _HostTag    = tag ;
        }


        /// <summary>
        /// Pack = 1 removes all padding, so the struct is exactly its field bytes: 2 + 2 + 32 = 36,
        /// which SendLineCheck reserves after the 4-byte start. The same packing holds for every
        /// message struct below, so adding or resizing a field shifts every later offset on the
        /// wire.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK
        {
        public ushort           originator ;
        public ushort           recipient ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// With Pack = 1, the four 32-byte text slots take offsets 0 to 127. modelAttributes sits
        /// at 128 and dummy1 at 130, which places pcbRevision at 132.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION
        {
        public unsafe fixed byte    deviceName[ 32 ] ;
        public unsafe fixed byte    modelNumber[ 32 ] ;
        public unsafe fixed byte    orderNumber[ 32 ] ;
        public unsafe fixed byte    dateCode[ 32 ] ;
        public ushort           modelAttributes ;
        public ushort           dummy1 ;
        public unsafe fixed byte    pcbRevision[ 32 ] ;
        public unsafe fixed byte    obsolete1[ 32 ] ;
        public unsafe fixed byte    obsolete2[ 32 ] ;
        public unsafe fixed byte    firmwarePartNumber[ 32 ] ;
        public unsafe fixed byte    firmwareVersion[ 32 ] ;
        public unsafe fixed byte    firmwareBuildTime[ 32 ] ;
        public ushort           firmwareChecksumCurrent ;
        public ushort           firmwareChecksumStored ;
        public uint             firmwareCodeLength_bytes ;
        public uint             firmwareAreaLength_bytes ;
        public unsafe fixed byte    firmwareSvnRevision[ 32 ] ;
        public unsafe fixed byte    compilerName[ 32 ] ;
        public unsafe fixed byte    compilerVersion[ 32 ] ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// systemTime_Ms sits at 0 and the first 64-bit sample counter at 4, and the second 64-bit
        /// counter starts at 28. The heap block starts at 52, the voltage block at 64 and the
        /// current block at 84. bootFailureCode sits at 104, and the reserved bytes fill 120 to
        /// 143, for 144 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA
        {
        public uint             systemTime_Ms ;
        public ulong            nrOfMainLoopCylcleTimeSamples ;
        public uint             currentMainLoopCylcleTime_us ;
        public uint             minimumMainLoopCylcleTime_us ;
        public uint             averageMainLoopCylcleTime_us ;
        public uint             maximumMainLoopCylcleTime_us ;
        public ulong            nrOfPeriodicalServiceDurationSamples ;
        public uint             currentPeriodicalServiceDuration_us ;
        public uint             minimumPeriodicalServiceDuration_us ;
        public uint             averagePeriodicalServiceDuration_us ;
        public uint             maximumPeriodicalServiceDuration_us ;
        public uint             totalHeapSpaceInBytes ;
        public uint             currentlyUsedHeapSpaceInBytes ;
        public uint             maximumUsedHeapSpaceInBytes ;
        public uint             nrOfVoltageMeasurementSamples ;
        public uint             currentVoltageMeasurement_mv ;
        public uint             minimumVoltageMeasurement_mv ;
        public uint             averageVoltageMeasurement_mv ;
        public uint             maximumVoltageMeasurement_mv ;
        public uint             nrOfCurrentMeasurementSamples ;
        public uint             currentCurrentMeasurement_tma ;
        public uint             minimumCurrentMeasurement_tma ;
        public uint             averageCurrentMeasurement_tma ;
        public uint             maximumCurrentMeasurement_tma ;
        public uint             bootFailureCode ;
        public uint             systemStatusCode ;
        public uint             currentlyFreeHeapSpaceInBytes ;
        public ushort           nrOfUsedHeapMemoryChunks ;
        public ushort           nrOfFreeHeapMemoryChunks ;
        public unsafe fixed byte    reserved[ 24 ] ;
        }


        /// <summary>
        /// counters is declared with one ushort, so sizeof counts 32 + 32 + 2 = 66 bytes. Any
        /// counters past that first one lie outside this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS
        {
        public unsafe fixed byte    availabilityMask[ 32 ] ;
        public unsafe fixed byte    reserved[ 32 ] ;
        public unsafe fixed ushort  counters[ 1 ] ;
        }


        /// <summary>
        /// The fields take 68 bytes: errorCode at 0, pulsesPerRevolution at 12, position_12x20 at
        /// 24 and circularSpeed_hrpm, the only signed 32-bit field, at 32. The reserved bytes fill
        /// 36 to 67.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA
        {
        public uint             errorCode ;
        public ushort           phasing ;
        public ushort           zGating ;
        public ushort           zPolarity ;
        public ushort           temperature_tc ;
        public uint             pulsesPerRevolution ;
        public ushort           abzVoltage ;
        public ushort           abzWiring ;
        public ushort           faultVoltage ;
        public ushort           loadInputCalibration ;
        public uint             position_12x20 ;
        public ushort           positionStatus ;
        public ushort           loadInputResistance_ohm ;
        public int              circularSpeed_hrpm ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// 80 bytes in all: seven 32-bit codes and masks, then nine 16-bit slots in which obsolete
        /// entries alternate with the LED states and are followed by alarmSignalState. Then come
        /// signed temperature limits, speed limits, two more masks and 12 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING                 // obsolet ab Firmware 18.269.
        {
        public uint             errorCode ;
        public uint             recoveryCode ;
        public uint             errorDisabledMask ;
        public uint             errorInactiveMask ;
        public uint             warningCode ;
        public uint             warningDisabledMask ;
        public uint             warningInactiveMask ;
        public ushort           obsolete1 ;
        public ushort           electronicFaultLedState ;
        public ushort           obsolete2 ;
        public ushort           couplingSlipFaultLedState ;
        public ushort           obsolete3 ;
        public ushort           cableFaultLedState ;
        public ushort           obsolete4 ;
        public ushort           temperatureFaultLedState ;
        public ushort           alarmSignalState ;    
        public short            lowerPcbTemperatureErrorLimit_degC ;  
        public short            upperPcbTemperatureErrorLimit_degC ;   
        public short            lowerPcbTemperatureWarningLimit_degC ;  
        public short            upperPcbTemperatureWarningLimit_degC ;
        public ushort           upperCircularSpeedErrorLimit_rpm ;
        public ushort           lowerCouplingSlipDetectionSpeedLimit_rpm ;
        public ushort           upperCouplingSlipDetectionSpeedLimit_rpm ;
        public uint             errorNotAvailableMask ;
        public uint             warningNotAvailableMask ;
        public unsafe fixed byte    reserved[ 12 ] ;
        }


        /// <summary>
        /// 4 + 8 + 4 × 2 + 32 = 52 bytes. The four temperature fields are signed 16-bit values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE
        {
        public uint             errorCode ;
        public ulong            nrOfTemperatureSamples ;
        public short            currenttemperature_tc ;
        public short            minimumtemperature_tc ;
        public short            averagetemperature_tc ;
        public short            maximumtemperature_tc ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// Six 16-bit fields and 32 reserved bytes make 44 bytes before counters, which is declared
        /// with one 32-bit element, so sizeof gives 48. startValue is the only signed field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_007_HISTOGRAM
        {
        public ushort           type ;
        public short            startValue ;
        public ushort           interval ;
        public ushort           length ;
        public ushort           resolution ;
        public ushort           dummy1 ;
        public unsafe fixed byte    reserved[ 32 ] ;
        public unsafe fixed uint    counters[ 1 ] ;
        }


        /// <summary>
        /// Four 32-bit totals come first, then nine 16-bit minimum, maximum and average values,
        /// then five 16-bit counters and 32 reserved bytes: 76 bytes. The averages of speed and
        /// acceleration are unsigned, while their minimum and maximum values are signed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA
        {
        public uint             updateCounter ;
        public uint             operatingTime_sec ;
        public uint             circularDistance_rot ;
        public uint             allTimeErrorCode ;
        public short            minimumPcbTemperature_tdc ;
        public short            maximumPcbTemperature_tdc ;
        public short            averagePcbTemperature_tdc ;
        public short            minimumCircularSpeed_rpm ;
        public short            maximumCircularSpeed_rpm ;
        public ushort           averageCircularSpeed_rpm ;
        public short            minimumCircularAcceleration_rpms ;
        public short            maximumCircularAcceleration_rpms ;
        public ushort           averageCircularAcceleration_rpms ;
        public ushort           numberOfElectronicFaults ;
        public ushort           numberOfTemperatureFaults ;
        public ushort           numberOfCableFaults ;
        public ushort           numberOfCouplingSlipFaults ;
        public ushort           bootCounter ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// Seventeen 16-bit fields, 34 bytes, plus 14 reserved bytes bring the fixed part to 48.
        /// values is declared as one signed 16-bit element, so sizeof gives 50.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_009_DIAGRAM
        {
        public ushort           type ;
        public ushort           updateCounter ;
        public ushort           totalNrOfValues ;
        public ushort           sampleFrequency_hz ;
        public ushort           resolution ;
        public ushort           offsetOfFirstValue ;
        public ushort           nrOfValues ;
        public ushort           param1 ;
        public ushort           param2 ;
        public ushort           param3 ;
        public ushort           param4 ;
        public ushort           param5 ;
        public ushort           param6 ;
        public ushort           param7 ;
        public ushort           param8 ;
        public ushort           param9 ;
        public ushort           param10 ;
        public unsafe fixed byte    reserved[ 14 ] ;
        public unsafe fixed short   values[ 1 ] ;
        }


        /// <summary>
        /// 64 bytes in all. The 64-bit cycle count sits at offset 4 and cycleMonitorMap at 24,
        /// followed by the two 16-bit monitor settings and 32 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA            // obsolet ab Firmware 18.269.
        {
        public uint             errorCode ;
        public ulong            nrOfSlipDetectionCycles ;
        public uint             nrOfDetectedCouplingSlips ; 
        public int              accelerationPeakThreshold_hrpms ;
        public short            averageSpeed_rpm ;
        public ushort           statusCode ;
        public uint             cycleMonitorMap ;
        public ushort           cycleMonitorLength ;
        public ushort           cycleMonitorThreshold ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// Two 20-byte groups, one for speed and one for acceleration, each a 64-bit sample count
        /// followed by a current value, three 16-bit statistics and a dummy, then 32 reserved
        /// bytes: 72 bytes. The dummies keep the second 64-bit count at offset 20.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_011_MOTION_DATA                    // obsolet ab Firmware 18.269.
        {
        public ulong            nrOfCircularSpeedSamples ;
        public int              currentcircularSpeed_hrpm ;
        public short            minimumCircularSpeed_rpm ;
        public short            averageCircularSpeed_rpm ;
        public short            maximumCircularSpeed_rpm ;
        public ushort           dummy1 ;
        public ulong            nrOfCircularAccelerationSamples ;
        public int              currentCircularAcceleration_hrpms ;
        public short            minimumCircularAcceleration_rpms ;
        public short            averageCircularAcceleration_rpms ;
        public short            maximumCircularAcceleration_rpms ;
        public ushort           dummy2 ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// Same field list and order as TS_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS, including the
        /// obsolete slot and the 22 reserved bytes: 76 bytes. The two layouts need to change
        /// together to stay identical.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS
        {
        public uint             errorDisabledMask ;
        public ushort           durationFaultRecoveredState_min ;
        public ushort           durationCouplingSlipFault_sec ;
        public ushort           durationCableFault_sec ;
        public short            lowerPcbTemperatureErrorLimit_degC ;
        public short            upperPcbTemperatureErrorLimit_degC ;
        public short            lowerPcbTemperatureWarningLimit_degC ;
        public short            upperPcbTemperatureWarningLimit_degC ;
        public ushort           hysteresisPcbTemperatureRecovery_degC ;
        public ushort           durationEncoderFault_sec ;
        public ushort           slipDetectionCycleMonitorLength ;
        public ushort           slipDetectionCycleMonitorThreshold ;
        public ushort           slipDetectionSpeedChangeFactor_prcnt ;
        public ushort           slipDetectionSpeedChangePeriod_ms ;
        public ushort           slipDetectionPeakDeterminationPeriod_ms ;
        public ushort           slipDetectionLowerSpeedLimit_rpm ;
        public ushort           cableFaultDetectionCycleMonitorLength ;
        public ushort           cableFaultDetectionCycleMonitorThreshold ;
        public ushort           obsolete ;
        public ushort           cableFaultDetectionLineDriverMaxCurrent_hmA ;
        public ushort           cableFaultDetectionFaultSensitivityFactor_prcnt ;
        public uint             warningDisabledMask ;
        public ushort           upperCircularSpeedErrorLimit_rpm ;
        public ushort           lowCurrentSensingResistor_mOhm ;
        public ushort           highCurrentSensingResistor_mOhm ;
        public unsafe fixed byte    reserved[ 22 ] ;
        }


        /// <summary>
        /// 112 bytes in all. The fault counts and cycle-monitor maps are ordered A, A_NOT, B,
        /// B_NOT, Z, Z_NOT, but the current readings from offset 84 on are ordered A, B, Z, ANot,
        /// BNot, ZNot.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA
        {
        public uint             errorCode ;
        public uint             samplingFrequencyHz;
        public ulong            nrOfCableFaultDetectionCycles ;
        public uint             nrOfCableFaultsOnSignal_A ; 
        public uint             nrOfCableFaultsOnSignal_A_NOT ; 
        public uint             nrOfCableFaultsOnSignal_B ; 
        public uint             nrOfCableFaultsOnSignal_B_NOT ; 
        public uint             nrOfCableFaultsOnSignal_Z ; 
        public uint             nrOfCableFaultsOnSignal_Z_NOT ; 
        public ushort           statusCode ;
        public ushort           zeroCurrentReferenceVoltage_thv ;
        public uint             cycleMonitorMapOfSignal_A ;
        public uint             cycleMonitorMapOfSignal_A_NOT ;
        public uint             cycleMonitorMapOfSignal_B ;
        public uint             cycleMonitorMapOfSignal_B_NOT ;
        public uint             cycleMonitorMapOfSignal_Z ;
        public uint             cycleMonitorMapOfSignal_Z_NOT ;
        public ushort           cycleMonitorLength ;
        public ushort           cycleMonitorThreshold ;
        public uint             signalFrequency_hkhz ;
        public ushort           shortCircuitThreshold_hma ;
        public ushort           openCircuitThreshold_hma ;
        public ushort           currentSensingResistor_mOhm ;
        public ushort           abzWireVoltage_mV;
        public ushort           currentSignal_A_hma ;
        public ushort           currentSignal_B_hma;
        public ushort           currentSignal_Z_hma ;
        public ushort           currentSignal_ANot_hma ;
        public ushort           currentSignal_BNot_hma ;
        public ushort           currentSignal_ZNot_hma ;
        public ushort           loadInputCalibration ;
        public ushort           loadInputResistance_ohm ;
        public unsafe fixed byte    reserved[ 12 ] ;
        }


        /// <summary>
        /// Gathers under device_, firmware_, lifeCycle_, encoder_, system_ and cable_ prefixes
        /// fields that also appear in other device messages, followed by 40 reserved bytes. The
        /// cable currents use the A, B, Z, ANot, BNot, ZNot order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA
        {
        public unsafe fixed byte    device_modelNumber[ 32 ] ;
        public unsafe fixed byte    device_orderNumber[ 32 ] ;
        public unsafe fixed byte    device_dateCode[ 32 ] ;
        public ushort           device_modelAttributes ;
        public ushort           dummy1 ;
        public unsafe fixed byte    firmware_partNumber[ 32 ] ;
        public unsafe fixed byte    firmware_version[ 32 ] ;
        public unsafe fixed byte    firmware_buildTime[ 32 ] ;
        public ushort           firmware_checksumCurrent ;
        public ushort           firmware_checksumStored ;
        public unsafe fixed byte    firmware_svnRevision[ 32 ] ;
        public uint             lifeCycle_operatingTime_sec ;
        public uint             lifeCycle_circularDistance_rot ;
        public ushort           lifeCycle_nrOfSystemBoots ;
        public ushort           lifeCycle_nrOfElectronicFaults ;
        public ushort           lifeCycle_nrOfTemperatureFaults ;
        public ushort           lifeCycle_nrOfCableFaults ;
        public ushort           lifeCycle_nrOfCouplingSlipFaults ;
        public ushort           encoder_phasing ;
        public ushort           encoder_zGating ;
        public ushort           encoder_zPolarity ;
        public uint             encoder_pulsesPerRevolution ;
        public uint             encoder_position_12x20 ;
        public ushort           encoder_positionStatus ;
        public ushort           encoder_abzVoltage ;
        public ushort           encoder_abzWiring ;
        public ushort           encoder_faultVoltage ;
        public ushort           encoder_loadInputCalibration ;
        public ushort           obsolete1 ;
        public ushort           obsolete2 ;
        public ushort           encoder_loadInputResistance_ohm ;
        public int              encoder_circularSpeed_hrpm ;
        public uint             encoder_pzErrorCode ;
        public uint             system_localTime_Ms ;
        public short            system_temperature_tc ;
        public ushort           system_voltage_mV ;
        public uint             system_errorCode ;
        public uint             system_recoveryCode ;
        public uint             system_errorDisabledMask ;
        public uint             system_errorInactiveMask ;
        public uint             system_warningCode ;
        public uint             system_warningDisabledMask ;
        public uint             system_warningInactiveMask ;
        public ushort           obsolete3 ;
        public ushort           system_electronicFaultLedState ;
        public ushort           obsolete4 ;
        public ushort           system_couplingSlipFaultLedState ;
        public ushort           obsolete5 ;
        public ushort           system_cableFaultLedState ;
        public ushort           obsolete6 ;
        public ushort           system_temperatureFaultLedState ;
        public ushort           system_alarmSignalState ;
        public ushort           dummy3 ;
        public short            system_lowerPcbTemperatureErrorLimit_degC ;
        public short            system_upperPcbTemperatureErrorLimit_degC ;
        public short            system_lowerPcbTemperatureWarningLimit_degC ;
        public short            system_upperPcbTemperatureWarningLimit_degC ;
        public ushort           system_upperCircularSpeedErrorLimit_rpm ;
        public ushort           system_factoryDefaultsMissing ;
        public uint             system_bootFailureCode ;
        public uint             system_systemStatusCode ;
        public ushort           system_lowerCouplingSlipDetectionSpeedLimit_rpm ;
        public ushort           system_upperCouplingSlipDetectionSpeedLimit_rpm ;
        public uint             system_errorNotAvailableMask ;
        public uint             system_warningNotAvailableMask ;
        public ushort           cable_currentSignal_A_hma ;
        public ushort           cable_currentSignal_B_hma ;
        public ushort           cable_currentSignal_Z_hma ;
        public ushort           cable_currentSignal_ANot_hma ;
        public ushort           cable_currentSignal_BNot_hma ;
        public ushort           cable_currentSignal_ZNot_hma ;
        public unsafe fixed byte    reserved[ 40 ] ;
        }


        /// <summary>
        /// Two 16-bit fields plus 32 reserved bytes: 36 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION
        {
        public ushort           length ;
        public ushort           statusCode ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// A 40-byte fixed part carrying an update counter, an entry count and a per-entry size,
        /// followed by 32 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG
        {
        public uint             updateCounter ;
        public ushort           nrOfEventEntries ;
        public ushort           sizeOfEventEntry ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// 12 bytes per entry: a 32-bit timestamp, two 16-bit fields and a 32-bit parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_ENTRY
        {
        public uint             timeStamp_sec;
        public ushort           eventType ;
        public ushort           eventLevel ;
        public uint             eventParameter ;
        }


        /// <summary>
        /// Combines error and warning state, LED states, measured values, identity text slots,
        /// encoder settings, limits and lifetime totals in one packed struct, ending with 52
        /// reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA
        {
        public uint             errorCode ;
        public uint             recoveryCode ;
        public uint             errorDisabledMask ;
        public uint             errorInactiveMask ;
        public uint             warningCode ;
        public uint             warningDisabledMask ;
        public uint             warningInactiveMask ;
        public ushort           obsolete1 ;
        public ushort           electronicFaultLedState ;
        public ushort           obsolete2 ;
        public ushort           couplingSlipFaultLedState ;
        public ushort           obsolete3 ;
        public ushort           cableFaultLedState ;
        public ushort           obsolete4 ;
        public ushort           temperatureFaultLedState ;
        public ushort           alarmSignalState ;    
        public ushort           dummy1 ;
        public short            pcbTemperature_tc ;
        public short            pzChipTemperature_tc ;
        public ushort           currentSignal_A_hma ;
        public ushort           currentSignal_B_hma ;
        public ushort           currentSignal_Z_hma ;
        public ushort           currentSignal_ANot_hma ;
        public ushort           currentSignal_BNot_hma ;
        public ushort           currentSignal_ZNot_hma ;
        public ushort           boardVoltage_mv;
        public ushort           boardCurrent_tma ;
        public uint             localTime_ms;
        public uint             maximumMainLoopCylcleTime_us ;
        public uint             pzChipErrorCode ;
        public uint             bootFailureCode ;
        public uint             systemStatusCode ;
        public int              pzChipCircularSpeed_rpm ;
        public int              eqepCircularSpeed_rpm ;
        public unsafe fixed byte    modelNumber[ 32 ] ;
        public unsafe fixed byte    orderNumber[ 32 ] ;
        public unsafe fixed byte    dateCode[ 32 ] ;
        public ushort           modelAttributes ;
        public ushort           dummy2 ;
        public unsafe fixed byte    pcbRevision[ 32 ] ;
        public unsafe fixed byte    firmwarePartNumber[ 32 ] ;
        public unsafe fixed byte    firmwareVersion[ 32 ] ;
        public unsafe fixed byte    firmwareBuildTime[ 32 ] ;
        public ushort           firmwareChecksumCurrent ;
        public ushort           firmwareChecksumStored ;
        public uint             pulsesPerRevolution ;
        public ushort           phasing ;
        public ushort           zGating ;
        public ushort           zPolarity ;
        public ushort           deviceAttributes;
        public ushort           loadInputResistance_ohm ;
        public short            lowerPcbTemperatureErrorLimit_degC ;  
        public short            upperPcbTemperatureErrorLimit_degC ;   
        public short            lowerPcbTemperatureWarningLimit_degC ;  
        public short            upperPcbTemperatureWarningLimit_degC ;
        public ushort           upperCircularSpeedErrorLimit_rpm ;
        public uint             encoderPosition_12x20;
        public ushort           encoderPositionStatus ;
        public ushort           storageStatusCode;
        public uint             totalOperatingTime_sec ;
        public uint             totalCircularDistance_rot ;
        public uint             allTimeErrorCode ; 
        public ushort           totalNrOfSystemBoots ;
        public ushort           totalNrOfElectronicFaults ;
        public ushort           totalNrOfTemperatureFaults ;
        public ushort           totalNrOfCableFaults ;
        public ushort           totalNrOfCouplingSlipFaults ;
        public ushort           dummy3 ;
        public uint             errorNotAvailableMask ;
        public uint             warningNotAvailableMask ;
        public ushort           lowerCouplingSlipDetectionSpeedLimit_rpm ;
        public ushort           upperCouplingSlipDetectionSpeedLimit_rpm ;
        public unsafe fixed byte    reserved[ 52 ] ;                    // Ab hier fix, auch bei ksünftigen Revsionen
        }


        /// <summary>
        /// 44 bytes: a 32-bit counter, four 16-bit fields and 32 reserved bytes. It reports both
        /// the total event count and the count of entries in this message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG
        {
        public uint             counterOfLastLoggedEvent ;
        public ushort           totalNrOfEvents ;
        public ushort           nrOfEventEntriesInMsg ;
        public ushort           sizeOfEventEntry ;
        public ushort           dummy ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// 16 bytes per entry. It is laid out like TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_ENTRY, with
        /// a 32-bit updateCounter in front.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_ENTRY              // Aktuell Structure fix, ohne Reserve-Bytes
        {
        public uint             updateCounter ;
        public uint             timeStamp_sec ;
        public ushort           eventType ;
        public ushort           eventLevel ;
        public uint             eventParameter ;
        }


        /// <summary>
        /// Two 16-bit fields plus 32 reserved bytes: 36 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS
        {
        public ushort           length;
        public ushort           dummy;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// A 40-byte fixed part followed by text, declared with one byte, so sizeof gives 41.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA
        {
        public uint             systemTime_Ms;
        public ushort           length;
        public ushort           format;
        public unsafe fixed byte    reserved[ 32 ] ;
        public unsafe fixed byte    text[ 1 ] ;
        }


        /// <summary>
        /// The 2-byte trailer that every request builder writes right after the payload. Its crc
        /// covers all body bytes before it, starting with the 4-byte TS_PIQ_MESSAGE_START.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_END
        {
        public ushort       crc ;                   // CRC16
        }


        /// <summary>
        /// 20 bytes with Pack = 1: sync bytes at 0 to 3, length at 4, revision at 6, lengthBody at
        /// 8, tag at 10, reserved at 12 to 17 and crc at 18. SendMessageToDevice writes it in this
        /// order, and ReceiveDataFromDevice checks each field at the byte count that completes it,
        /// so moving a field changes both sides.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_HEADER
        {
        public byte             syncMagic1;             // "Payload_KeyWord_1"
        public byte             syncMagic2;             // "Payload_KeyWord_2"
        public byte             syncMagic3;             // "Payload_KeyWord_3"
        public byte             syncMagic4;             // "Payload_KeyWord_4"
        public ushort           length ;                // Länge, diese Structure
        public ushort           revision ;              // Revision von Sructure
        public ushort           lengthBody ;            // Länge der binären Damit verbundenen Nutzdaten
        public ushort           tag ;                   // Vom Aufrufer auszufüllender Tag
        public unsafe fixed byte    reserved[ 6 ] ;           // Reserve
        public ushort           crc;                    // CRC16
        }


        /// <summary>
        /// 36 bytes. length holds the unpadded parameter count, while the body reserves that count
        /// rounded up to even after this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_HOST_000_COMMON_REQUEST
        {
        public ushort           type ;
        public ushort           length ;
        public unsafe fixed byte    reserved[ 32 ] ; 
        }


        /// <summary>
        /// 36 bytes: the type, a dummy left zero, and 32 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_HOST_001_REQUEST_HISTOGRAM
        {
        public ushort           type ;
        public ushort           dummy ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// 36 bytes. type receives the code chosen by the switch in RequestDiagram, or 0xFFFF.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_HOST_002_REQUEST_DIAGRAM
        {
        public ushort           type ;
        public ushort           dummy ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// 40 bytes: the 32-bit originator code, the decoded payload length, a dummy and 32
        /// reserved bytes. The hex-decoded payload follows directly after this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_HOST_100_SET_DEVICE_CONFIGURATION
        {
        public uint             originatorCode;
        public ushort           length ;
        public ushort           dummy ;
        public unsafe fixed byte    reserved[ 32 ] ;
        }


        /// <summary>
        /// 76 bytes, laid out field for field like TS_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS.
        /// SetMonitorSettings fills every field except obsolete and reserved.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_HOST_101_SET_MONITOR_SETTINGS                
        {
        public uint             errorDisabledMask ;
        public ushort           durationFaultRecoveredState_min ;
        public ushort           durationCouplingSlipFault_sec ;
        public ushort           durationCableFault_sec ;
        public short            lowerPcbTemperatureErrorLimit_degC ;
        public short            upperPcbTemperatureErrorLimit_degC ;
        public short            lowerPcbTemperatureWarningLimit_degC ;
        public short            upperPcbTemperatureWarningLimit_degC ;
        public ushort           hysteresisPcbTemperatureRecovery_degC ;
        public ushort           durationEncoderFault_sec ;
        public ushort           slipDetectionCycleMonitorLength ;
        public ushort           slipDetectionCycleMonitorThreshold ;
        public ushort           slipDetectionSpeedChangeFactor_prcnt ;
        public ushort           slipDetectionSpeedChangePeriod_ms ;
        public ushort           slipDetectionPeakDeterminationPeriod_ms ;
        public ushort           slipDetectionLowerSpeedLimit_rpm ;
        public ushort           cableFaultDetectionCycleMonitorLength ;
        public ushort           cableFaultDetectionCycleMonitorThreshold ;
        public ushort           obsolete ;
        public ushort           cableFaultDetectionLineDriverMaxCurrent_hmA ;
        public ushort           cableFaultDetectionFaultSensitivityFactor_prcnt ;
        public uint             warningDisabledMask ;
        public ushort           upperCircularSpeedErrorLimit_rpm ;
        public ushort           lowCurrentSensingResistor_mOhm ;
        public ushort           highCurrentSensingResistor_mOhm ;
        public unsafe fixed byte    reserved[ 22 ] ;
        }


        /// <summary>
        /// A fixed part of 24 bytes and firmwareData declared with one byte, so sizeof gives 25.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK
        {
        public uint             tag ;
        public uint             totalLength ;
        public ushort           sequenceNr ;
        public ushort           dummy ;
        public uint             offset ;
        public ushort           length ;
        public unsafe fixed byte    reserved[ 6 ] ;
        public unsafe fixed byte    firmwareData[ 1 ] ;
        }


        /// <summary>
        /// The first 4 bytes of every body. The identifier and revision here select the message
        /// kind, separate from the revision in the frame header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TS_PIQ_MESSAGE_START
        {
        public ushort           identifier ;
        public ushort           revision ;
        }
    }
}
