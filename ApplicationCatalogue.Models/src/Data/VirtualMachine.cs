/*
 * Virtual machine model: a machine name and a get-only collection of associated IP addresses,
 * created with typeof(IPAddress) passed in.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Data
{
	public class VirtualMachine : BaseCloneable, IVirtualMachine
	{
		public IDataItems<IIPAddress> AssociatedIPAddresses { get; } = new DataItems<IIPAddress>(typeof(IPAddress));
		public string MachineName { get; set; }
	}
}
