using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DrataNix
{
	/// <summary>
	/// Contains the packet transmit and Receive info used by the DLL
	/// </summary>
	public class ModbusPacketInfo
	{
		public System.UInt16 txPacketLength;
		public System.UInt16 rxPacketLength;
		/// <summary>
		/// The DLL writes frames straight into these arrays, so they must stay at least as long as
		/// any frame it can return.
		/// </summary>
		public Byte[] txPacket = new Byte[256];
		public Byte[] rxPacket = new Byte[256];
		/// <summary>
		/// The native side writes the time text into a buffer sized from the builder's capacity.
		/// Shrinking the capacity gives it less room.
		/// </summary>
		public StringBuilder rxTime = new StringBuilder(20);
		public StringBuilder txTime = new StringBuilder(20);
	}

	/// <summary>
	/// MBMasterDriver imports two DLLs MMPL_CDll.dll and MMPL_CDll_RTU.dll. 
	/// MMPL_CDll.dll is used for TCP transport.
	/// MMPL_CDll_RTU.dll is used for RTU transport.
	/// Accroding to the DLL import there is a class which hold all the method declations 
	/// ( which are equivalent to the modbus services) for both RTU and TCP transport.
	/// </summary>
	internal class MbMasterDriver
	{
		/// <summary>
		/// Starts signalled so the first caller passes at once. Each WaitOne then closes it until
		/// Set, so only one transaction runs at a time.
		/// </summary>
		private static AutoResetEvent modbusCommEvent = new AutoResetEvent(true);
		public static CommParams commParams;	///< common communication params common shared by Logger and errorDisplay

		/// <summary>
		///  Authorises the use of the DLL. Must be called prior to use other methods.
		/// </summary>
		/// <param name="password">authorisation password</param>
		/// <returns>0 when authorisation failed</returns>
		[DllImport("MMPL_CDll.dll")]
		private static extern byte MMPL_SetAuthorisation(string password);

		/// <summary>
		/// This function opens a port for communication.
		/// </summary>
		///  
		/// <param name="ipAddress">Sting representing the IP address of Modbus slave</param> 
		/// <param name="portNo">Port number for communication, 502 is the default Modbus TCP port</param>
		/// <param name="ioTimeout">I/O time out</param>
		/// <returns>0 for error; nonzero when the port was opened</returns>
		[DllImport("MMPL_CDll.dll")]
		private static extern byte MMPL_OpenPort_TCP(string ipAddress, System.UInt16 portNo, System.UInt32 ioTimeout);

		/// <summary>
		/// This function closes the opened modbus port.
		/// </summary>
		/// <returns>0 for error; nonzero when the port was closed</returns>
		[DllImport("MMPL_CDll.dll")]
		private static extern byte MMPL_ClosePort(byte networkNo);

		/// <summary>
		/// Perform a Modbus TCP/IP transaction with the target device.
		/// </summary>
		/// <param name="networkNo">Number for an open port.</param>
		/// <param name="slaveNo">Slave ID to use for the transmit message </param>
		/// <param name="functionCode">The Modbus Function code for transmit message </param>
		/// <param name="startAddress">the starting address of transmit message </param>
		/// <param name="numItems">Number of bits or registers to read or write.</param> 
		/// <param name="dataBuffer">Pointer to data used for Modbus function codes 1-6, 15, and 16.</param>
		/// <param name="numRetries">Specifies the number of times to retransmit a frame if no response or a corrupted response 
		/// Message is received from a slave device.</param>
		/// <param name="txBuffer">Buffer for transmitted Modbus message.
		///The host is responsible for allocating memory for this buffer.</param>
		/// <param name="txBufferLength">Length of the transmitted Modbus message.</param>
		/// <param name="rxBuffer">Buffer for received Modbus response message.
		/// The host is responsible for allocating memory for this buffer.</param>
		/// <param name="rxBufferLength">Length of the received Modbus response message.</param>
		/// <param name="txTime">Time of transmission.</param>
		/// <param name="rxTime">Time of reception.</param>
		/// <returns>Result code of the transaction; PORT_CLOSED indicates that the connection is lost</returns>
		[DllImport("MMPL_CDll.dll", ExactSpelling=false, CharSet=CharSet.Ansi)]
		private static extern byte DoModbusTransaction(byte networkNo, byte slaveNo, byte functionCode, System.UInt16 startAddress, System.UInt16 numItems, byte[] dataBuffer, byte numRetries, byte[] txBuffer, ref System.UInt16 txBufferLength, byte[] rxBuffer, ref System.UInt16 rxBufferLength, StringBuilder txTime, StringBuilder rxTime );


		//////////////////////////////////-Serial Communication-////////////////////////////////////
		/// <summary>
		/// This function opens a serial port for communications. 
		/// </summary>
		/// <param name="portName">Name of the serial port.</param>
		/// <param name="baudRate">The bit rate of the port.</param>
		/// <param name="parity">The parity bit.</param>
		/// <param name="byteSize">The number of data bits.</param>
		/// <param name="stopBits">The number of stop bits.</param>
		/// <param name="timeout">I/O timeout in mS</param>
		/// <param name="errorNo">Variable to store the error code</param>
		/// <returns>0 for error; nonzero when the port was opened</returns>
		[DllImport("MMPL_CDll_RTU.dll")]
		private static extern byte MMPL_OpenPort_RTU(string portName, byte baudRate, byte parity, byte byteSize, byte stopBits, System.UInt16 timeout, ref System.UInt16 errorNo);

		/// <summary>
		/// This function closes the open serial port.
		/// </summary>
		/// <returns>0 for error; nonzero when the port was closed</returns>
		[DllImport("MMPL_CDll_RTU.dll")]
		private static extern byte MMPL_ClosePort_RTU(byte networkNo);

		/// <summary>
		///This is the function used to transmit Modbus message frames to a slave device and obtain responses. 
		/// </summary>
		/// <param name="networkNo">Port network number from slave device</param>
		/// <param name="slaveNo">The Modbus slave ID of the slave device to which the message is being sent.</param>
		/// <param name="functionCode">Modbus function code for the required transaction
		/// 1 Read Coil status.
		/// 2 Read Input Status.
		/// 3 Read Holding Registers.
		/// 4 Read Input Registers.
		/// 5 Force a single Coil.
		/// 6 Write a single Holding Register.
		/// 15 Write multiple coils.
		/// 16 Write multiple holding registers.</param>
		/// <param name="startAddress">The starting address of the data.</param>
		/// <param name="numItems">Number of bits or registers to read or write.</param>
		/// <param name="dataBuffer">A pointer to a byte array for Modbus function codes 1-6, 15 and 16.</param>
		/// <param name="numRetries">Specifies the number of times to retransmit a frame if no response or a corrupted response 
		/// Message is received from a slave device.</param>
		/// <param name="txBuffer">Buffer for transmitted Modbus message.</param>
		/// <param name="txBufferLength">Length of the transmitted Modbus message.</param>
		/// <param name="rxBuffer">Buffer for received Modbus response message.
		///The host is responsible for allocating memory for this buffer.</param>
		/// <param name="rxBufferLength">Length of the received Modbus response message.</param>
		/// <returns>Result code of the transaction</returns>
		[DllImport("MMPL_CDll_RTU.dll", CharSet=CharSet.Ansi)]
		private static extern byte DoModbusTransaction_RTU(byte networkNo, byte slaveNo, byte functionCode, System.UInt16 startAddress, System.UInt16 numItems, byte[] dataBuffer, byte numRetries, byte[] txBuffer, ref System.UInt16 txBufferLength, byte[] rxBuffer, ref System.UInt16 rxBufferLength );

		/// <summary>
		/// Perform a Modbus Transaction with the target device.
		/// </summary>
		/// <param name="networkNo">Network no of the port</param>
		/// <param name="slaveNo">Slave to which mode to perform the transaction</param>
		/// <param name="functionCode">Function code to use for this transaction</param>
		/// <param name="startAddress">Offset from the base type to perform the transaction on.Note for 4x register access zero based indexing is assumed.</param>
		/// <param name="numItems">Number of bits,registers to perform the function on </param>
		/// <param name="dataBuffer">Input buffer for the Transaction request</param> 
		/// <param name="numRetries">No of retries to be performed if the slave does not respond within the time out</param>
		/// <returns>Result code of the transaction, 0xFF when not connected</returns>
		public byte DoMbTransaction(byte networkNo, byte slaveNo, byte functionCode, System.UInt16 startAddress, System.UInt16 numItems, byte[] dataBuffer, byte numRetries, ModbusPacketInfo pktInfo)
		{
			// Every path from here must reach the Set below. If one skips it, each later call
			// blocks here forever.
			MbMasterDriver.modbusCommEvent.WaitOne();			//wait until no other transaction is executing
			byte rc;
			try
			{
				// perform the actual modbus transaction
				if(commParams.isConnected == true)
				{
					if( commParams.mbTcpMode )
					{
						rc = DoModbusTransaction( 
							networkNo,				// network no
							slaveNo, 				// device id
							functionCode,			// function code
							startAddress, 			// data offset to perform the transaction on
							numItems,
							dataBuffer,				// data buffer
							numRetries,
							pktInfo.txPacket, 
							ref pktInfo.txPacketLength, 
							pktInfo.rxPacket, 
							ref pktInfo.rxPacketLength, 
							pktInfo.txTime, 
							pktInfo.rxTime
							);

						// PORT_CLOSED means the link was lost. Clearing the flag makes later calls return
						// 0xFF without calling the DLL, and lets Connect be called again.
						if(rc == (byte)ModbusErrors.PORT_CLOSED)
						{
							commParams.isConnected = false;
						}

					}
						//do modbus transaction on serial port
					else
					{
						// The serial call takes no time buffers, so txTime and rxTime keep whatever
						// they held before.
						rc = DoModbusTransaction_RTU( 
							networkNo,				// network no
							slaveNo, 				// device id
							functionCode,			// function code
							startAddress, 			// data offset to perform the transaction on
							numItems,
							dataBuffer,				// data buffer
							numRetries,
							pktInfo.txPacket, 
							ref pktInfo.txPacketLength, 
							pktInfo.rxPacket, 
							ref pktInfo.rxPacketLength);
					}
				}
					// if not communicatint return
				else
				{
					// Neither DLL is called when not connected, and pktInfo is left untouched.
					rc = 0xFF;
				}
			}
			finally
			{
				// Releases the next waiting caller, also when the call throws. Only after this
				// are the results in pktInfo no longer shared with a running call.
				MbMasterDriver.modbusCommEvent.Set();
			}
			return rc;
		}

		public MbMasterDriver()
		{
			DateTime localTime;
			// Despite the names, "universal" holds local time and "localTime" holds UTC. The
			// string below uses the UTC date, so near midnight it can differ from the local date.
			DateTime universal = System.DateTime.Now;
			localTime = universal.ToUniversalTime();
			// Numbers are not zero-padded, so month 3 gives "3", not "03".
			String pwd = "@Year-" + localTime.Year.ToString()  	+ ",Month-" + 
				localTime.Month.ToString() 	+ ",Date-" + 
				localTime.Day.ToString() 	+ ";";

			// A failed authorisation throws, so an instance never exists unauthorised. The DLL
			// needs this before its other methods, including the static Connect below.
			if( MMPL_SetAuthorisation(pwd) == 0 )
			{
				throw new Exception("Fatal error! MbMasterDriver authorisation failed.");
			}
		}//End of constructor

		/// <summary>
		/// Used to establish connection with the slave device
		/// </summary>
		/// <returns></returns>
		public static byte Connect()
		{
			byte rc = 0;
			// Connecting twice is an error rather than a no-op. Callers must check isConnected or
			// Disconnect first.
			if(! commParams.isConnected)
			{
				if( commParams.mbTcpMode )
				{
					// The port number is cast without a check. It must already fit UInt16.
					rc = MMPL_OpenPort_TCP(commParams.ipAddress, 
						(UInt16)commParams.tcpPortNo, 
						commParams.timeOut );
				}
					//open serial port
				else
				{
					UInt16 errnum = 0;
					// These casts truncate silently. Each setting must already fit in a byte, and
					// the timeout in UInt16.
					rc = MMPL_OpenPort_RTU(commParams.portName, 
						(byte)commParams.baudRate, 
						(byte)commParams.parity, 
						(byte)commParams.dataBits, 
						(byte)commParams.stopBits, 
						(UInt16)commParams.timeOut, 
						ref errnum);
				}

				// A zero return means the open failed. The flag stays false and the caller sees
				// the zero.
				if(rc != 0)
				{
					commParams.lastConnected =DateTime.Now;
					commParams.isConnected = true;
				}
			}
			else
			{
				throw new Exception("Cannot connect on a open connection");
			}

			return rc;
		}//end of Connect()

		/// <summary>
		/// To close serial or TCP/IP ports.
		/// </summary>
		/// <returns></returns>
		public static byte Disconnect()
		{
			byte rc;

			if( commParams.mbTcpMode )
			{
				// Network number 0 is always closed, whatever number the transactions used.
				rc = MMPL_ClosePort(0);
			}
			else
			{	
				rc = MMPL_ClosePort_RTU(0);
			}

			// The flag is cleared only when the close succeeds. On a zero return the driver still
			// counts as connected, and Connect will keep throwing.
			if(rc != 0)
			{
				commParams.lastDisconnected = DateTime.Now;
				commParams.isConnected = false;
			}
			return rc;
		}//end of Disconnect()
	}
}
