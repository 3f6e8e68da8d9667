/*
 * Virtual server add/edit model that adds nothing to the shared server add/edit fields.
 */
using ApplicationCatalogue.Models.Data.Base;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditVirtualServer : BaseAddEditServer
	{
	}
}
