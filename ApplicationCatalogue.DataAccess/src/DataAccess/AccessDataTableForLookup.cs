/*
 * Serves a lookup list of ExtendedSelectOption values through the generic base data access. The
 * constructor points the base retrieve-all procedure name at RetrieveDataTableForLookup, and
 * fetching a single item is not supported.
 */
using System;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.LookupDefinitions;
using Data.Access.Interfaces;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessDataTableForLookup : BaseDataAccess<ExtendedSelectOption, ExtendedSelectOption, ExtendedSelectOption, ExtendedSelectOption>
    {
        public AccessDataTableForLookup(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();

            // Set the stored procedure names
            RetrieveAllProcedureName = "RetrieveDataTableForLookup";
        }

        public override ExtendedSelectOption RetrieveItem(params IParameter[] Parameters)
        {
            // Any call throws NotSupportedException, whatever the parameters, so this class gives
            // no single-item path.
            throw new NotSupportedException();
        }
    }
}
