/*
 * Builds the virtual machine host table from the standard server columns, the virtualization
 * software, a list of hosted machine names and a VirtualMachineHost button column.
 */
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using Data.Access.Interfaces;
using System.Linq;
using System.Net;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionVirtualMachineHosts : BaseServerTableDefinition<ListVirtualMachineHost>
{
    #region Helper Methods
    /// <summary>
    /// Joins each hosted machine's encoded name as an item of a bullet-free list; a host with no
    /// hosted machines gives an empty list.
    /// </summary>
    private string HostedMachines(ListVirtualMachineHost VirtualMachineHost)
    {
        var Nested = string.Join("", VirtualMachineHost.HostedMachines.Select(H => "<li>" + WebUtility.HtmlEncode(H.MachineName) + "</li>"));
        return "<ul class=\"no-bullets\">" + Nested + "</ul>";
    }
    #endregion

    #region Constructors
    public TableDefinitionVirtualMachineHosts(IDataItems<ListVirtualMachineHost> DataItems) : base(DataItems)
    {
        AddStandardColumns(false);
        AddColumn("Virtualization Software", V => V.VirtualMachineSoftware);
        AddColumn("Hosted Machines", HostedMachines);
        AddEditViewDeleteColumn("VirtualMachineHost", false);
    }
    #endregion
}
