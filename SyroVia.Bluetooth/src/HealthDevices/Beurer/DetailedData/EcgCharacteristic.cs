/*
 * Lets ECG bytes be handed to code that expects a Plugin.BLE ICharacteristic by wrapping them as
 * its Value. Only Value and the constructors do anything; every other member throws
 * NotImplementedException and ValueUpdated is never raised in this class, so the object suits only
 * code that reads Value.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  public class EcgCharacteristic : ICharacteristic
  {
    private byte[] value;

    public EcgCharacteristic(byte[] bytes)
    {
      Value = bytes;
    }

    /// <summary>
    /// Uses the header's Raw array itself, so later changes through either reference are seen by
    /// both.
    /// </summary>
    public EcgCharacteristic(EcgHeaderData header)
    {
      Value = header.Raw;
    }

    public EcgCharacteristic(List<byte[]> segments)
    {
      // Room for 82 segments of 256 bytes; positions that are not filled stay zero.
      var value = new byte[20992];
      var offset = 0;
      foreach (var bytes in segments)
      {
        // Segments past the 82nd are dropped. Each segment must have at least 256 bytes or
        // Array.Copy throws ArgumentException, and bytes after its first 256 are ignored. Example:
        // three segments fill bytes 0 to 767 and leave 20224 zeros.
        if (offset + 256 > value.Length)
        {
          break;
        }

        Array.Copy(bytes, 0, value, offset, 256);
        offset += 256;
      }

      Value = value;
    }

    public Guid Id => throw new NotImplementedException();

    public string Uuid => throw new NotImplementedException();

    public string Name => throw new NotImplementedException();

    public byte[] Value
    {
      get => value;
      set => this.value = value;
    }

    public string StringValue => throw new NotImplementedException();

    public CharacteristicPropertyType Properties => throw new NotImplementedException();

    public CharacteristicWriteType WriteType
    {
      get => throw new NotImplementedException();
      set => throw new NotImplementedException();
    }

    public bool CanRead => throw new NotImplementedException();

    public bool CanWrite => throw new NotImplementedException();

    public bool CanUpdate => throw new NotImplementedException();

    public IService Service => throw new NotImplementedException();

    public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

    public Task<IDescriptor> GetDescriptorAsync(Guid id, CancellationToken cancellationToken = default)
    {
      throw new NotImplementedException();
    }

    public Task<IReadOnlyList<IDescriptor>> GetDescriptorsAsync(CancellationToken cancellationToken = default)
    {
      throw new NotImplementedException();
    }

    public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default)
    {
      throw new NotImplementedException();
    }

    public Task StartUpdatesAsync(CancellationToken cancellationToken = default)
    {
      throw new NotImplementedException();
    }

    public Task StopUpdatesAsync(CancellationToken cancellationToken = default)
    {
      throw new NotImplementedException();
    }

    public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default)
    {
      throw new NotImplementedException();
    }
  }
}
