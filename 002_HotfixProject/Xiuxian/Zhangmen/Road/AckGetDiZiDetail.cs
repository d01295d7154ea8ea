/*
 * Carries the server's reply listing disciple detail records as one repeated message field, number
 * 1. Reading fills the list through MergeFrom(CodedInputStream), which appends one DiZiDetail each
 * time tag 10 appears. WriteTo and CalculateSize walk the same list with the shared codec, so
 * writing, sizing and reading use matching framing. The static Parser builds an empty instance and
 * merges the stream into it.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Xiuxian.Zhangmen.Road {
	/// <summary>
	  /// S->C AckGetDiZiDetail 获取弟子详情
	/// </summary>
	public sealed class AckGetDiZiDetail : pb::IMessage<AckGetDiZiDetail>
	{
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	  public static pb::MessageParser<AckGetDiZiDetail> Parser { get { return _parser; } }

	  public AckGetDiZiDetail() {
	  }

	  /// <summary>
	  /// The members Google.Protobuf asks of an IMessage&lt;T&gt;; this message has no descriptor.
	  /// </summary>
	  pbr::MessageDescriptor pb::IMessage.Descriptor {
	    get { return null; }
	  }

	  public AckGetDiZiDetail(AckGetDiZiDetail other) : this() {
	    // RepeatedField.Clone also clones each DiZiDetail element, so the copy can be edited
	    // without touching the source.
	    diziList_ = other.diziList_.Clone();
	  }

	  public AckGetDiZiDetail Clone() {
	    return new AckGetDiZiDetail(this);
	  }

	  public bool Equals(AckGetDiZiDetail other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    // RepeatedField equality compares element by element in order, so the same entries in a
	    // different order are unequal.
	    if(!diziList_.Equals(other.diziList_)) return false;
	    return true;
	  }

	  public void MergeFrom(AckGetDiZiDetail other) {
	    if (other == null) {
	      return;
	    }
	    // Appends rather than replaces: merging a reply holding 2 entries into one holding 3
	    // leaves 5.
	    diziList_.Add(other.diziList_);
	  }

	  /// <summary>
	  /// Field number for the "DiziList" field.
	  /// </summary>
	  public const int DiziListFieldNumber = 1;
	  private readonly pbc::RepeatedField<global::Xiuxian.Zhangmen.Road.DiZiDetail> diziList_ = new pbc::RepeatedField<global::Xiuxian.Zhangmen.Road.DiZiDetail>();
	  /// <summary>
	  /// 弟子详情
	  /// </summary>
	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public pbc::RepeatedField<global::Xiuxian.Zhangmen.Road.DiZiDetail> DiziList {
	    get { return diziList_; }
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public void WriteTo(pb::CodedOutputStream output) {
	    diziList_.WriteTo(output, _repeated_diziList_codec);
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	    public int CalculateSize() {
	    int size = 0;
	    size += diziList_.CalculateSize(_repeated_diziList_codec);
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
	        // Tag 10 is field 1 with wire type 2 (1 << 3 | 2), a length-delimited DiZiDetail; each
	        // occurrence adds one entry.
	        case 10: {
	          diziList_.AddEntriesFrom(input, _repeated_diziList_codec);
	          break;
	        }
	      }
	    }
	  }

	  #region Static variables
	  private static readonly pb::MessageParser<AckGetDiZiDetail> _parser = new pb::MessageParser<AckGetDiZiDetail>(() => new AckGetDiZiDetail());
	  private static readonly pb::FieldCodec<global::Xiuxian.Zhangmen.Road.DiZiDetail> _repeated_diziList_codec
	    = pb::FieldCodec.ForMessage(10, global::Xiuxian.Zhangmen.Road.DiZiDetail.Parser);
	  #endregion

	}
}
#endregion Messages
