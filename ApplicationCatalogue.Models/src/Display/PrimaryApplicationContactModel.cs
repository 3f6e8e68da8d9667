/*
 * Contact entry for an application, holding the contact name and flags for association, primary
 * contact, user, external contractor and having left the company.
 */
using ApplicationCatalogue.Models.Data.Base;

namespace ApplicationCatalogue.Models.Display;

public class PrimaryApplicationContactModel: BaseCloneable {
    public bool Associated { get; set; }
    public string ContactName { get; set; }
    public bool ExternalContractor { get; set; }
    public bool IsUser { get; set; }
    public bool LeftCompany { get; set; }
    public bool PrimaryContact { get; set; }
}
