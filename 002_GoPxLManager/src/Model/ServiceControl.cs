/*
 * Runs each instance either as a plain process or as a Windows service named after its title with
 * a "GoPxLService - " prefix. Service-mode calls run sc.exe with an elevation request and then
 * poll ServiceController once a second until the expected state appears or a timeout passes; a
 * timeout brings up a message box. Process-mode calls go to the base class's StartProcess and
 * StopProcess. The constructor creates and starts the communication object that Start registers
 * each launched instance with.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Reflection;
using System.Windows;
using Microsoft.Win32;
using GoPxLNETCommon.Model;
using System.IO;
using NLog;

namespace GoPxLManager.Model
{
	public class ServiceControl : InstanceControl
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private const int WaitSecond = 1000; // (ms)
		private const int StopWait = 2000; // (ms)

		/// <summary>
		/// The timeouts are counts of one-second polling steps, so 30 means about 30 seconds of
		/// waiting.
		/// </summary>
		private const int ExecutionFailTimeout = 30; // (s)
		private const int StartFailTimeout = 60; // (s)
		private const int StartErrorFreeTime = 60; // (s)

		public ServiceControl(string storageLocation, bool isConsole, bool isAdmin, bool isDebug)
			: base(storageLocation, isConsole, isAdmin, isDebug)
		{
			_serviceType = "GoPxLService";
			// _serviceType is set before the communication object is created and started.
			_communication = new ServiceCommunication(this);
			_communication.Start();
		}

		public sealed override string GetWindowsServiceName(string title)
		{
			return _serviceType + " - " + title;
		}

		public sealed override ServiceStatus CheckWindowsServiceStatus(Instance service)
		{
			// Only Windows-service instances are queried; for a process the stored status is
			// returned unchanged.
			if (((ServiceInstance)service).Instance.Mode != ServiceMode.WindowsService) return service.Status;
			using (ServiceController sc = new ServiceController(GetServiceTitle(service)))
			{
				try
				{
					// Reading Status throws InvalidOperationException when no such service exists,
					// which is mapped to NotInstalled. Paused and other states count as Stopped,
					// and any other error keeps the previous status.
					switch (sc.Status)
					{
						case ServiceControllerStatus.StartPending:
							service.Status = ServiceStatus.StartPending;
							break;
						case ServiceControllerStatus.Running:
							service.Status = ServiceStatus.Running;
							break;
						case ServiceControllerStatus.StopPending:
							service.Status = ServiceStatus.StopPending;
							break;
						default:
							service.Status = ServiceStatus.Stopped;
							break;
					}
				}
				catch (InvalidOperationException)
				{
					service.Status = ServiceStatus.NotInstalled;
				}
				catch (Exception ex)
				{
					Logger.Error(ex, $"ServiceController check for {service.AppConfig.Title} failed.");
				}
			}
			return service.Status;
		}

		public sealed override void Install(Instance service)
		{
			if (((ServiceInstance)service).Instance.Mode != ServiceMode.WindowsService) return;
			string serviceTitle = GetServiceTitle(service);
			if (ServiceExists(serviceTitle))
			{
				if (MessageBox.Show("Instance " + serviceTitle + " already exists. " +
					"Do you want to uninstall the old instance?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Hand) == MessageBoxResult.Yes)
				{
					StopService(service);
					Uninstall(service);
					Thread.Sleep(WaitSecond);
				}
				else return;
			}
			// Quotes in the image path are escaped so the quoted exe path and its arguments travel
			// as one binPath value.
			string args = "create \"" + EscapeScArgument(serviceTitle) + "\" binPath= \"" + GetImagePath(service).Replace("\"", "\\\"") + "\"";
			StartSc(args);
			int n = 0;
			// n stops at 31 after a timeout, so n <= 30 is true only if the service appeared in
			// time.
			while (!ServiceExists(serviceTitle) && n++ < ExecutionFailTimeout)
			{
				Thread.Sleep(WaitSecond);
			}
			if (n <= ExecutionFailTimeout)
			{
				// Startup type and failure actions are set only once the service exists.
				UpdateScParameters(service);
				Thread.Sleep(WaitSecond);
			}
			else
			{
				Logger.Error("Instance " + serviceTitle + " installing failed.");
				MessageBox.Show("Instance " + serviceTitle + " installing failed.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
			}

			CheckWindowsServiceStatus(service);
		}

		public sealed override void Uninstall(Instance service)
		{
			Uninstall(GetServiceTitle(service));
			CheckWindowsServiceStatus(service);
		}

		public sealed override void Uninstall(string serviceTitle)
		{
			if (!ServiceExists(serviceTitle)) return;
			string args = "delete \"" + EscapeScArgument(serviceTitle) + "\"";
			StartSc(args);
			int n = 0;
			while (ServiceExists(serviceTitle) && n++ < ExecutionFailTimeout)
			{
				Thread.Sleep(WaitSecond);
			}
			// n passes 30 only when the service was still present after the last poll.
			if (n > ExecutionFailTimeout)
			{
				Logger.Error("Instance " + serviceTitle + " uninstalling failed.");
				MessageBox.Show("Instance " + serviceTitle + " uninstalling failed.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		public sealed override void Start(Instance service)
		{
			// Set before anything else, so the request stays recorded even if starting fails.
			service.RequestedStatus = ServiceStatus.StartPending;
			if (((ServiceInstance)service).Instance.Mode == ServiceMode.WindowsService)
			{
				// Only a service that Windows does not know is installed first.
				if (CheckWindowsServiceStatus(service) == ServiceStatus.NotInstalled)
				{
					Install(service);
				}
				// May offer to reinstall when the registered image path differs from the current
				// one.
				CheckServicePath(service);
				StartService(service);
			}
			else
			{
				// A process that fails to start is not registered with the communication object.
				if (!StartProcess(service)) return;
			}
			_communication.ListenService(service);
		}

		public sealed override void Stop(Instance service)
		{
			if (((ServiceInstance)service).Instance.Mode == ServiceMode.WindowsService)
			{
				StopService(service);
				CheckWindowsServiceStatus(service);
			}
			else
			{
				StopProcess(service);
			}
		}

		public sealed override void InformServiceStopped(Instance service)
		{
			lock (_stoppedServiceLock)
			{
				// Only process-mode ids are recorded; a stopped Windows service is ignored here.
				if (((ServiceInstance)service).Instance.Mode == ServiceMode.Process)
				{
					_stoppedServices.Add(service.AppConfig.ApplicationId);
				}
			}
		}

		public sealed override SortedSet<string> FindInstalledServices()
		{
			SortedSet<string> instanceTitles = new SortedSet<string>();
			ServiceController[] scServices = ServiceController.GetServices();
			try
			{
				// Matches by name prefix and returns the titles without it; the sorted set also
				// drops duplicates.
				foreach (ServiceController scTemp in scServices)
				{
					string serviceTypeHeader = _serviceType + " - ";
					if (scTemp.ServiceName.StartsWith(serviceTypeHeader))
					{
						instanceTitles.Add(scTemp.ServiceName.Substring(serviceTypeHeader.Length));
					}
				}
			}
			finally
			{
				// Every controller from GetServices is disposed, even if the loop throws.
				foreach (ServiceController tmp in scServices)
				{
					tmp.Dispose();
				}
			}
			return instanceTitles;
		}

		public sealed override void CheckVersion(ref Instance instance)
		{
			_communication.CheckVersion(ref instance);
		}

		public sealed override InstanceCommunication GetCommunication()
		{
			return _communication;
		}

		public sealed override string GetInstanceBinaryPath()
		{
			var location = Assembly.GetEntryAssembly()?.Location;
			// The service executable is expected next to the entry assembly; with no entry
			// assembly location this throws.
			if (location != null) return Path.GetDirectoryName(location) + "\\GoPxLService.exe";
			throw new FieldAccessException("Exe path not found from assembly");
		}

		protected sealed override void StartAdminProcess(ref Instance service, string filename, string arguments)
		{
			service.Process = UserAccount.CreateProcessAsUser(@filename, arguments, _isConsole);
		}

		private string GetImagePath(Instance service)
		{
			// Used both when creating the service and when comparing against the registry, so both
			// see the same string for the same instance and debug flag.
			return "\"" + GetInstanceBinaryPath() + "\" " + GetCodedInstanceAppArguments(service, Program.IsDebug);
		}

		private string GetServiceTitle(Instance service)
		{
			return GetWindowsServiceName(service.AppConfig.Title);
		}

		private static string EscapeScArgument(string value)
		{
			// A null value stays null.
			return value?.Replace("\"", "\\\"");
		}

		private static bool ServiceExists(string serviceTitle)
		{
			try
			{
				using (ServiceController sc = new ServiceController(serviceTitle))
				{
					var tmp = sc.Status; // reads Status to throw InvalidOperationException if not found
					return true;
				}
			}
			catch (InvalidOperationException)
			{
			}
			catch (Exception ex)
			{
				Logger.Error(ex, $"ServiceController check for {serviceTitle} failed.");
			}
			return false;
		}

		private void StartService(Instance service)
		{
			string serviceTitle = GetServiceTitle(service);
			if (!ServiceExists(serviceTitle)) return;
			string args = "start \"" + EscapeScArgument(serviceTitle) + "\"";
			StartSc(args);
			int n = 0;
			using (ServiceController sc = new ServiceController(serviceTitle))
			{
				sc.Refresh();
				// Waits up to about 60 seconds for Running; on timeout the error is shown but
				// nothing is rolled back.
				while (sc.Status != ServiceControllerStatus.Running && n++ < StartFailTimeout)
				{
					Thread.Sleep(WaitSecond);
					sc.Refresh();
				}
			}
			if (n > StartFailTimeout)
			{
				Logger.Error("Instance " + serviceTitle + " starting failed.");
				MessageBox.Show("Instance " + serviceTitle + " starting failed.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private void StopService(Instance service)
		{
			try
			{
				string serviceTitle = GetServiceTitle(service);
				// This early return also skips resetting RequestedStatus at the end.
				if (!ServiceExists(serviceTitle)) return;
				string args = "stop \"" + EscapeScArgument(serviceTitle) + "\"";
				StartSc(args);
				int n = 0;
				using (ServiceController sc = new ServiceController(serviceTitle))
				{
					sc.Refresh();
					while (sc.Status != ServiceControllerStatus.Stopped && n++ < ExecutionFailTimeout)
					{
						Thread.Sleep(WaitSecond);
						sc.Refresh();
					}
				}
				if (n > ExecutionFailTimeout)
				{
					Logger.Error("Instance " + serviceTitle + " stopping failed.");
					MessageBox.Show("Instance " + serviceTitle + " stopping failed.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				// Runs even after a stop timeout, so file permissions are loosened while the
				// service may still be running.
				FileManager.AllowAllFilesForUser(service);
				Logger.Debug($"ServiceInstance {service.AppConfig.Title} {service.AppConfig.ApplicationId} stopped.");
			}
			catch (InvalidOperationException ex)
			{
				Logger.Error(ex, $"Instance {_serviceType} - {service.AppConfig.Title} {service.AppConfig.ApplicationId} stopping failed.");
				MessageBox.Show("Instance " + _serviceType + " - " + service.AppConfig.Title + " stopping failed.", "Error", MessageBoxButton.OK,
					MessageBoxImage.Hand);
			}
			service.RequestedStatus = ServiceStatus.Blank;
		}

		private void UpdateScParameters(Instance service)
		{
			string serviceTitle = GetServiceTitle(service);
			string args = "config \"" + EscapeScArgument(serviceTitle) + "\" start= auto";
			StartSc(args);
			Thread.Sleep(WaitSecond);
			// With RestartOnError, the failure counter resets after 60 s and each failure action
			// restarts after a 4000 ms delay. Without it, reset 0 and an empty action list are
			// passed.
			int resetPeriod = ((ServiceInstance)service).Instance.RestartOnError ? StartErrorFreeTime : 0;
			string actions = ((ServiceInstance)service).Instance.RestartOnError ? "restart/4000/restart/4000/restart/4000//" : "";
			string failureArgs = $"failure \"{EscapeScArgument(serviceTitle)}\" reset= {resetPeriod} actions= {actions}";
			StartSc(failureArgs);
		}

		/// <summary>
		/// Waits for sc.exe to exit but ignores its exit code; a failed launch, such as a declined
		/// elevation prompt, is only logged. Callers learn the outcome by polling.
		/// </summary>
		private void StartSc(string arguments)
		{
			using (Process process = new Process())
			{
				process.StartInfo.FileName = "sc.exe";
				process.StartInfo.Arguments = arguments;
				process.StartInfo.CreateNoWindow = true;
				// The runas verb takes effect only with UseShellExecute. It asks for elevation so
				// that sc can change services.
				process.StartInfo.UseShellExecute = true;
				process.StartInfo.Verb = "runas";
				try
				{
					process.Start();
					process.WaitForExit();
				}
				catch (Exception ex)
				{
					Logger.Error(ex, $"Failed to start SC with arguments {arguments}.");
				}
			}
		}

		private void CheckServicePath(Instance service)
		{
			try
			{
				// Registry.GetValue returns null when the service key is missing and the ""
				// default when the key exists without an ImagePath value.
				string registryPath = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\" + 
					GetServiceTitle(service), "ImagePath", "");
				if (registryPath == null) return;
				string imagePath = GetImagePath(service);
				// An exact string compare: any difference in exe location or in the coded
				// arguments prompts a reinstall.
				if (registryPath != imagePath)
				{
					if (MessageBox.Show("Instance " + service.AppConfig.Title + " has been used from a different "+
						"location/version." + Environment.NewLine +
						"The Windows service might fail to start if not reinstalled with the current version." + Environment.NewLine +
						"Do you want to update and reinstall the instance?", "Warning", MessageBoxButton.YesNo,
						MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
					{
						Logger.Info($"Reinstalling outdated instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
						Uninstall(service);
						Thread.Sleep(StopWait);
						Install(service);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex, $"Instance {service.AppConfig.Title} {service.AppConfig.ApplicationId} path checking failed.");
			}
		}
	}
}
