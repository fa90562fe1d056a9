using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using SyroVia.Bluetooth.HealthDevices;

namespace SyroVia.Bluetooth
{
  /// <summary>
  /// Provides helper methods that can be used to extend classes across the assembly.
  /// </summary>
  public static class ExtensionMethods
  {
    /// <summary>
    /// Asynchronously writes the byte value of an <see cref="IWriteCommand"/> to the characteristic.
    /// </summary>
    /// <param name="cancellationToken">
    /// A cancellation token used to signal that the async operation should be cancelled.
    /// </param>
    /// <returns>
    /// Returns task that resolves to true if the operation was successful.
    /// </returns>
    public static Task<bool> WriteAsync(this ICharacteristic characteristic, IWriteCommand command,
                                        CancellationToken cancellationToken)
    {
      // Any write command can be sent directly to a characteristic, because the command supplies
      // its own byte layout through ToByteArray.
      return characteristic.WriteAsync(command.ToByteArray(), cancellationToken);
    }

    public static string AsString(this Guid guid)
    {
      return guid.ToString();
    }
  }
}
