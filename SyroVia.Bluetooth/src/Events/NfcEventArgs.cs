/*
 * Event data for an NFC read with an identifier and serial number; the identifier is cloned on
 * construction, so a null one throws NullReferenceException.
 */
using System;

namespace SyroVia.Bluetooth.Events
{
  public class NfcEventArgs : EventArgs
  {
    public static readonly NfcEventArgs Empty;

    private readonly byte[] identifier;

    private readonly string serialNumber;

    public NfcEventArgs(byte[] identifier, string serialNumber)
    {
      this.identifier = (byte[]) identifier.Clone();
      this.serialNumber = serialNumber;
    }

    public byte[] Identifier => identifier;

    public string SerialNumber => serialNumber;
  }
}
