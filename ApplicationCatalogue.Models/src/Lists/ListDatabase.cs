/*
 * List row for a database, with a name, whether it exists, a replication flag, an instance type
 * and notes. InstanceType carries the alternative field name InstanceTypeId, and AllowHtml lets
 * Notes bind HTML through MVC.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.Lists;

public class ListDatabase: BaseListItem, IDatabase {
    public bool DatabaseExists { get; set; }
    public string DatabaseName { get; set; }
    [AlternativeFieldName("InstanceTypeId")]
    public InstanceType InstanceType { get; set; }
    public bool IsReplicated { get; set; }
    [AllowHtml]
    public string Notes { get; set; }
}
