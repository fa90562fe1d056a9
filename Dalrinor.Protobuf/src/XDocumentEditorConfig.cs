#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  /// <summary>
  /// Editor switches are six booleans plus a template string. All seven fields default to false or
  /// the empty string, and a field at its default is never written to the wire.
  /// </summary>
  public sealed class XDocumentEditorConfig : pb::IMessage<XDocumentEditorConfig>
  {
    /// <summary>
    /// Shared by every caller of Parser. The factory lambda returns a fresh empty
    /// XDocumentEditorConfig, into which the parser then merges the input bytes.
    /// </summary>
    private static readonly pb::MessageParser<XDocumentEditorConfig> _parser = new pb::MessageParser<XDocumentEditorConfig>(() => new XDocumentEditorConfig());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XDocumentEditorConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the schema by position, so index 9 must keep matching this message's place in the
      // message list of XFormVersionReflection.Descriptor. If that list is reordered, reflection
      // and JSON formatting would describe the wrong message.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDocumentEditorConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDocumentEditorConfig(XDocumentEditorConfig other) : this() {
      // All fields are bools or immutable strings, so copying them by value gives a fully
      // independent copy. This is what Clone relies on.
      download_ = other.download_;
      print_ = other.print_;
      readOnly_ = other.readOnly_;
      save_ = other.save_;
      open_ = other.open_;
      toolbar_ = other.toolbar_;
      template_ = other.template_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDocumentEditorConfig Clone() {
      return new XDocumentEditorConfig(this);
    }

    /// <summary>Field number for the "download" field.</summary>
    public const int DownloadFieldNumber = 1;
    private bool download_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Download {
      get { return download_; }
      set {
        download_ = value;
      }
    }

    /// <summary>Field number for the "print" field.</summary>
    public const int PrintFieldNumber = 2;
    private bool print_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Print {
      get { return print_; }
      set {
        print_ = value;
      }
    }

    /// <summary>Field number for the "read_only" field.</summary>
    public const int ReadOnlyFieldNumber = 3;
    private bool readOnly_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ReadOnly {
      get { return readOnly_; }
      set {
        readOnly_ = value;
      }
    }

    /// <summary>Field number for the "save" field.</summary>
    public const int SaveFieldNumber = 4;
    private bool save_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Save {
      get { return save_; }
      set {
        save_ = value;
      }
    }

    /// <summary>Field number for the "open" field.</summary>
    public const int OpenFieldNumber = 5;
    private bool open_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Open {
      get { return open_; }
      set {
        open_ = value;
      }
    }

    /// <summary>Field number for the "toolbar" field.</summary>
    public const int ToolbarFieldNumber = 6;
    private bool toolbar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Toolbar {
      get { return toolbar_; }
      set {
        toolbar_ = value;
      }
    }

    /// <summary>Field number for the "template" field.</summary>
    public const int TemplateFieldNumber = 7;
    /// <summary>
    /// Starts as the empty string, not null. The string checks elsewhere can then call
    /// Template.Length without a null test.
    /// </summary>
    private string template_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Template {
      get { return template_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so "" is the only way to clear the
        // template.
        template_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns any object that is not an XDocumentEditorConfig into null, and the typed
      // overload then returns false for it.
      return Equals(other as XDocumentEditorConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XDocumentEditorConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one by one, and the first difference returns false. Template uses
      // string value equality, not reference equality.
      if (Download != other.Download) return false;
      if (Print != other.Print) return false;
      if (ReadOnly != other.ReadOnly) return false;
      if (Save != other.Save) return false;
      if (Open != other.Open) return false;
      if (Toolbar != other.Toolbar) return false;
      if (Template != other.Template) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their defaults, so two equal
      // messages always produce the same hash. Different messages can collide. Example: with only
      // Download true, 1 ^ true.GetHashCode() (which is 1) gives 0. With only Print true the
      // result is also 0, and Equals tells them apart.
      int hash = 1;
      if (Download != false) hash ^= Download.GetHashCode();
      if (Print != false) hash ^= Print.GetHashCode();
      if (ReadOnly != false) hash ^= ReadOnly.GetHashCode();
      if (Save != false) hash ^= Save.GetHashCode();
      if (Open != false) hash ^= Open.GetHashCode();
      if (Toolbar != false) hash ^= Toolbar.GetHashCode();
      if (Template.Length != 0) hash ^= Template.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it is not false or empty, which matches the checks in
      // CalculateSize. The raw tag is (field number << 3) | wire type. For Download: (1 << 3) | 0
      // = 8, where 0 is the varint type.
      if (Download != false) {
        output.WriteRawTag(8);
        output.WriteBool(Download);
      }
      if (Print != false) {
        output.WriteRawTag(16);
        output.WriteBool(Print);
      }
      if (ReadOnly != false) {
        output.WriteRawTag(24);
        output.WriteBool(ReadOnly);
      }
      if (Save != false) {
        output.WriteRawTag(32);
        output.WriteBool(Save);
      }
      if (Open != false) {
        output.WriteRawTag(40);
        output.WriteBool(Open);
      }
      if (Toolbar != false) {
        output.WriteRawTag(48);
        output.WriteBool(Toolbar);
      }
      if (Template.Length != 0) {
        // Tag 58 is (7 << 3) | 2, meaning field 7 with the length-delimited wire type. WriteString
        // then emits the UTF-8 byte length followed by the bytes.
        output.WriteRawTag(58);
        output.WriteString(Template);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Download != false) {
        // A true bool costs one tag byte plus one varint byte. The six bool fields together add at
        // most 12 bytes.
        size += 1 + 1;
      }
      if (Print != false) {
        size += 1 + 1;
      }
      if (ReadOnly != false) {
        size += 1 + 1;
      }
      if (Save != false) {
        size += 1 + 1;
      }
      if (Open != false) {
        size += 1 + 1;
      }
      if (Toolbar != false) {
        size += 1 + 1;
      }
      if (Template.Length != 0) {
        // One tag byte plus ComputeStringSize, which covers both the length prefix and the UTF-8
        // bytes. Example: "ab" gives 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Template);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XDocumentEditorConfig other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this instance. A merge can therefore switch a flag from
      // false to true, but never back from true to false. Example: this.Download true merged with
      // other.Download false stays true.
      if (other.Download != false) {
        Download = other.Download;
      }
      if (other.Print != false) {
        Print = other.Print;
      }
      if (other.ReadOnly != false) {
        ReadOnly = other.ReadOnly;
      }
      if (other.Save != false) {
        Save = other.Save;
      }
      if (other.Open != false) {
        Open = other.Open;
      }
      if (other.Toolbar != false) {
        Toolbar = other.Toolbar;
      }
      if (other.Template.Length != 0) {
        Template = other.Template;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a tag appears more than
      // once, each later value replaces the earlier one.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags this message does not know are read past and discarded. They are not kept, so
            // writing the message back drops them.
            input.SkipLastField();
            break;
          case 8: {
            Download = input.ReadBool();
            break;
          }
          case 16: {
            Print = input.ReadBool();
            break;
          }
          case 24: {
            ReadOnly = input.ReadBool();
            break;
          }
          case 32: {
            Save = input.ReadBool();
            break;
          }
          case 40: {
            Open = input.ReadBool();
            break;
          }
          case 48: {
            Toolbar = input.ReadBool();
            break;
          }
          case 58: {
            // Goes through the Template setter. ReadString never returns null, so the null check
            // cannot fail here.
            Template = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Chart settings: a repeated list of XChartSeries, three int32 values, a source name and a
  /// repeated list of column name strings.
  /// </summary>
  public sealed class XChartConfig : pb::IMessage<XChartConfig>
  {
    private static readonly pb::MessageParser<XChartConfig> _parser = new pb::MessageParser<XChartConfig>(() => new XChartConfig());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XChartConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 in the same descriptor list, so it must stay in step with that list's order just
      // as index 9 does.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XChartConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XChartConfig(XChartConfig other) : this() {
      // The two repeated fields are cloned rather than shared, so adding to or removing from the
      // copy's lists does not change the original. The scalar and string fields are copied by
      // value.
      series_ = other.series_.Clone();
      yAxisMin_ = other.yAxisMin_;
      yAxisMax_ = other.yAxisMax_;
      dataSource_ = other.dataSource_;
      sourceName_ = other.sourceName_;
      dataColumns_ = other.dataColumns_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XChartConfig Clone() {
      return new XChartConfig(this);
    }

    /// <summary>Field number for the "Series" field.</summary>
    public const int SeriesFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2, field 1 as length-delimited. Each series is written as its own
    /// nested message with this tag, and read back through XChartSeries.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XChartSeries> _repeated_series_codec
        = pb::FieldCodec.ForMessage(10, global::Dalrinor.Protobuf.XChartSeries.Parser);
    /// <summary>
    /// Readonly and exposed through a getter with no setter. Callers change the list in place, and
    /// the list instance lives as long as the message.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XChartSeries> series_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XChartSeries>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XChartSeries> Series {
      get { return series_; }
    }

    /// <summary>Field number for the "YAxisMin" field.</summary>
    public const int YAxisMinFieldNumber = 2;
    private int yAxisMin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int YAxisMin {
      get { return yAxisMin_; }
      set {
        yAxisMin_ = value;
      }
    }

    /// <summary>Field number for the "YAxisMax" field.</summary>
    public const int YAxisMaxFieldNumber = 3;
    private int yAxisMax_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int YAxisMax {
      get { return yAxisMax_; }
      set {
        yAxisMax_ = value;
      }
    }

    /// <summary>Field number for the "DataSource" field.</summary>
    public const int DataSourceFieldNumber = 4;
    private int dataSource_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DataSource {
      get { return dataSource_; }
      set {
        dataSource_ = value;
      }
    }

    /// <summary>Field number for the "SourceName" field.</summary>
    public const int SourceNameFieldNumber = 5;
    private string sourceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SourceName {
      get { return sourceName_; }
      set {
        sourceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DataColumns" field.</summary>
    public const int DataColumnsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is (6 &lt;&lt; 3) | 2. Each column name is written as a separate length-delimited
    /// string entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_dataColumns_codec
        = pb::FieldCodec.ForString(50);
    private readonly pbc::RepeatedField<string> dataColumns_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> DataColumns {
      get { return dataColumns_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XChartConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XChartConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element, so the same items in a different order
      // count as unequal.
      if(!series_.Equals(other.series_)) return false;
      if (YAxisMin != other.YAxisMin) return false;
      if (YAxisMax != other.YAxisMax) return false;
      if (DataSource != other.DataSource) return false;
      if (SourceName != other.SourceName) return false;
      if(!dataColumns_.Equals(other.dataColumns_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The repeated fields are always mixed in, even when empty, since an empty list has a fixed
      // hash of its own. The scalars are mixed in only when they are non-zero.
      hash ^= series_.GetHashCode();
      if (YAxisMin != 0) hash ^= YAxisMin.GetHashCode();
      if (YAxisMax != 0) hash ^= YAxisMax.GetHashCode();
      if (DataSource != 0) hash ^= DataSource.GetHashCode();
      if (SourceName.Length != 0) hash ^= SourceName.GetHashCode();
      hash ^= dataColumns_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes nothing for an empty list, and otherwise one tagged nested message per series, in
      // list order.
      series_.WriteTo(output, _repeated_series_codec);
      if (YAxisMin != 0) {
        // A negative int32 is encoded as a 10-byte varint. Zero is skipped entirely, so YAxisMin =
        // 0 and an absent YAxisMin look the same on the wire.
        output.WriteRawTag(16);
        output.WriteInt32(YAxisMin);
      }
      if (YAxisMax != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(YAxisMax);
      }
      if (DataSource != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(DataSource);
      }
      if (SourceName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(SourceName);
      }
      // Written last because field 6 is the highest field number in this message, which keeps the
      // output in field-number order.
      dataColumns_.WriteTo(output, _repeated_dataColumns_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Covers, for each series, its tag, its length prefix and the series' own CalculateSize.
      size += series_.CalculateSize(_repeated_series_codec);
      if (YAxisMin != 0) {
        // One tag byte plus the varint length. Example: 100 takes 1 byte and 300 takes 2, so
        // YAxisMin = 300 adds 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(YAxisMin);
      }
      if (YAxisMax != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(YAxisMax);
      }
      if (DataSource != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DataSource);
      }
      if (SourceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceName);
      }
      size += dataColumns_.CalculateSize(_repeated_dataColumns_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XChartConfig other) {
      if (other == null) {
        return;
      }
      // Repeated fields are appended, not replaced. Merging a config into itself, or merging the
      // same source twice, doubles the series and columns.
      series_.Add(other.series_);
      if (other.YAxisMin != 0) {
        YAxisMin = other.YAxisMin;
      }
      if (other.YAxisMax != 0) {
        YAxisMax = other.YAxisMax;
      }
      if (other.DataSource != 0) {
        DataSource = other.DataSource;
      }
      if (other.SourceName.Length != 0) {
        SourceName = other.SourceName;
      }
      dataColumns_.Add(other.dataColumns_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 reads one series, and the series stay in the order they
            // arrived.
            series_.AddEntriesFrom(input, _repeated_series_codec);
            break;
          }
          case 16: {
            YAxisMin = input.ReadInt32();
            break;
          }
          case 24: {
            YAxisMax = input.ReadInt32();
            break;
          }
          case 32: {
            DataSource = input.ReadInt32();
            break;
          }
          case 42: {
            SourceName = input.ReadString();
            break;
          }
          case 50: {
            // Each tag 50 reads one string and appends it, so column order follows the order of
            // the input.
            dataColumns_.AddEntriesFrom(input, _repeated_dataColumns_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// One chart series: IDs for the series and its control, a chart type, display strings and two
  /// source names. The field numbers are not in declaration order: ID is field 6, while Control
  /// through Form are fields 1 to 5.
  /// </summary>
  public sealed class XChartSeries : pb::IMessage<XChartSeries>
  {
    private static readonly pb::MessageParser<XChartSeries> _parser = new pb::MessageParser<XChartSeries>(() => new XChartSeries());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XChartSeries> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 11 in the message list of XFormVersionReflection.Descriptor.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XChartSeries() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XChartSeries(XChartSeries other) : this() {
      // Every field is an int, an enum or an immutable string, so copying them by value gives an
      // independent copy.
      iD_ = other.iD_;
      control_ = other.control_;
      type_ = other.type_;
      label_ = other.label_;
      color_ = other.color_;
      form_ = other.form_;
      sourceX_ = other.sourceX_;
      sourceY_ = other.sourceY_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XChartSeries Clone() {
      return new XChartSeries(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 6;
    /// <summary>
    /// Declared first in the class but carries field number 6. The serialization code places it by
    /// that number, not by its position here.
    /// </summary>
    private int iD_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ID {
      get { return iD_; }
      set {
        iD_ = value;
      }
    }

    /// <summary>Field number for the "Control" field.</summary>
    public const int ControlFieldNumber = 1;
    private int control_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Control {
      get { return control_; }
      set {
        control_ = value;
      }
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 2;
    /// <summary>
    /// XChartType.Line is this field's default. Hashing, writing and merging all treat Line as
    /// "unset", so it is never written to the wire.
    /// </summary>
    private global::Dalrinor.Protobuf.XChartType type_ = global::Dalrinor.Protobuf.XChartType.Line;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XChartType Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "Label" field.</summary>
    public const int LabelFieldNumber = 3;
    /// <summary>
    /// Label, Color, Form, SourceX and SourceY all start as "" and reject null through their
    /// setters.
    /// </summary>
    private string label_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Label {
      get { return label_; }
      set {
        label_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Color" field.</summary>
    public const int ColorFieldNumber = 4;
    private string color_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Color {
      get { return color_; }
      set {
        color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Form" field.</summary>
    public const int FormFieldNumber = 5;
    private string form_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Form {
      get { return form_; }
      set {
        form_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SourceX" field.</summary>
    public const int SourceXFieldNumber = 7;
    private string sourceX_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SourceX {
      get { return sourceX_; }
      set {
        sourceX_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SourceY" field.</summary>
    public const int SourceYFieldNumber = 8;
    private string sourceY_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SourceY {
      get { return sourceY_; }
      set {
        sourceY_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XChartSeries);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XChartSeries other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ID != other.ID) return false;
      if (Control != other.Control) return false;
      if (Type != other.Type) return false;
      if (Label != other.Label) return false;
      if (Color != other.Color) return false;
      if (Form != other.Form) return false;
      if (SourceX != other.SourceX) return false;
      if (SourceY != other.SourceY) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ID != 0) hash ^= ID.GetHashCode();
      if (Control != 0) hash ^= Control.GetHashCode();
      // Type is compared with Line rather than 0, which matches the default the field is given at
      // its declaration.
      if (Type != global::Dalrinor.Protobuf.XChartType.Line) hash ^= Type.GetHashCode();
      if (Label.Length != 0) hash ^= Label.GetHashCode();
      if (Color.Length != 0) hash ^= Color.GetHashCode();
      if (Form.Length != 0) hash ^= Form.GetHashCode();
      if (SourceX.Length != 0) hash ^= SourceX.GetHashCode();
      if (SourceY.Length != 0) hash ^= SourceY.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order, Control (1) through SourceY (8). This is why ID
      // is written after Form.
      if (Control != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Control);
      }
      if (Type != global::Dalrinor.Protobuf.XChartType.Line) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Type);
      }
      if (Label.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Label);
      }
      if (Color.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Color);
      }
      if (Form.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Form);
      }
      // Tag 48 is (6 << 3) | 0, the varint tag for field 6. MergeFrom's case 48 maps it back to
      // ID.
      if (ID != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(ID);
      }
      if (SourceX.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(SourceX);
      }
      if (SourceY.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(SourceY);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // The sizes are summed in declaration order, unlike WriteTo. The order does not affect the
      // total, but each field's condition must match the one in WriteTo.
      if (ID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ID);
      }
      if (Control != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Control);
      }
      if (Type != global::Dalrinor.Protobuf.XChartType.Line) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (Label.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Label);
      }
      if (Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Color);
      }
      if (Form.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Form);
      }
      if (SourceX.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceX);
      }
      if (SourceY.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceY);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XChartSeries other) {
      if (other == null) {
        return;
      }
      if (other.ID != 0) {
        ID = other.ID;
      }
      if (other.Control != 0) {
        Control = other.Control;
      }
      // A Type of Line in other leaves this instance's Type unchanged, so a merge cannot reset
      // Type to Line.
      if (other.Type != global::Dalrinor.Protobuf.XChartType.Line) {
        Type = other.Type;
      }
      if (other.Label.Length != 0) {
        Label = other.Label;
      }
      if (other.Color.Length != 0) {
        Color = other.Color;
      }
      if (other.Form.Length != 0) {
        Form = other.Form;
      }
      if (other.SourceX.Length != 0) {
        SourceX = other.SourceX;
      }
      if (other.SourceY.Length != 0) {
        SourceY = other.SourceY;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Control = input.ReadInt32();
            break;
          }
          case 16: {
            // The numeric value read from the input is cast to XChartType as it is, so numbers
            // with no named member are kept in type_ instead of being rejected.
            type_ = (global::Dalrinor.Protobuf.XChartType) input.ReadEnum();
            break;
          }
          case 26: {
            Label = input.ReadString();
            break;
          }
          case 34: {
            Color = input.ReadString();
            break;
          }
          case 42: {
            Form = input.ReadString();
            break;
          }
          case 48: {
            // ID arrives under tag 48, after the string fields, when the input was written by
            // WriteTo. The switch still accepts the tags in any order.
            ID = input.ReadInt32();
            break;
          }
          case 58: {
            SourceX = input.ReadString();
            break;
          }
          case 66: {
            SourceY = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
