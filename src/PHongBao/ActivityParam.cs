/*
 * Defines two protobuf wire messages: Activity, a name plus a type, and ActivityParam, which nests
 * an Activity alongside task, reward, new-device/new-user, trigger and task-name fields. Each
 * class pairs WriteTo with CalculateSize, and the two must agree byte for byte, because the length
 * prefix written for a nested message comes from CalculateSize. MergeFrom reads the same tags
 * back. A field equal to its default is never written, so a reader cannot tell a default from an
 * absent field. Defaults are an empty string, zero, false, the Unknow/Unkonw enum member, or a
 * null Activity.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
namespace PHongBao {

  #region Messages
  public sealed class Activity : pb::IMessage {
    /// <summary>
    /// Hands out a fresh Activity for each parse through the factory lambda. The Parser property
    /// exposes it.
    /// </summary>
    private static readonly pb::MessageParser<Activity> _parser = new pb::MessageParser<Activity>(() => new Activity());
    public const int ActivityNameFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string rather than null, so the Length checks in WriteTo and
    /// CalculateSize never meet null. The setter keeps this true by throwing on null through
    /// CheckNotNull.
    /// </summary>
    private string activityName_ = "";
    public string ActivityName {
      get { return activityName_; }
      set {
        activityName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ActivityTypeFieldNumber = 2;
    private global::PHongBao.ActivityType activityType_ = global::PHongBao.ActivityType.ActivityTypeUnknow;
    public global::PHongBao.ActivityType ActivityType {
      get { return activityType_; }
      set {
        activityType_ = value;
      }
    }

    public static pb::MessageParser<Activity> Parser { get { return _parser; } }
    public void WriteTo(pb::CodedOutputStream output) {
      if (ActivityName.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, which is length-delimited: a byte length
        // followed by the UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(ActivityName);
      }
      if (activityType_ != global::PHongBao.ActivityType.ActivityTypeUnknow) {
        // Tag 16 is field 2 with wire type 0 (varint). The enum goes out as its int value.
        output.WriteRawTag(16);
        output.WriteEnum((int) ActivityType);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (ActivityName.Length != 0) {
        // The leading 1 is the tag byte; every field number in this file is below 16, so each tag
        // fits in one varint byte. ComputeStringSize counts the length prefix plus the UTF-8
        // bytes. For example, "ab" gives 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ActivityName);
      }
      if (ActivityType != global::PHongBao.ActivityType.ActivityTypeUnknow) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ActivityType);
      }
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current length limit when
      // this message is nested; that ends the loop. Tags not listed go to SkipLastField, so fields
      // this class lacks are dropped rather than kept.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            ActivityName = input.ReadString();
            break;
          }
          case 16: {
            // The int is cast without a range check, so a numeric value the enum does not declare
            // survives as an undeclared enum value.
            ActivityType = (global::PHongBao.ActivityType) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  public sealed class ActivityParam : pb::IMessage {
    private static readonly pb::MessageParser<ActivityParam> _parser = new pb::MessageParser<ActivityParam>(() => new ActivityParam());
    public const int ActivityFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: WriteTo and CalculateSize skip it, and MergeFrom creates it
    /// when field 1 first appears.
    /// </summary>
    private global::PHongBao.Activity activity_;
    public global::PHongBao.Activity Activity {
      get { return activity_; }
      set {
        activity_ = value;
      }
    }

    public const int TaskIdFieldNumber = 2;
    private global::PHongBao.TaskID taskId_ = global::PHongBao.TaskID.Unknow;
    public global::PHongBao.TaskID TaskId {
      get { return taskId_; }
      set {
        taskId_ = value;
      }
    }

    public const int RewardTypeFieldNumber = 3;
    private global::PHongBao.RewardType rewardType_ = global::PHongBao.RewardType.RewardTypeUnkonw;
    public global::PHongBao.RewardType RewardType {
      get { return rewardType_; }
      set {
        rewardType_ = value;
      }
    }

    public const int RewardValueFieldNumber = 4;
    private uint rewardValue_;
    public uint RewardValue {
      get { return rewardValue_; }
      set {
        rewardValue_ = value;
      }
    }

    public const int IsNewDeviceFieldNumber = 5;
    private bool isNewDevice_;
    public bool IsNewDevice {
      get { return isNewDevice_; }
      set {
        isNewDevice_ = value;
      }
    }

    public const int IsNewUserFieldNumber = 6;
    private bool isNewUser_;
    public bool IsNewUser {
      get { return isNewUser_; }
      set {
        isNewUser_ = value;
      }
    }

    public const int TriggerTypeFieldNumber = 7;
    private global::PHongBao.TriggerType triggerType_ = global::PHongBao.TriggerType.TriggerTypeUnknow;
    public global::PHongBao.TriggerType TriggerType {
      get { return triggerType_; }
      set {
        triggerType_ = value;
      }
    }

    public const int TaskNameFieldNumber = 8;
    private string taskName_ = "";
    public string TaskName {
      get { return taskName_; }
      set {
        taskName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public static pb::MessageParser<ActivityParam> Parser { get { return _parser; } }
    public void WriteTo(pb::CodedOutputStream output) {
      if (activity_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes the nested length, taken from Activity.CalculateSize, and then the
        // bytes from Activity.WriteTo.
        output.WriteMessage(Activity);
      }
      if (TaskId != global::PHongBao.TaskID.Unknow) {
        output.WriteRawTag(16);
        output.WriteEnum((int) TaskId);
      }
      if (RewardType != global::PHongBao.RewardType.RewardTypeUnkonw) {
        output.WriteRawTag(24);
        output.WriteEnum((int) RewardType);
      }
      if (RewardValue != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(RewardValue);
      }
      if (IsNewDevice != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsNewDevice);
      }
      if (IsNewUser != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsNewUser);
      }
      if (TriggerType != global::PHongBao.TriggerType.TriggerTypeUnknow) {
        output.WriteRawTag(56);
        output.WriteEnum((int) TriggerType);
      }
      if (TaskName.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(TaskName);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (activity_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Activity);
      }
      if (TaskId != global::PHongBao.TaskID.Unknow) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TaskId);
      }
      if (RewardType != global::PHongBao.RewardType.RewardTypeUnkonw) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RewardType);
      }
      if (RewardValue != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RewardValue);
      }
      if (IsNewDevice != false) {
        // A bool is a single varint byte, so tag plus value is always 2 bytes.
        size += 1 + 1;
      }
      if (IsNewUser != false) {
        size += 1 + 1;
      }
      if (TriggerType != global::PHongBao.TriggerType.TriggerTypeUnknow) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TriggerType);
      }
      if (TaskName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TaskName);
      }
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // A repeated field 1 merges into the existing Activity instead of replacing it. Later
            // non-default values overwrite earlier ones one field at a time.
            if (activity_ == null) {
              Activity = new global::PHongBao.Activity();
            }
            // ReadMessage limits the inner read to the embedded length, so Activity.MergeFrom's
            // loop stops at the end of the nested bytes.
            input.ReadMessage(Activity);
            break;
          }
          case 16: {
            TaskId = (global::PHongBao.TaskID) input.ReadEnum();
            break;
          }
          case 24: {
            RewardType = (global::PHongBao.RewardType) input.ReadEnum();
            break;
          }
          case 32: {
            RewardValue = input.ReadUInt32();
            break;
          }
          case 40: {
            IsNewDevice = input.ReadBool();
            break;
          }
          case 48: {
            IsNewUser = input.ReadBool();
            break;
          }
          case 56: {
            TriggerType = (global::PHongBao.TriggerType) input.ReadEnum();
            break;
          }
          case 66: {
            TaskName = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion
  
}

#endregion Designer generated code
