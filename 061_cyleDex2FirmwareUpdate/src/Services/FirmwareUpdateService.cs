/*
 * Runs one firmware update over a serial port through the device library's object. ProgramDevice
 * chains connect, erase, program and verify, and each step runs only if the one before it
 * succeeded. Each step catches its own exceptions, logs them and posts a status text instead of
 * throwing. Progress callbacks and step results go out as ProgrammingStatusChangeMessage. Every
 * run ends with a disconnect and then a single ProgrammingCompleteMessage, whose flag is true once
 * programming succeeds, whatever verification reports.
 */
namespace cyleDex2FirmwareUpdate.Services
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using ALRILIX.FlashMagic.ARM;
   using ALRILIX.FlashMagic.Common;
   using log4net;
   using GalaSoft.MvvmLight.Messaging;
   using cyleDex2FirmwareUpdate.Messages;

   public class FirmwareUpdateService : IFirmwareUpdateService
   {
      private readonly ILog m_logger;
      private readonly IMessenger m_messenger;
      /// <summary>
      /// One device object per service instance. The container registers the service as transient,
      /// so each resolve gets a fresh device object.
      /// </summary>
      private readonly FlashMagicARM m_device = new FlashMagicARM();

      public FirmwareUpdateService( ILog logger, IMessenger messenger )
      {
         m_logger = logger;
         m_messenger = messenger;
      }

      /// <summary>
      /// Runs synchronously. The view model calls it on a worker task, so every message here is
      /// sent from that thread.
      /// </summary>
      public void ProgramDevice( string portName, int baudRate, string filename )
      {
         bool result = false;
         if( Connect( portName, baudRate ) )
         {
            if( Erase() )
            {
               if( Program( filename ) )
               {
                  Verify( filename );
                  // Verify reports failure only through a status message, so the result is already
                  // set once Program succeeds.
                  result = true;
               }
            }
         }

         // Runs on every path, including after a failed connect, and always before the complete
         // message.
         Disconnect();
         m_messenger.Send( new ProgrammingCompleteMessage( result ) );
      }

      private bool Connect( string portName, int baudRate )
      {
         // Builds connection options from the chosen port and baud rate. The other fields are
         // fixed values passed unchanged to the device library.
         var comOptions = new COMOptions
         {
            osc = 12.0,
            port = portName,
            baudrate = baudRate,
            selecteddevice = Devices.LPC_1000,
            highspeed = 0,
            clocks = 0,
            halfduplex = 0,
            hwconfig = HardwareConfigurations.SignalToggling,
            hwt1 = 0x32,
            hwt2 = 0x64,
            maxbaudrate = 0x1c200,
            usinginterface = 0,
            interfacetype = Interfaces.COMPort,
            protocoloptions = ProtocolOptions.BaudRateAutoDetection,
         };
         try
         {
            PostStatusMessage( "Trying to connect to device..." );
            m_device.SetDefaultTimeouts();
            // Connect returns a baud rate, which is shown in the status text; any failure arrives
            // as an exception and makes this return false.
            int result = m_device.Connect( comOptions );
            string msg = string.Format( "Connected at {0} baud", result );
            PostStatusMessage( msg );
            return true;
         }
         catch( Exception ex )
         {
            HandleException(ex, "Unable to connect to the device.");
            return false;
         }
      }

      void Disconnect()
      {
         // Caught like the other steps, so a failing disconnect (e.g. after a failed connect)
         // cannot stop the complete message and leave the window in "programming".
         try
         {
            m_device.Disconnect();
         }
         catch( Exception ex )
         {
            m_logger.Error( ex );
         }
      }

      bool Erase()
      {
         try
         {
            // A zero-filled array of 256 block numbers, handed to the erase call together with
            // EraseAll.
            int[] blockNumbers = new int[0x100];
            m_device.Erase( EraseTypes.EraseAll, blockNumbers, 1, new PROGRESSFUNC( EraseHandler ), null, "" );
            PostStatusMessage( "Device Erased..." );
            return true;
         }
         catch( Exception ex )
         {
            HandleException( ex, "Device erase failed." );
            return false;
         }
      }

      /// <summary>
      /// Erase progress callback: posts value as the block number and always returns 1. It runs on
      /// the worker thread.
      /// </summary>
      private int EraseHandler( OperationStatus status, uint value, uint value2, object callbackParam )
      {
         m_messenger.Send( new ProgrammingStatusChangeMessage( string.Format( "Erasing block: {0}", value ) ) );
         return 1;
      }

      /// <summary>
      /// When the caller gives no message, the default text is used. The COM port and cable hint is
      /// appended to every error message.
      /// </summary>
      void HandleException( Exception ex, string errorMessage = "Current operation failed." )
      {
         m_logger.Error( ex );
         PostStatusMessage( errorMessage + " Check for proper COM Port and USB cable per documentation." );
      }

      void PostStatusMessage( string msg )
      {
         m_messenger.Send( new ProgrammingStatusChangeMessage( msg ) );
      }

      bool Program( string filename )
      {
         try
         {
            // Progress goes to ProgrammingHandler; an empty production task array and no finishing
            // or programming options are passed.
            m_device.Program2( filename, 0, 0, (byte) 0, 1, new List<ProductionTask>().ToArray(),
                               ProgrammingFinishingOptions.None, ProgrammingOptions.None, new PROGRESSFUNC( ProgrammingHandler ), null );
            PostStatusMessage( "Programming Complete, Verifying..." );
            return true;
         }
         catch( Exception ex )
         {
            HandleException( ex, "Programming failed." );
            return false;
         }
      }

      private int ProgrammingHandler( OperationStatus status, uint value, uint value2, object callbackParam )
      {
         m_messenger.Send( new ProgrammingStatusChangeMessage( string.Format( "Programming block: {0}", value ) ) );
         return 1;
      }

      /// <summary>
      /// Returns nothing, so a failed verification shows only in the status text and the log.
      /// </summary>
      void Verify( string filename )
      {
         try
         {
            m_device.Verify( filename, 1, new PROGRESSFUNC( VerifyingHandler ), null );
            PostStatusMessage( "Verification Complete..." );
         }
         catch( Exception ex )
         {
            HandleException( ex, "Verification failed." );
         }
      }

      /// <summary>
      /// Verify progress callback, built like EraseHandler: it posts value as the block number and
      /// returns 1.
      /// </summary>
      private int VerifyingHandler( OperationStatus status, uint value, uint value2, object callbackParam )
      {
         m_messenger.Send( new ProgrammingStatusChangeMessage( string.Format( "Verifying block: {0}", value ) ) );
         return 1;
      }
   }
}
