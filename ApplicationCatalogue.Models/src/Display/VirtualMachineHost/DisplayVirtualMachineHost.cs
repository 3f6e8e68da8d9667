/*
 * Virtual machine host display model that adds a getter-only HostedMachines collection given
 * typeof(VirtualMachine). The class carries an IgnoreProperties attribute naming Serverless.
 */
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Display.VirtualMachineHost;

[IgnoreProperties(new[] { "Serverless" })]
public class DisplayVirtualMachineHost: BaseDisplayServer, IVirtualMachineHost {
    public IDataItems<IVirtualMachine> HostedMachines { get; }= new DataItems<IVirtualMachine>(typeof(VirtualMachine));

}
