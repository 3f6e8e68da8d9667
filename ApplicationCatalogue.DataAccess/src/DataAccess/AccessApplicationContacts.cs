/*
 * Manages application contacts on top of the generic base data access. Activating and deactivating
 * a contact each run a stored procedure after the caller's session is stored on the instance. A
 * single contact is built from the first table of the retrieve procedure's result. When a contact
 * list is loaded, each row is given counts from the result's second table of how many applications
 * use it as primary or secondary contact, and those counts decide whether it can be deleted.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;
using System.Data;
using System.Linq;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    /// <summary>
    /// Data access for Contacts.
    /// </summary>
    public class AccessApplicationContacts : BaseDataAccess<ApplicationContact, ListApplicationContact, ApplicationContact, ApplicationContact>
    {
        private const string FieldApplicationContactId = "ApplicationContactId";
        private const string FieldApplicationCount = "ApplicationCount";

        public AccessApplicationContacts(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        public void ActivateContact(int Id, UserSession UserSession)
        {
            // The session is set on the instance before the procedure runs, so the caller must
            // supply it on every call.
            Session = UserSession;
            ExecuteStoredProcedure("ActivateContact", GetIdParameter(Id));
        }

        public void DeactivateContact(int Id, UserSession UserSession)
        {
            Session = UserSession;
            // Unlike activation, deactivation also passes the session id to the procedure as an
            // explicit parameter.
            ExecuteStoredProcedure("DeactivateContact", GetIdParameter(Id), new Parameter(ParameterSessionId, UserSession.SessionId));
        }

        public override ApplicationContact RetrieveItem(params IParameter[] Parameters)
        {
            var dataSet = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);

            var applicationContact = new ApplicationContact();

            // Only the first table of the result is read, and the contact's properties are filled
            // from it.
            DataItemHelper.PopulateProperties(applicationContact, dataSet.Tables[0]);

            return applicationContact;
        }

        protected override ApplicationContact InternalRetrieveItemForEdit(int Id) => RetrieveItem(Id);

        protected override void SetCustomPropertiesListItems(DataItems<ListApplicationContact> ListItems, DataSet Data)
        {
            base.SetCustomPropertiesListItems(ListItems, Data);

            foreach (var listApplicationContact in ListItems)
            {
                // The second table is expected to hold rows with ApplicationContactId, a
                // PrimaryContact flag and ApplicationCount, and the first row matching the contact
                // and the flag is taken.
                var primaryContactItem = Data.Tables[1].AsEnumerable().FirstOrDefault(R => R.Field<int>(FieldApplicationContactId) == listApplicationContact.Id && R.Field<bool>("PrimaryContact"));

                var secondaryContactItem = Data.Tables[1].AsEnumerable().FirstOrDefault(R => R.Field<int>(FieldApplicationContactId) == listApplicationContact.Id && !R.Field<bool>("PrimaryContact"));

                // A missing row counts as zero: a contact with a primary row of count 3 and no
                // secondary row gets 3 and 0.
                listApplicationContact.PrimaryContactCount = primaryContactItem != null ? primaryContactItem.Field<int>(FieldApplicationCount) : 0;
                listApplicationContact.SecondaryContact = secondaryContactItem != null ? secondaryContactItem.Field<int>(FieldApplicationCount) : 0;

                // Deletion is allowed only when both counts are zero, so the contact in the
                // example above cannot be deleted.
                listApplicationContact.CanDelete = listApplicationContact.PrimaryContactCount == 0 && listApplicationContact.SecondaryContact == 0;
            }
        }
    }
}
