/*
 * Holds one control's settings as a protobuf message: identity, position and size, captions,
 * validation text, permission group lists, current and original values, files and items, and
 * nested chart, grid, media and document-editor configs. Each field sits in a private backing
 * field whose default (0, false, empty string, zero enum, null, empty list) counts as unset.
 * WriteTo and CalculateSize emit only non-default fields and must agree byte for byte. The two
 * MergeFrom overloads fold in another instance or parsed bytes: non-default values overwrite and
 * lists append. Clone, Equals and GetHashCode walk the same fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
#region Messages
/// <summary>
/// Sealed message class. Implementing IMessage and IDeepCloneable lets the protobuf runtime parse,
/// write, format and deep-copy it without knowing its fields. It also lets the class be nested
/// inside other messages through WriteMessage and ReadMessage.
/// </summary>
public sealed class XControl : pb::IMessage<XControl>
    , pb::IDeepCloneable<XControl> {
  #region Fields
  /// <summary>
  /// One shared parser for the type. The factory lambda gives each parse a fresh XControl, so
  /// results from separate parses never share state. Being static and readonly, it is built once
  /// and reached through the Parser property.
  /// </summary>
  private static readonly pb::MessageParser<XControl> _parser = new pb::MessageParser<XControl>(() => new XControl());

  /// <summary>Field number for the "ControlID" field.</summary>
  public const int ControlIDFieldNumber = 1;

  /// <summary>
  /// Strings start as empty rather than null, and every string setter below rejects null. WriteTo,
  /// GetHashCode and MergeFrom can therefore read Length without a null test. An empty string
  /// counts as unset: it is skipped when writing, hashing and merging.
  /// </summary>
  private string controlID_ = "";

  /// <summary>Field number for the "ControlType" field.</summary>
  public const int ControlTypeFieldNumber = 2;

  /// <summary>
  /// Enum fields start at default(T), the enum's zero value. That value is treated as unset:
  /// WriteTo skips it, GetHashCode leaves it out, and MergeFrom will not copy it over an existing
  /// value.
  /// </summary>
  private Dalrinor.Protobuf.XControlType controlType_ = default(Dalrinor.Protobuf.XControlType);

  /// <summary>Field number for the "ParentID" field.</summary>
  public const int ParentIDFieldNumber = 3;

  /// <summary>
  /// Int32 fields default to 0, and 0 is never written. A reader therefore cannot tell ParentID = 0
  /// from a stream where the field was never set; both parse to 0.
  /// </summary>
  private int parentID_;

  /// <summary>Field number for the "ExternalID" field.</summary>
  public const int ExternalIDFieldNumber = 4;

  private string externalID_ = "";

  /// <summary>Field number for the "Name" field.</summary>
  public const int NameFieldNumber = 5;

  private string name_ = "";

  /// <summary>Field number for the "X" field.</summary>
  public const int XFieldNumber = 6;

  private int x_;

  /// <summary>Field number for the "Y" field.</summary>
  public const int YFieldNumber = 7;

  private int y_;

  /// <summary>Field number for the "Height" field.</summary>
  public const int HeightFieldNumber = 8;

  private int height_;

  /// <summary>Field number for the "Width" field.</summary>
  public const int WidthFieldNumber = 9;

  private int width_;

  /// <summary>Field number for the "UseRatio" field.</summary>
  public const int UseRatioFieldNumber = 10;

  /// <summary>
  /// Bool fields default to false, and only true is written, as one tag plus one value byte. On the
  /// wire, false and absent are the same.
  /// </summary>
  private bool useRatio_;

  /// <summary>Field number for the "TabIndex" field.</summary>
  public const int TabIndexFieldNumber = 11;

  private int tabIndex_;

  /// <summary>Field number for the "ThemeID" field.</summary>
  public const int ThemeIDFieldNumber = 12;

  private int themeID_;

  /// <summary>Field number for the "Caption" field.</summary>
  public const int CaptionFieldNumber = 13;

  private string caption_ = "";

  /// <summary>Field number for the "Tooltip" field.</summary>
  public const int TooltipFieldNumber = 14;

  private string tooltip_ = "";

  /// <summary>Field number for the "GroupName" field.</summary>
  public const int GroupNameFieldNumber = 15;

  private string groupName_ = "";

  /// <summary>Field number for the "IsEnabled" field.</summary>
  public const int IsEnabledFieldNumber = 16;

  private bool isEnabled_;

  /// <summary>Field number for the "IsReplicated" field.</summary>
  public const int IsReplicatedFieldNumber = 17;

  private bool isReplicated_;

  /// <summary>Field number for the "IsVisible" field.</summary>
  public const int IsVisibleFieldNumber = 18;

  /// <summary>
  /// Despite its name, this field is a string, so it follows the string rules. The setter rejects
  /// null, empty is treated as unset, and the value is written length-delimited under field 18.
  /// </summary>
  private string isVisible_ = "";

  /// <summary>Field number for the "Expression" field.</summary>
  public const int ExpressionFieldNumber = 20;

  private string expression_ = "";

  /// <summary>Field number for the "InvalidMessage" field.</summary>
  public const int InvalidMessageFieldNumber = 21;

  private string invalidMessage_ = "";

  /// <summary>Field number for the "ValidEnforce" field.</summary>
  public const int ValidEnforceFieldNumber = 22;

  private bool validEnforce_;

  /// <summary>Field number for the "OIsNumeric" field.</summary>
  public const int OIsNumericFieldNumber = 23;

  private bool oIsNumeric_;

  /// <summary>Field number for the "Decimals" field.</summary>
  public const int DecimalsFieldNumber = 24;

  private int decimals_;

  /// <summary>Field number for the "ShowHistory" field.</summary>
  public const int ShowHistoryFieldNumber = 25;

  private bool showHistory_;

  /// <summary>Field number for the "HistoryMinY" field.</summary>
  public const int HistoryMinYFieldNumber = 26;

  /// <summary>
  /// Doubles default to 0D and use the fixed 64-bit wire type, so any non-zero value costs exactly
  /// 8 bytes after its tag. The test HistoryMinY != 0D is also false for negative zero, so -0.0 is
  /// not written and reads back as +0.0.
  /// </summary>
  private double historyMinY_;

  /// <summary>Field number for the "HistoryMaxY" field.</summary>
  public const int HistoryMaxYFieldNumber = 27;

  /// <summary>
  /// No code here relates HistoryMinY to HistoryMaxY. Each is stored, compared, written and merged
  /// on its own, so a minimum above the maximum is kept as given.
  /// </summary>
  private double historyMaxY_;

  /// <summary>Field number for the "IsAutoReport" field.</summary>
  public const int IsAutoReportFieldNumber = 28;

  private bool isAutoReport_;

  /// <summary>Field number for the "IsProtected" field.</summary>
  public const int IsProtectedFieldNumber = 29;

  private bool isProtected_;

  /// <summary>Field number for the "IsValid" field.</summary>
  public const int IsValidFieldNumber = 30;

  /// <summary>
  /// Field 30 of enum type XValid. Like the other enum fields, MergeFrom reads it by assigning the
  /// backing field directly.
  /// </summary>
  private Dalrinor.Protobuf.XValid isValid_ = default(Dalrinor.Protobuf.XValid);

  /// <summary>Field number for the "DefaultValue" field.</summary>
  public const int DefaultValueFieldNumber = 31;

  private string defaultValue_ = "";

  /// <summary>Field number for the "Seed" field.</summary>
  public const int SeedFieldNumber = 32;

  private int seed_;

  /// <summary>Field number for the "IsSingleImage" field.</summary>
  public const int IsSingleImageFieldNumber = 33;

  private bool isSingleImage_;

  /// <summary>Field number for the "IsMultiLine" field.</summary>
  public const int IsMultiLineFieldNumber = 34;

  private bool isMultiLine_;

  /// <summary>Field number for the "ZIndex" field.</summary>
  public const int ZIndexFieldNumber = 35;

  private int zIndex_;

  /// <summary>Field number for the "ButtonMode" field.</summary>
  public const int ButtonModeFieldNumber = 36;

  private Dalrinor.Protobuf.XButtonMode buttonMode_ = default(Dalrinor.Protobuf.XButtonMode);

  /// <summary>Field number for the "LinkID" field.</summary>
  public const int LinkIDFieldNumber = 37;

  private string linkID_ = "";

  /// <summary>Field number for the "OIsKeyControl" field.</summary>
  public const int OIsKeyControlFieldNumber = 38;

  private bool oIsKeyControl_;

  /// <summary>Field number for the "OIsAutoSave" field.</summary>
  public const int OIsAutoSaveFieldNumber = 39;

  private bool oIsAutoSave_;

  /// <summary>Field number for the "OViewGroups" field.</summary>
  public const int OViewGroupsFieldNumber = 40;
  /// <summary>
  /// Codec for field 40, built with tag 322 = (40 &lt;&lt; 3) | 2. Wire type 2 makes the list
  /// packed: WriteTo emits one tag, a byte length, and then all values as varints back to back. The
  /// codec is static, so one instance serves every message.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_oViewGroups_codec
      = pb::FieldCodec.ForInt32(322);
  /// <summary>
  /// Readonly list created with the instance. OViewGroups exposes it without a setter, so callers
  /// edit it in place. The copy constructor can still reassign it because C# lets constructors set
  /// readonly fields.
  /// </summary>
  private readonly pbc::RepeatedField<int> oViewGroups_ = new pbc::RepeatedField<int>();

  /// <summary>Field number for the "OEditGroups" field.</summary>
  public const int OEditGroupsFieldNumber = 41;
  /// <summary>
  /// Packed codec for field 41: (41 &lt;&lt; 3) | 2 = 330. When parsing, MergeFrom also accepts the
  /// unpacked tag 328.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_oEditGroups_codec
      = pb::FieldCodec.ForInt32(330);
  private readonly pbc::RepeatedField<int> oEditGroups_ = new pbc::RepeatedField<int>();

  /// <summary>Field number for the "OExecGroups" field.</summary>
  public const int OExecGroupsFieldNumber = 42;
  /// <summary>
  /// Packed codec for field 42: (42 &lt;&lt; 3) | 2 = 338. When reading unpacked values, tag 336 is
  /// accepted as well.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_oExecGroups_codec
      = pb::FieldCodec.ForInt32(338);
  private readonly pbc::RepeatedField<int> oExecGroups_ = new pbc::RepeatedField<int>();

  /// <summary>Field number for the "Chart" field.</summary>
  public const int ChartFieldNumber = 43;

  /// <summary>
  /// Nested message whose presence is tracked by null rather than by a default value. A non-null
  /// but empty XChartConfig is still written, as two tag bytes plus a zero length byte, so it comes
  /// back non-null after a round trip.
  /// </summary>
  private global::Dalrinor.Protobuf.XChartConfig chart_;

  /// <summary>Field number for the "ImageID" field.</summary>
  public const int ImageIDFieldNumber = 44;

  private string imageID_ = "";

  /// <summary>Field number for the "CurrentValue" field.</summary>
  public const int CurrentValueFieldNumber = 50;

  /// <summary>
  /// Field numbers 45 to 49 have no field in this type. If a stream carries them, MergeFrom drops
  /// them through its default branch.
  /// </summary>
  private string currentValue_ = "";

  /// <summary>Field number for the "OriginalValue" field.</summary>
  public const int OriginalValueFieldNumber = 51;

  private string originalValue_ = "";

  /// <summary>Field number for the "CurrentThemeID" field.</summary>
  public const int CurrentThemeIDFieldNumber = 52;

  private int currentThemeID_;

  /// <summary>Field number for the "CurrentVisible" field.</summary>
  public const int CurrentVisibleFieldNumber = 19;

  /// <summary>
  /// Declared beside the other Current fields but numbered 19. WriteTo emits it between IsVisible
  /// (18) and Expression (20) to keep output in field-number order, and MergeFrom reads it under
  /// tag 152.
  /// </summary>
  private bool currentVisible_;

  /// <summary>Field number for the "CurrentFiles" field.</summary>
  public const int CurrentFilesFieldNumber = 53;
  /// <summary>
  /// Codec for repeated message field 53: (53 &lt;&lt; 3) | 2 = 426. Each XFile is written as its
  /// own tag, length and body rather than packed, and is parsed back with XFile.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFile> _repeated_currentFiles_codec
      = pb::FieldCodec.ForMessage(426, global::Dalrinor.Protobuf.XFile.Parser);
  /// <summary>
  /// List of files read and written as whole XFile messages. MergeFrom appends to it rather than
  /// replacing it, so a stream or a merge can only add entries.
  /// </summary>
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> currentFiles_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFile>();

  /// <summary>Field number for the "OriginalFiles" field.</summary>
  public const int OriginalFilesFieldNumber = 54;
  /// <summary>
  /// Same shape as the current-files codec, for field 54: (54 &lt;&lt; 3) | 2 = 434.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFile> _repeated_originalFiles_codec
      = pb::FieldCodec.ForMessage(434, global::Dalrinor.Protobuf.XFile.Parser);
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> originalFiles_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFile>();

  /// <summary>Field number for the "CurrentItems" field.</summary>
  public const int CurrentItemsFieldNumber = 55;
  /// <summary>
  /// Codec for repeated XItem field 55: (55 &lt;&lt; 3) | 2 = 442. Each item is written as one
  /// tagged, length-prefixed message.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XItem> _repeated_currentItems_codec
      = pb::FieldCodec.ForMessage(442, global::Dalrinor.Protobuf.XItem.Parser);
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XItem> currentItems_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XItem>();

  /// <summary>Field number for the "OriginalItems" field.</summary>
  public const int OriginalItemsFieldNumber = 56;
  /// <summary>
  /// Codec for field 56: (56 &lt;&lt; 3) | 2 = 450, parsed with XItem.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XItem> _repeated_originalItems_codec
      = pb::FieldCodec.ForMessage(450, global::Dalrinor.Protobuf.XItem.Parser);
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XItem> originalItems_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XItem>();

  /// <summary>Field number for the "IsRadioMode" field.</summary>
  public const int IsRadioModeFieldNumber = 57;

  private bool isRadioMode_;

  /// <summary>Field number for the "OHasViewPermission" field.</summary>
  public const int OHasViewPermissionFieldNumber = 58;

  private bool oHasViewPermission_;

  /// <summary>Field number for the "OHasEditPermission" field.</summary>
  public const int OHasEditPermissionFieldNumber = 59;

  private bool oHasEditPermission_;

  /// <summary>Field number for the "OHasExecPermission" field.</summary>
  public const int OHasExecPermissionFieldNumber = 60;

  private bool oHasExecPermission_;

  /// <summary>Field number for the "Copyright" field.</summary>
  public const int CopyrightFieldNumber = 61;

  private string copyright_ = "";

  /// <summary>Field number for the "Alignment" field.</summary>
  public const int AlignmentFieldNumber = 62;

  private Dalrinor.Protobuf.XAlignment alignment_ = default(Dalrinor.Protobuf.XAlignment);

  /// <summary>Field number for the "IsLocked" field.</summary>
  public const int IsLockedFieldNumber = 63;

  private bool isLocked_;

  /// <summary>Field number for the "SaveMode" field.</summary>
  public const int SaveModeFieldNumber = 64;

  private Dalrinor.Protobuf.XSaveMode saveMode_ = default(Dalrinor.Protobuf.XSaveMode);

  /// <summary>Field number for the "IsNavigation" field.</summary>
  public const int IsNavigationFieldNumber = 65;

  private bool isNavigation_;

  /// <summary>Field number for the "Padding" field.</summary>
  public const int PaddingFieldNumber = 66;

  private string padding_ = "";

  /// <summary>Field number for the "IsAutoUpdate" field.</summary>
  public const int IsAutoUpdateFieldNumber = 67;

  private bool isAutoUpdate_;

  /// <summary>Field number for the "Count" field.</summary>
  public const int CountFieldNumber = 68;

  private int count_;

  /// <summary>Field number for the "IsDisplayIcon" field.</summary>
  public const int IsDisplayIconFieldNumber = 69;

  private bool isDisplayIcon_;

  /// <summary>Field number for the "IsDisplayDate" field.</summary>
  public const int IsDisplayDateFieldNumber = 70;

  private bool isDisplayDate_;

  /// <summary>Field number for the "MaxLength" field.</summary>
  public const int MaxLengthFieldNumber = 71;

  private int maxLength_;

  /// <summary>Field number for the "DataType" field.</summary>
  public const int DataTypeFieldNumber = 72;

  private Dalrinor.Protobuf.XDataType dataType_ = default(Dalrinor.Protobuf.XDataType);

  /// <summary>Field number for the "BackgroundText" field.</summary>
  public const int BackgroundTextFieldNumber = 73;

  private string backgroundText_ = "";

  /// <summary>Field number for the "Position" field.</summary>
  public const int PositionFieldNumber = 74;

  private Dalrinor.Protobuf.XPanelPosition position_ = default(Dalrinor.Protobuf.XPanelPosition);

  /// <summary>Field number for the "Refresh" field.</summary>
  public const int RefreshFieldNumber = 75;

  private int refresh_;

  /// <summary>Field number for the "ScrollBars" field.</summary>
  public const int ScrollBarsFieldNumber = 76;

  private Dalrinor.Protobuf.XScrollBars scrollBars_ = default(Dalrinor.Protobuf.XScrollBars);

  /// <summary>Field number for the "Bluetooth" field.</summary>
  public const int BluetoothFieldNumber = 77;

  private Dalrinor.Protobuf.XBluetooth bluetooth_ = default(Dalrinor.Protobuf.XBluetooth);

  /// <summary>Field number for the "Filter" field.</summary>
  public const int FilterFieldNumber = 78;

  private string filter_ = "";

  /// <summary>Field number for the "PreFilter" field.</summary>
  public const int PreFilterFieldNumber = 104;

  /// <summary>
  /// Numbered 104 though declared beside Filter (78). WriteTo places it after Evaluation (103) and
  /// before ImageSizeLimit (105). CalculateSize counts it beside Filter, which gives the same total
  /// because sizes simply add.
  /// </summary>
  private string preFilter_ = "";

  /// <summary>Field number for the "FlashMode" field.</summary>
  public const int FlashModeFieldNumber = 79;

  private string flashMode_ = "";

  /// <summary>Field number for the "OnChange" field.</summary>
  public const int OnChangeFieldNumber = 80;

  private bool onChange_;

  /// <summary>Field number for the "ShowScan" field.</summary>
  public const int ShowScanFieldNumber = 81;

  private bool showScan_;

  /// <summary>Field number for the "IsDictionary" field.</summary>
  public const int IsDictionaryFieldNumber = 82;

  private bool isDictionary_;

  /// <summary>Field number for the "UploadMode" field.</summary>
  public const int UploadModeFieldNumber = 83;

  private Dalrinor.Protobuf.XUploadMode uploadMode_ = default(Dalrinor.Protobuf.XUploadMode);

  /// <summary>Field number for the "IconID" field.</summary>
  public const int IconIDFieldNumber = 84;

  private string iconID_ = "";

  /// <summary>Field number for the "PlaceHolder" field.</summary>
  public const int PlaceHolderFieldNumber = 85;

  private string placeHolder_ = "";

  /// <summary>Field number for the "DisplayColumn" field.</summary>
  public const int DisplayColumnFieldNumber = 86;

  private string displayColumn_ = "";

  /// <summary>Field number for the "UseSearch" field.</summary>
  public const int UseSearchFieldNumber = 87;

  private bool useSearch_;

  /// <summary>Field number for the "Grid" field.</summary>
  public const int GridFieldNumber = 88;

  /// <summary>
  /// Nested grid config, null when absent. Every method handles it like Chart: it is cloned,
  /// compared with object.Equals, written only when non-null, and merged field by field.
  /// </summary>
  private global::Dalrinor.Protobuf.XGridConfig grid_;

  /// <summary>Field number for the "TestValue" field.</summary>
  public const int TestValueFieldNumber = 89;

  private string testValue_ = "";

  /// <summary>Field number for the "ValidExp" field.</summary>
  public const int ValidExpFieldNumber = 90;

  private string validExp_ = "";

  /// <summary>Field number for the "Media" field.</summary>
  public const int MediaFieldNumber = 91;

  /// <summary>
  /// Nested media config under field 91, with tag bytes 218, 5. It follows the same null-for-absent
  /// rule as Chart and Grid.
  /// </summary>
  private global::Dalrinor.Protobuf.XMediaConfig media_;

  /// <summary>Field number for the "CornerRadius" field.</summary>
  public const int CornerRadiusFieldNumber = 92;

  private int cornerRadius_;

  /// <summary>Field number for the "XExpression" field.</summary>
  public const int XExpressionFieldNumber = 93;

  private string xExpression_ = "";

  /// <summary>Field number for the "YExpression" field.</summary>
  public const int YExpressionFieldNumber = 94;

  private string yExpression_ = "";

  /// <summary>Field number for the "ZIndexExpression" field.</summary>
  public const int ZIndexExpressionFieldNumber = 95;

  private string zIndexExpression_ = "";

  /// <summary>Field number for the "WidthExpression" field.</summary>
  public const int WidthExpressionFieldNumber = 96;

  private string widthExpression_ = "";

  /// <summary>Field number for the "HeightExpression" field.</summary>
  public const int HeightExpressionFieldNumber = 97;

  private string heightExpression_ = "";

  /// <summary>Field number for the "CornerRadiusExpression" field.</summary>
  public const int CornerRadiusExpressionFieldNumber = 98;

  private string cornerRadiusExpression_ = "";

  /// <summary>Field number for the "DataSource" field.</summary>
  public const int DataSourceFieldNumber = 99;

  private Dalrinor.Protobuf.XDataSource dataSource_ = default(Dalrinor.Protobuf.XDataSource);

  /// <summary>Field number for the "MaxHeight" field.</summary>
  public const int MaxHeightFieldNumber = 100;

  private int maxHeight_;

  /// <summary>Field number for the "SortOrder" field.</summary>
  public const int SortOrderFieldNumber = 101;

  private string sortOrder_ = "";

  /// <summary>Field number for the "Gravity" field.</summary>
  public const int GravityFieldNumber = 102;

  private Dalrinor.Protobuf.XGravity gravity_ = default(Dalrinor.Protobuf.XGravity);

  /// <summary>Field number for the "Evaluation" field.</summary>
  public const int EvaluationFieldNumber = 103;
  /// <summary>
  /// Codec for repeated XExpression field 103: (103 &lt;&lt; 3) | 2 = 826. That value is above 127,
  /// so its tag takes two varint bytes.
  /// </summary>
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XExpression> _repeated_evaluation_codec
      = pb::FieldCodec.ForMessage(826, global::Dalrinor.Protobuf.XExpression.Parser);
  /// <summary>
  /// Evaluation entries kept in stream order. Both MergeFrom overloads append to this list, and
  /// Equals compares it element by element in that order.
  /// </summary>
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XExpression> evaluation_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XExpression>();

  /// <summary>Field number for the "ImageSizeLimit" field.</summary>
  public const int ImageSizeLimitFieldNumber = 105;

  private int imageSizeLimit_;

  /// <summary>Field number for the "ShowCopyButton" field.</summary>
  public const int ShowCopyButtonFieldNumber = 106;

  private bool showCopyButton_;

  /// <summary>Field number for the "FileSizeLimit" field.</summary>
  public const int FileSizeLimitFieldNumber = 107;

  private int fileSizeLimit_;

  /// <summary>Field number for the "MediaLengthLimit" field.</summary>
  public const int MediaLengthLimitFieldNumber = 108;

  private int mediaLengthLimit_;

  /// <summary>Field number for the "LayoutStyle" field.</summary>
  public const int LayoutStyleFieldNumber = 109;

  private Dalrinor.Protobuf.XLayoutStyle layoutStyle_ = default(Dalrinor.Protobuf.XLayoutStyle);

  /// <summary>Field number for the "DocumentEditor" field.</summary>
  public const int DocumentEditorFieldNumber = 110;

  /// <summary>
  /// Nested editor config under field 110. It is the last message-typed field and follows the same
  /// null-means-absent rule.
  /// </summary>
  private global::Dalrinor.Protobuf.XDocumentEditorConfig documentEditor_;

  /// <summary>Field number for the "ShowCheck" field.</summary>
  public const int ShowCheckFieldNumber = 111;

  private bool showCheck_;

  /// <summary>Field number for the "CommunicationType" field.</summary>
  public const int CommunicationTypeFieldNumber = 112;

  private Dalrinor.Protobuf.XCommunicationType communicationType_ = default(Dalrinor.Protobuf.XCommunicationType);

  /// <summary>Field number for the "IsAutoCapture" field.</summary>
  public const int IsAutoCaptureFieldNumber = 113;

  /// <summary>
  /// Highest field number in the type, 113. Its tag, 113 &lt;&lt; 3 = 904, still fits in two varint
  /// bytes, as does every tag up to field 2047.
  /// </summary>
  private bool isAutoCapture_;
  #endregion

  #region Properties
  /// <summary>Gets a new parser instance.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<XControl> Parser {
    // Returns the one static parser. Each parse through it builds a new XControl via the factory
    // given to _parser.
    get { return _parser; }
  }

  /// <summary>Gets the reflection descriptor for the message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Finds this type by position: entry 3 of the MessageTypes list in the descriptor held by
    // XFormVersionReflection. The index must match where XControl stands in that list; otherwise
    // reflection and JSON formatting would describe a different message.
    get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Explicit interface member, so code holding only an IMessage reaches the same static
    // descriptor.
    get { return Descriptor; }
  }

  /// <summary>
  /// Leaves every field at its initializer value: empty strings, zeros, false, zero enums, empty
  /// lists and null nested configs.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XControl() {
  }

  /// <summary>
  /// Deep-copy constructor used by Clone. Chaining to this() runs the field initializers first, and
  /// then each field is overwritten from other. Because it reads other's fields directly, other
  /// must not be null, or this throws NullReferenceException.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XControl(XControl other) : this() {
    // Strings are immutable, so copying the reference is enough; no later change to other can
    // alter the value held here.
    controlID_ = other.controlID_;
    controlType_ = other.controlType_;
    parentID_ = other.parentID_;
    externalID_ = other.externalID_;
    name_ = other.name_;
    x_ = other.x_;
    y_ = other.y_;
    height_ = other.height_;
    width_ = other.width_;
    useRatio_ = other.useRatio_;
    tabIndex_ = other.tabIndex_;
    themeID_ = other.themeID_;
    caption_ = other.caption_;
    tooltip_ = other.tooltip_;
    groupName_ = other.groupName_;
    isEnabled_ = other.isEnabled_;
    isReplicated_ = other.isReplicated_;
    isVisible_ = other.isVisible_;
    expression_ = other.expression_;
    invalidMessage_ = other.invalidMessage_;
    validEnforce_ = other.validEnforce_;
    oIsNumeric_ = other.oIsNumeric_;
    decimals_ = other.decimals_;
    showHistory_ = other.showHistory_;
    historyMinY_ = other.historyMinY_;
    historyMaxY_ = other.historyMaxY_;
    isAutoReport_ = other.isAutoReport_;
    isProtected_ = other.isProtected_;
    isValid_ = other.isValid_;
    defaultValue_ = other.defaultValue_;
    seed_ = other.seed_;
    isSingleImage_ = other.isSingleImage_;
    isMultiLine_ = other.isMultiLine_;
    zIndex_ = other.zIndex_;
    buttonMode_ = other.buttonMode_;
    linkID_ = other.linkID_;
    oIsKeyControl_ = other.oIsKeyControl_;
    oIsAutoSave_ = other.oIsAutoSave_;
    // RepeatedField.Clone returns a new list, so adding to the copy's groups never shows up in
    // other.
    oViewGroups_ = other.oViewGroups_.Clone();
    oEditGroups_ = other.oEditGroups_.Clone();
    oExecGroups_ = other.oExecGroups_.Clone();
    // Tests the backing field before calling Clone on the nested config, because Clone on null
    // would throw. A null chart stays null in the copy.
    Chart = other.chart_ != null ? other.Chart.Clone() : null;
    imageID_ = other.imageID_;
    currentValue_ = other.currentValue_;
    originalValue_ = other.originalValue_;
    currentThemeID_ = other.currentThemeID_;
    currentVisible_ = other.currentVisible_;
    // For message element types, RepeatedField.Clone also clones each element. The copy's XFile
    // entries are therefore separate objects rather than shared ones.
    currentFiles_ = other.currentFiles_.Clone();
    originalFiles_ = other.originalFiles_.Clone();
    currentItems_ = other.currentItems_.Clone();
    originalItems_ = other.originalItems_.Clone();
    isRadioMode_ = other.isRadioMode_;
    oHasViewPermission_ = other.oHasViewPermission_;
    oHasEditPermission_ = other.oHasEditPermission_;
    oHasExecPermission_ = other.oHasExecPermission_;
    copyright_ = other.copyright_;
    alignment_ = other.alignment_;
    isLocked_ = other.isLocked_;
    saveMode_ = other.saveMode_;
    isNavigation_ = other.isNavigation_;
    padding_ = other.padding_;
    isAutoUpdate_ = other.isAutoUpdate_;
    count_ = other.count_;
    isDisplayIcon_ = other.isDisplayIcon_;
    isDisplayDate_ = other.isDisplayDate_;
    maxLength_ = other.maxLength_;
    dataType_ = other.dataType_;
    backgroundText_ = other.backgroundText_;
    position_ = other.position_;
    refresh_ = other.refresh_;
    scrollBars_ = other.scrollBars_;
    bluetooth_ = other.bluetooth_;
    filter_ = other.filter_;
    preFilter_ = other.preFilter_;
    flashMode_ = other.flashMode_;
    onChange_ = other.onChange_;
    showScan_ = other.showScan_;
    isDictionary_ = other.isDictionary_;
    uploadMode_ = other.uploadMode_;
    iconID_ = other.iconID_;
    placeHolder_ = other.placeHolder_;
    displayColumn_ = other.displayColumn_;
    useSearch_ = other.useSearch_;
    Grid = other.grid_ != null ? other.Grid.Clone() : null;
    testValue_ = other.testValue_;
    validExp_ = other.validExp_;
    Media = other.media_ != null ? other.Media.Clone() : null;
    cornerRadius_ = other.cornerRadius_;
    xExpression_ = other.xExpression_;
    yExpression_ = other.yExpression_;
    zIndexExpression_ = other.zIndexExpression_;
    widthExpression_ = other.widthExpression_;
    heightExpression_ = other.heightExpression_;
    cornerRadiusExpression_ = other.cornerRadiusExpression_;
    dataSource_ = other.dataSource_;
    maxHeight_ = other.maxHeight_;
    sortOrder_ = other.sortOrder_;
    gravity_ = other.gravity_;
    // The Evaluation list is cloned like the other message lists, so each XExpression is copied
    // too.
    evaluation_ = other.evaluation_.Clone();
    imageSizeLimit_ = other.imageSizeLimit_;
    showCopyButton_ = other.showCopyButton_;
    fileSizeLimit_ = other.fileSizeLimit_;
    mediaLengthLimit_ = other.mediaLengthLimit_;
    layoutStyle_ = other.layoutStyle_;
    // Last nested config to be copied, with the same null test as Chart, Grid and Media.
    DocumentEditor = other.documentEditor_ != null ? other.DocumentEditor.Clone() : null;
    showCheck_ = other.showCheck_;
    communicationType_ = other.communicationType_;
    isAutoCapture_ = other.isAutoCapture_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XControl Clone() {
    // Equivalent to new XControl(this). The result Equals the source until either one is changed.
    return new XControl(this);
  }

  /// <summary>
  /// Field: string ControlID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ControlID {
    get { return controlID_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, so a string field can never hold null.
      // Assign an empty string to clear it.
      controlID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: XControlType ControlType
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XControlType ControlType {
    get { return controlType_; }
    set {
      // No range check is made. Any XControlType value, including a cast integer that names no
      // member, is stored and later written as its number.
      controlType_ = value;
    }
  }
  /// <summary>
  /// Field: int ParentID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ParentID {
    get { return parentID_; }
    set {
      // Any int is accepted. Negative values are legal but cost ten bytes on the wire, because
      // int32 varints sign-extend them.
      parentID_ = value;
    }
  }
  /// <summary>
  /// Field: string ExternalID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ExternalID {
    get { return externalID_; }
    set {
      externalID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string Name
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: int X
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int X {
    get { return x_; }
    set {
      x_ = value;
    }
  }
  /// <summary>
  /// Field: int Y
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Y {
    get { return y_; }
    set {
      y_ = value;
    }
  }
  /// <summary>
  /// Field: int Height
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Height {
    get { return height_; }
    set {
      height_ = value;
    }
  }
  /// <summary>
  /// Field: int Width
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Width {
    get { return width_; }
    set {
      width_ = value;
    }
  }
  /// <summary>
  /// Field: bool UseRatio
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool UseRatio {
    get { return useRatio_; }
    set {
      useRatio_ = value;
    }
  }
  /// <summary>
  /// Field: int TabIndex
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TabIndex {
    get { return tabIndex_; }
    set {
      tabIndex_ = value;
    }
  }
  /// <summary>
  /// Field: int ThemeID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ThemeID {
    get { return themeID_; }
    set {
      themeID_ = value;
    }
  }
  /// <summary>
  /// Field: string Caption
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Caption {
    get { return caption_; }
    set {
      caption_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string Tooltip
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Tooltip {
    get { return tooltip_; }
    set {
      tooltip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string GroupName
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string GroupName {
    get { return groupName_; }
    set {
      groupName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: bool IsEnabled
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsEnabled {
    get { return isEnabled_; }
    set {
      isEnabled_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsReplicated
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsReplicated {
    get { return isReplicated_; }
    set {
      isReplicated_ = value;
    }
  }
  /// <summary>
  /// Field: string IsVisible
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string IsVisible {
    get { return isVisible_; }
    set {
      isVisible_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string Expression
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Expression {
    get { return expression_; }
    set {
      expression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string InvalidMessage
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string InvalidMessage {
    get { return invalidMessage_; }
    set {
      invalidMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: bool ValidEnforce
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ValidEnforce {
    get { return validEnforce_; }
    set {
      validEnforce_ = value;
    }
  }
  /// <summary>
  /// Field: bool OIsNumeric
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OIsNumeric {
    get { return oIsNumeric_; }
    set {
      oIsNumeric_ = value;
    }
  }
  /// <summary>
  /// Field: int Decimals
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Decimals {
    get { return decimals_; }
    set {
      decimals_ = value;
    }
  }
  /// <summary>
  /// Field: bool ShowHistory
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ShowHistory {
    get { return showHistory_; }
    set {
      showHistory_ = value;
    }
  }
  /// <summary>
  /// Field: double HistoryMinY
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double HistoryMinY {
    get { return historyMinY_; }
    set {
      historyMinY_ = value;
    }
  }
  /// <summary>
  /// Field: double HistoryMaxY
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double HistoryMaxY {
    get { return historyMaxY_; }
    set {
      historyMaxY_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsAutoReport
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAutoReport {
    get { return isAutoReport_; }
    set {
      isAutoReport_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsProtected
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsProtected {
    get { return isProtected_; }
    set {
      isProtected_ = value;
    }
  }
  /// <summary>
  /// Field: XValid IsValid
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XValid IsValid {
    get { return isValid_; }
    set {
      isValid_ = value;
    }
  }
  /// <summary>
  /// Field: string DefaultValue
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DefaultValue {
    get { return defaultValue_; }
    set {
      defaultValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: int Seed
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Seed {
    get { return seed_; }
    set {
      seed_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsSingleImage
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsSingleImage {
    get { return isSingleImage_; }
    set {
      isSingleImage_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsMultiLine
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsMultiLine {
    get { return isMultiLine_; }
    set {
      isMultiLine_ = value;
    }
  }
  /// <summary>
  /// Field: int ZIndex
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ZIndex {
    get { return zIndex_; }
    set {
      zIndex_ = value;
    }
  }
  /// <summary>
  /// Field: XButtonMode ButtonMode
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XButtonMode ButtonMode {
    get { return buttonMode_; }
    set {
      buttonMode_ = value;
    }
  }
  /// <summary>
  /// Field: string LinkID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LinkID {
    get { return linkID_; }
    set {
      linkID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: bool OIsKeyControl
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OIsKeyControl {
    get { return oIsKeyControl_; }
    set {
      oIsKeyControl_ = value;
    }
  }
  /// <summary>
  /// Field: bool OIsAutoSave
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OIsAutoSave {
    get { return oIsAutoSave_; }
    set {
      oIsAutoSave_ = value;
    }
  }
  /// <summary>
  /// Field: repeated int32 OViewGroups
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> OViewGroups {
    // Getter only: the list itself cannot be swapped. To replace its contents, call Clear and then
    // Add.
    get { return oViewGroups_; }
  }

  /// <summary>
  /// Field: repeated int32 OEditGroups
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> OEditGroups {
    get { return oEditGroups_; }
  }

  /// <summary>
  /// Field: repeated int32 OExecGroups
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> OExecGroups {
    get { return oExecGroups_; }
  }

  /// <summary>
  /// Field: XChartConfig Chart
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XChartConfig Chart {
    get { return chart_; }
    set {
      // Stores the reference as given, without copying, so later changes to the passed object
      // appear here. Null is accepted and clears the field.
      chart_ = value;
    }
  }
  /// <summary>
  /// Field: string ImageID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ImageID {
    get { return imageID_; }
    set {
      imageID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string CurrentValue
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CurrentValue {
    get { return currentValue_; }
    set {
      // CurrentValue and OriginalValue are independent strings in this code; setting one never
      // changes the other.
      currentValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string OriginalValue
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string OriginalValue {
    get { return originalValue_; }
    set {
      originalValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: int CurrentThemeID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurrentThemeID {
    get { return currentThemeID_; }
    set {
      currentThemeID_ = value;
    }
  }
  /// <summary>
  /// Field: bool CurrentVisible
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool CurrentVisible {
    get { return currentVisible_; }
    set {
      currentVisible_ = value;
    }
  }
  /// <summary>
  /// Field: repeated XFile CurrentFiles
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> CurrentFiles {
    // Exposes the live list. Entries added here are written by WriteTo and counted by
    // CalculateSize with no further call.
    get { return currentFiles_; }
  }

  /// <summary>
  /// Field: repeated XFile OriginalFiles
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> OriginalFiles {
    get { return originalFiles_; }
  }

  /// <summary>
  /// Field: repeated XItem CurrentItems
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XItem> CurrentItems {
    get { return currentItems_; }
  }

  /// <summary>
  /// Field: repeated XItem OriginalItems
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XItem> OriginalItems {
    get { return originalItems_; }
  }

  /// <summary>
  /// Field: bool IsRadioMode
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsRadioMode {
    get { return isRadioMode_; }
    set {
      isRadioMode_ = value;
    }
  }
  /// <summary>
  /// Field: bool OHasViewPermission
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OHasViewPermission {
    get { return oHasViewPermission_; }
    set {
      oHasViewPermission_ = value;
    }
  }
  /// <summary>
  /// Field: bool OHasEditPermission
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OHasEditPermission {
    get { return oHasEditPermission_; }
    set {
      oHasEditPermission_ = value;
    }
  }
  /// <summary>
  /// Field: bool OHasExecPermission
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OHasExecPermission {
    get { return oHasExecPermission_; }
    set {
      oHasExecPermission_ = value;
    }
  }
  /// <summary>
  /// Field: string Copyright
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Copyright {
    get { return copyright_; }
    set {
      copyright_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: XAlignment Alignment
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XAlignment Alignment {
    get { return alignment_; }
    set {
      alignment_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsLocked
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsLocked {
    get { return isLocked_; }
    set {
      isLocked_ = value;
    }
  }
  /// <summary>
  /// Field: XSaveMode SaveMode
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XSaveMode SaveMode {
    get { return saveMode_; }
    set {
      saveMode_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsNavigation
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsNavigation {
    get { return isNavigation_; }
    set {
      isNavigation_ = value;
    }
  }
  /// <summary>
  /// Field: string Padding
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Padding {
    get { return padding_; }
    set {
      padding_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: bool IsAutoUpdate
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAutoUpdate {
    get { return isAutoUpdate_; }
    set {
      isAutoUpdate_ = value;
    }
  }
  /// <summary>
  /// Field: int Count
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsDisplayIcon
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDisplayIcon {
    get { return isDisplayIcon_; }
    set {
      isDisplayIcon_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsDisplayDate
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDisplayDate {
    get { return isDisplayDate_; }
    set {
      isDisplayDate_ = value;
    }
  }
  /// <summary>
  /// Field: int MaxLength
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxLength {
    get { return maxLength_; }
    set {
      maxLength_ = value;
    }
  }
  /// <summary>
  /// Field: XDataType DataType
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XDataType DataType {
    get { return dataType_; }
    set {
      dataType_ = value;
    }
  }
  /// <summary>
  /// Field: string BackgroundText
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BackgroundText {
    get { return backgroundText_; }
    set {
      backgroundText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: XPanelPosition Position
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XPanelPosition Position {
    get { return position_; }
    set {
      position_ = value;
    }
  }
  /// <summary>
  /// Field: int Refresh
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Refresh {
    get { return refresh_; }
    set {
      refresh_ = value;
    }
  }
  /// <summary>
  /// Field: XScrollBars ScrollBars
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XScrollBars ScrollBars {
    get { return scrollBars_; }
    set {
      scrollBars_ = value;
    }
  }
  /// <summary>
  /// Field: XBluetooth Bluetooth
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XBluetooth Bluetooth {
    get { return bluetooth_; }
    set {
      bluetooth_ = value;
    }
  }
  /// <summary>
  /// Field: string Filter
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Filter {
    get { return filter_; }
    set {
      filter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string PreFilter
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PreFilter {
    get { return preFilter_; }
    set {
      preFilter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string FlashMode
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string FlashMode {
    get { return flashMode_; }
    set {
      flashMode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: bool OnChange
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OnChange {
    get { return onChange_; }
    set {
      onChange_ = value;
    }
  }
  /// <summary>
  /// Field: bool ShowScan
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ShowScan {
    get { return showScan_; }
    set {
      showScan_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsDictionary
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDictionary {
    get { return isDictionary_; }
    set {
      isDictionary_ = value;
    }
  }
  /// <summary>
  /// Field: XUploadMode UploadMode
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XUploadMode UploadMode {
    get { return uploadMode_; }
    set {
      uploadMode_ = value;
    }
  }
  /// <summary>
  /// Field: string IconID
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string IconID {
    get { return iconID_; }
    set {
      iconID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string PlaceHolder
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PlaceHolder {
    get { return placeHolder_; }
    set {
      placeHolder_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string DisplayColumn
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DisplayColumn {
    get { return displayColumn_; }
    set {
      displayColumn_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: bool UseSearch
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool UseSearch {
    get { return useSearch_; }
    set {
      useSearch_ = value;
    }
  }
  /// <summary>
  /// Field: XGridConfig Grid
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XGridConfig Grid {
    get { return grid_; }
    set {
      grid_ = value;
    }
  }
  /// <summary>
  /// Field: string TestValue
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string TestValue {
    get { return testValue_; }
    set {
      testValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string ValidExp
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ValidExp {
    get { return validExp_; }
    set {
      validExp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: XMediaConfig Media
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XMediaConfig Media {
    get { return media_; }
    set {
      media_ = value;
    }
  }
  /// <summary>
  /// Field: int CornerRadius
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CornerRadius {
    get { return cornerRadius_; }
    set {
      cornerRadius_ = value;
    }
  }
  /// <summary>
  /// Field: string XExpression
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string XExpression {
    get { return xExpression_; }
    set {
      xExpression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string YExpression
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string YExpression {
    get { return yExpression_; }
    set {
      yExpression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string ZIndexExpression
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ZIndexExpression {
    get { return zIndexExpression_; }
    set {
      zIndexExpression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string WidthExpression
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string WidthExpression {
    get { return widthExpression_; }
    set {
      widthExpression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string HeightExpression
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string HeightExpression {
    get { return heightExpression_; }
    set {
      heightExpression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: string CornerRadiusExpression
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CornerRadiusExpression {
    get { return cornerRadiusExpression_; }
    set {
      cornerRadiusExpression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: XDataSource DataSource
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XDataSource DataSource {
    get { return dataSource_; }
    set {
      dataSource_ = value;
    }
  }
  /// <summary>
  /// Field: int MaxHeight
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxHeight {
    get { return maxHeight_; }
    set {
      maxHeight_ = value;
    }
  }
  /// <summary>
  /// Field: string SortOrder
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SortOrder {
    get { return sortOrder_; }
    set {
      sortOrder_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>
  /// Field: XGravity Gravity
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XGravity Gravity {
    get { return gravity_; }
    set {
      gravity_ = value;
    }
  }
  /// <summary>
  /// Field: repeated XExpression Evaluation
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XExpression> Evaluation {
    // Live list of XExpression entries under field 103, edited in place like the other repeated
    // properties.
    get { return evaluation_; }
  }

  /// <summary>
  /// Field: int ImageSizeLimit
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ImageSizeLimit {
    get { return imageSizeLimit_; }
    set {
      imageSizeLimit_ = value;
    }
  }
  /// <summary>
  /// Field: bool ShowCopyButton
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ShowCopyButton {
    get { return showCopyButton_; }
    set {
      showCopyButton_ = value;
    }
  }
  /// <summary>
  /// Field: int FileSizeLimit
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int FileSizeLimit {
    get { return fileSizeLimit_; }
    set {
      fileSizeLimit_ = value;
    }
  }
  /// <summary>
  /// Field: int MediaLengthLimit
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MediaLengthLimit {
    get { return mediaLengthLimit_; }
    set {
      mediaLengthLimit_ = value;
    }
  }
  /// <summary>
  /// Field: XLayoutStyle LayoutStyle
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XLayoutStyle LayoutStyle {
    get { return layoutStyle_; }
    set {
      layoutStyle_ = value;
    }
  }
  /// <summary>
  /// Field: XDocumentEditorConfig DocumentEditor
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XDocumentEditorConfig DocumentEditor {
    get { return documentEditor_; }
    set {
      documentEditor_ = value;
    }
  }
  /// <summary>
  /// Field: bool ShowCheck
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ShowCheck {
    get { return showCheck_; }
    set {
      showCheck_ = value;
    }
  }
  /// <summary>
  /// Field: XCommunicationType CommunicationType
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XCommunicationType CommunicationType {
    get { return communicationType_; }
    set {
      communicationType_ = value;
    }
  }
  /// <summary>
  /// Field: bool IsAutoCapture
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAutoCapture {
    get { return isAutoCapture_; }
    set {
      isAutoCapture_ = value;
    }
  }
  #endregion

  #region Methods
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for any object that is not an XControl, and the typed overload
    // answers null with false.
    return Equals(other as XControl);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(XControl other) {
    // A null argument is never equal, so x.Equals(null) returns false rather than throwing.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // The same instance short-circuits to true without walking the fields.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String != compares contents ordinally, so two distinct string objects with the same
    // characters count as equal.
    if (ControlID != other.ControlID) return false;
    // Enum fields compare by their underlying number.
    if (ControlType != other.ControlType) return false;
    if (ParentID != other.ParentID) return false;
    if (ExternalID != other.ExternalID) return false;
    if (Name != other.Name) return false;
    if (X != other.X) return false;
    if (Y != other.Y) return false;
    if (Height != other.Height) return false;
    if (Width != other.Width) return false;
    if (UseRatio != other.UseRatio) return false;
    if (TabIndex != other.TabIndex) return false;
    if (ThemeID != other.ThemeID) return false;
    if (Caption != other.Caption) return false;
    if (Tooltip != other.Tooltip) return false;
    if (GroupName != other.GroupName) return false;
    if (IsEnabled != other.IsEnabled) return false;
    if (IsReplicated != other.IsReplicated) return false;
    if (IsVisible != other.IsVisible) return false;
    if (Expression != other.Expression) return false;
    if (InvalidMessage != other.InvalidMessage) return false;
    if (ValidEnforce != other.ValidEnforce) return false;
    if (OIsNumeric != other.OIsNumeric) return false;
    if (Decimals != other.Decimals) return false;
    if (ShowHistory != other.ShowHistory) return false;
    if (HistoryMinY != other.HistoryMinY) return false;
    if (HistoryMaxY != other.HistoryMaxY) return false;
    if (IsAutoReport != other.IsAutoReport) return false;
    if (IsProtected != other.IsProtected) return false;
    if (IsValid != other.IsValid) return false;
    if (DefaultValue != other.DefaultValue) return false;
    if (Seed != other.Seed) return false;
    if (IsSingleImage != other.IsSingleImage) return false;
    if (IsMultiLine != other.IsMultiLine) return false;
    if (ZIndex != other.ZIndex) return false;
    if (ButtonMode != other.ButtonMode) return false;
    if (LinkID != other.LinkID) return false;
    if (OIsKeyControl != other.OIsKeyControl) return false;
    if (OIsAutoSave != other.OIsAutoSave) return false;
    // RepeatedField.Equals compares counts and then elements in order. Group lists [1, 2] and [2,
    // 1] therefore make two messages unequal.
    if(!oViewGroups_.Equals(other.oViewGroups_)) return false;
    if(!oEditGroups_.Equals(other.oEditGroups_)) return false;
    if(!oExecGroups_.Equals(other.oExecGroups_)) return false;
    // object.Equals returns true when both charts are null, false when only one is, and otherwise
    // defers to XChartConfig.Equals. A null chart and an empty non-null chart are not equal.
    if (!object.Equals(Chart, other.Chart)) return false;
    if (ImageID != other.ImageID) return false;
    if (CurrentValue != other.CurrentValue) return false;
    if (OriginalValue != other.OriginalValue) return false;
    if (CurrentThemeID != other.CurrentThemeID) return false;
    if (CurrentVisible != other.CurrentVisible) return false;
    // Message lists compare element by element, using each XFile's own Equals.
    if(!currentFiles_.Equals(other.currentFiles_)) return false;
    if(!originalFiles_.Equals(other.originalFiles_)) return false;
    if(!currentItems_.Equals(other.currentItems_)) return false;
    if(!originalItems_.Equals(other.originalItems_)) return false;
    if (IsRadioMode != other.IsRadioMode) return false;
    if (OHasViewPermission != other.OHasViewPermission) return false;
    if (OHasEditPermission != other.OHasEditPermission) return false;
    if (OHasExecPermission != other.OHasExecPermission) return false;
    if (Copyright != other.Copyright) return false;
    if (Alignment != other.Alignment) return false;
    if (IsLocked != other.IsLocked) return false;
    if (SaveMode != other.SaveMode) return false;
    if (IsNavigation != other.IsNavigation) return false;
    if (Padding != other.Padding) return false;
    if (IsAutoUpdate != other.IsAutoUpdate) return false;
    if (Count != other.Count) return false;
    if (IsDisplayIcon != other.IsDisplayIcon) return false;
    if (IsDisplayDate != other.IsDisplayDate) return false;
    if (MaxLength != other.MaxLength) return false;
    if (DataType != other.DataType) return false;
    if (BackgroundText != other.BackgroundText) return false;
    if (Position != other.Position) return false;
    if (Refresh != other.Refresh) return false;
    if (ScrollBars != other.ScrollBars) return false;
    if (Bluetooth != other.Bluetooth) return false;
    if (Filter != other.Filter) return false;
    if (PreFilter != other.PreFilter) return false;
    if (FlashMode != other.FlashMode) return false;
    if (OnChange != other.OnChange) return false;
    if (ShowScan != other.ShowScan) return false;
    if (IsDictionary != other.IsDictionary) return false;
    if (UploadMode != other.UploadMode) return false;
    if (IconID != other.IconID) return false;
    if (PlaceHolder != other.PlaceHolder) return false;
    if (DisplayColumn != other.DisplayColumn) return false;
    if (UseSearch != other.UseSearch) return false;
    if (!object.Equals(Grid, other.Grid)) return false;
    if (TestValue != other.TestValue) return false;
    if (ValidExp != other.ValidExp) return false;
    if (!object.Equals(Media, other.Media)) return false;
    if (CornerRadius != other.CornerRadius) return false;
      if (XExpression != other.XExpression) return false;
      if (YExpression != other.YExpression) return false;
      if (ZIndexExpression != other.ZIndexExpression) return false;
      if (WidthExpression != other.WidthExpression) return false;
      if (HeightExpression != other.HeightExpression) return false;
      if (CornerRadiusExpression != other.CornerRadiusExpression) return false;
      if (DataSource != other.DataSource) return false;
      if (MaxHeight != other.MaxHeight) return false;
      if (SortOrder != other.SortOrder) return false;
      if (Gravity != other.Gravity) return false;
    if(!evaluation_.Equals(other.evaluation_)) return false;
    if (ImageSizeLimit != other.ImageSizeLimit) return false;
    if (ShowCopyButton != other.ShowCopyButton) return false;
    if (FileSizeLimit != other.FileSizeLimit) return false;
    if (MediaLengthLimit != other.MediaLengthLimit) return false;
    if (LayoutStyle != other.LayoutStyle) return false;
    if (!object.Equals(DocumentEditor, other.DocumentEditor)) return false;
    if (ShowCheck != other.ShowCheck) return false;
    if (CommunicationType != other.CommunicationType) return false;
    if (IsAutoCapture != other.IsAutoCapture) return false;
    // Reached only when every field has matched. The fields checked here must match those hashed
    // in GetHashCode, so that equal messages hash alike.
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in a hash for each non-default field. XOR does not depend on order, so
    // the sequence of checks below does not change the result.
    int hash = 1;
    // Skipping empty strings, zeros, false and zero enums keeps the hash consistent with Equals. A
    // default value adds nothing, and two equal messages skip the same fields.
    if (ControlID.Length != 0) {
      hash ^= ControlID.GetHashCode();
    }
    if (ControlType != default(global::Dalrinor.Protobuf.XControlType)) {
      hash ^= ControlType.GetHashCode();
    }
    if (ParentID != 0) {
      // Int32.GetHashCode is the value itself. For example, ParentID = 7 XORs in 7, so a hash of 1
      // becomes 1 ^ 7 = 6.
      hash ^= ParentID.GetHashCode();
    }
    if (ExternalID.Length != 0) {
      hash ^= ExternalID.GetHashCode();
    }
    if (Name.Length != 0) {
      hash ^= Name.GetHashCode();
    }
    if (X != 0) {
      hash ^= X.GetHashCode();
    }
    if (Y != 0) {
      hash ^= Y.GetHashCode();
    }
    if (Height != 0) {
      hash ^= Height.GetHashCode();
    }
    if (Width != 0) {
      hash ^= Width.GetHashCode();
    }
    if (UseRatio != false) {
      // Boolean.GetHashCode gives 1 for true, and only true reaches this line.
      hash ^= UseRatio.GetHashCode();
    }
    if (TabIndex != 0) {
      hash ^= TabIndex.GetHashCode();
    }
    if (ThemeID != 0) {
      hash ^= ThemeID.GetHashCode();
    }
    if (Caption.Length != 0) {
      hash ^= Caption.GetHashCode();
    }
    if (Tooltip.Length != 0) {
      hash ^= Tooltip.GetHashCode();
    }
    if (GroupName.Length != 0) {
      hash ^= GroupName.GetHashCode();
    }
    if (IsEnabled != false) {
      hash ^= IsEnabled.GetHashCode();
    }
    if (IsReplicated != false) {
      hash ^= IsReplicated.GetHashCode();
    }
    if (IsVisible.Length != 0) {
      hash ^= IsVisible.GetHashCode();
    }
    if (Expression.Length != 0) {
      hash ^= Expression.GetHashCode();
    }
    if (InvalidMessage.Length != 0) {
      hash ^= InvalidMessage.GetHashCode();
    }
    if (ValidEnforce != false) {
      hash ^= ValidEnforce.GetHashCode();
    }
    if (OIsNumeric != false) {
      hash ^= OIsNumeric.GetHashCode();
    }
    if (Decimals != 0) {
      hash ^= Decimals.GetHashCode();
    }
    if (ShowHistory != false) {
      hash ^= ShowHistory.GetHashCode();
    }
    if (HistoryMinY != 0D) {
      // The != 0D test skips -0.0 just as it skips 0.0, so neither changes the hash.
      hash ^= HistoryMinY.GetHashCode();
    }
    if (HistoryMaxY != 0D) {
      hash ^= HistoryMaxY.GetHashCode();
    }
    if (IsAutoReport != false) {
      hash ^= IsAutoReport.GetHashCode();
    }
    if (IsProtected != false) {
      hash ^= IsProtected.GetHashCode();
    }
    if (IsValid != default(global::Dalrinor.Protobuf.XValid)) {
      hash ^= IsValid.GetHashCode();
    }
    if (DefaultValue.Length != 0) {
      hash ^= DefaultValue.GetHashCode();
    }
    if (Seed != 0) {
      hash ^= Seed.GetHashCode();
    }
    if (IsSingleImage != false) {
      hash ^= IsSingleImage.GetHashCode();
    }
    if (IsMultiLine != false) {
      hash ^= IsMultiLine.GetHashCode();
    }
    if (ZIndex != 0) {
      hash ^= ZIndex.GetHashCode();
    }
    if (ButtonMode != default(global::Dalrinor.Protobuf.XButtonMode)) {
      hash ^= ButtonMode.GetHashCode();
    }
    if (LinkID.Length != 0) {
      hash ^= LinkID.GetHashCode();
    }
    if (OIsKeyControl != false) {
      hash ^= OIsKeyControl.GetHashCode();
    }
    if (OIsAutoSave != false) {
      hash ^= OIsAutoSave.GetHashCode();
    }
    // Lists are mixed in unconditionally, empty or not. An empty list's hash is stable, so two
    // messages with empty lists still agree.
    hash ^= oViewGroups_.GetHashCode();
    hash ^= oEditGroups_.GetHashCode();
    hash ^= oExecGroups_.GetHashCode();
    // Presence is tested on the backing field. A non-null chart adds its own hash even when it is
    // empty.
    if (chart_ != null) {
      hash ^= Chart.GetHashCode();
    }
    if (ImageID.Length != 0) {
      hash ^= ImageID.GetHashCode();
    }
    if (CurrentValue.Length != 0) {
      hash ^= CurrentValue.GetHashCode();
    }
    if (OriginalValue.Length != 0) {
      hash ^= OriginalValue.GetHashCode();
    }
    if (CurrentThemeID != 0) {
      hash ^= CurrentThemeID.GetHashCode();
    }
    if (CurrentVisible != false) {
      hash ^= CurrentVisible.GetHashCode();
    }
    // The hash reads mutable lists and nested messages, so it changes whenever they do. A message
    // used as a dictionary key or set member must not be edited while it is stored.
    hash ^= currentFiles_.GetHashCode();
    hash ^= originalFiles_.GetHashCode();
    hash ^= currentItems_.GetHashCode();
    hash ^= originalItems_.GetHashCode();
    if (IsRadioMode != false) {
      hash ^= IsRadioMode.GetHashCode();
    }
    if (OHasViewPermission != false) {
      hash ^= OHasViewPermission.GetHashCode();
    }
    if (OHasEditPermission != false) {
      hash ^= OHasEditPermission.GetHashCode();
    }
    if (OHasExecPermission != false) {
      hash ^= OHasExecPermission.GetHashCode();
    }
    if (Copyright.Length != 0) {
      hash ^= Copyright.GetHashCode();
    }
    if (Alignment != default(global::Dalrinor.Protobuf.XAlignment)) {
      hash ^= Alignment.GetHashCode();
    }
    if (IsLocked != false) {
      hash ^= IsLocked.GetHashCode();
    }
    if (SaveMode != default(global::Dalrinor.Protobuf.XSaveMode)) {
      hash ^= SaveMode.GetHashCode();
    }
    if (IsNavigation != false) {
      hash ^= IsNavigation.GetHashCode();
    }
    if (Padding.Length != 0) {
      hash ^= Padding.GetHashCode();
    }
    if (IsAutoUpdate != false) {
      hash ^= IsAutoUpdate.GetHashCode();
    }
    if (Count != 0) {
      hash ^= Count.GetHashCode();
    }
    if (IsDisplayIcon != false) {
      hash ^= IsDisplayIcon.GetHashCode();
    }
    if (IsDisplayDate != false) {
      hash ^= IsDisplayDate.GetHashCode();
    }
    if (MaxLength != 0) {
      hash ^= MaxLength.GetHashCode();
    }
    if (DataType != default(global::Dalrinor.Protobuf.XDataType)) {
      hash ^= DataType.GetHashCode();
    }
    if (BackgroundText.Length != 0) {
      hash ^= BackgroundText.GetHashCode();
    }
    if (Position != default(global::Dalrinor.Protobuf.XPanelPosition)) {
      hash ^= Position.GetHashCode();
    }
    if (Refresh != 0) {
      hash ^= Refresh.GetHashCode();
    }
    if (ScrollBars != default(global::Dalrinor.Protobuf.XScrollBars)) {
      hash ^= ScrollBars.GetHashCode();
    }
    if (Bluetooth != default(global::Dalrinor.Protobuf.XBluetooth)) {
      hash ^= Bluetooth.GetHashCode();
    }
    if (Filter.Length != 0) {
      hash ^= Filter.GetHashCode();
    }
    if (PreFilter.Length != 0) {
      hash ^= PreFilter.GetHashCode();
    }
    if (FlashMode.Length != 0) {
      hash ^= FlashMode.GetHashCode();
    }
    if (OnChange != false) {
      hash ^= OnChange.GetHashCode();
    }
    if (ShowScan != false) {
      hash ^= ShowScan.GetHashCode();
    }
    if (IsDictionary != false) {
      hash ^= IsDictionary.GetHashCode();
    }
    if (UploadMode != default(global::Dalrinor.Protobuf.XUploadMode)) {
      hash ^= UploadMode.GetHashCode();
    }
    if (IconID.Length != 0) {
      hash ^= IconID.GetHashCode();
    }
    if (PlaceHolder.Length != 0) {
      hash ^= PlaceHolder.GetHashCode();
    }
    if (DisplayColumn.Length != 0) {
      hash ^= DisplayColumn.GetHashCode();
    }
    if (UseSearch != false) {
      hash ^= UseSearch.GetHashCode();
    }
    if (grid_ != null) {
      hash ^= Grid.GetHashCode();
    }
    if (TestValue.Length != 0) {
      hash ^= TestValue.GetHashCode();
    }
    if (ValidExp.Length != 0) {
      hash ^= ValidExp.GetHashCode();
    }
    if (media_ != null) {
      hash ^= Media.GetHashCode();
    }
    if (CornerRadius != 0) {
      hash ^= CornerRadius.GetHashCode();
    }
      if (XExpression.Length != 0) {
          hash ^= XExpression.GetHashCode();
      }
      if (YExpression.Length != 0) {
          hash ^= YExpression.GetHashCode();
      }
      if (ZIndexExpression.Length != 0) {
          hash ^= ZIndexExpression.GetHashCode();
      }
      if (WidthExpression.Length != 0) {
          hash ^= WidthExpression.GetHashCode();
      }
      if (HeightExpression.Length != 0) {
          hash ^= HeightExpression.GetHashCode();
      }
      if (CornerRadiusExpression.Length != 0) {
          hash ^= CornerRadiusExpression.GetHashCode();
      }
      if (DataSource != default(global::Dalrinor.Protobuf.XDataSource)) {
          hash ^= DataSource.GetHashCode();
      }
      if (MaxHeight != 0) {
          hash ^= MaxHeight.GetHashCode();
      }
      if (SortOrder.Length != 0) {
          hash ^= SortOrder.GetHashCode();
      }
      if (Gravity != default(global::Dalrinor.Protobuf.XGravity)) {
          hash ^= Gravity.GetHashCode();
      }
      // Evaluation is mixed in like the other lists, with no emptiness test.
      hash ^= evaluation_.GetHashCode();
    if (ImageSizeLimit != 0) {
      hash ^= ImageSizeLimit.GetHashCode();
    }
    if (ShowCopyButton != false) {
      hash ^= ShowCopyButton.GetHashCode();
    }
    if (FileSizeLimit != 0) {
      hash ^= FileSizeLimit.GetHashCode();
    }
    if (MediaLengthLimit != 0) {
      hash ^= MediaLengthLimit.GetHashCode();
    }
    if (LayoutStyle != default(global::Dalrinor.Protobuf.XLayoutStyle)) {
      hash ^= LayoutStyle.GetHashCode();
    }
    if (documentEditor_ != null) {
      hash ^= DocumentEditor.GetHashCode();
    }
    if (ShowCheck != false) {
      hash ^= ShowCheck.GetHashCode();
    }
    if (CommunicationType != default(global::Dalrinor.Protobuf.XCommunicationType)) {
      hash ^= CommunicationType.GetHashCode();
    }
    if (IsAutoCapture != false) {
      hash ^= IsAutoCapture.GetHashCode();
    }
    // The result reflects the fields as they are at the moment of the call.
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON for debugging through the library's diagnostic formatter. The
    // output is meant for reading; this class does not parse it back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes fields in ascending field-number order, each guarded by the same default test that
    // CalculateSize uses. Any change here needs the matching change there, or a parent's length
    // prefix will not match the bytes written.
    if (ControlID.Length != 0) {
      // Tag 10 = (1 << 3) | 2: field 1 with wire type 2 (length-delimited). WriteString then adds
      // the UTF-8 byte length and the bytes.
      output.WriteRawTag(10);
      output.WriteString(ControlID);
    }
    if (ControlType != default(global::Dalrinor.Protobuf.XControlType)) {
      // Tag 16 = (2 << 3) | 0, wire type 0 (varint). The enum is written as its integer value.
      output.WriteRawTag(16);
      output.WriteEnum((int) ControlType);
    }
    if (ParentID != 0) {
      // WriteInt32 sign-extends negative values to a ten-byte varint, matching what
      // ComputeInt32Size counts.
      output.WriteRawTag(24);
      output.WriteInt32(ParentID);
    }
    if (ExternalID.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(ExternalID);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Name);
    }
    if (X != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(X);
    }
    if (Y != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(Y);
    }
    if (Height != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Height);
    }
    if (Width != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Width);
    }
    if (UseRatio != false) {
      output.WriteRawTag(80);
      output.WriteBool(UseRatio);
    }
    if (TabIndex != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(TabIndex);
    }
    if (ThemeID != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(ThemeID);
    }
    if (Caption.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(Caption);
    }
    if (Tooltip.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(Tooltip);
    }
    if (GroupName.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(GroupName);
    }
    if (IsEnabled != false) {
      // Field 16 is the first whose tag needs two bytes. (16 << 3) | 0 = 128, which as a varint is
      // 0x80 0x01, passed here as 128, 1.
      output.WriteRawTag(128, 1);
      output.WriteBool(IsEnabled);
    }
    if (IsReplicated != false) {
      output.WriteRawTag(136, 1);
      output.WriteBool(IsReplicated);
    }
    if (IsVisible.Length != 0) {
      output.WriteRawTag(146, 1);
      output.WriteString(IsVisible);
    }
    if (CurrentVisible != false) {
      // CurrentVisible, field 19: (19 << 3) | 0 = 152, giving varint bytes 152, 1. It is written
      // here so the output stays in number order, even though the field is declared much later.
      output.WriteRawTag(152, 1);
      output.WriteBool(CurrentVisible);
    }
    if (Expression.Length != 0) {
      output.WriteRawTag(162, 1);
      output.WriteString(Expression);
    }
    if (InvalidMessage.Length != 0) {
      output.WriteRawTag(170, 1);
      output.WriteString(InvalidMessage);
    }
    if (ValidEnforce != false) {
      output.WriteRawTag(176, 1);
      output.WriteBool(ValidEnforce);
    }
    if (OIsNumeric != false) {
      output.WriteRawTag(184, 1);
      output.WriteBool(OIsNumeric);
    }
    if (Decimals != 0) {
      output.WriteRawTag(192, 1);
      output.WriteInt32(Decimals);
    }
    if (ShowHistory != false) {
      output.WriteRawTag(200, 1);
      output.WriteBool(ShowHistory);
    }
    if (HistoryMinY != 0D) {
      // Field 26 with wire type 1 (fixed 64-bit): (26 << 3) | 1 = 209, giving bytes 209, 1,
      // followed by the 8-byte little-endian double.
      output.WriteRawTag(209, 1);
      output.WriteDouble(HistoryMinY);
    }
    if (HistoryMaxY != 0D) {
      output.WriteRawTag(217, 1);
      output.WriteDouble(HistoryMaxY);
    }
    if (IsAutoReport != false) {
      output.WriteRawTag(224, 1);
      output.WriteBool(IsAutoReport);
    }
    if (IsProtected != false) {
      output.WriteRawTag(232, 1);
      output.WriteBool(IsProtected);
    }
    if (IsValid != default(global::Dalrinor.Protobuf.XValid)) {
      output.WriteRawTag(240, 1);
      // Enum fields are cast to int and written with WriteEnum; numbers with no named member are
      // written the same way.
      output.WriteEnum((int) IsValid);
    }
    if (DefaultValue.Length != 0) {
      output.WriteRawTag(250, 1);
      output.WriteString(DefaultValue);
    }
    if (Seed != 0) {
      // Field 32: 32 << 3 = 256. Its low seven bits are 0, so the first byte is 0 | 0x80 = 128,
      // and 256 >> 7 = 2 gives the second byte.
      output.WriteRawTag(128, 2);
      output.WriteInt32(Seed);
    }
    if (IsSingleImage != false) {
      output.WriteRawTag(136, 2);
      output.WriteBool(IsSingleImage);
    }
    if (IsMultiLine != false) {
      output.WriteRawTag(144, 2);
      output.WriteBool(IsMultiLine);
    }
    if (ZIndex != 0) {
      output.WriteRawTag(152, 2);
      output.WriteInt32(ZIndex);
    }
    if (ButtonMode != default(global::Dalrinor.Protobuf.XButtonMode)) {
      output.WriteRawTag(160, 2);
      output.WriteEnum((int) ButtonMode);
    }
    if (LinkID.Length != 0) {
      output.WriteRawTag(170, 2);
      output.WriteString(LinkID);
    }
    if (OIsKeyControl != false) {
      output.WriteRawTag(176, 2);
      output.WriteBool(OIsKeyControl);
    }
    if (OIsAutoSave != false) {
      output.WriteRawTag(184, 2);
      output.WriteBool(OIsAutoSave);
    }
    // Each group list writes nothing when empty. Otherwise the packed codec emits one tag (322,
    // 330 or 338 as a varint), a length and then the values.
    oViewGroups_.WriteTo(output, _repeated_oViewGroups_codec);
    oEditGroups_.WriteTo(output, _repeated_oEditGroups_codec);
    oExecGroups_.WriteTo(output, _repeated_oExecGroups_codec);
    if (chart_ != null) {
      // Field 43 with wire type 2: 346 = 0x15A. Its low seven bits, 0x5A, OR 0x80 give 218, and
      // 346 >> 7 = 2 gives the second byte.
      output.WriteRawTag(218, 2);
      // WriteMessage writes the nested size first and then the body, so the chart's own
      // CalculateSize and WriteTo must agree as well.
      output.WriteMessage(Chart);
    }
    if (ImageID.Length != 0) {
      output.WriteRawTag(226, 2);
      output.WriteString(ImageID);
    }
    if (CurrentValue.Length != 0) {
      // Field 50: (50 << 3) | 2 = 402. Then 402 & 127 = 18, 18 | 128 = 146, and 402 >> 7 = 3,
      // hence bytes 146, 3.
      output.WriteRawTag(146, 3);
      output.WriteString(CurrentValue);
    }
    if (OriginalValue.Length != 0) {
      output.WriteRawTag(154, 3);
      output.WriteString(OriginalValue);
    }
    if (CurrentThemeID != 0) {
      output.WriteRawTag(160, 3);
      output.WriteInt32(CurrentThemeID);
    }
    // Message lists write one tagged, length-prefixed entry per element, in list order; empty
    // lists write nothing.
    currentFiles_.WriteTo(output, _repeated_currentFiles_codec);
    originalFiles_.WriteTo(output, _repeated_originalFiles_codec);
    currentItems_.WriteTo(output, _repeated_currentItems_codec);
    originalItems_.WriteTo(output, _repeated_originalItems_codec);
    if (IsRadioMode != false) {
      output.WriteRawTag(200, 3);
      output.WriteBool(IsRadioMode);
    }
    if (OHasViewPermission != false) {
      output.WriteRawTag(208, 3);
      output.WriteBool(OHasViewPermission);
    }
    if (OHasEditPermission != false) {
      output.WriteRawTag(216, 3);
      output.WriteBool(OHasEditPermission);
    }
    if (OHasExecPermission != false) {
      output.WriteRawTag(224, 3);
      output.WriteBool(OHasExecPermission);
    }
    if (Copyright.Length != 0) {
      output.WriteRawTag(234, 3);
      output.WriteString(Copyright);
    }
    if (Alignment != default(global::Dalrinor.Protobuf.XAlignment)) {
      output.WriteRawTag(240, 3);
      output.WriteEnum((int) Alignment);
    }
    if (IsLocked != false) {
      output.WriteRawTag(248, 3);
      output.WriteBool(IsLocked);
    }
    if (SaveMode != default(global::Dalrinor.Protobuf.XSaveMode)) {
      output.WriteRawTag(128, 4);
      output.WriteEnum((int) SaveMode);
    }
    if (IsNavigation != false) {
      output.WriteRawTag(136, 4);
      output.WriteBool(IsNavigation);
    }
    if (Padding.Length != 0) {
      output.WriteRawTag(146, 4);
      output.WriteString(Padding);
    }
    if (IsAutoUpdate != false) {
      output.WriteRawTag(152, 4);
      output.WriteBool(IsAutoUpdate);
    }
    if (Count != 0) {
      output.WriteRawTag(160, 4);
      output.WriteInt32(Count);
    }
    if (IsDisplayIcon != false) {
      output.WriteRawTag(168, 4);
      output.WriteBool(IsDisplayIcon);
    }
    if (IsDisplayDate != false) {
      output.WriteRawTag(176, 4);
      output.WriteBool(IsDisplayDate);
    }
    if (MaxLength != 0) {
      output.WriteRawTag(184, 4);
      output.WriteInt32(MaxLength);
    }
    if (DataType != default(global::Dalrinor.Protobuf.XDataType)) {
      output.WriteRawTag(192, 4);
      output.WriteEnum((int) DataType);
    }
    if (BackgroundText.Length != 0) {
      output.WriteRawTag(202, 4);
      output.WriteString(BackgroundText);
    }
    if (Position != default(global::Dalrinor.Protobuf.XPanelPosition)) {
      output.WriteRawTag(208, 4);
      output.WriteEnum((int) Position);
    }
    if (Refresh != 0) {
      output.WriteRawTag(216, 4);
      output.WriteInt32(Refresh);
    }
    if (ScrollBars != default(global::Dalrinor.Protobuf.XScrollBars)) {
      output.WriteRawTag(224, 4);
      output.WriteEnum((int) ScrollBars);
    }
    if (Bluetooth != default(global::Dalrinor.Protobuf.XBluetooth)) {
      output.WriteRawTag(232, 4);
      output.WriteEnum((int) Bluetooth);
    }
    if (Filter.Length != 0) {
      output.WriteRawTag(242, 4);
      output.WriteString(Filter);
    }
    if (FlashMode.Length != 0) {
      output.WriteRawTag(250, 4);
      output.WriteString(FlashMode);
    }
    if (OnChange != false) {
      output.WriteRawTag(128, 5);
      output.WriteBool(OnChange);
    }
    if (ShowScan != false) {
      output.WriteRawTag(136, 5);
      output.WriteBool(ShowScan);
    }
    if (IsDictionary != false) {
      output.WriteRawTag(144, 5);
      output.WriteBool(IsDictionary);
    }
    if (UploadMode != default(global::Dalrinor.Protobuf.XUploadMode)) {
      output.WriteRawTag(152, 5);
      output.WriteEnum((int) UploadMode);
    }
    if (IconID.Length != 0) {
      output.WriteRawTag(162, 5);
      output.WriteString(IconID);
    }
    if (PlaceHolder.Length != 0) {
      output.WriteRawTag(170, 5);
      output.WriteString(PlaceHolder);
    }
    if (DisplayColumn.Length != 0) {
      output.WriteRawTag(178, 5);
      output.WriteString(DisplayColumn);
    }
    if (UseSearch != false) {
      output.WriteRawTag(184, 5);
      output.WriteBool(UseSearch);
    }
    if (grid_ != null) {
      // Field 88 with wire type 2: 706 & 127 = 66, with the continuation bit 194; 706 >> 7 = 5.
      output.WriteRawTag(194, 5);
      output.WriteMessage(Grid);
    }
    if (TestValue.Length != 0) {
      output.WriteRawTag(202, 5);
      output.WriteString(TestValue);
    }
    if (ValidExp.Length != 0) {
      output.WriteRawTag(210, 5);
      output.WriteString(ValidExp);
    }
    if (media_ != null) {
      // Field 91: 730 & 127 = 90, with the continuation bit 218; 730 >> 7 = 5.
      output.WriteRawTag(218, 5);
      output.WriteMessage(Media);
    }
    if (CornerRadius != 0) {
      output.WriteRawTag(224, 5);
      output.WriteInt32(CornerRadius);
    }
      if (XExpression.Length != 0) {
          output.WriteRawTag(234, 5);
          output.WriteString(XExpression);
      }
      if (YExpression.Length != 0) {
          output.WriteRawTag(242, 5);
          output.WriteString(YExpression);
      }
      if (ZIndexExpression.Length != 0) {
          output.WriteRawTag(250, 5);
          output.WriteString(ZIndexExpression);
      }
      if (WidthExpression.Length != 0) {
          // Field 96: 770 & 127 = 2, which the continuation bit makes 130; 770 >> 7 = 6.
          output.WriteRawTag(130, 6);
          output.WriteString(WidthExpression);
      }
      if (HeightExpression.Length != 0) {
          output.WriteRawTag(138, 6);
          output.WriteString(HeightExpression);
      }
      if (CornerRadiusExpression.Length != 0) {
          output.WriteRawTag(146, 6);
          output.WriteString(CornerRadiusExpression);
      }
      if (DataSource != default(global::Dalrinor.Protobuf.XDataSource)) {
          output.WriteRawTag(152, 6);
          output.WriteEnum((int) DataSource);
      }
      if (MaxHeight != 0) {
          output.WriteRawTag(160, 6);
          output.WriteInt32(MaxHeight);
      }
      if (SortOrder.Length != 0) {
          output.WriteRawTag(170, 6);
          output.WriteString(SortOrder);
      }
      if (Gravity != default(global::Dalrinor.Protobuf.XGravity)) {
          output.WriteRawTag(176, 6);
          output.WriteEnum((int) Gravity);
      }
      // Field 103 entries come next, then PreFilter (104). This keeps the output sorted by field
      // number, though PreFilter is declared beside Filter.
      evaluation_.WriteTo(output, _repeated_evaluation_codec);
    if (PreFilter.Length != 0) {
      // Field 104: (104 << 3) | 2 = 834. Then 834 & 127 = 66, 66 | 128 = 194, and 834 >> 7 = 6.
      output.WriteRawTag(194, 6);
      output.WriteString(PreFilter);
    }
    if (ImageSizeLimit != 0) {
      output.WriteRawTag(200, 6);
      output.WriteInt32(ImageSizeLimit);
    }
    if (ShowCopyButton != false) {
      output.WriteRawTag(208, 6);
      output.WriteBool(ShowCopyButton);
    }
    if (FileSizeLimit != 0) {
      output.WriteRawTag(216, 6);
      output.WriteInt32(FileSizeLimit);
    }
    if (MediaLengthLimit != 0) {
      output.WriteRawTag(224, 6);
      output.WriteInt32(MediaLengthLimit);
    }
    if (LayoutStyle != default(global::Dalrinor.Protobuf.XLayoutStyle)) {
      output.WriteRawTag(232, 6);
      output.WriteEnum((int) LayoutStyle);
    }
    if (documentEditor_ != null) {
      output.WriteRawTag(242, 6);
      output.WriteMessage(DocumentEditor);
    }
    if (ShowCheck != false) {
      output.WriteRawTag(248, 6);
      output.WriteBool(ShowCheck);
    }
    if (CommunicationType != default(global::Dalrinor.Protobuf.XCommunicationType)) {
      // Field 112, varint: 896 & 127 = 0, so the first byte is 128 with the continuation bit, and
      // 896 >> 7 = 7.
      output.WriteRawTag(128, 7);
      output.WriteEnum((int) CommunicationType);
    }
    if (IsAutoCapture != false) {
      output.WriteRawTag(136, 7);
      output.WriteBool(IsAutoCapture);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Returns the exact number of bytes WriteTo will produce. Each term is the tag length plus the
    // value length, under the same condition WriteTo tests.
    int size = 0;
    if (ControlID.Length != 0) {
      // Fields 1 to 15 take one tag byte. ComputeStringSize adds the length varint and the UTF-8
      // bytes, so ControlID = "ab" costs 1 + 1 + 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ControlID);
    }
    if (ControlType != default(global::Dalrinor.Protobuf.XControlType)) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ControlType);
    }
    if (ParentID != 0) {
      // ComputeInt32Size gives 1 to 5 bytes for non-negative values and 10 for negatives, since a
      // negative int32 is sign-extended to 64 bits. ParentID = -1 therefore costs 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ParentID);
    }
    if (ExternalID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ExternalID);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (X != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(X);
    }
    if (Y != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Y);
    }
    if (Height != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Height);
    }
    if (Width != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Width);
    }
    if (UseRatio != false) {
      // A true bool costs one tag byte plus one value byte.
      size += 1 + 1;
    }
    if (TabIndex != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TabIndex);
    }
    if (ThemeID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ThemeID);
    }
    if (Caption.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Caption);
    }
    if (Tooltip.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Tooltip);
    }
    if (GroupName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GroupName);
    }
    if (IsEnabled != false) {
      // From field 16 on, tags take 2 bytes, hence 2 + 1 for a bool.
      size += 2 + 1;
    }
    if (IsReplicated != false) {
      size += 2 + 1;
    }
    if (IsVisible.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(IsVisible);
    }
    if (Expression.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Expression);
    }
    if (InvalidMessage.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(InvalidMessage);
    }
    if (ValidEnforce != false) {
      size += 2 + 1;
    }
    if (OIsNumeric != false) {
      size += 2 + 1;
    }
    if (Decimals != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Decimals);
    }
    if (ShowHistory != false) {
      size += 2 + 1;
    }
    if (HistoryMinY != 0D) {
      // A fixed 64-bit double costs 2 tag bytes plus 8 value bytes, whatever its value.
      size += 2 + 8;
    }
    if (HistoryMaxY != 0D) {
      size += 2 + 8;
    }
    if (IsAutoReport != false) {
      size += 2 + 1;
    }
    if (IsProtected != false) {
      size += 2 + 1;
    }
    if (IsValid != default(global::Dalrinor.Protobuf.XValid)) {
      // ComputeEnumSize sizes the int like an int32 varint, so a negative enum number would also
      // cost 10 bytes.
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) IsValid);
    }
    if (DefaultValue.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(DefaultValue);
    }
    if (Seed != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Seed);
    }
    if (IsSingleImage != false) {
      size += 2 + 1;
    }
    if (IsMultiLine != false) {
      size += 2 + 1;
    }
    if (ZIndex != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ZIndex);
    }
    if (ButtonMode != default(global::Dalrinor.Protobuf.XButtonMode)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ButtonMode);
    }
    if (LinkID.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(LinkID);
    }
    if (OIsKeyControl != false) {
      size += 2 + 1;
    }
    if (OIsAutoSave != false) {
      size += 2 + 1;
    }
    // RepeatedField.CalculateSize includes the tag, the packed length prefix and all values; an
    // empty list returns 0.
    size += oViewGroups_.CalculateSize(_repeated_oViewGroups_codec);
    size += oEditGroups_.CalculateSize(_repeated_oEditGroups_codec);
    size += oExecGroups_.CalculateSize(_repeated_oExecGroups_codec);
    if (chart_ != null) {
      // ComputeMessageSize counts the nested length prefix plus the chart's own CalculateSize. An
      // empty chart therefore adds 2 + 1 = 3.
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(Chart);
    }
    if (ImageID.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ImageID);
    }
    if (CurrentValue.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(CurrentValue);
    }
    if (OriginalValue.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(OriginalValue);
    }
    if (CurrentThemeID != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurrentThemeID);
    }
    if (CurrentVisible != false) {
      size += 2 + 1;
    }
    // Message lists add a tag, a length prefix and a body for each entry.
    size += currentFiles_.CalculateSize(_repeated_currentFiles_codec);
    size += originalFiles_.CalculateSize(_repeated_originalFiles_codec);
    size += currentItems_.CalculateSize(_repeated_currentItems_codec);
    size += originalItems_.CalculateSize(_repeated_originalItems_codec);
    if (IsRadioMode != false) {
      size += 2 + 1;
    }
    if (OHasViewPermission != false) {
      size += 2 + 1;
    }
    if (OHasEditPermission != false) {
      size += 2 + 1;
    }
    if (OHasExecPermission != false) {
      size += 2 + 1;
    }
    if (Copyright.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Copyright);
    }
    if (Alignment != default(global::Dalrinor.Protobuf.XAlignment)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Alignment);
    }
    if (IsLocked != false) {
      size += 2 + 1;
    }
    if (SaveMode != default(global::Dalrinor.Protobuf.XSaveMode)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) SaveMode);
    }
    if (IsNavigation != false) {
      size += 2 + 1;
    }
    if (Padding.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Padding);
    }
    if (IsAutoUpdate != false) {
      size += 2 + 1;
    }
    if (Count != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    if (IsDisplayIcon != false) {
      size += 2 + 1;
    }
    if (IsDisplayDate != false) {
      size += 2 + 1;
    }
    if (MaxLength != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MaxLength);
    }
    if (DataType != default(global::Dalrinor.Protobuf.XDataType)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) DataType);
    }
    if (BackgroundText.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(BackgroundText);
    }
    if (Position != default(global::Dalrinor.Protobuf.XPanelPosition)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Position);
    }
    if (Refresh != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Refresh);
    }
    if (ScrollBars != default(global::Dalrinor.Protobuf.XScrollBars)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ScrollBars);
    }
    if (Bluetooth != default(global::Dalrinor.Protobuf.XBluetooth)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Bluetooth);
    }
    if (Filter.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Filter);
    }
    // Counted here beside Filter although written after Evaluation. The order of additions does
    // not matter, only that the condition matches WriteTo.
    if (PreFilter.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(PreFilter);
    }
    if (FlashMode.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(FlashMode);
    }
    if (OnChange != false) {
      size += 2 + 1;
    }
    if (ShowScan != false) {
      size += 2 + 1;
    }
    if (IsDictionary != false) {
      size += 2 + 1;
    }
    if (UploadMode != default(global::Dalrinor.Protobuf.XUploadMode)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) UploadMode);
    }
    if (IconID.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(IconID);
    }
    if (PlaceHolder.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(PlaceHolder);
    }
    if (DisplayColumn.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(DisplayColumn);
    }
    if (UseSearch != false) {
      size += 2 + 1;
    }
    if (grid_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(Grid);
    }
    if (TestValue.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(TestValue);
    }
    if (ValidExp.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ValidExp);
    }
    if (media_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(Media);
    }
    if (CornerRadius != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(CornerRadius);
    }
      if (XExpression.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(XExpression);
      }
      if (YExpression.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(YExpression);
      }
      if (ZIndexExpression.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(ZIndexExpression);
      }
      if (WidthExpression.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(WidthExpression);
      }
      if (HeightExpression.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(HeightExpression);
      }
      if (CornerRadiusExpression.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(CornerRadiusExpression);
      }
      if (DataSource != default(global::Dalrinor.Protobuf.XDataSource)) {
          size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) DataSource);
      }
      if (MaxHeight != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(MaxHeight);
      }
      if (SortOrder.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(SortOrder);
      }
      if (Gravity != default(global::Dalrinor.Protobuf.XGravity)) {
          size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Gravity);
      }
      // Evaluation size, computed with the same field-103 codec that WriteTo and MergeFrom use.
      size += evaluation_.CalculateSize(_repeated_evaluation_codec);
    if (ImageSizeLimit != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ImageSizeLimit);
    }
    if (ShowCopyButton != false) {
      size += 2 + 1;
    }
    if (FileSizeLimit != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(FileSizeLimit);
    }
    if (MediaLengthLimit != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MediaLengthLimit);
    }
    if (LayoutStyle != default(global::Dalrinor.Protobuf.XLayoutStyle)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) LayoutStyle);
    }
    if (documentEditor_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(DocumentEditor);
    }
    if (ShowCheck != false) {
      size += 2 + 1;
    }
    if (CommunicationType != default(global::Dalrinor.Protobuf.XCommunicationType)) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) CommunicationType);
    }
    if (IsAutoCapture != false) {
      size += 2 + 1;
    }
    // A parent message uses this total as this message's length prefix.
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(XControl other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // A non-default value overwrites and a default one never does. With this.ControlID = "a",
    // merging other.ControlID = "" leaves "a", while other.ControlID = "b" gives "b". So this
    // overload cannot clear a field.
    if (other.ControlID.Length != 0) {
      ControlID = other.ControlID;
    }
    if (other.ControlType != default(global::Dalrinor.Protobuf.XControlType)) {
      ControlType = other.ControlType;
    }
    if (other.ParentID != 0) {
      ParentID = other.ParentID;
    }
    if (other.ExternalID.Length != 0) {
      ExternalID = other.ExternalID;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    // Ints follow the same rule: this.X = 10 merged with other.X = 0 keeps 10, because 0 is
    // treated as unset.
    if (other.X != 0) {
      X = other.X;
    }
    if (other.Y != 0) {
      Y = other.Y;
    }
    if (other.Height != 0) {
      Height = other.Height;
    }
    if (other.Width != 0) {
      Width = other.Width;
    }
    if (other.UseRatio != false) {
      UseRatio = other.UseRatio;
    }
    if (other.TabIndex != 0) {
      TabIndex = other.TabIndex;
    }
    if (other.ThemeID != 0) {
      ThemeID = other.ThemeID;
    }
    if (other.Caption.Length != 0) {
      Caption = other.Caption;
    }
    if (other.Tooltip.Length != 0) {
      Tooltip = other.Tooltip;
    }
    if (other.GroupName.Length != 0) {
      GroupName = other.GroupName;
    }
    if (other.IsEnabled != false) {
      IsEnabled = other.IsEnabled;
    }
    if (other.IsReplicated != false) {
      IsReplicated = other.IsReplicated;
    }
    if (other.IsVisible.Length != 0) {
      IsVisible = other.IsVisible;
    }
    if (other.Expression.Length != 0) {
      Expression = other.Expression;
    }
    if (other.InvalidMessage.Length != 0) {
      InvalidMessage = other.InvalidMessage;
    }
    if (other.ValidEnforce != false) {
      ValidEnforce = other.ValidEnforce;
    }
    if (other.OIsNumeric != false) {
      OIsNumeric = other.OIsNumeric;
    }
    if (other.Decimals != 0) {
      Decimals = other.Decimals;
    }
    if (other.ShowHistory != false) {
      ShowHistory = other.ShowHistory;
    }
    // A -0.0 in other fails the != 0D test and is not copied.
    if (other.HistoryMinY != 0D) {
      HistoryMinY = other.HistoryMinY;
    }
    if (other.HistoryMaxY != 0D) {
      HistoryMaxY = other.HistoryMaxY;
    }
    if (other.IsAutoReport != false) {
      IsAutoReport = other.IsAutoReport;
    }
    if (other.IsProtected != false) {
      IsProtected = other.IsProtected;
    }
    if (other.IsValid != default(global::Dalrinor.Protobuf.XValid)) {
      IsValid = other.IsValid;
    }
    if (other.DefaultValue.Length != 0) {
      DefaultValue = other.DefaultValue;
    }
    if (other.Seed != 0) {
      Seed = other.Seed;
    }
    if (other.IsSingleImage != false) {
      IsSingleImage = other.IsSingleImage;
    }
    if (other.IsMultiLine != false) {
      IsMultiLine = other.IsMultiLine;
    }
    if (other.ZIndex != 0) {
      ZIndex = other.ZIndex;
    }
    if (other.ButtonMode != default(global::Dalrinor.Protobuf.XButtonMode)) {
      ButtonMode = other.ButtonMode;
    }
    if (other.LinkID.Length != 0) {
      LinkID = other.LinkID;
    }
    if (other.OIsKeyControl != false) {
      OIsKeyControl = other.OIsKeyControl;
    }
    if (other.OIsAutoSave != false) {
      OIsAutoSave = other.OIsAutoSave;
    }
    // Lists append and keep duplicates: groups [1, 2] merged with [2, 3] become [1, 2, 2, 3].
    oViewGroups_.Add(other.oViewGroups_);
    oEditGroups_.Add(other.oEditGroups_);
    oExecGroups_.Add(other.oExecGroups_);
    // Nested configs merge rather than replace. If other has a chart, this instance creates one
    // when it has none and then merges it field by field.
    if (other.chart_ != null) {
      if (chart_ == null) {
        Chart = new global::Dalrinor.Protobuf.XChartConfig();
      }
      // Because the local chart is merged into rather than swapped, a chart object assigned
      // earlier through the setter is modified in place.
      Chart.MergeFrom(other.Chart);
    }
    if (other.ImageID.Length != 0) {
      ImageID = other.ImageID;
    }
    if (other.CurrentValue.Length != 0) {
      CurrentValue = other.CurrentValue;
    }
    if (other.OriginalValue.Length != 0) {
      OriginalValue = other.OriginalValue;
    }
    if (other.CurrentThemeID != 0) {
      CurrentThemeID = other.CurrentThemeID;
    }
    if (other.CurrentVisible != false) {
      CurrentVisible = other.CurrentVisible;
    }
    // XFile entries from other go after this instance's existing entries, in other's order.
    currentFiles_.Add(other.currentFiles_);
    originalFiles_.Add(other.originalFiles_);
    currentItems_.Add(other.currentItems_);
    originalItems_.Add(other.originalItems_);
    if (other.IsRadioMode != false) {
      IsRadioMode = other.IsRadioMode;
    }
    if (other.OHasViewPermission != false) {
      OHasViewPermission = other.OHasViewPermission;
    }
    if (other.OHasEditPermission != false) {
      OHasEditPermission = other.OHasEditPermission;
    }
    if (other.OHasExecPermission != false) {
      OHasExecPermission = other.OHasExecPermission;
    }
    if (other.Copyright.Length != 0) {
      Copyright = other.Copyright;
    }
    if (other.Alignment != default(global::Dalrinor.Protobuf.XAlignment)) {
      Alignment = other.Alignment;
    }
    if (other.IsLocked != false) {
      IsLocked = other.IsLocked;
    }
    if (other.SaveMode != default(global::Dalrinor.Protobuf.XSaveMode)) {
      SaveMode = other.SaveMode;
    }
    if (other.IsNavigation != false) {
      IsNavigation = other.IsNavigation;
    }
    if (other.Padding.Length != 0) {
      Padding = other.Padding;
    }
    if (other.IsAutoUpdate != false) {
      IsAutoUpdate = other.IsAutoUpdate;
    }
    if (other.Count != 0) {
      Count = other.Count;
    }
    if (other.IsDisplayIcon != false) {
      IsDisplayIcon = other.IsDisplayIcon;
    }
    if (other.IsDisplayDate != false) {
      IsDisplayDate = other.IsDisplayDate;
    }
    if (other.MaxLength != 0) {
      MaxLength = other.MaxLength;
    }
    if (other.DataType != default(global::Dalrinor.Protobuf.XDataType)) {
      DataType = other.DataType;
    }
    if (other.BackgroundText.Length != 0) {
      BackgroundText = other.BackgroundText;
    }
    if (other.Position != default(global::Dalrinor.Protobuf.XPanelPosition)) {
      Position = other.Position;
    }
    if (other.Refresh != 0) {
      Refresh = other.Refresh;
    }
    if (other.ScrollBars != default(global::Dalrinor.Protobuf.XScrollBars)) {
      ScrollBars = other.ScrollBars;
    }
    if (other.Bluetooth != default(global::Dalrinor.Protobuf.XBluetooth)) {
      Bluetooth = other.Bluetooth;
    }
    if (other.Filter.Length != 0) {
      Filter = other.Filter;
    }
    if (other.PreFilter.Length != 0) {
      PreFilter = other.PreFilter;
    }
    if (other.FlashMode.Length != 0) {
      FlashMode = other.FlashMode;
    }
    if (other.OnChange != false) {
      OnChange = other.OnChange;
    }
    if (other.ShowScan != false) {
      ShowScan = other.ShowScan;
    }
    if (other.IsDictionary != false) {
      IsDictionary = other.IsDictionary;
    }
    if (other.UploadMode != default(global::Dalrinor.Protobuf.XUploadMode)) {
      UploadMode = other.UploadMode;
    }
    if (other.IconID.Length != 0) {
      IconID = other.IconID;
    }
    if (other.PlaceHolder.Length != 0) {
      PlaceHolder = other.PlaceHolder;
    }
    if (other.DisplayColumn.Length != 0) {
      DisplayColumn = other.DisplayColumn;
    }
    if (other.UseSearch != false) {
      UseSearch = other.UseSearch;
    }
    if (other.grid_ != null) {
      if (grid_ == null) {
        // The grid is created only when missing, so an existing grid keeps any of its fields that
        // other's grid leaves at default.
        Grid = new global::Dalrinor.Protobuf.XGridConfig();
      }
      Grid.MergeFrom(other.Grid);
    }
    if (other.TestValue.Length != 0) {
      TestValue = other.TestValue;
    }
    if (other.ValidExp.Length != 0) {
      ValidExp = other.ValidExp;
    }
    if (other.media_ != null) {
      if (media_ == null) {
        Media = new global::Dalrinor.Protobuf.XMediaConfig();
      }
      Media.MergeFrom(other.Media);
    }
    if (other.CornerRadius != 0) {
      CornerRadius = other.CornerRadius;
    }
      if (other.XExpression.Length != 0) {
          XExpression = other.XExpression;
      }
      if (other.YExpression.Length != 0) {
          YExpression = other.YExpression;
      }
      if (other.ZIndexExpression.Length != 0) {
          ZIndexExpression = other.ZIndexExpression;
      }
      if (other.WidthExpression.Length != 0) {
          WidthExpression = other.WidthExpression;
      }
      if (other.HeightExpression.Length != 0) {
          HeightExpression = other.HeightExpression;
      }
      if (other.CornerRadiusExpression.Length != 0) {
          CornerRadiusExpression = other.CornerRadiusExpression;
      }
      if (other.DataSource != default(global::Dalrinor.Protobuf.XDataSource)) {
          DataSource = other.DataSource;
      }
      if (other.MaxHeight != 0) {
          MaxHeight = other.MaxHeight;
      }
      if (other.SortOrder.Length != 0) {
          SortOrder = other.SortOrder;
      }
      if (other.Gravity != default(global::Dalrinor.Protobuf.XGravity)) {
          Gravity = other.Gravity;
      }
      // Evaluation entries from other go after this instance's own.
      evaluation_.Add(other.evaluation_);
    if (other.ImageSizeLimit != 0) {
      ImageSizeLimit = other.ImageSizeLimit;
    }
    if (other.ShowCopyButton != false) {
      ShowCopyButton = other.ShowCopyButton;
    }
    if (other.FileSizeLimit != 0) {
      FileSizeLimit = other.FileSizeLimit;
    }
    if (other.MediaLengthLimit != 0) {
      MediaLengthLimit = other.MediaLengthLimit;
    }
    if (other.LayoutStyle != default(global::Dalrinor.Protobuf.XLayoutStyle)) {
      LayoutStyle = other.LayoutStyle;
    }
    if (other.documentEditor_ != null) {
      if (documentEditor_ == null) {
        DocumentEditor = new global::Dalrinor.Protobuf.XDocumentEditorConfig();
      }
      // The document editor merges recursively, like Chart, Grid and Media.
      DocumentEditor.MergeFrom(other.DocumentEditor);
    }
    if (other.ShowCheck != false) {
      ShowCheck = other.ShowCheck;
    }
    if (other.CommunicationType != default(global::Dalrinor.Protobuf.XCommunicationType)) {
      CommunicationType = other.CommunicationType;
    }
    if (other.IsAutoCapture != false) {
      IsAutoCapture = other.IsAutoCapture;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, or at the end of the current length limit when
    // parsing a nested message, and that ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      // Switches on the raw tag, which encodes field number and wire type together. A known field
      // arriving with an unexpected wire type falls to default and is skipped rather than misread.
      switch(tag) {
        default:
          // Unknown tags are skipped and not kept, so a parse-then-write round trip drops fields
          // this type does not declare.
          input.SkipLastField();
          break;
        case 10: {
          // Scalars are assigned on every occurrence, so when a field appears twice, the last
          // value wins.
          ControlID = input.ReadString();
          break;
        }
        case 16: {
          // Enum values go straight to the backing field; a number with no named member is stored
          // as that number.
          controlType_ = (global::Dalrinor.Protobuf.XControlType) input.ReadEnum();
          break;
        }
        case 24: {
          ParentID = input.ReadInt32();
          break;
        }
        case 34: {
          ExternalID = input.ReadString();
          break;
        }
        case 42: {
          Name = input.ReadString();
          break;
        }
        case 48: {
          X = input.ReadInt32();
          break;
        }
        case 56: {
          Y = input.ReadInt32();
          break;
        }
        case 64: {
          Height = input.ReadInt32();
          break;
        }
        case 72: {
          Width = input.ReadInt32();
          break;
        }
        case 80: {
          // ReadBool reads a varint and treats any non-zero value as true.
          UseRatio = input.ReadBool();
          break;
        }
        case 88: {
          TabIndex = input.ReadInt32();
          break;
        }
        case 96: {
          ThemeID = input.ReadInt32();
          break;
        }
        case 106: {
          Caption = input.ReadString();
          break;
        }
        case 114: {
          Tooltip = input.ReadString();
          break;
        }
        case 122: {
          GroupName = input.ReadString();
          break;
        }
        // Tag 128 is the decoded varint of the two bytes 128, 1 written for field 16. Switch cases
        // use decoded values, while WriteTo passes raw bytes.
        case 128: {
          IsEnabled = input.ReadBool();
          break;
        }
        case 136: {
          IsReplicated = input.ReadBool();
          break;
        }
        case 146: {
          IsVisible = input.ReadString();
          break;
        }
        case 152: {
          // Field 19 arrives under tag 152, in number order, even though it is declared among the
          // later fields.
          CurrentVisible = input.ReadBool();
          break;
        }
        case 162: {
          Expression = input.ReadString();
          break;
        }
        case 170: {
          InvalidMessage = input.ReadString();
          break;
        }
        case 176: {
          ValidEnforce = input.ReadBool();
          break;
        }
        case 184: {
          OIsNumeric = input.ReadBool();
          break;
        }
        case 192: {
          Decimals = input.ReadInt32();
          break;
        }
        case 200: {
          ShowHistory = input.ReadBool();
          break;
        }
        case 209: {
          // Tag 209 is field 26 with wire type 1; ReadDouble reads the 8 bytes.
          HistoryMinY = input.ReadDouble();
          break;
        }
        case 217: {
          HistoryMaxY = input.ReadDouble();
          break;
        }
        case 224: {
          IsAutoReport = input.ReadBool();
          break;
        }
        case 232: {
          IsProtected = input.ReadBool();
          break;
        }
        case 240: {
          isValid_ = (global::Dalrinor.Protobuf.XValid) input.ReadEnum();
          break;
        }
        case 250: {
          DefaultValue = input.ReadString();
          break;
        }
        // Tag 256 is field 32, the bytes 128, 2 written in WriteTo.
        case 256: {
          Seed = input.ReadInt32();
          break;
        }
        case 264: {
          IsSingleImage = input.ReadBool();
          break;
        }
        case 272: {
          IsMultiLine = input.ReadBool();
          break;
        }
        case 280: {
          ZIndex = input.ReadInt32();
          break;
        }
        case 288: {
          buttonMode_ = (global::Dalrinor.Protobuf.XButtonMode) input.ReadEnum();
          break;
        }
        case 298: {
          LinkID = input.ReadString();
          break;
        }
        case 304: {
          OIsKeyControl = input.ReadBool();
          break;
        }
        case 312: {
          OIsAutoSave = input.ReadBool();
          break;
        }
        // Accepts the list in packed form (322, wire type 2) and in one-value-per-tag form (320,
        // wire type 0). AddEntriesFrom handles both and appends to any existing entries.
        case 322:
        case 320: {
          oViewGroups_.AddEntriesFrom(input, _repeated_oViewGroups_codec);
          break;
        }
        case 330:
        case 328: {
          oEditGroups_.AddEntriesFrom(input, _repeated_oEditGroups_codec);
          break;
        }
        case 338:
        case 336: {
          oExecGroups_.AddEntriesFrom(input, _repeated_oExecGroups_codec);
          break;
        }
        case 346: {
          // Creates the chart only when absent. If the field appears twice, the second occurrence
          // merges into the first instead of replacing it.
          if (chart_ == null) {
            Chart = new global::Dalrinor.Protobuf.XChartConfig();
          }
          // ReadMessage reads the length prefix, limits the input to that many bytes, and runs the
          // chart's own MergeFrom inside that limit.
          input.ReadMessage(Chart);
          break;
        }
        case 354: {
          ImageID = input.ReadString();
          break;
        }
        // Tag 402 is field 50. Fields 45 to 49 have no case and go to the default skip.
        case 402: {
          CurrentValue = input.ReadString();
          break;
        }
        case 410: {
          OriginalValue = input.ReadString();
          break;
        }
        case 416: {
          CurrentThemeID = input.ReadInt32();
          break;
        }
        case 426: {
          // Each tag 426 holds one XFile, appended in order of arrival.
          currentFiles_.AddEntriesFrom(input, _repeated_currentFiles_codec);
          break;
        }
        case 434: {
          originalFiles_.AddEntriesFrom(input, _repeated_originalFiles_codec);
          break;
        }
        case 442: {
          currentItems_.AddEntriesFrom(input, _repeated_currentItems_codec);
          break;
        }
        case 450: {
          originalItems_.AddEntriesFrom(input, _repeated_originalItems_codec);
          break;
        }
        case 456: {
          IsRadioMode = input.ReadBool();
          break;
        }
        case 464: {
          OHasViewPermission = input.ReadBool();
          break;
        }
        case 472: {
          OHasEditPermission = input.ReadBool();
          break;
        }
        case 480: {
          OHasExecPermission = input.ReadBool();
          break;
        }
        case 490: {
          Copyright = input.ReadString();
          break;
        }
        case 496: {
          alignment_ = (global::Dalrinor.Protobuf.XAlignment) input.ReadEnum();
          break;
        }
        case 504: {
          IsLocked = input.ReadBool();
          break;
        }
        case 512: {
          saveMode_ = (global::Dalrinor.Protobuf.XSaveMode) input.ReadEnum();
          break;
        }
        case 520: {
          IsNavigation = input.ReadBool();
          break;
        }
        case 530: {
          Padding = input.ReadString();
          break;
        }
        case 536: {
          IsAutoUpdate = input.ReadBool();
          break;
        }
        case 544: {
          Count = input.ReadInt32();
          break;
        }
        case 552: {
          IsDisplayIcon = input.ReadBool();
          break;
        }
        case 560: {
          IsDisplayDate = input.ReadBool();
          break;
        }
        case 568: {
          MaxLength = input.ReadInt32();
          break;
        }
        case 576: {
          dataType_ = (global::Dalrinor.Protobuf.XDataType) input.ReadEnum();
          break;
        }
        case 586: {
          BackgroundText = input.ReadString();
          break;
        }
        case 592: {
          position_ = (global::Dalrinor.Protobuf.XPanelPosition) input.ReadEnum();
          break;
        }
        case 600: {
          Refresh = input.ReadInt32();
          break;
        }
        case 608: {
          scrollBars_ = (global::Dalrinor.Protobuf.XScrollBars) input.ReadEnum();
          break;
        }
        case 616: {
          bluetooth_ = (global::Dalrinor.Protobuf.XBluetooth) input.ReadEnum();
          break;
        }
        case 626: {
          Filter = input.ReadString();
          break;
        }
        case 634: {
          FlashMode = input.ReadString();
          break;
        }
        case 640: {
          OnChange = input.ReadBool();
          break;
        }
        case 648: {
          ShowScan = input.ReadBool();
          break;
        }
        case 656: {
          IsDictionary = input.ReadBool();
          break;
        }
        case 664: {
          uploadMode_ = (global::Dalrinor.Protobuf.XUploadMode) input.ReadEnum();
          break;
        }
        case 674: {
          IconID = input.ReadString();
          break;
        }
        case 682: {
          PlaceHolder = input.ReadString();
          break;
        }
        case 690: {
          DisplayColumn = input.ReadString();
          break;
        }
        case 696: {
          UseSearch = input.ReadBool();
          break;
        }
        // Grid uses field 88, tag 706, and is merged like the chart.
        case 706: {
          if (grid_ == null) {
            Grid = new global::Dalrinor.Protobuf.XGridConfig();
          }
          input.ReadMessage(Grid);
          break;
        }
        case 714: {
          TestValue = input.ReadString();
          break;
        }
        case 722: {
          ValidExp = input.ReadString();
          break;
        }
        case 730: {
          if (media_ == null) {
            Media = new global::Dalrinor.Protobuf.XMediaConfig();
          }
          input.ReadMessage(Media);
          break;
        }
        case 736: {
          CornerRadius = input.ReadInt32();
          break;
        }
        case 746: {
            XExpression = input.ReadString();
          break;
        }
        case 754: {
            YExpression = input.ReadString();
          break;
        }
        case 762: {
            ZIndexExpression = input.ReadString();
          break;
        }
        case 770: {
            WidthExpression = input.ReadString();
          break;
        }
        case 778: {
            HeightExpression = input.ReadString();
          break;
        }
        case 786: {
            CornerRadiusExpression = input.ReadString();
          break;
        }
        case 792: {
            dataSource_ = (global::Dalrinor.Protobuf.XDataSource) input.ReadEnum();
          break;
        }
        case 800: {
            MaxHeight = input.ReadInt32();
          break;
        }
        case 810: {
            SortOrder = input.ReadString();
          break;
        }
        case 816: {
            gravity_ = (global::Dalrinor.Protobuf.XGravity) input.ReadEnum();
          break;
        }
        // Each tag 826 adds one XExpression to the end of Evaluation.
        case 826: {
            evaluation_.AddEntriesFrom(input, _repeated_evaluation_codec);
          break;
        }
        // Tag 834 is PreFilter, field 104, which follows Evaluation in number order.
        case 834: {
          PreFilter = input.ReadString();
          break;
        }
        case 840: {
          ImageSizeLimit = input.ReadInt32();
          break;
        }
        case 848: {
          ShowCopyButton = input.ReadBool();
          break;
        }
        case 856: {
          FileSizeLimit = input.ReadInt32();
          break;
        }
        case 864: {
          MediaLengthLimit = input.ReadInt32();
          break;
        }
        case 872: {
          layoutStyle_ = (global::Dalrinor.Protobuf.XLayoutStyle) input.ReadEnum();
          break;
        }
        // DocumentEditor, field 110, is created the first time it appears and merged into on
        // repeats.
        case 882: {
          if (documentEditor_ == null) {
            DocumentEditor = new global::Dalrinor.Protobuf.XDocumentEditorConfig();
          }
          input.ReadMessage(DocumentEditor);
          break;
        }
        case 888: {
          ShowCheck = input.ReadBool();
          break;
        }
        case 896: {
          communicationType_ = (global::Dalrinor.Protobuf.XCommunicationType) input.ReadEnum();
          break;
        }
        // Tag 904 is field 113, the highest number this type reads.
        case 904: {
          IsAutoCapture = input.ReadBool();
          break;
        }
      }
    }
  }
  #endregion

}

#endregion
}
