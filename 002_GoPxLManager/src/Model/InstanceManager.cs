/*
 * Resolves each service's data folder under the instances folder by its ApplicationId, then runs
 * file checks on that folder. The class is a singleton created in the static constructor, but its
 * helpers are static and use no instance state. Access-right changes log failures instead of
 * throwing. The admin-file check writes its result into the service's AdminFiles flag.
 */
using GoPxLNETCommon.Model;
using NLog;
using System;
using System.IO;

namespace GoPxLManager.Model
{
    public class InstanceManager
    {
        #region Singleton implementation

        private static readonly InstanceManager _instance;

        public static InstanceManager Instance
        {
            get
            {
                return _instance;
            }
        }

        // Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
        static InstanceManager()
        {
            _instance = new InstanceManager();
        }

        private InstanceManager()
        {

        }

        #endregion

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static string InstanceFolder(Service service)
        {
            // The path is the instances folder, a backslash, then the ApplicationId GUID as text.
            // It depends only on the GUID, so two services with the same ApplicationId share one
            // folder.
            return $"{FileManager.InstancesFolder()}\\{service.AppConfig.ApplicationId}";
        }
        
        /// <summary>
        /// Exception is caught after DirectoryNotFoundException, so no failure reaches the caller.
        /// A missing folder is logged as a warning and any other failure as an error.
        /// </summary>
        public static void AllowAllFilesForUser(Service service)
        {
            var folder = InstanceFolder(service);
            
            try
            {
                FileManager.AllowAllFilesForUser(folder);
            }
            catch (DirectoryNotFoundException)
            {
                Logger.Warn($"Folder {folder} not found for service {service.AppConfig.Title} {service.AppConfig.ApplicationId} when trying to change access rights.");
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Failed to change access rights for service {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
            }
        }

        /// <summary>
        /// Service is a class, so setting AdminFiles reaches the caller's object even without ref.
        /// </summary>
        public static void CheckAdminFiles(ref Service service)
        {
            Logger.Debug($"Checking if service {service.AppConfig.Title} has admin files.");
            service.AdminFiles = FileManager.HasAdminFiles(InstanceFolder(service));
        }
    }
}
