/*
 * Integration tests that drive AccessVirtualMachineHosts, AccessWebServer and AccessWebSite
 * against the database that Database connects to. Each test adds a record through an access class,
 * reads its id back with raw SQL, updates it, and then seeds child rows (IP addresses, guest
 * servers, sites, bindings, linked applications) directly in SQL, so the list, display and edit
 * queries have related data to gather. Every test ends by showing that delete is refused while
 * child rows exist and succeeds once they are gone. Names come from Database.Unique so that
 * lookups by name find this run's rows.
 */
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Display.VirtualMachineHost;
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using System;
using System.Linq;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class HostAndWebDataAccessTests
	{
		/// <summary>
		/// One session value, converted implicitly from a new Guid, is passed to every add and
		/// update in this class.
		/// </summary>
		private static readonly UserSession Session = Guid.NewGuid();

		/// <summary>
		/// The adds here return no id, so it is read back by name; MAX(Id) picks the newest row if
		/// a name were ever repeated.
		/// </summary>
		private static int IdOf(string Name) => Convert.ToInt32(Database.Scalar("SELECT MAX(Id) FROM Server WHERE ServerName = @p0", Name));

		[Fact]
		public void ManagesVirtualMachineHosts()
		{
			string software = Database.Unique("hyper"), name = Database.Unique("host");
			Database.Insert("INSERT INTO VirtualizationSoftware (ProductName) VALUES (@p0)", software);
			AccessVirtualMachineHosts access = new AccessVirtualMachineHosts(Database.Access());
			access.AddItem(new VirtualMachineHost { ServerName = name, VirtualMachineSoftware = software, InstanceType = InstanceType.Utility }, Session);
			int id = IdOf(name);
			// The update must carry the id found above; it moves the host from Utility to
			// Production and sets CanUseDNS, which the listing checks below.
			access.UpdateItem(new VirtualMachineHost { Id = id, ServerName = name, VirtualMachineSoftware = software, InstanceType = InstanceType.Production, CanUseDNS = true }, Session);
			Database.Insert("INSERT INTO IPAddress (ServerId, IPAddressV4) VALUES (@p0, '10.9.0.1')", id);
			// Two guest servers point at the host through VirtualizationHostId, and each gets its
			// own address next, so the display can show addresses per guest.
			int vm1 = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, VirtualizationHostId) VALUES ('vm-a', 10, @p0)", id);
			int vm2 = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, VirtualizationHostId) VALUES ('vm-b', 10, @p0)", id);
			Database.Insert("INSERT INTO IPAddress (ServerId, IPAddressV4) VALUES (@p0, '10.9.0.2'), (@p1, '10.9.0.3')", vm1, vm2);
			int application = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('on vm-a')");
			// The application is linked to guest vm-a only, yet it shows up in the host's
			// RelatedApplications below, so applications are gathered through hosted machines.
			Database.Scalar("INSERT INTO ApplicationServer VALUES (@p0, @p1)", application, vm1);

			// The list view holds only the host's own address, with the hosted machines in the
			// order vm-a, vm-b.
			ListVirtualMachineHost listed = access.RetrieveItems().Single(H => H.Id == id);
			Assert.Equal((software, InstanceType.Production, true), (listed.VirtualMachineSoftware, listed.InstanceType, listed.CanUseDNS));
			Assert.Equal("10.9.0.1", listed.IPAddresses.Single().IPAddressV4);
			Assert.Equal(new[] { "vm-a", "vm-b" }, listed.HostedMachines.Select(M => ((VirtualMachine)M).MachineName));

			DisplayVirtualMachineHost shown = access.RetrieveItem(id);
			Assert.Equal((name, software), (shown.ServerName, shown.VirtualMachineSoftware));
			Assert.Equal("10.9.0.1", shown.IPAddresses.Single().IPAddressV4);
			Assert.Equal(new[] { "10.9.0.2" }, ((VirtualMachine)shown.HostedMachines.First()).AssociatedIPAddresses.Select(A => A.IPAddressV4));
			Assert.Equal(new[] { "10.9.0.3" }, ((VirtualMachine)shown.HostedMachines.Last()).AssociatedIPAddresses.Select(A => A.IPAddressV4));
			Assert.Equal(application, shown.RelatedApplications.Single().Id);

			// Delete is refused while servers still name this host; clearing VirtualizationHostId
			// detaches them, and the delete then succeeds even though the host's own IP address
			// row remains.
			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(id).ErrorCode);
			Database.Scalar("UPDATE Server SET VirtualizationHostId = NULL WHERE VirtualizationHostId = @p0", id);
			Assert.Equal(ErrorCode.Success, access.DeleteItem(id).ErrorCode);
		}

		[Fact]
		public void ManagesWebServers()
		{
			string name = Database.Unique("web");
			AccessWebServer access = new AccessWebServer(Database.Access());
			// Added as Test, then updated to Production with notes; the display and edit checks
			// below expect the updated values.
			access.AddItem(new AddEditWebServer { ServerName = name, InstanceType = InstanceType.Test }, Session);
			int id = IdOf(name);
			access.UpdateItem(new AddEditWebServer { Id = id, ServerName = name, InstanceType = InstanceType.Production, Notes = "front" }, Session);
			Database.Insert("INSERT INTO IPAddress (ServerId, IPAddressV4) VALUES (@p0, '10.8.0.1')", id);
			int shop = Database.Insert("INSERT INTO WebSite (ServerId, SiteName, InstanceTypeId) VALUES (@p0, 'shop', 4)", id);
			int blog = Database.Insert("INSERT INTO WebSite (ServerId, SiteName, InstanceTypeId) VALUES (@p0, 'blog', 4)", id);
			// images hangs under shop with ApplicationOrVirtualFolder 1, and thumbs under images
			// with 0; the display below maps 1 to VirtualDirectory and 0 to Application.
			int images = Database.Insert("INSERT INTO WebSite (ServerId, ParentSiteId, ApplicationOrVirtualFolder, SiteName) VALUES (@p0, @p1, 1, 'images')", id, shop);
			Database.Insert("INSERT INTO WebSite (ServerId, ParentSiteId, ApplicationOrVirtualFolder, SiteName) VALUES (@p0, @p1, 0, 'thumbs')", id, images);
			Database.Insert("INSERT INTO WebSiteBinding (WebSiteId, LinkAddress, IncludesHTTPS) VALUES (@p0, 'https://shop.example', TRUE), (@p1, 'http://blog.example', FALSE)", shop, blog);

			ListWebServer listed = access.RetrieveItems().Single(S => S.Id == id);
			Assert.Equal(("front", "10.8.0.1"), (listed.Notes, listed.IPAddresses.Single().IPAddressV4));
			// Only the two top-level sites are listed, in the order blog, shop, each with its
			// single binding; images and thumbs do not appear here.
			Assert.Equal(new[] { ("blog", "http://blog.example"), ("shop", "https://shop.example") }, listed.WebSites.Select(W => (W.SiteName, W.Bindings.Single().WebAddress)));

			DisplayWebServer shown = access.RetrieveItem(id);
			Assert.Equal((name, InstanceType.Production), (shown.ServerName, shown.InstanceType));
			IWebSite shownShop = shown.WebSites.Single(W => W.SiteName == "shop");
			Assert.Equal(("https://shop.example", true), (shownShop.Bindings.Single().WebAddress, shownShop.Bindings.Single().IncludesHttps));
			Assert.Equal("http://blog.example", shown.WebSites.Single(W => W.SiteName == "blog").Bindings.Single().WebAddress);
			// shop has one child, images, which holds thumbs, so child nodes come back nested
			// rather than flattened.
			IChildVirtualDirectoryOrApplication folder = shownShop.ChildItems.Single();
			Assert.Equal(("images", WebSiteChildNodeType.VirtualDirectory), (folder.Name, folder.NodeType));
			Assert.Equal(("thumbs", WebSiteChildNodeType.Application), (folder.ChildNodes.Single().Name, folder.ChildNodes.Single().NodeType));

			AddEditWebServer edited = access.RetrieveItemForEdit(id);
			// The edit model counts only the two top-level sites.
			Assert.Equal((name, "front", 2), (edited.ServerName, edited.Notes, edited.WebSites.Count));

			// Sites block deleting this server, so a second server with no children is added and
			// deleted to cover the success path, leaving the first server in place.
			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(id).ErrorCode);
			access.AddItem(new AddEditWebServer { ServerName = name + "x" }, Session);
			Assert.Equal(ErrorCode.Success, access.DeleteItem(IdOf(name + "x")).ErrorCode);
		}

		[Fact]
		public void ManagesWebSites()
		{
			int server = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId) VALUES ('site host', 5)");
			string name = Database.Unique("site");
			AccessWebSite access = new AccessWebSite(Database.Access());
			access.AddItem(new AddEditWebSite { ServerId = server, SiteName = name, PathForFiles = "/srv/a", InstanceType = InstanceType.Test }, Session);
			// RetrieveItems takes a server id; the new server has exactly one site, and the
			// listing joins in the server's name.
			ListWebSite listed = access.RetrieveItems(server).Single();
			Assert.Equal((name, "/srv/a", "site host", InstanceType.Test), (listed.SiteName, listed.PathForFiles, listed.ServerName, listed.InstanceType));
			// The update sends no InstanceType; only the path and notes are checked afterwards.
			access.UpdateItem(new AddEditWebSite { Id = listed.Id, ServerId = server, SiteName = name, PathForFiles = "/srv/b", Notes = "n" }, Session);
			int address = Database.Insert("INSERT INTO IPAddress (ServerId, IPAddressV4) VALUES (@p0, '10.7.0.1')", server);
			// The binding refers to an IP address row by IPAddressId, which the display resolves
			// to BoundAddress 10.7.0.1.
			Database.Insert("INSERT INTO WebSiteBinding (WebSiteId, IPAddressId, LinkAddress, IncludesHTTPS) VALUES (@p0, @p1, 'https://s.example', TRUE)", listed.Id, address);
			// api sits under the site with its own physical path, and docs sits under api, giving
			// two levels of children.
			int child = Database.Insert("INSERT INTO WebSite (ServerId, ParentSiteId, ApplicationOrVirtualFolder, SiteName, PhysicalPath) VALUES (@p0, @p1, 0, 'api', '/srv/api')",
				server, listed.Id);
			Database.Insert("INSERT INTO WebSite (ServerId, ParentSiteId, ApplicationOrVirtualFolder, SiteName) VALUES (@p0, @p1, 1, 'docs')", server, child);
			int application = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('on site')");
			Database.Scalar("INSERT INTO ApplicationWebSite VALUES (@p0, @p1)", application, listed.Id);

			DisplayWebSite shown = access.RetrieveItem(listed.Id);
			Assert.Equal(("/srv/b", "n"), (shown.PathForFiles, shown.Notes));
			Assert.Equal(("10.7.0.1", "https://s.example"), (shown.Bindings.Single().BoundAddress, shown.Bindings.Single().WebAddress));
			IChildVirtualDirectoryOrApplication api = shown.ChildItems.Single();
			Assert.Equal(("api", "/srv/api", "docs"), (api.Name, api.PhysicalPath, api.ChildNodes.Single().Name));
			Assert.Equal(application, shown.RelatedApplications.Single().Id);

			AddEditWebSite edited = access.RetrieveItemForEdit(listed.Id);
			// The edit model brings back the server's name as well as its id.
			Assert.Equal((name, server, "site host"), (edited.SiteName, edited.ServerId, edited.ServerName));
			Assert.Equal("https://s.example", edited.Bindings.Single().WebAddress);

			// The site and api each have a child, so both deletes are refused; only the leaf docs,
			// found by its parent id, can be deleted.
			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(listed.Id).ErrorCode);
			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(child).ErrorCode);
			Assert.Equal(ErrorCode.Success, access.DeleteItem(Convert.ToInt32(Database.Scalar("SELECT Id FROM WebSite WHERE ParentSiteId = @p0", child))).ErrorCode);
		}
	}
}
