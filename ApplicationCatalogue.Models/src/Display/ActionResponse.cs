/*
 * Response carrying an ErrorCode, its text, a message and an ItemId, plus one shared Success
 * instance built from the success code.
 */
using ApplicationCatalogue.Models.Display.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.Models.Display;

public class ActionResponse : BaseActionResponse {
    public static readonly ActionResponse Success = new() {
        ErrorCode = ErrorCode.Success,
        ErrorCodeText = ErrorCode.Success.GetDisplayString(),
    };
    private string _errorMessage;
    public string ErrorMessage {
        // Null, empty or whitespace messages fall back to ErrorCodeText, so a message is blank
        // only when that text is blank too.
        get => string.IsNullOrWhiteSpace(_errorMessage) ? ErrorCodeText : _errorMessage;
        set => _errorMessage = value;
    }

    public int ItemId { get; set; }
}
