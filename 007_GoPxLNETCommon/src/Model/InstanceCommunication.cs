using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// Talks to the instance programs over named pipes. Its worker serves the queued requests one
    /// after the other; the results go to _updatedServices, where ReadServiceInfo takes them.
    /// <para>
    /// The pipe protocol. Each instance program serves two pipes, named after the subclass's
    /// _serverPipe and _clientPipe with "_" and the instance's ApplicationId appended. One
    /// exchange: the Manager connects to the server pipe, writes one line with the request's name
    /// (GetStatus or GetVersion) and closes it; it then connects to the client pipe and reads
    /// until the instance closes it. The reply is one "Key=Value" line each: Status=&lt;a
    /// ServiceStatus name&gt; and ProcessId=&lt;its process id&gt;, and for GetVersion also
    /// Version=&lt;its version&gt;.
    /// </para>
    /// </summary>
    public abstract class InstanceCommunication
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private const int ConnectTimeout = 500; // (ms)
        private const int ReplyTimeout = 2000; // (ms)

        protected string _serverPipe;
        protected string _clientPipe;
        protected readonly object _serviceReadLock = new object();
        protected readonly object _queueLock = new object();
        /// <summary>
        /// The last result per ApplicationId, not yet taken by ReadServiceInfo.
        /// </summary>
        protected readonly Dictionary<string, Instance> _updatedServices = new Dictionary<string, Instance>();
        protected ConcurrentQueue<(string AppId, ServiceRequest Request, Instance Service)> _serviceQueue =
            new ConcurrentQueue<(string AppId, ServiceRequest Request, Instance Service)>();
        protected readonly IInstanceControl _serviceControl;

        private readonly object _pipeLock = new object();
        private readonly AutoResetEvent _queued = new AutoResetEvent(false);
        private Thread _worker;
        private volatile bool _running;

        protected InstanceCommunication(IInstanceControl serviceControl)
        {
            _serviceControl = serviceControl;
        }

        /// <summary>
        /// Starts the worker that serves the queue.
        /// </summary>
        public void Start()
        {
            if (_worker != null) return;
            _running = true;
            _worker = new Thread(Work) { IsBackground = true, Name = "InstanceCommunication" };
            _worker.Start();
        }

        /// <summary>
        /// Watches the instance: its status requests are served from now on, the first at once.
        /// </summary>
        public void ListenService(Instance service)
        {
            service.Listening = true;
            QueueRequest(service, ServiceRequest.GetStatus);
        }

        public abstract void CheckVersion(ref Instance service);

        internal void QueueRequest(Instance service, ServiceRequest request)
        {
            string id = service.AppConfig.ApplicationId;
            lock (_queueLock)
            {
                if (_serviceQueue.Any(item => item.AppId == id && item.Request == request)) return;
                _serviceQueue.Enqueue((id, request, service));
            }
            _queued.Set();
        }

        /// <summary>
        /// Applies the last result for the instance to it; a stopped one's result is dropped.
        /// </summary>
        internal void ReadServiceInfo(ref Instance service, bool stopped)
        {
            Instance updated;
            lock (_serviceReadLock)
            {
                if (!_updatedServices.Remove(service.AppConfig.ApplicationId, out updated)) return;
            }
            if (stopped || ReferenceEquals(updated, service)) return;
            service.Status = updated.Status;
            service.UpdatedProcessId = updated.UpdatedProcessId;
            ReadVersion(ref service, ref updated);
        }

        internal void Shutdown(bool waitStopped)
        {
            _running = false;
            _queued.Set();
            if (waitStopped) _worker?.Join();
        }

        /// <summary>
        /// One exchange with the instance for its Request (GetVersion, else GetStatus). A reply
        /// is parsed into a copy of the instance and handed to UpdateServices; when the instance
        /// cannot be reached, the hooks decide its status.
        /// </summary>
        protected void ReadServer(Instance service)
        {
            string id = service.AppConfig.ApplicationId;
            var request = service.Request == ServiceRequest.GetVersion ? ServiceRequest.GetVersion : ServiceRequest.GetStatus;
            string reply = null;
            bool error = false;
            try
            {
                lock (_pipeLock)
                {
                    reply = Exchange(id, request.ToString());
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                if (!HandleUnauthorizedAccessException(ref service, ref error, uae)) return;
            }
            catch (Exception ex) when (ex is IOException || ex is TimeoutException)
            {
                if (service.Status == ServiceStatus.Stopping)
                {
                    HandleUnresponsiveStopping(ref service);
                    service.Request = ServiceRequest.None;
                    UpdateServices(service);
                    return;
                }
                error = HandlePipeConnectError(ref service, ex as IOException ?? new IOException(ex.Message, ex));
            }

            if (reply == null)
            {
                if (error)
                {
                    service.Status = CheckInstallationStatusOnError(service);
                }
                else if (!IsProcessAlive(service))
                {
                    // Not reached and no process: it has stopped (or never started); it is no
                    // longer watched.
                    service.Status = ServiceStatus.Stopped;
                    if (service.RequestedStatus == ServiceStatus.StartPending) service.RequestedStatus = ServiceStatus.Unknow;
                    service.Listening = false;
                }
                // Else the program is still starting and keeps its status.
                service.Request = ServiceRequest.None;
                UpdateServices(service);
                return;
            }

            Instance updated = service.CreateInstance(service);
            foreach (var line in reply.Split('\n').Select(text => text.TrimEnd('\r')))
            {
                if (Enum.TryParse(ParseReply(line, "Status"), out ServiceStatus status))
                {
                    updated.Status = status;
                }
                else if (int.TryParse(ParseReply(line, "ProcessId"), out int processId))
                {
                    updated.UpdatedProcessId = processId;
                }
                else if (ParseReply(line, "Version") != null)
                {
                    SetVersion(ref updated, line);
                }
            }
            ReadVersion(ref service, ref updated);
            service.Request = ServiceRequest.None;
            updated.Request = ServiceRequest.None;
            UpdateServices(updated);
        }

        /// <summary>
        /// The value of a "Key=Value" reply line for the key; null if the line has another key.
        /// </summary>
        protected string ParseReply(string line, string key)
        {
            return line != null && line.StartsWith(key + "=") ? line.Substring(key.Length + 1).Trim() : null;
        }

        /// <summary>
        /// Takes the version from the reply of the instance into the instance.
        /// </summary>
        protected abstract void ReadVersion(ref Instance service, ref Instance updatedService);
        /// <summary>
        /// Sets the version from a "Version=" reply line.
        /// </summary>
        protected abstract void SetVersion(ref Instance service, string line);
        /// <summary>
        /// Publishes a result: to _updatedServices and to the queued entries of the instance.
        /// </summary>
        protected abstract void UpdateServices(Instance service);
        /// <summary>
        /// Sets the status of a Stopping instance that does not answer.
        /// </summary>
        protected abstract void HandleUnresponsiveStopping(ref Instance service);
        /// <summary>
        /// True if not reaching the instance is an error (its status is then asked of
        /// CheckInstallationStatusOnError); false if its process decides.
        /// </summary>
        protected abstract bool HandlePipeConnectError(ref Instance service, IOException ioe);
        /// <summary>
        /// False if the exception is handled and the result published; true to go on, as an
        /// error if error is set.
        /// </summary>
        protected abstract bool HandleUnauthorizedAccessException(ref Instance service, ref bool error, UnauthorizedAccessException uae);
        protected abstract ServiceStatus CheckInstallationStatusOnError(Instance service);

        private string Exchange(string id, string request)
        {
            using (var pipe = new NamedPipeClientStream(".", _serverPipe + "_" + id, PipeDirection.Out))
            {
                pipe.Connect(ConnectTimeout);
                using (var writer = new StreamWriter(pipe))
                {
                    writer.WriteLine(request);
                }
            }
            using (var pipe = new NamedPipeClientStream(".", _clientPipe + "_" + id, PipeDirection.In, PipeOptions.Asynchronous))
            {
                pipe.Connect(ConnectTimeout);
                using (var reader = new StreamReader(pipe))
                {
                    var read = reader.ReadToEndAsync();
                    if (Task.WhenAny(read, Task.Delay(ReplyTimeout)).GetAwaiter().GetResult() != read)
                    {
                        throw new TimeoutException($"Instance {id} did not reply to {request}.");
                    }
                    return read.GetAwaiter().GetResult();
                }
            }
        }

        private static bool IsProcessAlive(Instance service)
        {
            try
            {
                return service.Process != null && !service.Process.HasExited;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Work()
        {
            while (_running)
            {
                (string AppId, ServiceRequest Request, Instance Service) item;
                bool found;
                lock (_queueLock)
                {
                    found = _serviceQueue.TryDequeue(out item);
                }
                if (!found)
                {
                    _queued.WaitOne();
                    continue;
                }
                var service = item.Service;
                if (!service.Listening || service.Request == ServiceRequest.UpdateThread) continue;
                service.Request = item.Request;
                try
                {
                    ReadServer(service);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"Request {item.Request} for instance {item.AppId} failed.");
                }
            }
        }
    }
}
