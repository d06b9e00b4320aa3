namespace PDef
{
  /// <summary>
  /// Status of a login reward, as the server sends it; the client names no value and keeps the
  /// numbers as they come.
  /// </summary>
  public enum LoginHongBaoStatus {
  }
}
