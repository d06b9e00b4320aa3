namespace PFunctionSwitch
{
  /// <summary>
  /// Which feature a switch turns on or off; the values are the server's, the client names none.
  /// </summary>
  public enum SwitchType {
  }
}
