// Stand-in for System.ServiceProcess.ServiceController, compiled into QuavoDex when it is not
// built on Windows: these machines have no Windows service control manager, and Mono's class
// throws NotImplementedException. Each named service's status is held in memory, stopped at first.
using System;
using System.Collections.Generic;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController : IDisposable
    {
        private static readonly Dictionary<string, ServiceControllerStatus> statuses =
            new Dictionary<string, ServiceControllerStatus>();

        private readonly string name;

        public ServiceController(string name)
        {
            this.name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                ServiceControllerStatus status;
                return statuses.TryGetValue(name, out status) ? status : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            statuses[name] = ServiceControllerStatus.Running;
        }

        public void Stop()
        {
            statuses[name] = ServiceControllerStatus.Stopped;
        }

        public void Dispose()
        {
        }
    }
}
