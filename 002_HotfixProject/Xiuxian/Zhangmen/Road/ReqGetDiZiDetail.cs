/*
 * Carries the client's request as one repeated string field, number 1, named DiziIds. A single
 * codec built with tag 10 drives WriteTo, CalculateSize and parsing, so all three agree on
 * framing. The static Parser creates an empty instance and merges a stream into it.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Xiuxian.Zhangmen.Road {
	/// <summary>
	  /// C->S ReqGetDiZiDetail 获取弟子详情
	/// </summary>
	public sealed class ReqGetDiZiDetail : pb::IMessage<ReqGetDiZiDetail>
	{
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	  public static pb::MessageParser<ReqGetDiZiDetail> Parser { get { return _parser; } }

	  public ReqGetDiZiDetail() {
	  }

	  /// <summary>
	  /// The members Google.Protobuf asks of an IMessage&lt;T&gt;; this message has no descriptor.
	  /// </summary>
	  pbr::MessageDescriptor pb::IMessage.Descriptor {
	    get { return null; }
	  }

	  public ReqGetDiZiDetail(ReqGetDiZiDetail other) : this() {
	    // Clone gives a separate list, and because strings are immutable the elements themselves
	    // can be shared between the two lists.
	    diziIds_ = other.diziIds_.Clone();
	  }

	  public ReqGetDiZiDetail Clone() {
	    return new ReqGetDiZiDetail(this);
	  }

	  public bool Equals(ReqGetDiZiDetail other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    if(!diziIds_.Equals(other.diziIds_)) return false;
	    return true;
	  }

	  public void MergeFrom(ReqGetDiZiDetail other) {
	    if (other == null) {
	      return;
	    }
	    // Appends ids and keeps duplicates: merging ["a"] into ["a"] gives two entries.
	    diziIds_.Add(other.diziIds_);
	  }

	  /// <summary>
	  /// Field number for the "DiziIds" field.
	  /// </summary>
	  public const int DiziIdsFieldNumber = 1;
	  private readonly pbc::RepeatedField<string> diziIds_ = new pbc::RepeatedField<string>();
	  /// <summary>
	  /// 弟子列表
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public pbc::RepeatedField<string> DiziIds {
	    get { return diziIds_; }
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void WriteTo(pb::CodedOutputStream output) {
	    diziIds_.WriteTo(output, _repeated_diziIds_codec);
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int CalculateSize() {
	    int size = 0;
	    // Each string costs one tag byte plus a varint length and its UTF-8 bytes: "ab" gives 1 +
	    // 1 + 2 = 4 bytes, and an empty list gives 0.
	    size += diziIds_.CalculateSize(_repeated_diziIds_codec);
	    return size;
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void MergeFrom(pb::CodedInputStream input) {
	    uint tag;
	    while ((tag = input.ReadTag()) != 0) {
	      switch(tag) {
	        default:
	          input.SkipLastField();
	          break;
	        // Tag 10 is field 1 with wire type 2; each occurrence reads one string and appends it,
	        // and any other tag is skipped.
	        case 10: {
	          diziIds_.AddEntriesFrom(input, _repeated_diziIds_codec);
	          break;
	        }
	      }
	    }
	  }

	  #region Static variables
	  private static readonly pb::MessageParser<ReqGetDiZiDetail> _parser = new pb::MessageParser<ReqGetDiZiDetail>(() => new ReqGetDiZiDetail());
	  private static readonly pb::FieldCodec<string> _repeated_diziIds_codec
	    = pb::FieldCodec.ForString(10);
	  #endregion

	}
}
#endregion Messages
