/*
 * Defines two protobuf message classes: a theme made of colors, font settings and a border color,
 * and a view holding a list of XControl messages, a resolution, background settings, a name, an
 * alignment and a list of XExpression messages. Each class keeps its values in private fields
 * behind properties, copies them in a copy constructor that Clone uses, compares and hashes them
 * field by field, and converts them to and from the protobuf binary wire format. WriteTo and
 * CalculateSize must agree field for field, because a message nested in another is written after a
 * length prefix taken from CalculateSize. MergeFrom(CodedInputStream) reverses WriteTo by
 * switching on each tag it reads. Scalar fields holding zero or an empty string count as unset:
 * they are not written, not hashed, and not copied by a merge.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

#region Messages
/// <summary>
/// Message with eight scalar fields using field numbers 1 to 4, 6 to 8 and 10; the wire tag for
/// each is field number times eight plus the wire type, which is where the case values in MergeFrom
/// come from.
/// </summary>
public sealed class XTheme : pb::IMessage<XTheme>, global::System.IEquatable<XTheme>, pb::IDeepCloneable<XTheme> {
  /// <summary>
  /// The factory gives the parser a new, empty XTheme for each parse, which it then fills through
  /// MergeFrom, so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<XTheme> _parser = new pb::MessageParser<XTheme>(() => new XTheme());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<XTheme> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Picks entry 1 of the reflection descriptor's message list, so the position must match this
    // message's place in that list; if it doesn't, reflection and JSON formatting would work from
    // the wrong field set.
    get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XTheme() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XTheme(XTheme other) : this() {
    themeID_ = other.themeID_;
    name_ = other.name_;
    foreColor_ = other.foreColor_;
    backColor_ = other.backColor_;
    fontSize_ = other.fontSize_;
    fontName_ = other.fontName_;
    fontStyle_ = other.fontStyle_;
    borderColor_ = other.borderColor_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XTheme Clone() {
    return new XTheme(this);
  }

  /// <summary>Field number for the "ThemeID" field.</summary>
  public const int ThemeIDFieldNumber = 1;
  /// <summary>
  /// Written as a varint int32; the value 0 means unset and is never put on the wire.
  /// </summary>
  private int themeID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ThemeID {
    get { return themeID_; }
    set {
      themeID_ = value;
    }
  }

  /// <summary>Field number for the "Name" field.</summary>
  public const int NameFieldNumber = 2;
  /// <summary>
  /// Starts as "" rather than null because every later check reads Length; the setter rejects null
  /// through CheckNotNull with an ArgumentNullException, so assigning "" is how a caller clears it.
  /// </summary>
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ForeColor" field.</summary>
  public const int ForeColorFieldNumber = 3;
  private string foreColor_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ForeColor {
    get { return foreColor_; }
    set {
      foreColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "BackColor" field.</summary>
  public const int BackColorFieldNumber = 4;
  private string backColor_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BackColor {
    get { return backColor_; }
    set {
      backColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "FontSize" field.</summary>
  public const int FontSizeFieldNumber = 6;
  private int fontSize_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int FontSize {
    get { return fontSize_; }
    set {
      fontSize_ = value;
    }
  }

  /// <summary>Field number for the "FontName" field.</summary>
  public const int FontNameFieldNumber = 7;
  /// <summary>
  /// Zero is the unset value for this enum; numbers with no named member are still stored as given,
  /// because nothing here checks the range.
  /// </summary>
  private global::Dalrinor.Protobuf.XFontName fontName_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XFontName FontName {
    get { return fontName_; }
    set {
      fontName_ = value;
    }
  }

  /// <summary>Field number for the "FontStyle" field.</summary>
  public const int FontStyleFieldNumber = 8;
  private global::Dalrinor.Protobuf.XFontStyle fontStyle_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XFontStyle FontStyle {
    get { return fontStyle_; }
    set {
      fontStyle_ = value;
    }
  }

  /// <summary>Field number for the "BorderColor" field.</summary>
  public const int BorderColorFieldNumber = 10;
  private string borderColor_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BorderColor {
    get { return borderColor_; }
    set {
      borderColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as XTheme);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(XTheme other) {
    // A null argument is never equal, and the same reference is equal without comparing any
    // fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings are compared by value with the string != operator, and enums by their numeric value.
    if (ThemeID != other.ThemeID) return false;
    if (Name != other.Name) return false;
    if (ForeColor != other.ForeColor) return false;
    if (BackColor != other.BackColor) return false;
    if (FontSize != other.FontSize) return false;
    if (FontName != other.FontName) return false;
    if (FontStyle != other.FontStyle) return false;
    if (BorderColor != other.BorderColor) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field, so an XTheme with every field at
    // its default hashes to 1. Skipping defaults stays consistent with Equals, since two equal
    // messages skip the same fields.
    int hash = 1;
    if (ThemeID != 0) hash ^= ThemeID.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (ForeColor.Length != 0) hash ^= ForeColor.GetHashCode();
    if (BackColor.Length != 0) hash ^= BackColor.GetHashCode();
    if (FontSize != 0) hash ^= FontSize.GetHashCode();
    if (FontName != 0) hash ^= FontName.GetHashCode();
    if (FontStyle != 0) hash ^= FontStyle.GetHashCode();
    if (BorderColor.Length != 0) hash ^= BorderColor.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Returns the message as JSON text, intended for logs and debugging rather than for storage.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag byte is field number times eight plus wire type: ThemeID is 1×8+0 = 8, Name is
    // 2×8+2 = 18, FontName is 7×8+0 = 56 and BorderColor is 10×8+2 = 82. Fields are written in
    // field-number order, and a theme with all defaults writes no bytes.
    if (ThemeID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(ThemeID);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (ForeColor.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(ForeColor);
    }
    if (BackColor.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(BackColor);
    }
    if (FontSize != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(FontSize);
    }
    if (FontName != 0) {
      output.WriteRawTag(56);
      output.WriteEnum((int) FontName);
    }
    if (FontStyle != 0) {
      output.WriteRawTag(64);
      output.WriteEnum((int) FontStyle);
    }
    if (BorderColor.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(BorderColor);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ThemeID != 0) {
      // Every tag here is below 128, so it takes a single varint byte, which explains the 1 +. For
      // example, ThemeID 300 needs a two-byte varint, giving 3 bytes, while any negative int32
      // takes 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ThemeID);
    }
    if (Name.Length != 0) {
      // ComputeStringSize includes the length prefix, so Name "Arial" costs 1 length byte plus 5
      // UTF-8 bytes, and the field adds 7 bytes in total.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (ForeColor.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ForeColor);
    }
    if (BackColor.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BackColor);
    }
    if (FontSize != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(FontSize);
    }
    if (FontName != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FontName);
    }
    if (FontStyle != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FontStyle);
    }
    if (BorderColor.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BorderColor);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(XTheme other) {
    // Merging from null does nothing and leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field back to 0 or "". For
    // example, merging a source whose FontSize is 0 keeps this message's FontSize at 12.
    if (other.ThemeID != 0) {
      ThemeID = other.ThemeID;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.ForeColor.Length != 0) {
      ForeColor = other.ForeColor;
    }
    if (other.BackColor.Length != 0) {
      BackColor = other.BackColor;
    }
    if (other.FontSize != 0) {
      FontSize = other.FontSize;
    }
    if (other.FontName != 0) {
      FontName = other.FontName;
    }
    if (other.FontStyle != 0) {
      FontStyle = other.FontStyle;
    }
    if (other.BorderColor.Length != 0) {
      BorderColor = other.BorderColor;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, or at the end of the current nested message,
    // which ends the loop. If a field appears twice, the later value overwrites the earlier one.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags not listed below are skipped, including a known field number arriving with a
          // different wire type. Their bytes are not stored anywhere in this message, so writing
          // it out again leaves them out.
          input.SkipLastField();
          break;
        case 8: {
          ThemeID = input.ReadInt32();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 26: {
          ForeColor = input.ReadString();
          break;
        }
        case 34: {
          BackColor = input.ReadString();
          break;
        }
        case 48: {
          FontSize = input.ReadInt32();
          break;
        }
        case 56: {
          // The raw number is cast without a range check and stored straight into the backing
          // field, which has the same effect as the setter because the setter only assigns.
          fontName_ = (global::Dalrinor.Protobuf.XFontName) input.ReadEnum();
          break;
        }
        case 64: {
          fontStyle_ = (global::Dalrinor.Protobuf.XFontStyle) input.ReadEnum();
          break;
        }
        case 82: {
          BorderColor = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with an int ID, a repeated XControl field (2), two int resolution fields (3, 4), three
/// strings (5 to 7), an alignment enum (8) and a repeated XExpression field (9).
/// </summary>
public sealed class XView : pb::IMessage<XView>, global::System.IEquatable<XView>, pb::IDeepCloneable<XView> {
  private static readonly pb::MessageParser<XView> _parser = new pb::MessageParser<XView>(() => new XView());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<XView> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Uses entry 2 of the same descriptor's message list; that position has to match this
    // message's place in the list.
    get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XView() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XView(XView other) : this() {
    viewID_ = other.viewID_;
    // The lists are cloned rather than shared, so adding to or removing from the copy's Controls
    // or Evaluation leaves the source's lists unchanged.
    controls_ = other.controls_.Clone();
    resolutionX_ = other.resolutionX_;
    resolutionY_ = other.resolutionY_;
    backColor_ = other.backColor_;
    backImageID_ = other.backImageID_;
    name_ = other.name_;
    alignment_ = other.alignment_;
    evaluation_ = other.evaluation_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XView Clone() {
    return new XView(this);
  }

  /// <summary>Field number for the "ViewID" field.</summary>
  public const int ViewIDFieldNumber = 1;
  private int viewID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ViewID {
    get { return viewID_; }
    set {
      viewID_ = value;
    }
  }

  /// <summary>Field number for the "Controls" field.</summary>
  public const int ControlsFieldNumber = 2;
  /// <summary>
  /// Tag 18 is 2×8+2, the length-delimited type. WriteTo, CalculateSize and AddEntriesFrom all use
  /// this codec, so it must stay in step with case 18 in MergeFrom.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XControl> _repeated_controls_codec
      = pb::FieldCodec.ForMessage(18, global::Dalrinor.Protobuf.XControl.Parser);
  /// <summary>
  /// The field is readonly and has no setter, so it is never null; callers change the contents
  /// through the RepeatedField itself.
  /// </summary>
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XControl> controls_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XControl>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XControl> Controls {
    get { return controls_; }
  }

  /// <summary>Field number for the "ResolutionX" field.</summary>
  public const int ResolutionXFieldNumber = 3;
  private int resolutionX_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ResolutionX {
    get { return resolutionX_; }
    set {
      resolutionX_ = value;
    }
  }

  /// <summary>Field number for the "ResolutionY" field.</summary>
  public const int ResolutionYFieldNumber = 4;
  private int resolutionY_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ResolutionY {
    get { return resolutionY_; }
    set {
      resolutionY_ = value;
    }
  }

  /// <summary>Field number for the "BackColor" field.</summary>
  public const int BackColorFieldNumber = 5;
  private string backColor_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BackColor {
    get { return backColor_; }
    set {
      backColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "BackImageID" field.</summary>
  public const int BackImageIDFieldNumber = 6;
  private string backImageID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BackImageID {
    get { return backImageID_; }
    set {
      backImageID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Name" field.</summary>
  public const int NameFieldNumber = 7;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Alignment" field.</summary>
  public const int AlignmentFieldNumber = 8;
  private global::Dalrinor.Protobuf.XAlignment alignment_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XAlignment Alignment {
    get { return alignment_; }
    set {
      alignment_ = value;
    }
  }

  /// <summary>Field number for the "Evaluation" field.</summary>
  public const int EvaluationFieldNumber = 9;
  /// <summary>
  /// Tag 74 is 9×8+2, length-delimited, and must match case 74 in MergeFrom.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XExpression> _repeated_evaluation_codec
      = pb::FieldCodec.ForMessage(74, global::Dalrinor.Protobuf.XExpression.Parser);
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XExpression> evaluation_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XExpression>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XExpression> Evaluation {
    get { return evaluation_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as XView);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(XView other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ViewID != other.ViewID) return false;
    // RepeatedField equality compares the counts and then each element in order, so two views with
    // the same controls in a different order are not equal.
    if(!controls_.Equals(other.controls_)) return false;
    if (ResolutionX != other.ResolutionX) return false;
    if (ResolutionY != other.ResolutionY) return false;
    if (BackColor != other.BackColor) return false;
    if (BackImageID != other.BackImageID) return false;
    if (Name != other.Name) return false;
    if (Alignment != other.Alignment) return false;
    if(!evaluation_.Equals(other.evaluation_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (ViewID != 0) hash ^= ViewID.GetHashCode();
    // The list hashes are XORed in whether or not the lists are empty, unlike the scalar fields,
    // which are skipped at their defaults.
    hash ^= controls_.GetHashCode();
    if (ResolutionX != 0) hash ^= ResolutionX.GetHashCode();
    if (ResolutionY != 0) hash ^= ResolutionY.GetHashCode();
    if (BackColor.Length != 0) hash ^= BackColor.GetHashCode();
    if (BackImageID.Length != 0) hash ^= BackImageID.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Alignment != 0) hash ^= Alignment.GetHashCode();
    hash ^= evaluation_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (ViewID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(ViewID);
    }
    // Writes each control as its own tag-18 record with a length prefix, placed between field 1
    // and field 3 to keep field-number order. An empty list writes nothing.
    controls_.WriteTo(output, _repeated_controls_codec);
    if (ResolutionX != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(ResolutionX);
    }
    if (ResolutionY != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(ResolutionY);
    }
    if (BackColor.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(BackColor);
    }
    if (BackImageID.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(BackImageID);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Name);
    }
    if (Alignment != 0) {
      output.WriteRawTag(64);
      output.WriteEnum((int) Alignment);
    }
    evaluation_.WriteTo(output, _repeated_evaluation_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ViewID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ViewID);
    }
    // The codec counts, for each element, one tag byte, its length prefix and the element's own
    // CalculateSize, so this has to stay paired with the WriteTo call above.
    size += controls_.CalculateSize(_repeated_controls_codec);
    if (ResolutionX != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResolutionX);
    }
    if (ResolutionY != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResolutionY);
    }
    if (BackColor.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BackColor);
    }
    if (BackImageID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BackImageID);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Alignment != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Alignment);
    }
    size += evaluation_.CalculateSize(_repeated_evaluation_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(XView other) {
    if (other == null) {
      return;
    }
    if (other.ViewID != 0) {
      ViewID = other.ViewID;
    }
    // Repeated fields are appended rather than replaced: merging a view with 2 controls into one
    // with 3 leaves 5, with the source's controls at the end.
    controls_.Add(other.controls_);
    if (other.ResolutionX != 0) {
      ResolutionX = other.ResolutionX;
    }
    if (other.ResolutionY != 0) {
      ResolutionY = other.ResolutionY;
    }
    if (other.BackColor.Length != 0) {
      BackColor = other.BackColor;
    }
    if (other.BackImageID.Length != 0) {
      BackImageID = other.BackImageID;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Alignment != 0) {
      Alignment = other.Alignment;
    }
    evaluation_.Add(other.evaluation_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // The loop runs until ReadTag returns 0. Scalars repeated in the stream keep their last value,
    // and list entries accumulate.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          ViewID = input.ReadInt32();
          break;
        }
        case 18: {
          // Each occurrence of tag 18 appends one XControl parsed from its length-delimited bytes.
          // Controls keep their stream order, and controls separated by other fields still end up
          // in a single list.
          controls_.AddEntriesFrom(input, _repeated_controls_codec);
          break;
        }
        case 24: {
          ResolutionX = input.ReadInt32();
          break;
        }
        case 32: {
          ResolutionY = input.ReadInt32();
          break;
        }
        case 42: {
          BackColor = input.ReadString();
          break;
        }
        case 50: {
          BackImageID = input.ReadString();
          break;
        }
        case 58: {
          Name = input.ReadString();
          break;
        }
        case 64: {
          // As with the theme's enums, the number is cast unchecked and stored directly in the
          // backing field.
          alignment_ = (global::Dalrinor.Protobuf.XAlignment) input.ReadEnum();
          break;
        }
        case 74: {
          // Each tag-74 record appends one XExpression, so expressions accumulate across the
          // stream in the order they were read.
          evaluation_.AddEntriesFrom(input, _repeated_evaluation_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
