/*
 * Builds the solutions table: a name prefixed with a branch icon when the solution has dependent
 * applications, a git clone string from its source control, an applications count and a Solutions
 * button column. SetButtons is wired as the row button state hook and disables delete for
 * solutions with dependents.
 */
using System.Net;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Models.Buttons;
using ApplicationCatalogue.UI.Tables.Utilities;
using Data.Access.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionSolutions : BaseTableDefinition<ListSolution>
{
    #region Helper Methods
    private void SetButtons(ListSolution Solution, ActivateButton ActivateButton, DeactivateButton DeactivateButton, DeleteButton DeleteButton, EditButton EditButton, ViewButton ViewButton)
    {
        DeleteButton.Disabled = Solution.HasDependentApplications;
    }
    #endregion

    #region Constructors
    public TableDefinitionSolutions(IDataItems<ListSolution> DataItems, bool SecureConnection) : base(DataItems)
    {
        AddColumn("Solution Name", S =>
        {
            var Column = "";
            if (S.HasDependentApplications) Column += "<i class=\"fa-light fa-code-branch fa-flip-vertical me-1\"></i>";
            return Column + WebUtility.HtmlEncode(S.SolutionName);
        });
        // SecureConnection from the constructor is captured by the lambda and passed to each
        // clone-string call.
        AddColumn("Source Control", S => UITablesGlobalUtilities.GetGitCloneString(S.SourceControl, SecureConnection));
        AddColumn("Applications In Solution", S => S.UsageCount.ToString());

        var Col = AddEditViewDeleteColumn("Solutions", true);
        Col.SetButtonState = SetButtons;
    }
    #endregion
}
