/*
 * Defines two protobuf message types for a grid configuration: XGridConfig holds the grid's
 * settings plus an ordered list of XGridColumn entries, and each XGridColumn holds one column's
 * settings. Each type can be built empty, copied, compared, hashed, written to a
 * CodedOutputStream, sized, and filled by merging from another instance or from an input stream.
 * Serialization follows proto3 rules: a field equal to its default (0, false, empty string, enum
 * value 0) is neither written nor counted, so it reads back as the default. CalculateSize must
 * report exactly the bytes WriteTo emits, and both must match the tags MergeFrom switches on.
 * XGridConfig hands each column's encoding to XGridColumn through a message codec.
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
  /// Grid Configuration
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class XGridConfig : pb::IMessage<XGridConfig> {
    /// <summary>
    /// Shared parser that builds an empty XGridConfig through the factory and then fills it by
    /// merging the input, so fields absent from the bytes keep their defaults.
    /// </summary>
    private static readonly pb::MessageParser<XGridConfig> _parser = new pb::MessageParser<XGridConfig>(() => new XGridConfig());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XGridConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor at position 7 in the file descriptor's message list;
      // the index must match where this message sits in that list, or reflection and JSON
      // formatting would describe the wrong type.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGridConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGridConfig(XGridConfig other) : this() {
      // Copies each field by assignment, which is enough for ints, bools, enums and immutable
      // strings, while the column list is cloned so adding or removing columns on the copy leaves
      // the source's list unchanged.
      iD_ = other.iD_;
      dataSource_ = other.dataSource_;
      dataItem_ = other.dataItem_;
      columns_ = other.columns_.Clone();
      headerThemeID_ = other.headerThemeID_;
      allowPaging_ = other.allowPaging_;
      rowHeight_ = other.rowHeight_;
      allowSorting_ = other.allowSorting_;
      allowFiltering_ = other.allowFiltering_;
      gridLines_ = other.gridLines_;
      altRowBackColor_ = other.altRowBackColor_;
      linkFormID_ = other.linkFormID_;
      linkHeader_ = other.linkHeader_;
      linkImageID_ = other.linkImageID_;
      linkWidth_ = other.linkWidth_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGridConfig Clone() {
      // Goes through the copy constructor, so the clone gets its own column list.
      return new XGridConfig(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 4;
    private int iD_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ID {
      get { return iD_; }
      set {
        iD_ = value;
      }
    }

    /// <summary>Field number for the "DataSource" field.</summary>
    public const int DataSourceFieldNumber = 9;
    /// <summary>
    /// Starts at enum value 0, the proto3 default, which WriteTo, CalculateSize, MergeFrom and
    /// GetHashCode all treat as absent.
    /// </summary>
    private global::Dalrinor.Protobuf.XDataSource dataSource_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XDataSource DataSource {
      get { return dataSource_; }
      set {
        dataSource_ = value;
      }
    }

    /// <summary>Field number for the "DataItem" field.</summary>
    public const int DataItemFieldNumber = 1;
    private string dataItem_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DataItem {
      get { return dataItem_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps every string field
        // non-null; Equals, GetHashCode, WriteTo, CalculateSize and MergeFrom read .Length without
        // a null check and rely on this.
        dataItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Columns" field.</summary>
    public const int ColumnsFieldNumber = 5;
    /// <summary>
    /// Codec for the repeated Columns field: tag 42 is field 5 times 8 plus wire type 2
    /// (length-delimited), 5*8+2 = 42. Each column is written as that tag, a length prefix and the
    /// column's own bytes, and is read back with XGridColumn.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XGridColumn> _repeated_columns_codec
        = pb::FieldCodec.ForMessage(42, global::Dalrinor.Protobuf.XGridColumn.Parser);
    /// <summary>
    /// Created once and readonly, so Columns hands out the live list for callers to change in
    /// place; there is no setter and the list is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XGridColumn> columns_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XGridColumn>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XGridColumn> Columns {
      get { return columns_; }
    }

    /// <summary>Field number for the "HeaderThemeID" field.</summary>
    public const int HeaderThemeIDFieldNumber = 2;
    private int headerThemeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HeaderThemeID {
      get { return headerThemeID_; }
      set {
        headerThemeID_ = value;
      }
    }

    /// <summary>Field number for the "AllowPaging" field.</summary>
    public const int AllowPagingFieldNumber = 10;
    private bool allowPaging_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AllowPaging {
      get { return allowPaging_; }
      set {
        allowPaging_ = value;
      }
    }

    /// <summary>Field number for the "RowHeight" field.</summary>
    public const int RowHeightFieldNumber = 11;
    private int rowHeight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RowHeight {
      get { return rowHeight_; }
      set {
        rowHeight_ = value;
      }
    }

    /// <summary>Field number for the "AllowSorting" field.</summary>
    public const int AllowSortingFieldNumber = 12;
    private bool allowSorting_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AllowSorting {
      get { return allowSorting_; }
      set {
        allowSorting_ = value;
      }
    }

    /// <summary>Field number for the "AllowFiltering" field.</summary>
    public const int AllowFilteringFieldNumber = 13;
    private bool allowFiltering_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AllowFiltering {
      get { return allowFiltering_; }
      set {
        allowFiltering_ = value;
      }
    }

    /// <summary>Field number for the "GridLines" field.</summary>
    public const int GridLinesFieldNumber = 14;
    private global::Dalrinor.Protobuf.XGridLine gridLines_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XGridLine GridLines {
      get { return gridLines_; }
      set {
        gridLines_ = value;
      }
    }

    /// <summary>Field number for the "AltRowBackColor" field.</summary>
    public const int AltRowBackColorFieldNumber = 15;
    private string altRowBackColor_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AltRowBackColor {
      get { return altRowBackColor_; }
      set {
        altRowBackColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LinkFormID" field.</summary>
    public const int LinkFormIDFieldNumber = 6;
    private string linkFormID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LinkFormID {
      get { return linkFormID_; }
      set {
        linkFormID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LinkHeader" field.</summary>
    public const int LinkHeaderFieldNumber = 7;
    private string linkHeader_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LinkHeader {
      get { return linkHeader_; }
      set {
        linkHeader_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LinkImageID" field.</summary>
    public const int LinkImageIDFieldNumber = 8;
    private string linkImageID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LinkImageID {
      get { return linkImageID_; }
      set {
        linkImageID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LinkWidth" field.</summary>
    public const int LinkWidthFieldNumber = 16;
    private int linkWidth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LinkWidth {
      get { return linkWidth_; }
      set {
        linkWidth_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any argument that is not an XGridConfig, including null, into null,
      // which the typed overload reports as not equal.
      return Equals(other as XGridConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XGridConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one at a time and the first difference returns false; strings use
      // ordinal value equality through the != operator.
      if (ID != other.ID) return false;
      if (DataSource != other.DataSource) return false;
      if (DataItem != other.DataItem) return false;
      // Column lists are equal only with the same count and pairwise-equal columns in the same
      // order, each pair compared by XGridColumn.Equals.
      if(!columns_.Equals(other.columns_)) return false;
      if (HeaderThemeID != other.HeaderThemeID) return false;
      if (AllowPaging != other.AllowPaging) return false;
      if (RowHeight != other.RowHeight) return false;
      if (AllowSorting != other.AllowSorting) return false;
      if (AllowFiltering != other.AllowFiltering) return false;
      if (GridLines != other.GridLines) return false;
      if (AltRowBackColor != other.AltRowBackColor) return false;
      if (LinkFormID != other.LinkFormID) return false;
      if (LinkHeader != other.LinkHeader) return false;
      if (LinkImageID != other.LinkImageID) return false;
      if (LinkWidth != other.LinkWidth) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in a field's hash only when the field differs from its default, so
      // equal messages always produce equal hashes, consistent with Equals.
      int hash = 1;
      if (ID != 0) hash ^= ID.GetHashCode();
      if (DataSource != 0) hash ^= DataSource.GetHashCode();
      if (DataItem.Length != 0) hash ^= DataItem.GetHashCode();
      // The column list is mixed in even when empty, since the list's own hash already reflects
      // its contents.
      hash ^= columns_.GetHashCode();
      if (HeaderThemeID != 0) hash ^= HeaderThemeID.GetHashCode();
      if (AllowPaging != false) hash ^= AllowPaging.GetHashCode();
      if (RowHeight != 0) hash ^= RowHeight.GetHashCode();
      if (AllowSorting != false) hash ^= AllowSorting.GetHashCode();
      if (AllowFiltering != false) hash ^= AllowFiltering.GetHashCode();
      if (GridLines != 0) hash ^= GridLines.GetHashCode();
      if (AltRowBackColor.Length != 0) hash ^= AltRowBackColor.GetHashCode();
      if (LinkFormID.Length != 0) hash ^= LinkFormID.GetHashCode();
      if (LinkHeader.Length != 0) hash ^= LinkHeader.GetHashCode();
      if (LinkImageID.Length != 0) hash ^= LinkImageID.GetHashCode();
      if (LinkWidth != 0) hash ^= LinkWidth.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics; the DebuggerDisplay attribute on the
      // class shows this same string in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, and each raw tag is field number times
      // 8 plus wire type: DataItem is field 1, length-delimited (2), giving 10, and HeaderThemeID
      // is field 2, varint (0), giving 16. A string with Length 0 is skipped entirely.
      if (DataItem.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(DataItem);
      }
      if (HeaderThemeID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(HeaderThemeID);
      }
      if (ID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ID);
      }
      // Writes nothing for an empty list; otherwise writes one tag-42 record per column, in list
      // order.
      columns_.WriteTo(output, _repeated_columns_codec);
      if (LinkFormID.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(LinkFormID);
      }
      if (LinkHeader.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(LinkHeader);
      }
      if (LinkImageID.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(LinkImageID);
      }
      // Enums are written as their int value in varint form; field 9 with wire type 0 gives tag
      // 72.
      if (DataSource != 0) {
        output.WriteRawTag(72);
        output.WriteEnum((int) DataSource);
      }
      // Only true is written, as tag 80 followed by a single byte 1; false produces no bytes.
      if (AllowPaging != false) {
        output.WriteRawTag(80);
        output.WriteBool(AllowPaging);
      }
      if (RowHeight != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(RowHeight);
      }
      if (AllowSorting != false) {
        output.WriteRawTag(96);
        output.WriteBool(AllowSorting);
      }
      if (AllowFiltering != false) {
        output.WriteRawTag(104);
        output.WriteBool(AllowFiltering);
      }
      if (GridLines != 0) {
        output.WriteRawTag(112);
        output.WriteEnum((int) GridLines);
      }
      if (AltRowBackColor.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(AltRowBackColor);
      }
      if (LinkWidth != 0) {
        // Field 16 gives tag 16*8 = 128, which does not fit in one varint byte, so it is written
        // as the two bytes 128 and 1 (low seven bits 0 with the continuation bit set, then 1).
        // This is why CalculateSize counts 2 tag bytes for this field.
        output.WriteRawTag(128, 1);
        output.WriteInt32(LinkWidth);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must total exactly what WriteTo emits, because the result is used to size buffers and
      // length prefixes. Fields are summed in a different order than they are written, which is
      // harmless since only the total matters. Example: ID = 300 adds 1 tag byte plus 2 varint
      // bytes = 3; DataItem = "abc" adds 1 tag byte, 1 length byte and 3 content bytes = 5.
      int size = 0;
      if (ID != 0) {
        // A negative int32 is sign-extended to 64 bits in varint form and so takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ID);
      }
      if (DataSource != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataSource);
      }
      if (DataItem.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DataItem);
      }
      // Counts each column's tag byte and length prefix as well as the column's own size.
      size += columns_.CalculateSize(_repeated_columns_codec);
      if (HeaderThemeID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeaderThemeID);
      }
      if (AllowPaging != false) {
        // One tag byte plus one byte for the encoded true.
        size += 1 + 1;
      }
      if (RowHeight != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RowHeight);
      }
      if (AllowSorting != false) {
        size += 1 + 1;
      }
      if (AllowFiltering != false) {
        size += 1 + 1;
      }
      if (GridLines != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) GridLines);
      }
      if (AltRowBackColor.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AltRowBackColor);
      }
      if (LinkFormID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LinkFormID);
      }
      if (LinkHeader.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LinkHeader);
      }
      if (LinkImageID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LinkImageID);
      }
      if (LinkWidth != 0) {
        // Two tag bytes for field 16, then the varint size of the value; LinkWidth = 5 adds 2 + 1
        // = 3.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LinkWidth);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XGridConfig other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Scalars and strings are taken only when the source holds a non-default value, so merging
      // can overwrite a field but never reset it to 0, false or empty; a source with ID 0 leaves
      // this ID unchanged.
      if (other.ID != 0) {
        ID = other.ID;
      }
      if (other.DataSource != 0) {
        DataSource = other.DataSource;
      }
      if (other.DataItem.Length != 0) {
        DataItem = other.DataItem;
      }
      // Columns are appended after the existing ones rather than replacing them, so merging twice
      // from the same source adds its columns twice.
      columns_.Add(other.columns_);
      if (other.HeaderThemeID != 0) {
        HeaderThemeID = other.HeaderThemeID;
      }
      if (other.AllowPaging != false) {
        AllowPaging = other.AllowPaging;
      }
      if (other.RowHeight != 0) {
        RowHeight = other.RowHeight;
      }
      if (other.AllowSorting != false) {
        AllowSorting = other.AllowSorting;
      }
      if (other.AllowFiltering != false) {
        AllowFiltering = other.AllowFiltering;
      }
      if (other.GridLines != 0) {
        GridLines = other.GridLines;
      }
      if (other.AltRowBackColor.Length != 0) {
        AltRowBackColor = other.AltRowBackColor;
      }
      if (other.LinkFormID.Length != 0) {
        LinkFormID = other.LinkFormID;
      }
      if (other.LinkHeader.Length != 0) {
        LinkHeader = other.LinkHeader;
      }
      if (other.LinkImageID.Length != 0) {
        LinkImageID = other.LinkImageID;
      }
      if (other.LinkWidth != 0) {
        LinkWidth = other.LinkWidth;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // length-limited message. A scalar field that occurs more than once is simply overwritten,
      // so the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags, including a known field number sent with another wire type, are
            // skipped and discarded rather than failing, so WriteTo will not reproduce them.
            input.SkipLastField();
            break;
          case 10: {
            DataItem = input.ReadString();
            break;
          }
          case 16: {
            HeaderThemeID = input.ReadInt32();
            break;
          }
          case 32: {
            ID = input.ReadInt32();
            break;
          }
          case 42: {
            // Each tag-42 record holds one length-delimited column; AddEntriesFrom parses it with
            // the codec's parser and appends it, so columns build up in stream order.
            columns_.AddEntriesFrom(input, _repeated_columns_codec);
            break;
          }
          case 50: {
            LinkFormID = input.ReadString();
            break;
          }
          case 58: {
            LinkHeader = input.ReadString();
            break;
          }
          case 66: {
            LinkImageID = input.ReadString();
            break;
          }
          case 72: {
            // The int read is cast to the enum without checking it against the named values, so a
            // number with no name is kept as-is and written back unchanged.
            dataSource_ = (global::Dalrinor.Protobuf.XDataSource) input.ReadEnum();
            break;
          }
          case 80: {
            AllowPaging = input.ReadBool();
            break;
          }
          case 88: {
            RowHeight = input.ReadInt32();
            break;
          }
          case 96: {
            AllowSorting = input.ReadBool();
            break;
          }
          case 104: {
            AllowFiltering = input.ReadBool();
            break;
          }
          case 112: {
            gridLines_ = (global::Dalrinor.Protobuf.XGridLine) input.ReadEnum();
            break;
          }
          case 122: {
            AltRowBackColor = input.ReadString();
            break;
          }
          // Matches the two-byte tag written for LinkWidth, which ReadTag decodes to the single
          // value 128.
          case 128: {
            LinkWidth = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// One column of a grid: header text, a data source string, alignment, a width held as text, a
  /// wrap flag and a data type. XGridConfig keeps these in order and encodes each one as a nested
  /// message.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class XGridColumn : pb::IMessage<XGridColumn> {
    private static readonly pb::MessageParser<XGridColumn> _parser = new pb::MessageParser<XGridColumn>(() => new XGridColumn());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XGridColumn> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 8 in the same file descriptor's message list, directly after XGridConfig at 7.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGridColumn() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGridColumn(XGridColumn other) : this() {
      // Copies all six fields by assignment; none is a collection, so nothing is shared that could
      // later change.
      header_ = other.header_;
      dataSource_ = other.dataSource_;
      alignment_ = other.alignment_;
      width_ = other.width_;
      wrapText_ = other.wrapText_;
      dataType_ = other.dataType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGridColumn Clone() {
      return new XGridColumn(this);
    }

    /// <summary>Field number for the "Header" field.</summary>
    public const int HeaderFieldNumber = 1;
    private string header_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Header {
      get { return header_; }
      set {
        header_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DataSource" field.</summary>
    public const int DataSourceFieldNumber = 2;
    private string dataSource_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DataSource {
      get { return dataSource_; }
      set {
        dataSource_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Alignment" field.</summary>
    public const int AlignmentFieldNumber = 3;
    private global::Dalrinor.Protobuf.XAlignment alignment_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XAlignment Alignment {
      get { return alignment_; }
      set {
        alignment_ = value;
      }
    }

    /// <summary>Field number for the "Width" field.</summary>
    public const int WidthFieldNumber = 4;
    private string width_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Width {
      get { return width_; }
      set {
        // Width is kept as text, so any format passes through unchanged; only null is rejected.
        width_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "WrapText" field.</summary>
    public const int WrapTextFieldNumber = 5;
    private bool wrapText_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool WrapText {
      get { return wrapText_; }
      set {
        wrapText_ = value;
      }
    }

    /// <summary>Field number for the "DataType" field.</summary>
    public const int DataTypeFieldNumber = 6;
    private global::Dalrinor.Protobuf.XDataType dataType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XDataType DataType {
      get { return dataType_; }
      set {
        dataType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XGridColumn);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XGridColumn other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Header != other.Header) return false;
      if (DataSource != other.DataSource) return false;
      if (Alignment != other.Alignment) return false;
      if (Width != other.Width) return false;
      if (WrapText != other.WrapText) return false;
      if (DataType != other.DataType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Uses the same scheme as XGridConfig, XOR-ing in only non-default fields, so it stays
      // consistent with Equals.
      int hash = 1;
      if (Header.Length != 0) hash ^= Header.GetHashCode();
      if (DataSource.Length != 0) hash ^= DataSource.GetHashCode();
      if (Alignment != 0) hash ^= Alignment.GetHashCode();
      if (Width.Length != 0) hash ^= Width.GetHashCode();
      if (WrapText != false) hash ^= WrapText.GetHashCode();
      if (DataType != 0) hash ^= DataType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags are field*8 + wire type: the strings Header (10), DataSource (18) and Width (34) use
      // wire type 2, while Alignment (24), WrapText (40) and DataType (48) are varints. Every tag
      // here fits in one byte, hence the 1 added per field in CalculateSize.
      if (Header.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Header);
      }
      if (DataSource.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(DataSource);
      }
      if (Alignment != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Alignment);
      }
      if (Width.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Width);
      }
      if (WrapText != false) {
        output.WriteRawTag(40);
        output.WriteBool(WrapText);
      }
      if (DataType != 0) {
        output.WriteRawTag(48);
        output.WriteEnum((int) DataType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Header.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Header);
      }
      if (DataSource.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DataSource);
      }
      if (Alignment != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Alignment);
      }
      if (Width.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Width);
      }
      if (WrapText != false) {
        size += 1 + 1;
      }
      if (DataType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XGridColumn other) {
      if (other == null) {
        return;
      }
      // A field is overwritten only when the source's value is not its default; this message has
      // no list, so nothing accumulates.
      if (other.Header.Length != 0) {
        Header = other.Header;
      }
      if (other.DataSource.Length != 0) {
        DataSource = other.DataSource;
      }
      if (other.Alignment != 0) {
        Alignment = other.Alignment;
      }
      if (other.Width.Length != 0) {
        Width = other.Width;
      }
      if (other.WrapText != false) {
        WrapText = other.WrapText;
      }
      if (other.DataType != 0) {
        DataType = other.DataType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // When nested inside XGridConfig, a column is read within the length limit of its record,
      // and ReadTag returns 0 at that limit, so reading stops at the end of the column.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Header = input.ReadString();
            break;
          }
          case 18: {
            DataSource = input.ReadString();
            break;
          }
          case 24: {
            // The enum values read here are cast without checking, so numbers with no name are
            // kept and written back unchanged.
            alignment_ = (global::Dalrinor.Protobuf.XAlignment) input.ReadEnum();
            break;
          }
          case 34: {
            Width = input.ReadString();
            break;
          }
          case 40: {
            WrapText = input.ReadBool();
            break;
          }
          case 48: {
            dataType_ = (global::Dalrinor.Protobuf.XDataType) input.ReadEnum();
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
