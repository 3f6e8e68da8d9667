/*
 * Ordered list of buttons rendered as one HTML string, with each button's ToString output
 * separated by a single space.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ApplicationCatalogue.UI.Tables.Models.Base;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public class ButtonList : List<Button>
    {
        public HtmlString RenderButtons()
        {
            return new HtmlString(string.Join(" ", this.Select(B => B.ToString())));
        }
    }
}
