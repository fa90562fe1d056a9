/*
 * Base for Bluetooth dialogs that gates their work on permissions. SetArgumentsAsync either skips
 * the checks for a reconnect or checks Bluetooth and Location access. It then calls the
 * OnBluetoothEnabled hook, or it disables Bluetooth and builds a message listing what is missing.
 * Derived view models override OnBluetoothEnabled to start their Bluetooth work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using SyroVia.PlatformServices;
using SyroVia.ViewModels;
using Xamarin.Forms;

namespace SyroVia.Bluetooth.ViewModels
{
	public class BluetoothViewModelBase : DialogViewModelBase
    {
        private string permissionsMessage;
        /// <summary>
        /// Starts true, so bound controls stay enabled until a permission check reports a denial.
        /// </summary>
        private bool isBluetoothEnabled = true;
        private bool areButtonsEnabled = true;

        public BluetoothViewModelBase() { }

        public bool IsBluetoothEnabled
        {
            get => isBluetoothEnabled;
            set => SetProperty(ref isBluetoothEnabled, value);
        }

        public string PermissionsMessage
        {
            get => permissionsMessage;
            set => SetProperty(ref permissionsMessage, value);
        }

        public bool AreButtonsEnabled
        {
            get => areButtonsEnabled;
            set => SetProperty(ref areButtonsEnabled, value);
        }

        public override async Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // Only a boolean true under the reconnect key bypasses the permission checks; a
            // missing key, a non-boolean value or false falls through to them.
            if (arguments.TryGetValue(Constants.ARG_ReconnectDevice, out object reconnect) && reconnect is bool && (bool)reconnect)
            {
                OnBluetoothEnabled(arguments);
            }
            else
            {
                var permissionService = DependencyService.Get<IPermissionService>();
                // Only denied results (State false) are kept, and those from both permission
                // groups end up in one list.
                var permissionResults = (await permissionService.CheckAccessAsync(Permission.Bluetooth)).Where(x => !x.State).ToList();

                permissionResults.AddRange((await permissionService.CheckAccessAsync(Permission.Location)).Where(x => !x.State));

                if (permissionResults.Any())
                {
                    IsBluetoothEnabled = false;

                    var stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine(Localisation.AppResources.PermissionsAreRequired);

                    foreach (var permission in permissionResults)
                    {
                        // Each denied permission adds one line, looked up by the resource key
                        // "Permission_" plus the permission name. With two denials the message is
                        // the header, two permission lines, a blank line and the closing text.
                        stringBuilder.AppendLine(Localisation.AppResources.ResourceManager.GetString($"Permission_{permission.Permission}"));
                    }

                    stringBuilder.AppendLine();
                    stringBuilder.Append(Localisation.AppResources.PleaseEnableFeatures);

                    PermissionsMessage = stringBuilder.ToString();
                }
                else
                {
                    this.OnBluetoothEnabled(arguments);
                }
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Buttons are re-enabled each time the view appears.
            this.AreButtonsEnabled = true;
        }

        protected virtual void OnBluetoothEnabled(IDictionary<string, object> arguments) { }
    }
}
