/*
 * Defines the columns of a contacts table listing IProductSpecialist items: a name column, three
 * indicator columns produced by ProductSpecialistHelper and a primary-contact flag. The base class
 * receives the data items, and each AddColumn lambda maps one item to that column's HTML cell
 * text.
 */
using System.Net;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Helpers;
using Data.Access.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionApplicationContactsApplicationList : BaseTableDefinition<IProductSpecialist>
{
    #region Constructors
    public TableDefinitionApplicationContactsApplicationList(IDataItems<IProductSpecialist> DataItems) : base(DataItems)
    {
        AdditionalStyles.Add("no-datatable");
        
        AddColumn("Name", T =>
        {
            // A non-blank email turns the name into a mailto link; both values are HTML-encoded,
            // so a name containing '<' shows as text rather than markup.
            if (!string.IsNullOrWhiteSpace(T.EmailAddress))
                return $"<a href=\"mailto:{WebUtility.HtmlEncode(T.EmailAddress)}\">{WebUtility.HtmlEncode(T.ContactName)}</a>";
            return WebUtility.HtmlEncode(T.ContactName);
        });
        
        AddColumn("External To Company?", T => ProductSpecialistHelper.GetIsExternalContractor(T));
        AddColumn("Left?", T => ProductSpecialistHelper.GetLeftIcon(T));
        AddColumn("User?", T => ProductSpecialistHelper.GetIsUserIcon(T));
        AddColumn("Primary Contact?", T => T.PrimaryContact.GetDisplayValueAsString());
    }
    #endregion
}
