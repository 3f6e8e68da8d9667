using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;
using System;

namespace ApplicationCatalogue.Models.Lists;

/// <summary>
/// Application list row. The seven required-server collections are named for exclusion from data
/// access and are set separately. Contacts is created with ProductSpecialist as its item type.
/// </summary>
[IgnoreProperties("RequiredServersDevelopment", "RequiredServersMixedEnvironments", "RequiredServersProduction", "RequiredServersTest", "RequiredServersUAT", "RequiredServersUnknown", "RequiredServersUtility")]
public class ListApplication : BaseListItem, IApplication
{
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="ListApplication"/> is active.
    /// </summary>
    /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
    public bool Active { get; set; }

    /// <summary>
    /// Gets or sets the name of the application.
    /// </summary>
    /// <value>The name of the application.</value>
    public string ApplicationName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [customer facing].
    /// </summary>
    /// <value><c>true</c> if [customer facing]; otherwise, <c>false</c>.</value>
    public bool CustomerFacing { get; set; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>The description.</value>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the notes.
    /// </summary>
    /// <value>The notes.</value>
    public string Notes { get; set; }

    /// <summary>
    /// Gets or sets the name of the solution.
    /// </summary>
    /// <value>The name of the solution.</value>
    public string SolutionName { get; set; }

    /// <summary>
    /// Gets or sets the source control.
    /// </summary>
    /// <value>The source control.</value>
    [AlternativeFieldName("SourceControl")]
    public string SourceControl { get; set; }

    /// <summary>
    /// Gets or sets the support end date.
    /// </summary>
    /// <value>The support end date.</value>
    public DateTime? SupportEndDate { get; set; }

    /// <summary>
    /// Gets the contacts.
    /// </summary>
    /// <value>The contacts.</value>
    public IDataItems<IProductSpecialist> Contacts { get; } = new DataItems<IProductSpecialist>(typeof(ProductSpecialist));

    /// <summary>
    /// Gets or sets the required servers development.
    /// </summary>
    /// <value>The required servers development.</value>
    public IDataItems<ListApplicationServer> RequiredServersDevelopment { get; set; }

    /// <summary>
    /// Gets or sets the required servers mixed environments.
    /// </summary>
    /// <value>The required servers mixed environments.</value>
    public IDataItems<ListApplicationServer> RequiredServersMixedEnvironments { get; set; }
    /// <summary>
    /// Gets or sets the required servers production.
    /// </summary>
    /// <value>The required servers production.</value>
    public IDataItems<ListApplicationServer> RequiredServersProduction { get; set; }

    /// <summary>
    /// Gets or sets the required servers test.
    /// </summary>
    /// <value>The required servers test.</value>
    public IDataItems<ListApplicationServer> RequiredServersTest { get; set; }

    /// <summary>
    /// Gets or sets the required servers uat.
    /// </summary>
    /// <value>The required servers uat.</value>
    public IDataItems<ListApplicationServer> RequiredServersUAT { get; set; }

    /// <summary>
    /// Gets or sets the required servers unknown.
    /// </summary>
    /// <value>The required servers unknown.</value>
    public IDataItems<ListApplicationServer> RequiredServersUnknown { get; set; }

    /// <summary>
    /// Gets or sets the required servers utility.
    /// </summary>
    /// <value>The required servers utility.</value>
    public IDataItems<ListApplicationServer> RequiredServersUtility { get; set; }

    /// <summary>
    /// Gets or sets the created by.
    /// </summary>
    /// <value>The created by.</value>
    public string CreatedBy { get; set; }

    /// <summary>
    /// Gets or sets the created date time.
    /// </summary>
    /// <value>The created date time.</value>
    public DateTime CreatedDateTime { get; set; }

    /// <summary>
    /// Gets or sets the updated by.
    /// </summary>
    /// <value>The updated by.</value>
    public string UpdatedBy { get; set; }

    /// <summary>
    /// Gets or sets the updated date.
    /// </summary>
    /// <value>The updated date.</value>
    public DateTime? UpdatedDate { get; set; }
}
