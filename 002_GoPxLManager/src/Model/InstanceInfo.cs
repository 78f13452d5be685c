/*
 * Holds per-instance settings serialized to XML; AppVersion is left out, and new objects start at
 * the current format version and in process mode.
 */
using System.Xml.Serialization;

namespace GoPxLManager.Model
{
	public class InstanceInfo
	{
		public const int ServiceInstanceVersion = 6;

		[XmlIgnore]
		public string AppVersion { get; set; }

		public bool RestartOnError { get; set; }
		public string Title { get; set; }
		public string ApplicationId { get; set; }
		public int InstanceVersion { get; set; } = ServiceInstanceVersion;
		public ServiceMode Mode { get; set; } = ServiceMode.Process;
	}
}
