using System;

namespace DrataNix
{
  /// <summary>
  /// types of data formats DrataNix will display
  /// </summary>
  public enum DataFormat
  {
    /// <summary>
    /// Declaration order is assumed to run from narrowest to widest display format.
    /// </summary>
    Hex,
    Short,
    UShort,
    Int,
    UInt,
    Float,
    Double
  };
}
