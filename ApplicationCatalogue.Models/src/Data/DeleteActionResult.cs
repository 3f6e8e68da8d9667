/*
 * Delete response type with one shared static Success instance; its code is ErrorCode.Success and
 * its text is that value's display string.
 */
using ApplicationCatalogue.Models.Display.Base;
using ApplicationCatalogue.Models.Enumerations;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.Models.Data
{
	public class DeleteActionResult : BaseActionResponse
	{
		public static readonly DeleteActionResult Success = new DeleteActionResult()
		{
			ErrorCode = ErrorCode.Success,
			ErrorCodeText = EnumHelper.GetDisplayString(ErrorCode.Success)
		};
	}
}
