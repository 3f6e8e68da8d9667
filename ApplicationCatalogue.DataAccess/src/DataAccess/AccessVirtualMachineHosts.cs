using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display.VirtualMachineHost;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using System.Data;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 /// <summary>
 /// Virtual machine hosts come back as one result set of hosts plus child result sets that are
 /// matched to each host by its Id.
 /// </summary>
 public class AccessVirtualMachineHosts : BaseDataAccess<VirtualMachineHost, ListVirtualMachineHost, DisplayVirtualMachineHost, VirtualMachineHost>
 {
  public AccessVirtualMachineHosts(IDataAccess DataAccess) : base(DataAccess) {}

  /// <summary>
  /// Table 1 holds IP addresses keyed by server id, and table 2 holds hosted machines keyed by
  /// VirtualizationHostId. Every host scans both tables in full.
  /// </summary>
  protected override void SetCustomPropertiesListItems(DataItems<ListVirtualMachineHost> ListItems, DataSet Data) {
   base.SetCustomPropertiesListItems(ListItems, Data);

   foreach (var virtualMachineHost in ListItems) {
    // add in IP Addresses
    DataItemsHelper.PopulateItems(virtualMachineHost.IPAddresses, Data.Tables[1], R => R.Field<int>(FieldServerId) == virtualMachineHost.Id);

    // add in hosted machines
    DataItemsHelper.PopulateItems(virtualMachineHost.HostedMachines, Data.Tables[2], R => R.Field<int>("VirtualizationHostId") == virtualMachineHost.Id);
   }
  }

  /// <summary>
  /// Retrieve a single item
  /// </summary>
  /// <param name="Parameters"></param>
  /// <returns></returns>
  public override DisplayVirtualMachineHost RetrieveItem(params IParameter[] Parameters) {
   // Result sets are read by position: the host, its IP addresses, its hosted machines, the
   // machines' IP addresses, and then related applications in the last table.
   var ds = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);
   var display = new DisplayVirtualMachineHost();

   DataItemHelper.PopulateProperties(display, ds.Tables[TableServerDetails]);
   DataItemsHelper.PopulateItems(display.IPAddresses, ds.Tables[TableServerIPDetails]);
   DataItemsHelper.PopulateItems(display.HostedMachines, ds.Tables[2]);

   // Each hosted machine is cast to VirtualMachine, so any other item type throws here. Each
   // machine gets the rows of table 3 whose ServerId is its own.
   foreach (var HostedMachine in display.HostedMachines) {
    DataItemsHelper.PopulateItems(((VirtualMachine)HostedMachine).AssociatedIPAddresses, ds.Tables[3], R => R.Field<int>(FieldServerId) == HostedMachine.Id);
   }

   // Related applications are taken from the last table, whatever the total table count is.
   DataItemsHelper.PopulateItems(display.RelatedApplications, ds.Tables[ds.Tables.Count - 1]);

   return display;
  }

  /// <summary>
  /// Reads the same result sets as RetrieveItem: the host, its IP addresses, its hosted machines
  /// and, in the last table, related applications.
  /// </summary>
  protected override VirtualMachineHost InternalRetrieveItemForEdit(int Id) {
   var item = base.InternalRetrieveItemForEdit(Id);
   var ds = ExecuteStoredProcedure(RetrieveItemForEditProcedureName, GetIdParameter(Id));

   DataItemHelper.PopulateProperties(item, ds.Tables[TableServerDetails]);
   DataItemsHelper.PopulateItems(item.IPAddresses, ds.Tables[TableServerIPDetails]);
   DataItemsHelper.PopulateItems(item.HostedMachines, ds.Tables[2]);
   DataItemsHelper.PopulateItems(item.RelatedApplications, ds.Tables[ds.Tables.Count - 1]);

   return item;
  }
 }
}
