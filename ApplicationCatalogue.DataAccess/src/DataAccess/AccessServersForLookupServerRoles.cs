/*
 * Lists servers as ExtendedSelectOption values for server-role lookups, using the base
 * retrieve-all procedure name set to RetrieveServerRoleForLookup.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.LookupDefinitions;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessServersForLookupServerRoles : BaseDataAccess<ExtendedSelectOption, ExtendedSelectOption, ExtendedSelectOption, ExtendedSelectOption>
    {
        public AccessServersForLookupServerRoles(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();

            // Set the stored procedure names
            RetrieveAllProcedureName = "RetrieveServerRoleForLookup";
        }

        /// <summary>
        /// Public wrapper that passes the caller's parameters straight to the protected base list
        /// retrieval.
        /// </summary>
        public DataItems<ExtendedSelectOption> RetrieveItems(IParameters Parameters)
        {
            return InternalRetrieveItems(Parameters);
        }

        public override ExtendedSelectOption RetrieveItem(params IParameter[] Parameters)
        {
            // Single-item retrieval always returns null, whatever the parameters.
            return null;
        }
    }
}
