/*
 * Holds a service's display name, service name, status, start mode and account as plain strings
 * for serialization. It only stores values and does no querying of its own.
 */
using System;

using System.Management;


namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Serializable container for services.
    /// </summary>
    [Serializable()]
    public class SerialService
    {
        private string displayName;
        private string serviceName;
        private string status;
        private string startup;
        private string serviceuser;

        /// <summary>
        /// Serializers need this parameterless constructor; every field starts null until set.
        /// </summary>
        public SerialService() { }
        
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public string StartUp
        {
            get { return startup; }
            set { startup = value; }
        }
        public string ServiceUser
        {
            get { return serviceuser; }
            set { serviceuser = value; }
        }
  
    }
}
