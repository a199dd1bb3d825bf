namespace DrataNix
{
  /// <summary>
  /// modbus data types
  /// </summary>
  public enum MbDataType
  {
    /// <summary>
    /// Order follows the four standard Modbus tables, coils first.
    /// </summary>
    Coil,
    DiscreteInput,
    HoldingRegister,
    InputRegister
  };
}
