/*
 * Keeps each instance on disk as a folder under the instances folder, holding an instance XML file
 * and a user app config file. AddStorage, ModifyStorage and StoreServices write both files through
 * SaveService. DeleteStorage refuses while the instance is active, uninstalls a Windows-service
 * instance, then removes its folder. LoadInstances walks every instance folder in turn: it
 * converts an old id file, reads the instance XML, rewrites outdated files and registers each
 * loaded instance with the communication object. File access is serialized on the FileManager
 * lock, and failures are logged and, unless the app runs silent, shown in message boxes.
 */
using GoPxLNETCommon.Model;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

namespace GoPxLManager.Model
{
	public class ServiceConfig : IServiceConfig
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Name of the file containing instance information.
		/// </summary>
		private static readonly string InstanceFile = "Instance.xml";

		/// <summary>
		/// Obsolete id file name that was used in old versions.
		/// </summary>
		private static readonly string OldIdFile = "id.xml";

		/// <summary>
		/// Element names matched against the root's child nodes when LoadInstance reads the XML by
		/// hand instead of deserializing it.
		/// </summary>
		public static class InstanceField
		{
			public const string Root = "Instance";
			public const string Version = "InstanceVersion";
			public const string Mode = "Mode";
			public const string RestartOnError = "RestartOnError";
			public const string Title = "Title";
			public const string ApplicationId = "ApplicationId";
		}

		private readonly ServiceCommunication _communication;
		private readonly IInstanceControl _control;
		private StudioAppCfg _appCfgFile;

		private const int DeleteWait = 1000; // (ms)

		public ServiceConfig(IInstanceControl control)
		{
			_control = control;
			// The cast throws InvalidCastException if the control hands back any other
			// communication type, so this class only works with a control that uses
			// ServiceCommunication.
			_communication = (ServiceCommunication)_control.GetCommunication();
			_appCfgFile = new StudioAppCfg();
		}

		public void AddStorage(ServiceInstance service)
		{
			try
			{
				if (SaveService(service))
				{
					Logger.Info($"Adding instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
				}
			}

			catch (Exception ex)
			{
				Logger.Error(ex, $"Instance {InstanceFile} file creation failed: {ex.Message}.");
				if (!AppContext.IsSilent)
				{
					MessageBox.Show($"Instance {InstanceFile} file creation failed: {ex.Message}", "Error", MessageBoxButton.OK,
						MessageBoxImage.Hand);
				}
			}
			// Sits outside the try, so the instance is listened to even when saving returned false
			// or threw.
			_communication.ListenService(service);
		}

		/// <summary>
		/// Same save path as AddStorage, but the instance is not registered with the communication
		/// object again.
		/// </summary>
		public void ModifyStorage(ServiceInstance service)
		{
			try
			{
				if (SaveService(service))
				{
					Logger.Info($"Modifying instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
				}
			}

			catch (Exception ex)
			{
				Logger.Error(ex, $"Instance {InstanceFile} file modification failed: {ex.Message}.");
				if (!AppContext.IsSilent)
				{
					MessageBox.Show($"Instance {InstanceFile} file modification failed: {ex.Message}", "Error", MessageBoxButton.OK,
						MessageBoxImage.Hand);
				}
			}
		}

		public void DeleteStorage(ServiceInstance service)
		{
			// Any of these four states blocks deletion; the method then returns without
			// uninstalling or touching the folder.
			var status = _control.CheckWindowsServiceStatus(service);
			if (status == ServiceStatus.Running || status == ServiceStatus.StartPending ||
				status == ServiceStatus.Restarting || status == ServiceStatus.StopPending)
			{
				Logger.Error($"Trying to delete instance {service.AppConfig.Title} {service.AppConfig.ApplicationId} while it is still running.");
				return;
			}

			if (service.Instance.Mode == ServiceMode.WindowsService)
			{
				// Uninstalling comes first so the Windows service no longer points into the folder
				// that is deleted below.
				_control.Uninstall(service);
			}

			var folder = FileManager.InstanceFolder(service);
			try
			{
				Logger.Info($"Deleting instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
				lock (FileManager.FileOperationLock())
				{
					Directory.Delete(folder, true);
					// The pause happens while the file lock is still held, so other file
					// operations wait at least this long after a delete.
					Thread.Sleep(DeleteWait);
				}
			}

			catch (Exception ex)
			{
				Logger.Error(ex, $"Instance application folder {folder} deletion failed: {ex.Message}.");
				if (!AppContext.IsSilent)
				{
					MessageBox.Show($"Instance application folder {folder} deletion failed: {ex.Message}", "Error", MessageBoxButton.OK,
						MessageBoxImage.Hand);
				}
			}
		}

		/// <summary>
		/// conversionAdminErrors becomes true if any rewrite of an instance or app config file
		/// fails. When the instances folder is missing, the early return skips
		/// AddServiceInfoRequest and yields an empty list.
		/// </summary>
		public List<ServiceInstance> LoadInstances(out bool conversionAdminErrors)
		{
			conversionAdminErrors = false;
			List<ServiceInstance> services = new List<ServiceInstance>();
			lock (FileManager.FileOperationLock())
			{
				if (!Directory.Exists(FileManager.InstancesFolder())) return services;
				Logger.Info("Loading services.");
				string[] serviceFolders = Directory.GetDirectories(FileManager.InstancesFolder());
				foreach (var serviceFolder in serviceFolders)
				{
					try
					{
						// Runs before the File.Exists check, so a folder holding only the old id
						// file already has an instance file by the time it is tested.
						ConvertV1Instances(serviceFolder);

						ServiceInstance serviceInstance;
						string file = serviceFolder + "\\" + InstanceFile;
						var userFolder = serviceFolder + "\\user";
						if (File.Exists(file))
						{
							int version = 0;
							// Example: a file whose version node is IdXmlVersion gives version 1,
							// which is below 6, so the instance file is written again in the
							// current format.
							serviceInstance = LoadInstance(file, ref version);
							if (version < InstanceInfo.ServiceInstanceVersion)
							{
								Logger.Info($"Updating {file} from version {version} to version {InstanceInfo.ServiceInstanceVersion}.");
								conversionAdminErrors |= !SaveInstance(serviceInstance, file);
							}

							var appCfg = userFolder + "\\" + StudioAppCfg.AppCfgFile;
							if (File.Exists(appCfg))
							{
								bool changed = true;
								string error = "";
								Instance instance = serviceInstance;
								// instance, changed and error are all passed by ref, so
								// LoadAppConfig and FixAppConfig report through them. The saves
								// below still use serviceInstance.
								StudioAppCfg.LoadAppConfig(appCfg, ref instance, ref changed, ref error);
								if (!string.IsNullOrEmpty(error))
								{
									error += Environment.NewLine + "Do you want to auto-fix the instance " + serviceInstance.AppConfig.Title + "?";
									// In silent mode, as with the other prompts in this method,
									// nothing is asked and the instance is not fixed.
									if (!AppContext.IsSilent && MessageBox.Show(error, "Error", MessageBoxButton.YesNo, MessageBoxImage.Hand) == MessageBoxResult.Yes)
									{
										StudioAppCfg.FixAppConfig(ref instance);
										changed = true;
									}
								}
								// An outdated instance file forces the app config to be rewritten
								// as well, even if LoadAppConfig reported no change.
								changed |= version < InstanceInfo.ServiceInstanceVersion;
								if (changed)
								{
									Logger.Info($"Updating {appCfg} from version {version} to version {InstanceInfo.ServiceInstanceVersion}.");
									conversionAdminErrors |= !SaveAppConfig(serviceInstance, appCfg);
								}
							}
							else
							{
								Logger.Warn(appCfg + " not found. Creating new one.");
								// A missing app config is not an error; a new one is written from
								// the loaded instance.
								conversionAdminErrors |= !SaveAppConfig(serviceInstance, appCfg);
							}

							Logger.Debug($"Checking if service {serviceInstance.AppConfig.Title} has admin files.");
							serviceInstance.AdminFiles = FileManager.HasAdminFiles(FileManager.InstanceFolder(serviceInstance));
						}
						else
						{
							// In silent mode a folder without an instance file is skipped and left
							// untouched.
							if (AppContext.IsSilent)
							{
								continue;
							}
							// The folder name, the text after the last backslash, is used as the
							// application id.
							var serviceId = serviceFolder.Substring(serviceFolder.LastIndexOf('\\') + 1);
							Logger.Error($"No proper instance id file for the instance {serviceFolder}.");
							if (MessageBox.Show(
									$"No proper instance id file for the instance id {serviceId}.{Environment.NewLine}" +
									$"New \"Empty instance\" will be created.{Environment.NewLine}" +
									$"You need to modify the instance to have proper values.{Environment.NewLine}" +
									$"Do you want to create the instance?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Hand) ==
								MessageBoxResult.Yes)
							{
								var serviceTitle = "Empty instance";
								// This placeholder instance is only listed in memory; nothing is
								// written to its folder here.
								serviceInstance = new ServiceInstance { AppConfig = { ApplicationId = serviceId, Title = serviceTitle } };

								Logger.Debug($"Checking if service {serviceInstance.AppConfig.Title} has admin files.");
								serviceInstance.AdminFiles = FileManager.HasAdminFiles(FileManager.InstanceFolder(serviceInstance));
							}
							else continue;
						}

						_communication.ListenService(serviceInstance);
						// Every instance that reaches the list is listening and has its pending
						// request cleared.
						serviceInstance.Request = ServiceRequest.Nothing;
						services.Add(serviceInstance);
					}

					catch (Exception ex)
					{
						// Each folder has its own catch, so one broken instance does not stop the
						// others from loading.
						var message = $"Instance {serviceFolder} {InstanceFile} file load failed";
						Logger.Error(ex, message + ".");
						if (AppContext.IsSilent)
						{
							continue;
						}

						// Without admin rights the user is only warned, because the folder holds
						// files created with administrative privileges.
						if (!Program.IsAdmin && FileManager.HasAdminFiles(serviceFolder))
						{
							MessageBox.Show(
								$"{message}:{Environment.NewLine}{ex.Message}{Environment.NewLine}Instance should be deleted, but the instance" +
								$" folder contains files created using administrative privileges.{Environment.NewLine}You can delete the instance by" +
								$" selecting  \"Run as Admin\".", "Error",
								MessageBoxButton.OK, MessageBoxImage.Hand);
							continue;
						}
						if (MessageBox.Show(
							$"{message}:{Environment.NewLine}{ex.Message}{Environment.NewLine}Do you want to delete the instance?", "Error",
							MessageBoxButton.YesNo, MessageBoxImage.Hand) == MessageBoxResult.Yes)
						{
							// The folder is moved into the faulty folder under its own name. If
							// the move throws for any reason, the folder is deleted outright
							// instead.
							var destination = FileManager.FaultyFolder() + "\\" + serviceFolder.Substring(serviceFolder.LastIndexOf('\\') + 1);
							try
							{
								Directory.Move(serviceFolder, destination);
							}

							catch (Exception)
							{
								Logger.Info($"FaultyFolder already exists. Deleting the folder {serviceFolder}.");
								Directory.Delete(serviceFolder, true);
							}

							Logger.Info($"Deleting instance folder {serviceFolder}.");
						}
					}
				}
			}
			// The whole loaded list is passed on as base Instance objects after the file lock is
			// released.
			_control.AddServiceInfoRequest(services.Cast<Instance>().ToList());
			return services;
		}

		public void StoreServices(List<ServiceInstance> services)
		{
			// Does nothing if the instances folder is missing. A false result from SaveService is
			// ignored; only exceptions are logged and shown.
			if (!Directory.Exists(FileManager.InstancesFolder())) return;
			foreach (var service in services)
			{
				try
				{
					SaveService(service);
				}

				catch (Exception ex)
				{
					Logger.Error(ex, $"Instance {InstanceFile} file saving failed: {ex.Message}.");
					if (AppContext.IsSilent)
					{
						continue;
					}
					MessageBox.Show($"Instance {InstanceFile} file saving failed: {ex.Message}", "Error", MessageBoxButton.OK,
						MessageBoxImage.Hand);
				}
			}
		}

		/// <summary>
		/// Returns false if the instance folder no longer exists or anything throws. AllowForUser
		/// runs only after a write that succeeded.
		/// </summary>
		private bool SaveInstance(ServiceInstance service, string fileName)
		{
			try
			{
				Logger.Info($"Saving instance file {fileName}.");
				// Runs before serialization, so the fields are settled before service.Instance is
				// written.
				service.UpdateInstanceFields(ref service);
				lock (FileManager.FileOperationLock())
				{
					if (Directory.Exists(FileManager.InstanceFolder(service)))
					{
						using (var sw = new StreamWriter(fileName))
						{
							// Uses the runtime type of Instance, so properties of a derived type
							// are written too. The StreamWriter replaces any existing file.
							var serializer = new XmlSerializer(service.Instance.GetType());
							serializer.Serialize(sw, service.Instance);
							sw.Flush();
						}
					}
					else
					{
						Logger.Warn($"Saving instance file {fileName} failed. Instance folder has been deleted.");
						return false;
					}

				}
				FileManager.AllowForUser(fileName);
			}

			catch (Exception ex)
			{
				Logger.Error(ex, $"Failed to save file {fileName}.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Makes two passes over the root's child nodes: the first finds the format version, the
		/// second copies the known fields. Every failure, including a missing version or a bad
		/// number, is logged and ends in the same generic exception, so callers never see the first
		/// error.
		/// </summary>
		private static ServiceInstance LoadInstance(string fileName, ref int instanceVersion)
		{
			lock (FileManager.FileOperationLock())
			{
				Logger.Info($"Loading instance file {fileName}.");
				try
				{
					ServiceInstance service = null;
					XmlDocument doc = new XmlDocument();
					doc.Load(fileName);
					XmlNodeList xmlNodeList = doc.DocumentElement?.ChildNodes;
					if (xmlNodeList != null)
					{
						foreach (XmlNode xmlNode in xmlNodeList)
						{
							if (xmlNode != null)
							{
								// The first version node found wins. InstanceVersion gives its
								// number, IdXmlVersion means version 1, and with neither the
								// version stays at the caller's value.
								if (xmlNode.Name == "InstanceVersion")
								{
									instanceVersion = Convert.ToInt32(xmlNode.InnerText);
									break;
								}
								if (xmlNode.Name == "IdXmlVersion")
								{
									instanceVersion = 1;
									break;
								}
							}
						}

						// Only a positive version builds an instance; otherwise service stays null
						// and the throw below is caught by this method's own handler.
						if (instanceVersion > 0)
						{
							// InstanceVersion is not copied from the file, so the new object keeps
							// the current version and a later save writes that version.
							InstanceInfo instance = new InstanceInfo();
							AppConfig appConfig = new AppConfig();
							foreach (XmlNode node in xmlNodeList)
							{
								switch (node.Name)
								{
									case InstanceField.Mode:
										// An unparsable mode leaves tmpMode at the enum's default
										// value rather than failing the load.
										Enum.TryParse(node.InnerText, out ServiceMode tmpMode);
										instance.Mode = tmpMode;
										break;
									case InstanceField.RestartOnError:
										instance.RestartOnError = Convert.ToBoolean(node.InnerText);
										break;
									case InstanceField.Title:
										appConfig.Title = node.InnerText;
										break;
									case InstanceField.ApplicationId:
										appConfig.ApplicationId = node.InnerText;
										break;
									case "IpAddress":
										appConfig.IpAddress = node.InnerText;
										break;
									case "WebPort":
										appConfig.WebPort = Convert.ToInt32(node.InnerText);
										break;
									case "ControlPort":
										appConfig.ControlPort = Convert.ToInt32(node.InnerText);
										break;
									// Nodes not named here are ignored.
									default:
										break;
								}
							}

							service = new ServiceInstance { Instance = instance, AppConfig = appConfig };
							ValidateInstance(service.Instance, fileName);
						}
					}

					if (service == null)
					{
						Logger.Error("Failed to parse file " + fileName + ".");
						throw new Exception("Failed to parse file " + fileName + ".");
					}

					return service;
				}
				catch (Exception ex)
				{
					Logger.Error(ex, $"Failed to open instance file {fileName}.");
				}
			}
			Logger.Error("LoadInstance failed.");
			// Reached only through the catch above, so the caller gets this message instead of the
			// original exception.
			throw new Exception("Loading from instance xml failed.");
		}

		/// <summary>
		/// Load obsolete id.xml file from the folder to convert it to new Instance.xml and user\user_app.cfg.
		/// </summary>
		/// <param name="folder"></param>
		private void ConvertV1Instances(string folder)
		{
			// After conversion id.xml is deleted, so a later load does not convert it again. If
			// the user folder cannot be created or a file cannot be saved, id.xml is kept and the
			// conversion is retried on the next load.
			string oldFile = folder + "\\" + OldIdFile;
			if (File.Exists(oldFile))
			{
				int version = 0;
				// A parse failure throws out of here into LoadInstances' per-folder handler.
				var instance = LoadInstance(oldFile, ref version);
				string file = folder + "\\" + InstanceFile;
				var userFolder = folder + "\\user";

				if (FileManager.EnsureExists(userFolder))
				{
					Logger.Info($"Updating {StudioAppCfg.AppCfgFile} from old {OldIdFile}.");
					// An instance file already in the folder is overwritten with the converted
					// data.
					if (SaveInstance(instance, file) && SaveAppConfig(instance, userFolder + "\\" + StudioAppCfg.AppCfgFile))
					{
						File.Delete(oldFile);
					}
				}
			}
		}

		/// <summary>
		/// Checks only for null; any other content is accepted.
		/// </summary>
		private static void ValidateInstance(InstanceInfo instance, string fileName)
		{
			if (instance == null)
			{
				Logger.Error("Validating invalid file " + fileName + ".");
				throw new Exception("Validating invalid file.");
			}
		}

		/// <summary>
		/// Returns true once both folders exist and both files are saved.
		/// </summary>
		private bool SaveService(ServiceInstance service)
		{
			var instanceFolder = FileManager.InstanceFolder(service);
			if (!FileManager.EnsureExists(instanceFolder)) return false;
			var userFolder = FileManager.UserFolder(service);
			if (!FileManager.EnsureExists(userFolder)) return false;

			var instanceSaved = SaveInstance(service, instanceFolder + "\\" + InstanceFile);
			// SaveAppConfig is evaluated first and SaveInstance already ran, so both files are
			// always attempted even if one save fails.
			return SaveAppConfig(service, userFolder + "\\" + StudioAppCfg.AppCfgFile) && instanceSaved;
		}

		private bool SaveAppConfig(ServiceInstance service, string appCfgFile)
		{
			if (!Directory.Exists(FileManager.InstanceFolder(service)))
			{
				// A deleted instance folder is reported as a failed save instead of being created
				// again here.
				Logger.Warn($"Saving app config file {service} failed. Instance folder has been deleted.");
				return false;
			}
			return _appCfgFile.SaveAppConfig(service, appCfgFile);
		}
	}
}
