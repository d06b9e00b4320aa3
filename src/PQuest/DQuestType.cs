namespace PQuest
{
  /// <summary>
  /// Kind of a quest; the values are the server's, the client names none.
  /// </summary>
  public enum DQuestType {
  }
}
