/*
 * Carries an error code and its text, giving API results a common shape for reporting failure.
 */
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using Data.Access.Models;
using ApplicationCatalogue.Models.Enumerations;

namespace ApplicationCatalogue.Models.Interfaces
{
    public interface IAPIActionResult
    {
        ErrorCode ErrorCode { get; set; }
        string ErrorCodeText { get; set; }
    }
}
