/*
 * Holds stage progress as a protobuf message: five int32 counters, CurrentLevel through
 * TotalCostZiStar, as fields 1 to 5, and two int32 lists, OneStarStage and TwoStarStage, as fields
 * 6 and 7. WriteTo emits the counters in field order, skipping zeros, then the two lists in packed
 * form. CalculateSize adds the same terms so the two agree. MergeFrom overwrites the counters and
 * appends to the lists, accepting both packed and unpacked list encodings. The code keeps no
 * relation between the counters and the lists, such as costs against totals.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace PAccount
{
  public sealed class StageInfo : pb::IMessage {
    private static readonly pb::MessageParser<StageInfo> _parser = new pb::MessageParser<StageInfo>(() => new StageInfo());
    public const int CurrentLevelFieldNumber = 1;
    private int currentLevel_;
    public const int TotalHuangStarFieldNumber = 2;
    private int totalHuangStar_;
    public const int TotalZiStarFieldNumber = 3;
    private int totalZiStar_;
    public const int TotalCostHuangStarFieldNumber = 4;
    private int totalCostHuangStar_;
    public const int TotalCostZiStarFieldNumber = 5;
    private int totalCostZiStar_;
    public const int OneStarStageFieldNumber = 6;
    /// <summary>
    /// Read-only list filled in place through OneStarStage. It stays empty until entries are added
    /// or decoded.
    /// </summary>
    private readonly pbc::RepeatedField<int> oneStarStage_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// Tag 50 is field 6 with wire type 2, so this list is written packed.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_oneStarStage_codec
        = pb::FieldCodec.ForInt32(50);
    public const int TwoStarStageFieldNumber = 7;
    private readonly pbc::RepeatedField<int> twoStarStage_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// Tag 58 is field 7, also packed.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_twoStarStage_codec
        = pb::FieldCodec.ForInt32(58);

    public StageInfo() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<StageInfo> Parser { get { return _parser; } }

    /// <summary>
    //当前关卡数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CurrentLevel {
      get { return currentLevel_; }
      set {
        currentLevel_ = value;
      }
    }

    /// <summary>
    //累计黄星
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int TotalHuangStar {
      get { return totalHuangStar_; }
      set {
        totalHuangStar_ = value;
      }
    }

    /// <summary>
    //累计紫星
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int TotalZiStar {
      get { return totalZiStar_; }
      set {
        totalZiStar_ = value;
      }
    }

    /// <summary>
    //总花费的黄星
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int TotalCostHuangStar {
      get { return totalCostHuangStar_; }
      set {
        totalCostHuangStar_ = value;
      }
    }

    /// <summary>
    //总花费的紫星
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int TotalCostZiStar {
      get { return totalCostZiStar_; }
      set {
        totalCostZiStar_ = value;
      }
    }

    /// <summary>
    //获得了一颗星的关卡列表
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<int> OneStarStage {
      get { return oneStarStage_; }
    }

    /// <summary>
    //获得了两颗星的关卡列表
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<int> TwoStarStage {
      get { return twoStarStage_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Counters are written only when nonzero. Tags 8 to 40 step by 8 because each is the field
      // number times 8, with varint wire type 0.
      if (CurrentLevel != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CurrentLevel);
      }
      if (TotalHuangStar != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TotalHuangStar);
      }
      if (TotalZiStar != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TotalZiStar);
      }
      if (TotalCostHuangStar != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(TotalCostHuangStar);
      }
      if (TotalCostZiStar != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TotalCostZiStar);
      }
      // The lists follow the counters in field order. An empty list writes no tag at all.
      oneStarStage_.WriteTo(output, _repeated_oneStarStage_codec);
      twoStarStage_.WriteTo(output, _repeated_twoStarStage_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (CurrentLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLevel);
      }
      if (TotalHuangStar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalHuangStar);
      }
      if (TotalZiStar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalZiStar);
      }
      if (TotalCostHuangStar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalCostHuangStar);
      }
      if (TotalCostZiStar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalCostZiStar);
      }
      // Example: OneStarStage of 3, 5 and 200 packs to 1 + 1 + 2 = 4 bytes, so this adds 1 + 1 + 4
      // = 6.
      size += oneStarStage_.CalculateSize(_repeated_oneStarStage_codec);
      size += twoStarStage_.CalculateSize(_repeated_twoStarStage_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Tags may arrive in any order. ReadTag returning 0 marks the end of input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            CurrentLevel = input.ReadInt32();
            break;
          }
          case 16: {
            TotalHuangStar = input.ReadInt32();
            break;
          }
          case 24: {
            TotalZiStar = input.ReadInt32();
            break;
          }
          case 32: {
            TotalCostHuangStar = input.ReadInt32();
            break;
          }
          case 40: {
            TotalCostZiStar = input.ReadInt32();
            break;
          }
          // Tag 48 is the unpacked form (one varint per tag) and 50 the packed form. Both append,
          // so merging twice repeats the entries.
          case 48:
          case 50: {
            oneStarStage_.AddEntriesFrom(input, _repeated_oneStarStage_codec);
            break;
          }
          // The same dual handling applies to field 7, with tags 56 and 58.
          case 56:
          case 58: {
            twoStarStage_.AddEntriesFrom(input, _repeated_twoStarStage_codec);
            break;
          }
        }
      }
    }
  }
}
