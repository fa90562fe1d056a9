using System;

namespace SyroVia
{
    /// <summary>
    /// App level configuration object.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Empty constructor; InstanceId stays Guid.Empty until it is set.
        /// </summary>
        public AppConfig()
        {

        }

        /// <summary>
        /// Instance related to this app configuration.
        /// </summary>
        public Guid InstanceId { get; set; }
    }
}
