/*
 * Holds one device command: its CommandType, the parameters sent with it and whether it succeeded.
 * The default constructor gives CommandType.None, an empty list and false.
 */
using System.Collections.Generic;

namespace SyroVia.Bluetooth
{
  public class DeviceCommand : IDeviceCommand
  {
    private CommandType command;

    private List<IDeviceParameter> parameters;

    private bool success;

    public DeviceCommand()
    {
      command = CommandType.None;
      parameters = new List<IDeviceParameter>();
      success = false;
    }

    public DeviceCommand(CommandType command, List<IDeviceParameter> parameters = null, bool success = false)
    {
      this.command = command;
      // A null list is replaced by a new empty one so Parameters starts non-null; a given list is
      // kept by reference, not copied.
      if (parameters != null)
      {
        this.parameters = parameters;
      }
      else
      {
        this.parameters = new List<IDeviceParameter>();
      }

      this.success = success;
    }

    public CommandType Command => command;

    public List<IDeviceParameter> Parameters
    {
      get => parameters;
      set => parameters = value;
    }

    public bool Success
    {
      get => success;
      set => success = value;
    }
  }
}
