// Stands in for the phone's Bluetooth LE radio: on and available, with no peripheral in range until a test adds one.
using System;
using System.Collections.Generic;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    public sealed class SimulatedRadio : IBluetoothLE
    {
        private BluetoothState state = BluetoothState.On;

        private SimulatedRadio()
        {
            Adapter = new SimulatedAdapter(this);
        }

        public static SimulatedRadio Current { get; } = new SimulatedRadio();

        /// <summary>
        /// The peripherals in range; a test adds and removes them.
        /// </summary>
        public List<SimulatedDevice> Peripherals { get; } = new List<SimulatedDevice>();

        public bool IsAvailable { get; set; } = true;

        public bool IsOn => State == BluetoothState.On;

        public IAdapter Adapter { get; }

        public event EventHandler<BluetoothStateChangedArgs> StateChanged;

        public BluetoothState State
        {
            get => state;
            set
            {
                var oldState = state;
                state = value;
                if (oldState != value)
                {
                    StateChanged?.Invoke(this, new BluetoothStateChangedArgs(oldState, value));
                }
            }
        }
    }
}
