using System;

namespace DrataNix
{
  /// <summary>
  /// Keeps Track if we are open or not open
  /// </summary>
  /// <param name="source">the object the triggered the event</param>
  public delegate void IsConnectedEventHandler(Object source, bool state);
}
