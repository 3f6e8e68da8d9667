/*
 * Application add/edit model: the shared application fields plus the group, CPU architecture and
 * solution ids and an integer PrimaryContact; only the group id may be null.
 */
using ApplicationCatalogue.Models.Display.Base;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditApplication : BaseApplication
	{
		public int? ApplicationGroupId { get; set; }
		public int CPUArchitectureId { get; set; }
		public int PrimaryContact { get; set; }
		public int SolutionId { get; set; }
	}
}
