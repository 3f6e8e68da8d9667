/*
 * Button with no preset values, for callers to set every property themselves.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public class CustomButton : Button
    {
        public CustomButton() { }
    }
}
