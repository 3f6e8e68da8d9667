/*
 * Reads product specialists for display, editing and listing, and switches their active state
 * through stored procedures. Activate and deactivate store the given session on the base class
 * before sending the id and session as parameters. RetrieveItem fills a ProductSpecialist from
 * table 0 of the single-item procedure, and the edit path reuses it with the id. The list override
 * adds each specialist's primary and secondary application counts from table 1, and allows
 * deletion only when both counts are zero.
 */
using System.Data;
using System.Linq;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessProductSpecialists : BaseDataAccess<ProductSpecialist, ListProductSpecialist, ProductSpecialist, ProductSpecialist>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DataAccess"></param>
        public AccessProductSpecialists(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method to activate a product specialist.
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="UserSession"></param>
        public void ActivateProductSpecialist(int Id, UserSession UserSession)
        {
            // The session is set on the base class before the procedure runs, and the same session
            // is also passed explicitly as a parameter.
            Session = UserSession;
            ExecuteStoredProcedure(
                                   "ActivateProductSpecialist",
                                   new Parameters
                                   {
                                       GetIdParameter(Id),
                                       GetSessionParameter(UserSession)
                                   });
        }

        /// <summary>
        /// Method to deactivate a product specialist.
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="UserSession"></param>
        public void DeactivateProductSpecialist(int Id, UserSession UserSession)
        {
            // The same steps as activation, with the same id and session parameter pair but a
            // different procedure.
            Session = UserSession;
            ExecuteStoredProcedure(
                                   "DeactivateProductSpecialist",
                                   new Parameters
                                   {
                                       GetIdParameter(Id),
                                       GetSessionParameter(UserSession)
                                   });
        }

        #endregion
        public override ProductSpecialist RetrieveItem(params IParameter[] Parameters)
        {
            // The caller's parameters go to the single-item procedure unchanged, and only table 0
            // is copied onto the new object.
            var dataSet = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);

            var resultsItem = new ProductSpecialist();

            DataItemHelper.PopulateProperties(resultsItem, dataSet.Tables[0]);

            return resultsItem;
        }

        #region Protected Methods

        /// <summary>
        /// Edit retrieval delegates to RetrieveItem with the id instead of using the base class's
        /// own edit retrieval.
        /// </summary>
        protected override ProductSpecialist InternalRetrieveItemForEdit(int Id) => RetrieveItem(Id);

        /// <summary>
        /// Method to set the contact counts and deletion flag of the list items.
        /// </summary>
        /// <param name="ListItems"></param>
        /// <param name="Data"></param>
        protected override void SetCustomPropertiesListItems(DataItems<ListProductSpecialist> ListItems, DataSet Data)
        {
            // The base override runs first, and the contact counts and deletion flag are then set
            // on each item.
            base.SetCustomPropertiesListItems(ListItems, Data);

            foreach (var listApplicationContact in ListItems)
            {
                // Table 1 rows are keyed by ProductSpecialistId and PrimaryContact, and only the
                // first matching row of each kind is used. Example: rows (5, true, 3) and (5,
                // false, 2) give specialist 5 PrimaryContactCount 3, SecondaryContact 2 and
                // CanDelete false. With no rows, both counts are 0 and CanDelete is true.
                var primary = Data.Tables[1].AsEnumerable().FirstOrDefault(R => (R.Field<int>(FieldProductSpecialistId) == listApplicationContact.Id) && (R.Field<bool>("PrimaryContact")));
                var secondary = Data.Tables[1].AsEnumerable().FirstOrDefault(R => (R.Field<int>(FieldProductSpecialistId) == listApplicationContact.Id) && (!R.Field<bool>("PrimaryContact")));

                listApplicationContact.PrimaryContactCount = primary != null ? primary.Field<int>(FieldApplicationCount) : 0;
                listApplicationContact.SecondaryContact = secondary != null ? secondary.Field<int>(FieldApplicationCount) : 0;

                // Set the deletion flag appropriately
                listApplicationContact.CanDelete = listApplicationContact.PrimaryContactCount == 0 && listApplicationContact.SecondaryContact == 0;
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Column in table 1 that links a count row to its specialist.
        /// </summary>
        private const string FieldProductSpecialistId = "ProductSpecialistId";
        /// <summary>
        /// Column in table 1 that holds the number of applications for that specialist and contact
        /// kind.
        /// </summary>
        private const string FieldApplicationCount = "ApplicationCount";

        #endregion
    }
}
