namespace ApplicationCatalogue.Models.LookupDefinitions;

/// <seealso cref="ApplicationCatalogue.Models.LookupDefinitions.ExtendedSelectOption" />
public class IPAddressSelectOptions : ExtendedSelectOption
{
    /// <summary>
    /// Gets or sets the server identifier.
    /// </summary>
    /// <value>The server identifier.</value>
    public int ServerId { get; set; }
}
