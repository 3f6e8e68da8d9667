/*
 * Fetches join-table rows for one application and one reference table through the generic base.
 * The application id and table are fixed at construction and sent as @ApplicationId and
 * @ReferenceTable. RetrieveJoinTableData is the list entry point, while single-item retrieval only
 * returns an empty JoinTableData.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessJoinReferenceTableData : BaseDataAccess<JoinTableData, JoinTableData, JoinTableData, JoinTableData>
    {
        #region Private Members

        /// <summary>
        /// Application ID.
        /// </summary>
        private readonly int _applicationId;

        /// <summary>
        /// Reference table.
        /// </summary>
        private readonly ReferenceTable _referenceTable;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DataAccess"></param>
        /// <param name="ApplicationId"></param>
        /// <param name="ReferenceTable"></param>
        public AccessJoinReferenceTableData(IDataAccess DataAccess, int ApplicationId, ReferenceTable ReferenceTable) : base(DataAccess)
        {
            // The retrieve-all procedure name is stored on the base class; the application and
            // table values are kept in readonly fields for later calls.
            Logger = LogManager.GetCurrentClassLogger();

            // Set the stored procedure names
            RetrieveAllProcedureName = "RetrieveJoinReferenceTableValues";

            // Set the other variables
            _applicationId = ApplicationId;
            _referenceTable = ReferenceTable;
        }

        #endregion

        /// <summary>
        /// The parameters are rebuilt from the stored fields on each call, so an instance always
        /// queries the same application and reference table.
        /// </summary>
        public DataItems<JoinTableData> RetrieveJoinTableData()
        {
            var parameters = new Parameters
                             {
                                 new Parameter("@ApplicationId", _applicationId),
                                 new Parameter("@ReferenceTable", _referenceTable)
                             };

            return InternalRetrieveItems(parameters);
        }

        public override JoinTableData RetrieveItem(params IParameter[] Parameters)
        {
            // The parameters are ignored and nothing is read from the database; a new, unpopulated
            // JoinTableData is returned.
            return new JoinTableData();
        }
    }
}
