using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    /// <summary>
    /// Handles IP address records with fixed stored procedure names instead of the generic base
    /// configuration.
    /// </summary>
    public class AccessIPAddress : BaseDataAccess
    {
          #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DataAccess"></param>
        public AccessIPAddress(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        #endregion

        #region Implementation of Add

        /// <summary>
        /// Method to add a item.
        /// </summary>
        /// <param name="IPAddress"></param>
        /// <returns>True if the update succeeded.</returns>
        public ActionResponse AddItem(AddEditIPAddress IPAddress)
        {
            // The result of the add is built from the returned data set. This differs from update
            // and delete, which return success without reading any result.
            var dataSet = ExecuteStoredProcedure("CreateIPAddress", GetParameters(IPAddress, false, null));

            return GetActionResponse(dataSet);
        }

        #endregion

        #region Implementation of Delete

        /// <summary>
        /// Method to delete an item.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>True if the update succeeded.</returns>
        public DeleteActionResult DeleteItem(int Id)
        {
            // The result is always Success. Any failure surfaces only as an exception from the
            // procedure call.
            ExecuteStoredProcedure("DeleteIPAddress", GetIdParameter(Id));

            return DeleteActionResult.Success;
        }

        #endregion

        #region Implementation of Update

        /// <summary>
        /// Method to reassign an IP address to another server.
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="NewServerId"></param>
        /// <returns>True if the update succeeded.</returns>
        public ActionResponse ReassignIPAddress(int Id, int NewServerId)
        {
            // The record id parameter identifies the IP address, and @NewServerId names the server
            // that takes it over.
            var parameters = new Parameters
                {
                    GetIdParameter(Id),
                    new Parameter("@NewServerId", NewServerId)
                };

            ExecuteStoredProcedure("ReassignIPAddress", parameters);

            return ActionResponse.Success;
        }

        /// <summary>
        /// Method to update an item.
        /// </summary>
        /// <param name="IPAddress"></param>
        /// <returns>True if the update succeeded.</returns>
        public ActionResponse UpdateItem(AddEditIPAddress IPAddress)
        {
            // The second argument is true here and false in AddItem, which is the only difference
            // between the two calls.
            ExecuteStoredProcedure("UpdateIPAddress", GetParameters(IPAddress, true, null));

            return ActionResponse.Success;
        }

        #endregion
    }
}
