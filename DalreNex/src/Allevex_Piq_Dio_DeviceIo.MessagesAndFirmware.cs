/*
 * Decodes framed message bodies that arrive from the device into calls on _DeviceData, and cuts a
 * firmware file into framed chunk messages sent back to it. Every body has the same frame: a start
 * block with identifier and revision, the message itself, and an end block whose CRC word covers
 * all bytes before it. ProcessMessageFromDevice checks the length and the CRC, then picks a case
 * by identifier. Each case checks the revision and the size, lays the matching struct over the
 * pinned buffer, and passes its fields to one setter, using GetText and GetHexText for byte
 * fields. UploadFirmware builds that same frame for each chunk and hands it to
 * SendMessageToDevice, and it runs only while _DeviceIsOpen is true.
 */
using Allevex_CsToolBox;
using System;
using System.Text;

namespace DalreNex
{
    public unsafe partial class Allevex_Piq_Dio_DeviceIo
    {
        /// <summary>
        /// Reads a zero-terminated ASCII field of at most size bytes.
        /// </summary>
        private static string GetText( byte* text, int size )
        {
        // Counts bytes until the first zero or until size, whichever comes first. A field that
        // fills all size bytes with no terminator gives all of them. Example: size 32 with bytes
        // 'A', 'B', 0 gives length 2 and the text "AB".
        int                             length                                                                                          = 0 ;

            // The bound is tested before the byte, so text[size] is never read. A size of zero or
            // less gives an empty string.
            while( ( length < size ) && ( text[ length ] != 0 ) )
            {
                length++ ;
            }

            // Only the counted bytes are decoded, so the terminator and whatever follows it in the
            // fixed field are dropped. Encoding.ASCII turns bytes above 0x7F into '?'.
            return( Encoding.ASCII.GetString( text, length ) ) ;
        }


        /// <summary>
        /// Writes size bytes as upper-case hex, two characters a byte, the form SendDeviceConfiguration
        /// takes back.
        /// </summary>
        private static string GetHexText( byte* data, int size )
        {
        // Each byte becomes exactly two characters, so size * 2 is the final length and the
        // builder never grows. Example: bytes 0x0A, 0xFF give "0AFF".
        StringBuilder                   text                                                                                            = new StringBuilder( size * 2 ) ;

            for( int i = 0 ; i < size ; i++ )
            {
                // The "X2" format pads with a leading zero, so 0x0A becomes "0A" and not "A".
                // Every byte then takes a fixed pair of characters, which keeps the text
                // splittable into bytes by pairs.
                text.Append( data[ i ].ToString( "X2" ) ) ;
            }

            return( text.ToString() ) ;
        }


        /// <summary>
        /// Takes one complete body: start block, message, body CRC. The CRC covers every byte before
        /// the CRC word. Each known device message is handed to the matching setter of the device
        /// data; a bad CRC, a wrong revision, a body too short for its message or an unknown
        /// identifier returns false and sets nothing.
        /// </summary>
        private bool ProcessMessageFromDevice( ref byte[] body, ushort length )
        {
        // Stays false for any identifier that no case matches, since the switch has no default,
        // and also when a case's revision or size check fails.
        bool                            processed                                                                                       = false ;

            // The shortest body accepted is a start block plus an end block with an empty message
            // between them. A shorter length could not hold the CRC word, and the end-block
            // pointer below would fall before the start of the buffer.
            if( length < sizeof( TS_PIQ_MESSAGE_START ) + sizeof( TS_PIQ_MESSAGE_END ) )
            {
                return( false ) ;
            }

            // Pins body so the garbage collector cannot move it while raw pointers into it are in
            // use. Every struct pointer below is valid only inside this block, so each case copies
            // what it needs into managed values or arrays before passing it on.
            fixed( byte* px = body )
            {
            TS_PIQ_MESSAGE_START*           messageStart            = (TS_PIQ_MESSAGE_START*)px ;
            // The end block is placed by length and not by body.Length, so any bytes in the buffer
            // past length are ignored. Example: with length 20 and a two-byte end block, the CRC
            // word is read from offset 18.
            TS_PIQ_MESSAGE_END*             messageEnd              = (TS_PIQ_MESSAGE_END*)( px + length - sizeof( TS_PIQ_MESSAGE_END ) ) ;
            byte*                           message                 = px + sizeof( TS_PIQ_MESSAGE_START ) ;
            // This is the payload between the two blocks. Each case compares it with its struct
            // size before casting, so no fixed field is read past length.
            int                             sizeMessage             = length - sizeof( TS_PIQ_MESSAGE_START ) - sizeof( TS_PIQ_MESSAGE_END ) ;

                // The CRC runs over the first length minus end-block bytes, which are the start
                // block and the message. A mismatch returns before any setter runs, so a corrupted
                // body changes nothing in _DeviceData.
                if( messageEnd->crc != Allevex_Ctb_LibCrc.Calc_Crc16( ref body, (uint)( length - sizeof( TS_PIQ_MESSAGE_END ) ) ) )   // Ohne CRC-Wort berechnen !
                {
                    return( false ) ;
                }

                // The identifier picks the struct layout. Each case also requires the exact
                // revision it was written for, so a device sending another revision of a known
                // message gets false and nothing is stored.
                switch( messageStart->identifier )
                {
                    case D_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION_IDENTIFIER :
                        // The size test uses greater-or-equal, so a longer message is accepted and
                        // its trailing bytes are ignored. A shorter one is rejected before any
                        // field is read.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION*   rx      = (TS_PIQ_MESSAGE_DEVICE_001_DEVICE_INFORMATION*)message ;

                            // Every text field is read with a bound of 32, so GetText never reads
                            // past 32 bytes of a field even when it has no terminator. Numeric
                            // fields such as modelAttributes and the checksums and lengths are
                            // passed on as raw values.
                            _DeviceData.SetDeviceInformation( GetText( rx->deviceName, 32 ), GetText( rx->modelNumber, 32 ), GetText( rx->orderNumber, 32 ), GetText( rx->dateCode, 32 )
                                                            , rx->modelAttributes, GetText( rx->pcbRevision, 32 )
                                                            , GetText( rx->firmwarePartNumber, 32 ), GetText( rx->firmwareVersion, 32 ), GetText( rx->firmwareBuildTime, 32 )
                                                            , rx->firmwareChecksumCurrent, rx->firmwareChecksumStored, rx->firmwareCodeLength_bytes, rx->firmwareAreaLength_bytes
                                                            , GetText( rx->firmwareSvnRevision, 32 ), GetText( rx->compilerName, 32 ), GetText( rx->compilerVersion, 32 ) ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA_IDENTIFIER :
                        // Fixed layout only. The timing, heap, voltage and current statistics are
                        // handed to SetSystemData unchanged, in struct order, with no scaling
                        // here.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA*  rx      = (TS_PIQ_MESSAGE_DEVICE_002_SYSTEM_DATA*)message ;

                            _DeviceData.SetSystemData( rx->systemTime_Ms
                                                     , rx->nrOfMainLoopCylcleTimeSamples, rx->currentMainLoopCylcleTime_us, rx->minimumMainLoopCylcleTime_us, rx->averageMainLoopCylcleTime_us, rx->maximumMainLoopCylcleTime_us
                                                     , rx->nrOfPeriodicalServiceDurationSamples, rx->currentPeriodicalServiceDuration_us, rx->minimumPeriodicalServiceDuration_us, rx->averagePeriodicalServiceDuration_us, rx->maximumPeriodicalServiceDuration_us
                                                     , rx->totalHeapSpaceInBytes, rx->currentlyUsedHeapSpaceInBytes, rx->maximumUsedHeapSpaceInBytes
                                                     , rx->nrOfVoltageMeasurementSamples, rx->currentVoltageMeasurement_mv, rx->minimumVoltageMeasurement_mv, rx->averageVoltageMeasurement_mv, rx->maximumVoltageMeasurement_mv
                                                     , rx->nrOfCurrentMeasurementSamples, rx->currentCurrentMeasurement_tma, rx->minimumCurrentMeasurement_tma, rx->averageCurrentMeasurement_tma, rx->maximumCurrentMeasurement_tma
                                                     , rx->bootFailureCode, rx->systemStatusCode, rx->currentlyFreeHeapSpaceInBytes, rx->nrOfUsedHeapMemoryChunks, rx->nrOfFreeHeapMemoryChunks ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS_IDENTIFIER :
                        // The minimum leaves one ushort out of the struct size, so a message with
                        // no counters at all still passes this first check. The real number of
                        // counters is known only after the mask is read, and it is checked again
                        // below.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS ) - sizeof( ushort ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS*     rx      = (TS_PIQ_MESSAGE_DEVICE_003_SELF_DIAGNOSTICS*)message ;
                        // Number of set bits in the availability mask, which is also the number of
                        // ushort counters that must follow the mask.
                        int                                             count   = 0 ;

                            // One counter follows for every set bit of the availability mask, in
                            // bit order; the bit number identifies the counter.
                            for( int bit = 0 ; bit < 256 ; bit++ )
                            {
                                // bit >> 3 picks the mask byte and bit & 7 picks the bit inside
                                // it, lowest bit first. Example: bit 10 is bit 2 of mask byte 1,
                                // mask 0x04. The 256 bits span 32 mask bytes.
                                if( ( rx->availabilityMask[ bit >> 3 ] & ( 1 << ( bit & 7 ) ) ) != 0 ) count++ ;
                            }

                            // The needed size is the offset of counters from the start of the
                            // message plus count ushorts. Example: with counters at offset 32 and
                            // three set bits, at least 38 bytes are needed, otherwise the case
                            // returns false.
                            if( sizeMessage >= (int)( (byte*)rx->counters - message ) + count * sizeof( ushort ) )
                            {
                            // Two parallel arrays of the same length: identifiers[i] is the bit
                            // number that names the counter in values[i].
                            byte[]                                      identifiers     = new byte[ count ] ;
                            ushort[]                                    values          = new ushort[ count ] ;

                                // index advances only on set bits, so counters are read densely
                                // while the identifiers keep the gaps. Example: a mask with bits 0
                                // and 5 set gives identifiers {0, 5} and values {counters[0],
                                // counters[1]}.
                                for( int bit = 0, index = 0 ; bit < 256 ; bit++ )
                                {
                                    if( ( rx->availabilityMask[ bit >> 3 ] & ( 1 << ( bit & 7 ) ) ) != 0 )
                                    {
                                        identifiers[ index ]        = (byte)bit ;
                                        values[ index ]             = rx->counters[ index ] ;
                                        index++ ;
                                    }
                                }
                                // The arrays were copied out of the pinned buffer, so they stay
                                // valid after the fixed block ends. An empty mask passes two empty
                                // arrays.
                                _DeviceData.SetSelfDiagnostics( identifiers, values ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA_IDENTIFIER :
                        // Fixed layout. The setter receives enum values cast straight from the
                        // device bytes.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA*     rx      = (TS_PIQ_MESSAGE_DEVICE_004_ENCODER_DATA*)message ;

                            // The enum casts do no range check. A device code without a named
                            // member still arrives as that numeric enum value, so the setter has
                            // to cope with values outside the named set.
                            _DeviceData.SetEncoderData( rx->errorCode
                                                      , (Allevex_Piq_Dio_DeviceData.Phasing)rx->phasing, (Allevex_Piq_Dio_DeviceData.ZGating)rx->zGating, (Allevex_Piq_Dio_DeviceData.ZPolarity)rx->zPolarity
                                                      , rx->pulsesPerRevolution
                                                      , (Allevex_Piq_Dio_DeviceData.AbzVoltage)rx->abzVoltage, (Allevex_Piq_Dio_DeviceData.AbzWiring)rx->abzWiring, (Allevex_Piq_Dio_DeviceData.FaultVoltage)rx->faultVoltage
                                                      , (Allevex_Piq_Dio_DeviceData.LoadInputCalibration)rx->loadInputCalibration, rx->loadInputResistance_ohm
                                                      , rx->position_12x20, rx->positionStatus, rx->circularSpeed_hrpm, rx->temperature_tc ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING_IDENTIFIER :
                        // Fixed layout. The masks, codes and limits go to SetFaultHandling
                        // unchanged; only the LED and alarm bytes are cast to their enums, again
                        // with no range check.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING*   rx      = (TS_PIQ_MESSAGE_DEVICE_005_FAULT_HANDLING*)message ;

                            _DeviceData.SetFaultHandling( rx->errorCode, rx->recoveryCode, rx->errorDisabledMask, rx->errorInactiveMask, rx->errorNotAvailableMask
                                                        , rx->warningCode, rx->warningDisabledMask, rx->warningInactiveMask, rx->warningNotAvailableMask
                                                        , (Allevex_Piq_Dio_DeviceData.LedStates)rx->electronicFaultLedState, (Allevex_Piq_Dio_DeviceData.LedStates)rx->couplingSlipFaultLedState
                                                        , (Allevex_Piq_Dio_DeviceData.LedStates)rx->cableFaultLedState, (Allevex_Piq_Dio_DeviceData.LedStates)rx->temperatureFaultLedState
                                                        , (Allevex_Piq_Dio_DeviceData.SignalStates)rx->alarmSignalState
                                                        , rx->lowerPcbTemperatureErrorLimit_degC, rx->upperPcbTemperatureErrorLimit_degC, rx->lowerPcbTemperatureWarningLimit_degC, rx->upperPcbTemperatureWarningLimit_degC
                                                        , rx->upperCircularSpeedErrorLimit_rpm, rx->lowerCouplingSlipDetectionSpeedLimit_rpm, rx->upperCouplingSlipDetectionSpeedLimit_rpm ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE_IDENTIFIER :
                        // Fixed layout with the same size and revision rule. The current, minimum,
                        // average and maximum temperatures are forwarded together with their
                        // sample count.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE*  rx      = (TS_PIQ_MESSAGE_DEVICE_006_PCB_TEMPERATURE*)message ;

                            _DeviceData.SetPcbTemperature( rx->errorCode, rx->nrOfTemperatureSamples, rx->currenttemperature_tc, rx->minimumtemperature_tc, rx->averagetemperature_tc, rx->maximumtemperature_tc ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_007_HISTOGRAM_IDENTIFIER :
                        // The minimum leaves one uint out of the struct size, so a histogram whose
                        // counter count is zero passes. The real count is rx->length, and it is
                        // checked next.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_007_HISTOGRAM_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_007_HISTOGRAM ) - sizeof( uint ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_007_HISTOGRAM*    rx      = (TS_PIQ_MESSAGE_DEVICE_007_HISTOGRAM*)message ;

                            // The needed size is the offset of counters plus rx->length uints.
                            // Example: with counters at offset 16 and length 10, at least 56 bytes
                            // are needed.
                            if( sizeMessage >= (int)( (byte*)rx->counters - message ) + rx->length * sizeof( uint ) )
                            {
                            // Copies the counters into a managed array, so SetHistogram gets data
                            // that outlives the pinned buffer. A length of zero gives an empty
                            // array.
                            uint[]                              counters        = new uint[ rx->length ] ;

                                for( int i = 0 ; i < rx->length ; i++ )
                                {
                                    counters[ i ]               = rx->counters[ i ] ;
                                }
                                _DeviceData.SetHistogram( (Allevex_Piq_Dio_DeviceData.HistogramType)rx->type, rx->startValue, rx->interval, rx->length, rx->resolution, counters ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA_IDENTIFIER :
                        // Fixed layout. The lifetime statistics and fault counters are passed to
                        // SetRecordedData unchanged.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA*    rx      = (TS_PIQ_MESSAGE_DEVICE_008_RECORDED_DATA*)message ;

                            _DeviceData.SetRecordedData( rx->updateCounter, rx->operatingTime_sec, rx->circularDistance_rot, rx->allTimeErrorCode
                                                       , rx->minimumPcbTemperature_tdc, rx->maximumPcbTemperature_tdc, rx->averagePcbTemperature_tdc
                                                       , rx->minimumCircularSpeed_rpm, rx->maximumCircularSpeed_rpm, rx->averageCircularSpeed_rpm
                                                       , rx->minimumCircularAcceleration_rpms, rx->maximumCircularAcceleration_rpms, rx->averageCircularAcceleration_rpms
                                                       , rx->numberOfElectronicFaults, rx->numberOfTemperatureFaults, rx->numberOfCableFaults, rx->numberOfCouplingSlipFaults, rx->bootCounter ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_009_DIAGRAM_IDENTIFIER :
                        // The minimum leaves one short out of the struct size, so a diagram
                        // message with no values still passes the first check. Its real value
                        // count is rx->nrOfValues, checked after the type is mapped.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_009_DIAGRAM_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_009_DIAGRAM ) - sizeof( short ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_009_DIAGRAM*  rx      = (TS_PIQ_MESSAGE_DEVICE_009_DIAGRAM*)message ;
                        // The device code goes back to the diagram type, the inverse of RequestDiagram.
                        // An unknown code maps to NrOfDiagrams, which SetDiagram ignores.
                        Allevex_Piq_Dio_DeviceData.DiagramType      type    = Allevex_Piq_Dio_DeviceData.DiagramType.NrOfDiagrams ;

                            switch( rx->type )
                            {
                                case 0 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CircularAcceleration    ; break ;
                                case 1 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_A           ; break ;
                                case 2 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_A_NOT       ; break ;
                                case 3 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_B           ; break ;
                                case 4 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_B_NOT       ; break ;
                                case 5 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_Z           ; break ;
                                case 6 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CableSignal_Z_NOT       ; break ;
                                case 7 : type = Allevex_Piq_Dio_DeviceData.DiagramType.CircularSpeed           ; break ;
                            }

                            // This size check runs whatever the mapped type is, so even an unknown
                            // type needs a complete value block before SetDiagram is called.
                            // Example: with values at offset 40 and 100 values, at least 240 bytes
                            // are needed.
                            if( sizeMessage >= (int)( (byte*)rx->values - message ) + rx->nrOfValues * sizeof( short ) )
                            {
                            // Copies exactly nrOfValues shorts out of the pinned buffer. The
                            // header fields and the ten params go to SetDiagram unchanged, next to
                            // this array.
                            short[]                         values  = new short[ rx->nrOfValues ] ;

                                for( int i = 0 ; i < rx->nrOfValues ; i++ )
                                {
                                    values[ i ]                 = rx->values[ i ] ;
                                }
                                _DeviceData.SetDiagram( type, rx->updateCounter, rx->totalNrOfValues, rx->sampleFrequency_hz, rx->resolution
                                                      , rx->param1, rx->param2, rx->param3, rx->param4, rx->param5, rx->param6, rx->param7, rx->param8, rx->param9, rx->param10
                                                      , rx->offsetOfFirstValue, rx->nrOfValues, values ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA_IDENTIFIER :
                        // Fixed layout. The cycle monitor map, length and threshold are forwarded
                        // together with the slip counters, unchanged.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA*  rx      = (TS_PIQ_MESSAGE_DEVICE_010_SLIP_DETECTION_DATA*)message ;

                            _DeviceData.SetSlipDetectionData( rx->errorCode, rx->nrOfSlipDetectionCycles, rx->nrOfDetectedCouplingSlips, rx->accelerationPeakThreshold_hrpms
                                                            , rx->averageSpeed_rpm, rx->statusCode, rx->cycleMonitorMap, rx->cycleMonitorLength, rx->cycleMonitorThreshold ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_011_MOTION_DATA_IDENTIFIER :
                        // Fixed layout. The speed and acceleration sample counts and their
                        // current, minimum, average and maximum values are forwarded as they are.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_011_MOTION_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_011_MOTION_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_011_MOTION_DATA*  rx      = (TS_PIQ_MESSAGE_DEVICE_011_MOTION_DATA*)message ;

                            _DeviceData.SetMotionData( rx->nrOfCircularSpeedSamples, rx->currentcircularSpeed_hrpm, rx->minimumCircularSpeed_rpm, rx->averageCircularSpeed_rpm, rx->maximumCircularSpeed_rpm
                                                     , rx->nrOfCircularAccelerationSamples, rx->currentCircularAcceleration_hrpms, rx->minimumCircularAcceleration_rpms, rx->averageCircularAcceleration_rpms, rx->maximumCircularAcceleration_rpms ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS_IDENTIFIER :
                        // Fixed layout. Every monitor setting is forwarded unchanged. No limit or
                        // duration is range-checked here.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS*     rx      = (TS_PIQ_MESSAGE_DEVICE_012_MONITOR_SETTINGS*)message ;

                            _DeviceData.SetMonitorSettings( rx->errorDisabledMask, rx->durationFaultRecoveredState_min, rx->durationCouplingSlipFault_sec, rx->durationCableFault_sec
                                                          , rx->lowerPcbTemperatureErrorLimit_degC, rx->upperPcbTemperatureErrorLimit_degC, rx->lowerPcbTemperatureWarningLimit_degC, rx->upperPcbTemperatureWarningLimit_degC
                                                          , rx->hysteresisPcbTemperatureRecovery_degC, rx->durationEncoderFault_sec
                                                          , rx->slipDetectionCycleMonitorLength, rx->slipDetectionCycleMonitorThreshold, rx->slipDetectionSpeedChangeFactor_prcnt
                                                          , rx->slipDetectionSpeedChangePeriod_ms, rx->slipDetectionPeakDeterminationPeriod_ms, rx->slipDetectionLowerSpeedLimit_rpm
                                                          , rx->cableFaultDetectionCycleMonitorLength, rx->cableFaultDetectionCycleMonitorThreshold, rx->cableFaultDetectionLineDriverMaxCurrent_hmA, rx->cableFaultDetectionFaultSensitivityFactor_prcnt
                                                          , rx->warningDisabledMask, rx->upperCircularSpeedErrorLimit_rpm, rx->lowCurrentSensingResistor_mOhm, rx->highCurrentSensingResistor_mOhm ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA_IDENTIFIER :
                        // Fixed layout. The six per-signal fault counters, cycle monitor maps and
                        // currents are forwarded in the order A, A_NOT, B, B_NOT, Z, Z_NOT.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA*   rx      = (TS_PIQ_MESSAGE_DEVICE_013_CABLE_MONITOR_DATA*)message ;

                            _DeviceData.SetCableMonitorData( rx->errorCode, rx->samplingFrequencyHz, rx->nrOfCableFaultDetectionCycles
                                                           , rx->nrOfCableFaultsOnSignal_A, rx->nrOfCableFaultsOnSignal_A_NOT, rx->nrOfCableFaultsOnSignal_B, rx->nrOfCableFaultsOnSignal_B_NOT, rx->nrOfCableFaultsOnSignal_Z, rx->nrOfCableFaultsOnSignal_Z_NOT
                                                           , rx->statusCode, rx->zeroCurrentReferenceVoltage_thv
                                                           , rx->cycleMonitorMapOfSignal_A, rx->cycleMonitorMapOfSignal_A_NOT, rx->cycleMonitorMapOfSignal_B, rx->cycleMonitorMapOfSignal_B_NOT, rx->cycleMonitorMapOfSignal_Z, rx->cycleMonitorMapOfSignal_Z_NOT
                                                           , rx->cycleMonitorLength, rx->cycleMonitorThreshold, rx->signalFrequency_hkhz, rx->shortCircuitThreshold_hma, rx->openCircuitThreshold_hma
                                                           , rx->currentSensingResistor_mOhm, rx->abzWireVoltage_mV
                                                           , rx->currentSignal_A_hma, rx->currentSignal_B_hma, rx->currentSignal_Z_hma, rx->currentSignal_ANot_hma, rx->currentSignal_BNot_hma, rx->currentSignal_ZNot_hma
                                                           , (Allevex_Piq_Dio_DeviceData.LoadInputCalibration)rx->loadInputCalibration, rx->loadInputResistance_ohm ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA_IDENTIFIER :
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA*     rx      = (TS_PIQ_MESSAGE_DEVICE_014_SERVICE_DATA*)message ;

                            // Combines device, firmware, lifecycle, encoder, system and cable
                            // fields in one call. Text fields are bounded to 32 bytes, and
                            // system_factoryDefaultsMissing becomes a bool that is true for any
                            // nonzero byte.
                            _DeviceData.SetServiceData( GetText( rx->device_modelNumber, 32 ), GetText( rx->device_orderNumber, 32 ), GetText( rx->device_dateCode, 32 ), rx->device_modelAttributes
                                                      , GetText( rx->firmware_partNumber, 32 ), GetText( rx->firmware_version, 32 ), GetText( rx->firmware_buildTime, 32 )
                                                      , rx->firmware_checksumCurrent, rx->firmware_checksumStored, GetText( rx->firmware_svnRevision, 32 )
                                                      , rx->lifeCycle_operatingTime_sec, rx->lifeCycle_circularDistance_rot, rx->lifeCycle_nrOfSystemBoots
                                                      , rx->lifeCycle_nrOfElectronicFaults, rx->lifeCycle_nrOfTemperatureFaults, rx->lifeCycle_nrOfCableFaults, rx->lifeCycle_nrOfCouplingSlipFaults
                                                      , (Allevex_Piq_Dio_DeviceData.Phasing)rx->encoder_phasing, (Allevex_Piq_Dio_DeviceData.ZGating)rx->encoder_zGating, (Allevex_Piq_Dio_DeviceData.ZPolarity)rx->encoder_zPolarity
                                                      , rx->encoder_pulsesPerRevolution, rx->encoder_position_12x20, rx->encoder_positionStatus
                                                      , (Allevex_Piq_Dio_DeviceData.AbzVoltage)rx->encoder_abzVoltage, (Allevex_Piq_Dio_DeviceData.AbzWiring)rx->encoder_abzWiring, (Allevex_Piq_Dio_DeviceData.FaultVoltage)rx->encoder_faultVoltage
                                                      , (Allevex_Piq_Dio_DeviceData.LoadInputCalibration)rx->encoder_loadInputCalibration, rx->encoder_loadInputResistance_ohm
                                                      , rx->encoder_circularSpeed_hrpm, rx->encoder_pzErrorCode
                                                      , rx->system_localTime_Ms, rx->system_temperature_tc, rx->system_voltage_mV
                                                      , rx->system_errorCode, rx->system_recoveryCode, rx->system_errorDisabledMask, rx->system_errorInactiveMask, rx->system_errorNotAvailableMask
                                                      , rx->system_warningCode, rx->system_warningDisabledMask, rx->system_warningInactiveMask, rx->system_warningNotAvailableMask
                                                      , (Allevex_Piq_Dio_DeviceData.LedStates)rx->system_electronicFaultLedState, (Allevex_Piq_Dio_DeviceData.LedStates)rx->system_couplingSlipFaultLedState
                                                      , (Allevex_Piq_Dio_DeviceData.LedStates)rx->system_cableFaultLedState, (Allevex_Piq_Dio_DeviceData.LedStates)rx->system_temperatureFaultLedState
                                                      , (Allevex_Piq_Dio_DeviceData.SignalStates)rx->system_alarmSignalState
                                                      , rx->system_lowerPcbTemperatureErrorLimit_degC, rx->system_upperPcbTemperatureErrorLimit_degC, rx->system_lowerPcbTemperatureWarningLimit_degC, rx->system_upperPcbTemperatureWarningLimit_degC
                                                      , rx->system_upperCircularSpeedErrorLimit_rpm, rx->system_factoryDefaultsMissing != 0
                                                      , rx->system_bootFailureCode, rx->system_systemStatusCode
                                                      , rx->system_lowerCouplingSlipDetectionSpeedLimit_rpm, rx->system_upperCouplingSlipDetectionSpeedLimit_rpm
                                                      , rx->cable_currentSignal_A_hma, rx->cable_currentSignal_B_hma, rx->cable_currentSignal_Z_hma
                                                      , rx->cable_currentSignal_ANot_hma, rx->cable_currentSignal_BNot_hma, rx->cable_currentSignal_ZNot_hma ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION_IDENTIFIER :
                        // The fixed block must fit first, because rx->length is read from it. The
                        // variable configuration bytes are checked next.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION*     rx      = (TS_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION*)message ;

                            // The configuration bytes follow the fixed block.
                            if( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION ) + rx->length )
                            {
                                // The configuration bytes start right after the fixed block and
                                // are turned into hex text. Example: a length of 3 with bytes 01
                                // A0 FF gives "01A0FF".
                                _DeviceData.SetDeviceConfiguration( GetHexText( message + sizeof( TS_PIQ_MESSAGE_DEVICE_015_DEVICE_CONFIGURATION ), rx->length ), rx->statusCode ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_IDENTIFIER :
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG*    rx      = (TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG*)message ;

                            // Entries follow the fixed block, each sizeOfEventEntry bytes long.
                            if( ( rx->sizeOfEventEntry >= sizeof( TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_ENTRY ) )
                                && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG ) + rx->nrOfEventEntries * rx->sizeOfEventEntry ) )
                            {
                            // Four parallel arrays, one slot for each entry. Index i holds the
                            // time stamp, type, level and parameter of the same entry.
                            uint[]                                          timeStamp_sec_array     = new uint[ rx->nrOfEventEntries ] ;
                            Allevex_Piq_Dio_DeviceData.LogEventType[]       eventType_array         = new Allevex_Piq_Dio_DeviceData.LogEventType[ rx->nrOfEventEntries ] ;
                            Allevex_Piq_Dio_DeviceData.LogEventLevel[]      eventLevel_array        = new Allevex_Piq_Dio_DeviceData.LogEventLevel[ rx->nrOfEventEntries ] ;
                            uint[]                                          eventParameter_array    = new uint[ rx->nrOfEventEntries ] ;

                                for( int i = 0 ; i < rx->nrOfEventEntries ; i++ )
                                {
                                // Entries are placed by the stride the device sends and not by the
                                // struct size, so a larger stride skips the extra bytes in each
                                // entry. Example: with stride 12, entry 2 starts 24 bytes after
                                // the fixed block.
                                TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_ENTRY*  entry   = (TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG_ENTRY*)( message + sizeof( TS_PIQ_MESSAGE_DEVICE_016_EVENT_LOG ) + i * rx->sizeOfEventEntry ) ;

                                    timeStamp_sec_array[ i ]        = entry->timeStamp_sec ;
                                    eventType_array[ i ]            = (Allevex_Piq_Dio_DeviceData.LogEventType)entry->eventType ;
                                    eventLevel_array[ i ]           = (Allevex_Piq_Dio_DeviceData.LogEventLevel)entry->eventLevel ;
                                    eventParameter_array[ i ]       = entry->eventParameter ;
                                }
                                // The enum casts for type and level do no range check, so unknown
                                // device codes arrive as their numeric enum values.
                                _DeviceData.SetEventLog( rx->updateCounter, rx->nrOfEventEntries, timeStamp_sec_array, eventType_array, eventLevel_array, eventParameter_array ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA_IDENTIFIER :
                        // Fixed layout. Unlike the encoder and service cases, phasing, zGating and
                        // zPolarity go to the setter as raw numbers, not enums. Text fields are
                        // bounded to 32 bytes.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA*    rx      = (TS_PIQ_MESSAGE_DEVICE_017_FACTORY_TEST_DATA*)message ;

                            _DeviceData.SetFactoryTestData( rx->errorCode, rx->recoveryCode, rx->errorDisabledMask, rx->errorInactiveMask, rx->errorNotAvailableMask
                                                          , rx->warningCode, rx->warningDisabledMask, rx->warningInactiveMask, rx->warningNotAvailableMask
                                                          , (Allevex_Piq_Dio_DeviceData.LedStates)rx->electronicFaultLedState, (Allevex_Piq_Dio_DeviceData.LedStates)rx->couplingSlipFaultLedState
                                                          , (Allevex_Piq_Dio_DeviceData.LedStates)rx->cableFaultLedState, (Allevex_Piq_Dio_DeviceData.LedStates)rx->temperatureFaultLedState
                                                          , (Allevex_Piq_Dio_DeviceData.SignalStates)rx->alarmSignalState
                                                          , rx->pcbTemperature_tc, rx->pzChipTemperature_tc
                                                          , rx->currentSignal_A_hma, rx->currentSignal_B_hma, rx->currentSignal_Z_hma, rx->currentSignal_ANot_hma, rx->currentSignal_BNot_hma, rx->currentSignal_ZNot_hma
                                                          , rx->boardVoltage_mv, rx->boardCurrent_tma, rx->localTime_ms, rx->maximumMainLoopCylcleTime_us
                                                          , rx->pzChipErrorCode, rx->bootFailureCode, rx->systemStatusCode, rx->pzChipCircularSpeed_rpm, rx->eqepCircularSpeed_rpm
                                                          , GetText( rx->modelNumber, 32 ), GetText( rx->orderNumber, 32 ), GetText( rx->dateCode, 32 ), rx->modelAttributes, GetText( rx->pcbRevision, 32 )
                                                          , GetText( rx->firmwarePartNumber, 32 ), GetText( rx->firmwareVersion, 32 ), GetText( rx->firmwareBuildTime, 32 )
                                                          , rx->firmwareChecksumCurrent, rx->firmwareChecksumStored
                                                          , rx->pulsesPerRevolution, rx->phasing, rx->zGating, rx->zPolarity, rx->deviceAttributes, rx->loadInputResistance_ohm
                                                          , rx->lowerPcbTemperatureErrorLimit_degC, rx->upperPcbTemperatureErrorLimit_degC, rx->lowerPcbTemperatureWarningLimit_degC, rx->upperPcbTemperatureWarningLimit_degC
                                                          , rx->upperCircularSpeedErrorLimit_rpm, rx->lowerCouplingSlipDetectionSpeedLimit_rpm, rx->upperCouplingSlipDetectionSpeedLimit_rpm
                                                          , rx->encoderPosition_12x20, rx->encoderPositionStatus, rx->storageStatusCode
                                                          , rx->totalOperatingTime_sec, rx->totalCircularDistance_rot, rx->allTimeErrorCode
                                                          , rx->totalNrOfSystemBoots, rx->totalNrOfElectronicFaults, rx->totalNrOfTemperatureFaults, rx->totalNrOfCableFaults, rx->totalNrOfCouplingSlipFaults ) ;
                            processed                       = true ;
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_IDENTIFIER :
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG*  rx      = (TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG*)message ;

                            // A long log comes in several messages; each carries its own entries
                            // and SetTotalEventLog places them by their counters.
                            if( ( rx->sizeOfEventEntry >= sizeof( TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_ENTRY ) )
                                && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG ) + rx->nrOfEventEntriesInMsg * rx->sizeOfEventEntry ) )
                            {
                            // Five parallel arrays. Unlike the event log, each entry carries its
                            // own updateCounter, which SetTotalEventLog receives next to
                            // counterOfLastLoggedEvent and totalNrOfEvents.
                            uint[]                                          updateCounter_array     = new uint[ rx->nrOfEventEntriesInMsg ] ;
                            uint[]                                          timeStamp_sec_array     = new uint[ rx->nrOfEventEntriesInMsg ] ;
                            Allevex_Piq_Dio_DeviceData.LogEventType[]       eventType_array         = new Allevex_Piq_Dio_DeviceData.LogEventType[ rx->nrOfEventEntriesInMsg ] ;
                            Allevex_Piq_Dio_DeviceData.LogEventLevel[]      eventLevel_array        = new Allevex_Piq_Dio_DeviceData.LogEventLevel[ rx->nrOfEventEntriesInMsg ] ;
                            uint[]                                          eventParameter_array    = new uint[ rx->nrOfEventEntriesInMsg ] ;

                                for( int i = 0 ; i < rx->nrOfEventEntriesInMsg ; i++ )
                                {
                                // Entry i starts at the end of the fixed block plus i times the
                                // stride the device sends, so any bytes beyond the entry struct
                                // are skipped.
                                TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_ENTRY*    entry   = (TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG_ENTRY*)( message + sizeof( TS_PIQ_MESSAGE_DEVICE_018_TOTAL_EVENT_LOG ) + i * rx->sizeOfEventEntry ) ;

                                    updateCounter_array[ i ]        = entry->updateCounter ;
                                    timeStamp_sec_array[ i ]        = entry->timeStamp_sec ;
                                    eventType_array[ i ]            = (Allevex_Piq_Dio_DeviceData.LogEventType)entry->eventType ;
                                    eventLevel_array[ i ]           = (Allevex_Piq_Dio_DeviceData.LogEventLevel)entry->eventLevel ;
                                    eventParameter_array[ i ]       = entry->eventParameter ;
                                }
                                _DeviceData.SetTotalEventLog( rx->counterOfLastLoggedEvent, rx->totalNrOfEvents, rx->nrOfEventEntriesInMsg
                                                            , updateCounter_array, timeStamp_sec_array, eventType_array, eventLevel_array, eventParameter_array ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS_IDENTIFIER :
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS*     rx      = (TS_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS*)message ;

                            // Same layout as the configuration message: rx->length bytes after the
                            // fixed block, checked against sizeMessage and turned into hex text.
                            if( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS ) + rx->length )
                            {
                                _DeviceData.SetFactoryDefaults( GetHexText( message + sizeof( TS_PIQ_MESSAGE_DEVICE_019_FACTORY_DEFAULTS ), rx->length ) ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA_IDENTIFIER :
                        // The minimum leaves one byte out of the struct size, so a console message
                        // with empty text passes the first check. The real text length is checked
                        // next.
                        if( ( messageStart->revision == D_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA ) - sizeof( byte ) ) )
                        {
                        TS_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA*     rx      = (TS_PIQ_MESSAGE_DEVICE_051_CONSOLE_DATA*)message ;

                            // The needed size is the offset of the text plus rx->length bytes.
                            // GetText stops at the first zero, so the stored text may be shorter
                            // than length.
                            if( sizeMessage >= (int)( rx->text - message ) + rx->length )
                            {
                                _DeviceData.SetConsoleText( rx->systemTime_Ms, GetText( rx->text, rx->length ) ) ;
                                processed                   = true ;
                            }
                        }
                        break ;

                    case D_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK_IDENTIFIER :
                        // The device answers a line check; there is nothing to store.
                        processed                           = ( messageStart->revision == D_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK_REVISION ) && ( sizeMessage >= sizeof( TS_PIQ_MESSAGE_DEVHOST_900_LINE_CHECK ) ) ;
                        break ;
                }
            }

            // The only return once the CRC has matched, so every case reports through processed.
            return( processed ) ;
        }


        /// <summary>
        /// Reads the file whole as a binary image and sends it in message 200 chunks of 256 bytes.
        /// Every chunk carries the CRC16 of the whole image as its tag, its sequence number from 0,
        /// its offset, its length and the total length. Returns null when all chunks went out,
        /// otherwise an error text.
        /// </summary>
        public string UploadFirmware( string firmwareFile )
        {
        // Stays null on success. Any error text set below is what the caller receives.
        string                          err                                                                                             = null ;

            // A closed device gives an error at once, and the file is not read.
            if( _DeviceIsOpen == true )
            {
            byte[]                          image                   = null ;

                try
                {
                    // The whole file is read into memory at once. Any exception, such as a missing
                    // or locked file, becomes the error text, and image stays null, so no chunk is
                    // sent.
                    image                                   = System.IO.File.ReadAllBytes( firmwareFile ) ;
                }
                catch
                {
                    err                                     = "Could not read firmware file " + firmwareFile ;
                }

                if( image != null )
                {
                // One CRC over the whole image. Every chunk carries it as its tag, so all chunks
                // of one upload share the same value.
                ushort                          tag                     = Allevex_Ctb_LibCrc.Calc_Crc16( ref image, (uint)image.Length ) ;
                // firmwareData[ 1 ] is only the first byte of the variable tail.
                int                             sizeChunkHeader         = sizeof( TS_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK ) - sizeof( byte ) ;
                // Starts at 0 and rises by one with each chunk, together with offset.
                ushort                          sequenceNr              = 0 ;

                    // offset steps by 256. Example: a 600-byte image gives chunks at offsets 0,
                    // 256 and 512 with lengths 256, 256 and 88 and sequence numbers 0, 1 and 2. An
                    // empty file sends nothing and returns null.
                    for( int offset = 0 ; offset < image.Length ; offset += 256, sequenceNr++ )
                    {
                    // Only the last chunk can be shorter than 256 bytes.
                    int                             lengthChunk             = Math.Min( 256, image.Length - offset ) ;
                    // The body is the start block, the chunk header, the data rounded up to an
                    // even count, and the end block. Example: 87 data bytes take 88, and 88 stay
                    // 88. The new array is zeroed, so a pad byte is always zero.
                    byte[]                          messageBody             = new byte[
                                                                                           sizeof( TS_PIQ_MESSAGE_START )
                                                                                         + sizeChunkHeader
                                                                                         + ( ( lengthChunk + 1 ) & ~1 )                     // Auf gerade Anzahl Bytes runden, an Wortgrenze
                                                                                         + sizeof( TS_PIQ_MESSAGE_END )
                                                                                     ] ;
                    // Write position in messageBody. After the data and pad it points to where the
                    // end block begins.
                    int                             indexMessageBody        =   0 ;

                        fixed( byte* px = messageBody )
                        {
                        TS_PIQ_MESSAGE_START*                           messageStart            = (TS_PIQ_MESSAGE_START*)( px + indexMessageBody ) ;
                                                                        messageStart->identifier                                           = D_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK_IDENTIFIER ;
                                                                        messageStart->revision                                             = D_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK_REVISION ;
                        // The message fields begin right after the start block.
                        indexMessageBody                                                                                                    += sizeof( TS_PIQ_MESSAGE_START ) ;

                        TS_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK*     messageRequest          = (TS_PIQ_MESSAGE_HOST_200_SET_FIRMWARE_CHUNK*)( px + indexMessageBody ) ;
                                                                        messageRequest->tag                                                = tag ;
                                                                        messageRequest->totalLength                                        = (uint)image.Length ;
                                                                        messageRequest->sequenceNr                                         = sequenceNr ;
                                                                        messageRequest->offset                                             = (uint)offset ;
                                                                        messageRequest->length                                             = (ushort)lengthChunk ;
                        // Moves past the fixed header fields only. The data is written where the
                        // variable tail begins.
                        indexMessageBody                                                                                                    += sizeChunkHeader ;

                            // Copies lengthChunk bytes of the image, from offset, into the pinned
                            // body right after the header.
                            System.Runtime.InteropServices.Marshal.Copy( image, offset, (IntPtr)( px + indexMessageBody ), lengthChunk ) ;
                            // Skips the data plus the pad byte, if any, so the end block lands on
                            // an even offset. Example: 87 bytes move the index by 88.
                            indexMessageBody                                                                                                += ( lengthChunk + 1 ) & ~1 ;

                        TS_PIQ_MESSAGE_END*                             messageEnd              = (TS_PIQ_MESSAGE_END*)( px + indexMessageBody ) ;
                                                                        // indexMessageBody now counts every byte before the
                                                                        // CRC word, pad byte included. This is the same span
                                                                        // that ProcessMessageFromDevice checks on bodies
                                                                        // coming in.
                                                                        messageEnd->crc                                                    = Allevex_Ctb_LibCrc.Calc_Crc16( ref messageBody, (uint)indexMessageBody ) ;   // Ohne CRC-Wort berechnen !
                        }

                        // Sends the full body, including the pad byte and the CRC word.
                        err                                 = SendMessageToDevice( ref messageBody, (uint)messageBody.Length ) ;
                        if( err != null )
                        {
                            // Stops at the first failed send. Later chunks are not sent, and the
                            // error text of that send is returned.
                            break ;
                        }
                    }
                }
            }
            else
            {
                // Returned without any attempt to read or send.
                err                                         = "Device is closed " ;
            }

            // Null when every chunk was sent, otherwise the first error text.
            return( err ) ;
        }
    }
}
