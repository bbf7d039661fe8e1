using System;
using System.ComponentModel;
using System.ServiceProcess;

namespace QuavoDex
{
    /// <summary>
    /// Queries and switches Windows services by name.
    /// </summary>
    public static class AlbevelServiceManager
    {
        /// <summary>
        /// True when the service runs; false when it is stopped or not installed.
        /// </summary>
        public static bool isServiceRunning(string name)
        {
            try
            {
                using (ServiceController service = new ServiceController(name))
                {
                    return service.Status == ServiceControllerStatus.Running;
                }
            }
            catch (InvalidOperationException)
            {
                // Thrown when no service of that name is installed.
                return false;
            }
        }

        /// <summary>
        /// Stops the service when it runs and starts it otherwise.
        /// </summary>
        public static void toggleService(string name)
        {
            try
            {
                using (ServiceController service = new ServiceController(name))
                {
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        service.Stop();
                    } else
                    {
                        service.Start();
                    }
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is Win32Exception)
            {
                throw new AlbevelException("Could not start or stop the service " + name, e);
            }
        }
    }
}
