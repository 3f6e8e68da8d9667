/*
 * Base for action responses: holds an ErrorCode and its text, where text that is unset or
 * whitespace is read back as the code's display string from GetDisplayString.
 */
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.Models.Display.Base;

public abstract class BaseActionResponse: IAPIActionResult {
    private string _errorCodeText;
    public ErrorCode ErrorCode { get; set; }
    public string ErrorCodeText {
        get => string.IsNullOrWhiteSpace(_errorCodeText) ? ErrorCode.GetDisplayString() : _errorCodeText;
        set => _errorCodeText = value;
    }
}
