/*
 * Carries a server reply made of six scalar fields (RankId, Zhanli, DiziId, DiziName, RoleId,
 * TodayLiked) and a RankList of DiZiZhanLiRankInfo entries. The scalars follow proto3 default
 * rules on every path. WriteTo and CalculateSize skip a value of 0 or an empty string, and
 * MergeFrom(AckGetDiZiZhanLiRank) copies only non-default values. A field absent from the stream
 * keeps its default. Both merge paths append to the list, and it is written last with tag 58.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Xiuxian.Zhangmen.Road {
	/// <summary>
	  /// S->C AckGetDiZiZhanLiRank 获取弟子战力榜
	/// </summary>
	public sealed class AckGetDiZiZhanLiRank : pb::IMessage<AckGetDiZiZhanLiRank>
	{
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	  public static pb::MessageParser<AckGetDiZiZhanLiRank> Parser { get { return _parser; } }

	  public AckGetDiZiZhanLiRank() {
	  }

	  /// <summary>
	  /// The members Google.Protobuf asks of an IMessage&lt;T&gt;; this message has no descriptor.
	  /// </summary>
	  pbr::MessageDescriptor pb::IMessage.Descriptor {
	    get { return null; }
	  }

	  public AckGetDiZiZhanLiRank(AckGetDiZiZhanLiRank other) : this() {
	    // Scalars and strings are copied by value, and strings are immutable so they can be
	    // shared; only the list needs Clone, which also clones each DiZiZhanLiRankInfo.
	    rankId_ = other.rankId_;
	    zhanli_ = other.zhanli_;
	    diziId_ = other.diziId_;
	    diziName_ = other.diziName_;
	    roleId_ = other.roleId_;
	    todayLiked_ = other.todayLiked_;
	    rankList_ = other.rankList_.Clone();
	  }

	  public AckGetDiZiZhanLiRank Clone() {
	    return new AckGetDiZiZhanLiRank(this);
	  }

	  public bool Equals(AckGetDiZiZhanLiRank other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    if (RankId != other.RankId) return false;
	    if (Zhanli != other.Zhanli) return false;
	    if (DiziId != other.DiziId) return false;
	    // String != in C# compares values ordinally, not references.
	    if (DiziName != other.DiziName) return false;
	    if (RoleId != other.RoleId) return false;
	    if (TodayLiked != other.TodayLiked) return false;
	    if(!rankList_.Equals(other.rankList_)) return false;
	    return true;
	  }

	  public void MergeFrom(AckGetDiZiZhanLiRank other) {
	    if (other == null) {
	      return;
	    }
	    // A 0 or empty value in other cannot clear a set field here: merging RankId 0 onto RankId
	    // 12 leaves 12.
	    if (other.RankId != 0) {
	      RankId = other.RankId;
	    }
	    if (other.Zhanli != 0) {
	      Zhanli = other.Zhanli;
	    }
	    if (other.DiziId.Length != 0) {
	      DiziId = other.DiziId;
	    }
	    if (other.DiziName.Length != 0) {
	      DiziName = other.DiziName;
	    }
	    if (other.RoleId != 0) {
	      RoleId = other.RoleId;
	    }
	    if (other.TodayLiked != 0) {
	      TodayLiked = other.TodayLiked;
	    }
	    // The list is appended after the scalars, so this message's entries come first, then those
	    // of other.
	    rankList_.Add(other.rankList_);
	  }

	  /// <summary>
	  /// Field number for the "RankId" field.
	  /// </summary>
	  public const int RankIdFieldNumber = 1;
	  private int rankId_;
	  /// <summary>
	  /// 自己排名
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int RankId {
	    get { return rankId_; }
	    set {
	      rankId_ = value;
	    }
	  }

	  /// <summary>
	  /// Field number for the "Zhanli" field.
	  /// </summary>
	  public const int ZhanliFieldNumber = 2;
	  private int zhanli_;
	  /// <summary>
	  /// 自己战力
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int Zhanli {
	    get { return zhanli_; }
	    set {
	      zhanli_ = value;
	    }
	  }

	  /// <summary>
	  /// Starts as an empty string, not null, so the Length checks in WriteTo, CalculateSize and
	  /// MergeFrom never see null.
	  /// </summary>
	  private string diziId_ = "";
	  /// <summary>
	  /// Field number for the "DiziId" field.
	  /// </summary>
	  public const int DiziIdFieldNumber = 3;
	  /// <summary>
	  /// 自己弟子id
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public string DiziId {
	    get { return diziId_; }
	    set {
	      // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule that
	      // the Length checks rely on.
	      diziId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
	    }
	  }

	  private string diziName_ = "";
	  /// <summary>
	  /// Field number for the "DiziName" field.
	  /// </summary>
	  public const int DiziNameFieldNumber = 4;
	  /// <summary>
	  /// 自己弟子名字
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public string DiziName {
	    get { return diziName_; }
	    set {
	      diziName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
	    }
	  }

	  /// <summary>
	  /// Field number for the "RoleId" field.
	  /// </summary>
	  public const int RoleIdFieldNumber = 5;
	  private int roleId_;
	  /// <summary>
	  /// 自己弟子Id
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int RoleId {
	    get { return roleId_; }
	    set {
	      roleId_ = value;
	    }
	  }

	  /// <summary>
	  /// Field number for the "TodayLiked" field.
	  /// </summary>
	  public const int TodayLikedFieldNumber = 6;
	  private int todayLiked_;
	  /// <summary>
	  /// 今日点赞数量
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int TodayLiked {
	    get { return todayLiked_; }
	    set {
	      todayLiked_ = value;
	    }
	  }

	  /// <summary>
	  /// Field number for the "RankList" field.
	  /// </summary>
	  public const int RankListFieldNumber = 7;
	  /// <summary>
	  /// Readonly with only a getter: callers fill or clear the list in place rather than replacing
	  /// it.
	  /// </summary>
	  private readonly pbc::RepeatedField<global::Xiuxian.Zhangmen.Road.DiZiZhanLiRankInfo> rankList_ = new pbc::RepeatedField<global::Xiuxian.Zhangmen.Road.DiZiZhanLiRankInfo>();
	  /// <summary>
	  /// 榜单列表
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public pbc::RepeatedField<global::Xiuxian.Zhangmen.Road.DiZiZhanLiRankInfo> RankList {
	    get { return rankList_; }
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void WriteTo(pb::CodedOutputStream output) {
	    if (RankId != 0) {
	      // Raw tag 8 is field 1 as a varint (1 << 3 | 0); the others follow the same rule, with
	      // 16, 40 and 48 for fields 2, 5 and 6, and 26 and 34 for the length-delimited strings of
	      // fields 3 and 4.
	      output.WriteRawTag(8);
	      output.WriteInt32(RankId);
	    }
	    if (Zhanli != 0) {
	      output.WriteRawTag(16);
	      output.WriteInt32(Zhanli);
	    }
	    if (DiziId.Length != 0) {
	      output.WriteRawTag(26);
	      output.WriteString(DiziId);
	    }
	    if (DiziName.Length != 0) {
	      output.WriteRawTag(34);
	      output.WriteString(DiziName);
	    }
	    if (RoleId != 0) {
	      output.WriteRawTag(40);
	      output.WriteInt32(RoleId);
	    }
	    if (TodayLiked != 0) {
	      output.WriteRawTag(48);
	      output.WriteInt32(TodayLiked);
	    }
	    // Written after the scalars with tag 58, field 7 length-delimited; an empty list writes
	    // nothing.
	    rankList_.WriteTo(output, _repeated_rankList_codec);
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int CalculateSize() {
	    int size = 0;
	    if (RankId != 0) {
	      // One byte for the tag, since every field number here is below 16, plus the varint
	      // length: RankId 5 adds 1 + 1 = 2 bytes, while a negative value takes 10 varint bytes,
	      // giving 11.
	      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankId);
	    }
	    if (Zhanli != 0) {
	      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Zhanli);
	    }
	    if (DiziId.Length != 0) {
	      size += 1 + pb::CodedOutputStream.ComputeStringSize(DiziId);
	    }
	    if (DiziName.Length != 0) {
	      size += 1 + pb::CodedOutputStream.ComputeStringSize(DiziName);
	    }
	    if (RoleId != 0) {
	      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RoleId);
	    }
	    if (TodayLiked != 0) {
	      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayLiked);
	    }
	    // Each list entry counts its tag, its length prefix and its own CalculateSize.
	    size += rankList_.CalculateSize(_repeated_rankList_codec);
	    return size;
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void MergeFrom(pb::CodedInputStream input) {
	    uint tag;
	    // ReadTag returns 0 at end of input, which ends the loop; fields may arrive in any order,
	    // and a repeated scalar tag leaves the last value read.
	    while ((tag = input.ReadTag()) != 0) {
	      switch(tag) {
	        default:
	          // Unknown tags are skipped and not kept, so a message re-serialized by this class
	          // drops fields it does not know.
	          input.SkipLastField();
	          break;
	        case 8: {
	          RankId = input.ReadInt32();
	          break;
	        }
	        case 16: {
	          Zhanli = input.ReadInt32();
	          break;
	        }
	        case 26: {
	          DiziId = input.ReadString();
	          break;
	        }
	        case 34: {
	          DiziName = input.ReadString();
	          break;
	        }
	        case 40: {
	          RoleId = input.ReadInt32();
	          break;
	        }
	        case 48: {
	          TodayLiked = input.ReadInt32();
	          break;
	        }
	        case 58: {
	          // Each occurrence of tag 58 parses one DiZiZhanLiRankInfo and appends it.
	          rankList_.AddEntriesFrom(input, _repeated_rankList_codec);
	          break;
	        }
	      }
	    }
	  }

	  #region Static variables
	  private static readonly pb::MessageParser<AckGetDiZiZhanLiRank> _parser = new pb::MessageParser<AckGetDiZiZhanLiRank>(() => new AckGetDiZiZhanLiRank());
	  private static readonly pb::FieldCodec<global::Xiuxian.Zhangmen.Road.DiZiZhanLiRankInfo> _repeated_rankList_codec
	    = pb::FieldCodec.ForMessage(58, global::Xiuxian.Zhangmen.Road.DiZiZhanLiRankInfo.Parser);
	  #endregion

	}
}
#endregion Messages
