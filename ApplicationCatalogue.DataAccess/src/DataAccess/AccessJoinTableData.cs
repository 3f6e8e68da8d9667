/*
 * Reads the join table rows for one application and one reference table. Both values are fixed
 * when the instance is built and are sent as parameters to the RetrieveJoinTableValues procedure
 * through the base retrieval.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    /// <summary>
    /// Data access for Join table records.
    /// </summary>
    public class AccessJoinTableData : BaseDataAccess<JoinTableData, JoinTableData, JoinTableData, JoinTableData>
    {
        private readonly int _applicationId;
        private readonly ReferenceTable _referenceTable;

        public AccessJoinTableData(IDataAccess DataAccess, int ApplicationId, ReferenceTable ReferenceTable) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();
            // Every list retrieval on this instance targets the join table procedure instead of a
            // default one.
            RetrieveAllProcedureName = "RetrieveJoinTableValues";

            _applicationId = ApplicationId;
            _referenceTable = ReferenceTable;
        }

        public DataItems<JoinTableData> RetrieveJoinTableData()
        {
            IParameters parameters = new Parameters
            {
                new Parameter("@ApplicationId", _applicationId),
                new Parameter("@ReferenceTable", _referenceTable)
            };

            return InternalRetrieveItems(parameters);
        }

        public override JoinTableData RetrieveItem(params IParameter[] Parameters)
        {
            // Single-item retrieval does not query the database and returns an empty record
            // whatever parameters are given.
            return new JoinTableData();
        }
    }
}
