/*
 * Holds one expression as a control number and an expression kind in a Google.Protobuf message,
 * and converts it to and from the binary wire format. Its descriptor comes from
 * XFormVersionReflection rather than the shared reflection class used by the other messages. A
 * field at 0 is left out of writing, sizing, hashing and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one expression: the control it names and the kind of expression.
  /// </summary>
  public sealed class XExpression : pb::IMessage<XExpression> {
    /// <summary>
    /// A shared parser that creates an empty XExpression for each parse, which
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<XExpression> _parser = new pb::MessageParser<XExpression>(() => new XExpression());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XExpression> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up by index in XFormVersionReflection's descriptor, so the index has to
      // follow that descriptor's message order.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XExpression() {
    }

    /// <summary>
    /// Both fields are values, so copying them gives a fully independent instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XExpression(XExpression other) : this() {
      controlID_ = other.controlID_;
      expressionType_ = other.expressionType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XExpression Clone() {
      return new XExpression(this);
    }

    /// <summary>Field number for the "ControlID" field.</summary>
    public const int ControlIDFieldNumber = 1;
    private int controlID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ControlID {
      get { return controlID_; }
      set {
        controlID_ = value;
      }
    }

    /// <summary>Field number for the "ExpressionType" field.</summary>
    public const int ExpressionTypeFieldNumber = 2;
    /// <summary>
    /// Enum value 0 is the unset default and is never written.
    /// </summary>
    private global::Dalrinor.Protobuf.XExpressionType expressionType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Dalrinor.Protobuf.XExpressionType ExpressionType {
      get { return expressionType_; }
      set {
        expressionType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XExpression);
    }

    /// <summary>
    /// Equal only when both ControlID and ExpressionType match. A null argument is never equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XExpression other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ControlID != other.ControlID) return false;
      if (ExpressionType != other.ExpressionType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // An instance with both fields at 0 hashes to 1, consistent with Equals.
      int hash = 1;
      if (ControlID != 0) hash ^= ControlID.GetHashCode();
      if (ExpressionType != 0) hash ^= ExpressionType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// ControlID goes out under tag 8, field 1 with varint type 0, and ExpressionType under tag
    /// 2*8+0 = 16, as its underlying int.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ControlID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ControlID);
      }
      if (ExpressionType != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) ExpressionType);
      }
    }

    /// <summary>
    /// For example, ControlID 1 with ExpressionType at 0 costs 1 tag byte + 1 value byte = 2, the
    /// same number of bytes WriteTo produces.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ControlID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ControlID);
      }
      if (ExpressionType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ExpressionType);
      }
      return size;
    }

    /// <summary>
    /// A null source is ignored. Otherwise only non-zero values replace the current ones, so a
    /// merge cannot set either field back to 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XExpression other) {
      if (other == null) {
        return;
      }
      if (other.ControlID != 0) {
        ControlID = other.ControlID;
      }
      if (other.ExpressionType != 0) {
        ExpressionType = other.ExpressionType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0. Unknown tags, and a known field number with another wire
      // type, are skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ControlID = input.ReadInt32();
            break;
          }
          case 16: {
            // The cast keeps any number, including one that names no XExpressionType member, and
            // it bypasses the property setter.
            expressionType_ = (global::Dalrinor.Protobuf.XExpressionType) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
