using System;

namespace DrataNix
{
  /// <summary>
  /// Modbus Exception Codes
  /// </summary>
  public enum ModbusErrors
  {
    /// <summary>
    /// Values are implicit, so MMPL_NO_ERROR is zero and each later member is one more than the one
    /// before.
    /// </summary>
    MMPL_NO_ERROR,				/* No Error */
    UNKNOWN_ERROR,				/* Unkown Error Reported */
    INVALID_HANDLE,				/* Opened Port Handle is Invalid */
    INVALID_NETWORKNUM,			/* Invalid Network Number */
    READ_WRITE_FAIL,				/* Read or Write response failed */
    READ_WRITE_TIMEOUT,			/* Read or  Write response timed out */
    ID_MISMATCH,				/* Slave/Master Address mismatch */
    CRC_ERR,					/* Response had a CRC Error */
    BUFFER_TOO_SMALL,			/* Buffer was too small for requested data */
    PORT_CLOSED,				/* Port was closed for IO */
    INVALID_FC,					/* FC Not Supported */
    TXID_MISMATCH,				/* Transaction ID Mismatch */
    INVALID_PROTCODE,			/* Invalid Protocol Code read form MB Header */
    /// <summary>
    /// EXCEPTION_RESPONSE marks that the device replied with an exception, and the specific code is
    /// then read as a ModbusExceptionCodes value.
    /// </summary>
    EXCEPTION_RESPONSE,			/* Modbus Exception Response */
    FC_MISMATCH,				/* Function Code mismatch */
    INVALID_BYTECNT,			/* Invalid Byte count */
    INVALID_DATA_VALUE,			/* Invalid data value in last read */
    INVALID_PKTLEN,				/* Invalid length for decoding packet */
    INVALID_SLAVE_ADDR,			/* Invalid Slave Address (TCP Mode) */
    INVALID_NUM_ITEMS,			/* Invalid Number of Items, out of range */
    /// <summary>
    /// Inserting or reordering members here renumbers every later one, which breaks any code
    /// comparing these errors by number.
    /// </summary>
    INVALID_PASSWORD,			/* Invalid Password (when using struct mbMemMap) */
  }
}
