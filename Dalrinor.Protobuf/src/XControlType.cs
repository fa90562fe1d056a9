/*
 * Lists the kinds of control, from Form and Panel to input, media and layout controls, as a
 * protobuf enum. Each member's integer is the value carried on the wire, and its OriginalName
 * attribute gives the name that protobuf reflection and JSON use. Warnings 1591, 0612 and 3021 are
 * turned off for the whole file.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///DalriNor.XControlType
  /// </summary>
  public enum XControlType {
    /// <summary>
    /// Unknown holds 0, the value a field of this type reads as when it was never set.
    /// </summary>
    [pbr::OriginalName("Unknown")] Unknown = 0,
    [pbr::OriginalName("Form")] Form = 1,
    [pbr::OriginalName("Panel")] Panel = 2,
    [pbr::OriginalName("TextBox")] TextBox = 3,
    [pbr::OriginalName("Date")] Date = 4,
    [pbr::OriginalName("Label")] Label = 5,
    [pbr::OriginalName("Image")] Image = 6,
    [pbr::OriginalName("DropDown")] DropDown = 7,
    [pbr::OriginalName("CheckBox")] CheckBox = 8,
    [pbr::OriginalName("RadioButton")] RadioButton = 9,
    [pbr::OriginalName("PhotoUpload")] PhotoUpload = 10,
    /// <summary>
    /// The C# name drops the underscore of Obsolete_ImageMap, and number 11 stays taken, so stored
    /// data with 11 still decodes to this member.
    /// </summary>
    [pbr::OriginalName("Obsolete_ImageMap")] ObsoleteImageMap = 11,
    [pbr::OriginalName("Time")] Time = 12,
    [pbr::OriginalName("LinkButton")] LinkButton = 13,
    [pbr::OriginalName("FileUpload")] FileUpload = 14,
    [pbr::OriginalName("Calc")] Calc = 15,
    [pbr::OriginalName("Group")] Group = 16,
    [pbr::OriginalName("Handler")] Handler = 17,
    [pbr::OriginalName("Compass")] Compass = 18,
    [pbr::OriginalName("Increment")] Increment = 19,
    [pbr::OriginalName("Chart")] Chart = 20,
    /// <summary>
    /// Like number 11, 21 keeps its place, so a new kind needs a fresh number.
    /// </summary>
    [pbr::OriginalName("Obsolete_MultiRecordHolder")] ObsoleteMultiRecordHolder = 21,
    [pbr::OriginalName("Rating")] Rating = 22,
    [pbr::OriginalName("Report")] Report = 23,
    [pbr::OriginalName("Pdf")] Pdf = 24,
    /// <summary>
    /// Iframe differs in case from IFrame, and JSON and reflection use IFrame through the
    /// attribute.
    /// </summary>
    [pbr::OriginalName("IFrame")] Iframe = 25,
    [pbr::OriginalName("Sparca")] Sparca = 26,
    [pbr::OriginalName("Grid")] Grid = 27,
    [pbr::OriginalName("MediaLibrary")] MediaLibrary = 28,
    [pbr::OriginalName("MediaViewer")] MediaViewer = 29,
    [pbr::OriginalName("ListView")] ListView = 30,
    [pbr::OriginalName("RichText")] RichText = 31,
    [pbr::OriginalName("PhoneNumber")] PhoneNumber = 32,
    [pbr::OriginalName("ActivityIndicator")] ActivityIndicator = 33,
    [pbr::OriginalName("DocumentEditor")] DocumentEditor = 34,
    [pbr::OriginalName("ActionButton")] ActionButton = 35,
    /// <summary>
    /// DeviceCapture holds the highest number, 36.
    /// </summary>
    [pbr::OriginalName("DeviceCapture")] DeviceCapture = 36,
  }

}

#endregion designer generated code
