/*
 * Decodes an ECG recording header from a raw byte array into named fields and formats them for
 * display. Multi-byte numbers are little-endian. Parsing only runs for arrays longer than 58
 * bytes; shorter ones keep just HeaderIndex and Raw, with every other field at its default.
 */
using System;
using System.Text;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  public class EcgHeaderData
  {
    private int headerIndex;

    private short firmwareVersion;

    private short hardwareVersion;

    private int deviceId;

    private DateTime date;

    private short sampleRate;

    private byte heartRate;

    private bool isNoisy;

    private bool isTachycardia;

    private bool isBradycardia;

    private bool isPause;

    private bool isRhythm;

    private bool isWaveform;

    private byte tachycardiaValue;

    private byte bradycardiaValue;

    private byte pauseValue;

    private byte[] raw;

    public EcgHeaderData()
    {
    }

    public EcgHeaderData(int headerIndex, byte[] bytes)
    {
      HeaderIndex = headerIndex;
      // Raw keeps the caller's array itself, not a copy.
      SetRaw(bytes);

      // A null bytes array throws NullReferenceException here, after HeaderIndex and Raw are
      // already set.
      if (bytes.Length > 58)
      {
        // Low byte first: byte 4 = 0x10 and byte 5 = 0x02 give 16 + 2 * 256 = 528.
        FirmwareVerion = (short) (bytes[4] + (bytes[5] * 256));
        HardwareVerion = (short) (bytes[6] + (bytes[7] * 256));
        // Bytes 16 to 19, lowest first: 0x01, 0x00, 0x01, 0x00 give 1 + 65536 = 65537.
        DeviceID = bytes[16] + (bytes[17] * 256) + (bytes[18] * 256 * 256) + (bytes[19] * 256 * 256 * 256);
        try
        {
          // Bytes 20 to 25 are the year since 2000, month, day, hour, minute and second as plain
          // binary values. Any out-of-range part, such as month 0, lands in the catch, and Date
          // becomes DateTime.MinValue.
          Date = new DateTime(2000 + bytes[20], bytes[21], bytes[22], bytes[23], bytes[24], bytes[25]);
        }
        catch (ArgumentOutOfRangeException)
        {
          Date = DateTime.MinValue;
        }

        SampleRate = (short) (bytes[26] + (bytes[27] * 256));
        // Flags are true for any nonzero byte. Bytes 28, 29, 31 to 46, 54 and 55 are not read.
        IsNoisy = bytes[30] > 0;
        HeartRate = bytes[47];
        TachycardiaValue = bytes[48];
        BradycardiaValue = bytes[49];
        IsPause = bytes[50] > 0;
        PauseValue = bytes[51];
        IsRhythm = bytes[52] > 0;
        IsWaveform = bytes[53] > 0;
        IsTachycardia = bytes[56] > 0;
        IsBradycardia = bytes[57] > 0;
      }
    }

    public int HeaderIndex
    {
      get => headerIndex;
      set => headerIndex = value;
    }

    public short FirmwareVerion
    {
      get => firmwareVersion;
      set => firmwareVersion = value;
    }

    public short HardwareVerion
    {
      get => hardwareVersion;
      set => hardwareVersion = value;
    }

    public int DeviceID
    {
      get => deviceId;
      set => deviceId = value;
    }

    public DateTime Date
    {
      get => date;
      set => date = value;
    }

    public short SampleRate
    {
      get => sampleRate;
      set => sampleRate = value;
    }

    public byte HeartRate
    {
      get => heartRate;
      set => heartRate = value;
    }

    public bool IsNoisy
    {
      get => isNoisy;
      set => isNoisy = value;
    }

    public bool IsTachycardia
    {
      get => isTachycardia;
      set => isTachycardia = value;
    }

    public bool IsBradycardia
    {
      get => isBradycardia;
      set => isBradycardia = value;
    }

    public bool IsPause
    {
      get => isPause;
      set => isPause = value;
    }

    public bool IsRhythm
    {
      get => isRhythm;
      set => isRhythm = value;
    }

    public bool IsWaveform
    {
      get => isWaveform;
      set => isWaveform = value;
    }

    public byte TachycardiaValue
    {
      get => tachycardiaValue;
      set => tachycardiaValue = value;
    }

    public byte BradycardiaValue
    {
      get => bradycardiaValue;
      set => bradycardiaValue = value;
    }

    public byte PauseValue
    {
      get => pauseValue;
      set => pauseValue = value;
    }

    public byte[] Raw => raw;

    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.AppendLine($"Index: {HeaderIndex}");
      sb.AppendLine($"FW: {FirmwareVerion}");
      sb.AppendLine($"HW: {HardwareVerion}");
      sb.AppendLine($"ID: {DeviceID}");
      sb.AppendLine($"When: {Date}");
      sb.AppendLine($"Rate: {SampleRate}");
      sb.AppendLine($"Noisy: {IsNoisy}");
      sb.AppendLine($"BPM: {HeartRate}");
      sb.AppendLine($"Tachy: {IsTachycardia}");
      sb.AppendLine($"BRady: {IsBradycardia}");
      sb.AppendLine($"Pause: {IsPause}");
      sb.AppendLine($"PauseSeconds: {PauseValue}");
      sb.AppendLine($"Rhythm: {IsRhythm}");
      sb.AppendLine($"Waveform: {IsWaveform}");
      sb.AppendLine($"TachyBPM: {TachycardiaValue}");
      sb.AppendLine($"BradyBPM: {BradycardiaValue}");
      // Raw is printed as uppercase hex with two digits per byte and no separators, e.g. {0x0A,
      // 0xFF} as 0AFF.
      sb.AppendLine($"Raw: {string.Concat(Array.ConvertAll(Raw, b => $"{b:X2}"))}");
      return sb.ToString();
    }

    private void SetRaw(byte[] value)
    {
      raw = value;
    }
  }
}
