using System;

namespace DrataNix
{
  /// <summary>
  /// Used to evaluate what the modbus exception code is
  /// </summary>
  public enum ModbusExceptionCodes
  {
    ILLEGAL_FUNCTION = 0x01,				/* 1 - Illegal Function */
    ILLEGAL_DATA_ADDRESS,					/* 2 - Illegal Data Address */
    ILLEGAL_DATA_VALUE,						/* 3 - Illegal Data Value */
    SLAVE_DEVICE_FAILURE,					/* 4 - Slave Device Failure */
    ACKNOWLEDGE,							/* 5 - Acknowledge */
    SLAVE_DEVICE_BUSY,						/* 6 - Slave Device Busy */
    /// <summary>
    /// Values 7 and 9 are skipped, so casting an arbitrary device byte here can yield an unnamed
    /// member.
    /// </summary>
    MEMORY_PARITY_ERROR = 0x08,				/* 8 - Memory Parity Error */
    GW_PATH_UNAVAIL = 0x0A,					/* 10 - Gateway Path Unavailable */
    /// <summary>
    /// Implicitly 0x0B, following GW_PATH_UNAVAIL; reordering would shift it.
    /// </summary>
    GW_TARGET_DEV_TIMEOUT					/* 11 - Gateway Target Device Failed to Response */
  }
}
