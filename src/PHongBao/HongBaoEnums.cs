namespace PHongBao
{
  /// <summary>
  /// The reward enums of the PHongBao messages. The client names only each one's first value,
  /// the default that the messages leave out when writing.
  /// </summary>
  public enum ADType {
    AD_ESTART = 0,
  }

  public enum HongBaoType {
    NRedwithdraw = 0,
  }

  public enum TriggerType {
    TriggerTypeUnknow = 0,
  }

  public enum TaskID {
    Unknow = 0,
  }

  public enum RewardType {
    RewardTypeUnkonw = 0,
  }

  public enum ActivityType {
    ActivityTypeUnknow = 0,
  }
}
