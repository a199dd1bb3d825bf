using System;

namespace DrataNix
{
  /// <summary>
  /// A simple structure for relaying modbus comm params back to the clients
  /// </summary>
  public struct CommParams
  {
    /// <summary>
    /// TRUE - Modbus TCP; FALSE - Modbus RTU
    /// </summary>
    public bool mbTcpMode;
    /// <summary>
    /// IP address of the modbus TCP slave device to which we are connecting
    /// </summary>
    public String ipAddress;
    /// <summary>
    /// TCP port of the modbus TCP slave device to which we are connecting
    /// </summary>
    public UInt32 tcpPortNo;
    /// <summary>
    /// String identifying the serial modbus port to which you are connecting
    /// </summary>
    public String portName;
    /// <summary>
    /// Serial modbus RTU port baud rate
    /// </summary>
    public int baudRate;
    /// <summary>
    /// Serial modbus RTU port data bits setting
    /// </summary>
    public int dataBits;
    /// <summary>
    /// Serial modbus RTU port parity setting
    /// </summary>
    public int parity;
    /// <summary>
    /// Serial modbus RTU port stop bits settings
    /// </summary>
    public int stopBits;
    /// <summary>
    /// Comms timeout that modbus has to function
    /// </summary>
    public UInt32 timeOut;
    /// <summary>
    /// TRUE sierial port is open; FALSE serial port closed
    /// </summary>
    public bool isConnected;
    /// <summary>
    /// DateTime of last connect
    /// </summary>
    public DateTime lastConnected;
    /// <summary>
    /// DataTime of last disconmnect
    /// </summary>
    public DateTime lastDisconnected;
  }
}
