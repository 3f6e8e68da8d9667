/*
 * Renders a Bootstrap-styled button as HTML. Plain buttons that are neither JavaScript links nor
 * modal toggles become an anchor, with an href built from Controller, Action, RouteParameters and
 * ItemId; all others stay a button element. ToString calls PrebuildButton before reading any
 * property, so subclasses can fill them in there. ToString edits AdditionalStyles and DataItems in
 * place, and its existence checks keep repeated renders from duplicating entries. The implicit
 * string conversion lets a button be used wherever markup text is expected.
 */
using ApplicationCatalogue.DataAccess.Helpers;
using ApplicationCatalogue.UI.Tables.Enumerations;
using GeneralUtilities.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ApplicationCatalogue.UI.Tables.Models.Base
{
  public abstract class Button
  {
    protected const string DataItemAction = "action";
    protected const string DataItemController = "controller";
    protected const string DataItemItemId = "item-id";
    private const string StyleDisabled = "disabled";

    public List<string> AdditionalStyles { get; } = new List<string>();

    public string Action { get; set; }

    public bool AddRouteParametersAfterVerb { get; set; }

    /// <summary>
    /// When true, ItemId is appended as the last path segment; when false, it is added as an Id
    /// query-string value.
    /// </summary>
    public bool AsRouteParameter { get; set; } = true;

    public Enumerations.ButtonType ButtonType { get; set; } = Enumerations.ButtonType.Button;

    public string Caption { get; set; }

    public string Controller { get; set; }

    public Dictionary<string, object> DataItems { get; } = new Dictionary<string, object>();

    public bool Disabled { get; set; } = false;

    public bool FixedWidth { get; set; }

    public bool HideCaption { get; set; } = false;

    public string Icon { get; set; }

    public IconStyle IconStyle { get; set; } = IconStyle.Solid;

    public int ItemId { get; set; }

    public bool LinksToJavaScript { get; set; } = false;

    public string ModalId { get; set; }

    /// <summary>
    /// Makes the small button
    /// </summary>
    public bool Small { get; set; } = true;

    public string Style { get; set; } = "primary";

    public bool ToggleModal { get; set; }

    public string ToolTip { get; set; }

    public bool UseOutlineStyle { get; set; } = false;

    public List<object> RouteParameters { get; } = new List<object>();

    public bool Visible { get; set; } = true;

    protected Button()
    {
    }

    private string BuildUrl()
    {
      if( LinksToJavaScript )
        return "#";

      // Adds the trailing slash to Action itself, so the property keeps it after the first render.
      // The EndsWith check makes sure the slash is added only once.
      if( !string.IsNullOrWhiteSpace( Action ) && !Action.EndsWith( "/" ) )
        Action += "/";

      string Params = BuildParameters();
      // Example: Controller Server, Action Edit, RouteParameters {5}, ItemId 12 gives
      // /Server/5/Edit/12. With AddRouteParametersAfterVerb set, it gives /Server/Edit/5/12.
      string Url = "/" + Controller + "/" + ( AddRouteParametersAfterVerb ? Action + Params : Params + Action );
      if( ItemId > 0 )
      {
        // With AsRouteParameter false, the earlier example ends /Edit/?Id=12.
        Url += AsRouteParameter
          ? ItemId.ToString()
          : string.Format( "?Id={0}", ItemId );
      }
      return Url;
    }

    private string BuildParameters()
    {
      string Params = string.Join( "/", RouteParameters );
      // A slash follows the parameters only when something comes after them: the action when
      // parameters precede it, or the item id when they follow it. After the verb with ItemId 0,
      // {5} stays 5 and the URL ends /Edit/5.
      if( !string.IsNullOrWhiteSpace( Params ) && ( !AddRouteParametersAfterVerb || ItemId > 0 ) )
        Params += "/";
      return Params;
    }

    public override string ToString()
    {
      if( !Visible )
        return "";
      PrebuildButton();
      if( Small
        && AdditionalStyles.All( S => string.Compare( S, "btn-sm", StringComparison.OrdinalIgnoreCase ) != 0 ) )
        AdditionalStyles.Add( "btn-sm" );
      if( Disabled )
      {
        if( AdditionalStyles.All( S => string.Compare( StyleDisabled, S, StringComparison.InvariantCultureIgnoreCase ) != 0 ) )
          AdditionalStyles.Add( StyleDisabled );
      }
      else
      {
        // Clearing Disabled removes a disabled class left by an earlier render.
        AdditionalStyles.RemoveItem( S => string.Compare( S, StyleDisabled, StringComparison.InvariantCulture ) == 0 );
      }
      if( ToggleModal && !string.IsNullOrWhiteSpace( ModalId ) )
      {
        if( !DataItems.ContainsKey( "bs-toggle" ) )
          DataItems.Add( "bs-toggle", "modal" );
        if( !DataItems.ContainsKey( "bs-target" ) )
          DataItems.Add( "bs-target", Regex.IsMatch( ModalId, "^#" ) ? ModalId : "#" + ModalId );
      }
      // JavaScript buttons have no URL to carry the id, so it goes into a data-item-id attribute
      // instead.
      if( LinksToJavaScript && ItemId > 0 )
        DictionaryHelper.AddItem( DataItems, DataItemItemId, ItemId, K => string.Compare( K, DataItemItemId, StringComparison.InvariantCultureIgnoreCase ) == 0 );
      // Each key follows data- as written, e.g. bs-toggle gives data-bs-toggle="modal". Values are
      // inserted as their string form.
      string DataItemString = string.Join( " ", DataItems.Select( I => string.Format( "data-{0}=\"{1}\"", I.Key, I.Value ) ) );
      string ButtonStyle = Style + " " + string.Join( " ", AdditionalStyles );
      // IconStyle.DuoTone gives fa-duotone. Icon-only or fixed-width buttons use fa-fw; otherwise
      // me-1 leaves space before the caption.
      string Icn = "<i class=\"fa-" + IconStyle.ToString().ToLower() + " " + Icon + " " + ( FixedWidth || HideCaption ? "fa-fw" : "me-1" ) + "\"></i>";
      string Output = "<button type=\"" + ButtonType.ToString().ToLower() + "\" class=\"btn btn-" + ButtonStyle + "\" " + DataItemString + ">" + Icn + ( HideCaption ? "" : Caption ) + "</button>";
      // Only ButtonType.Button becomes an anchor, so submit and reset stay button elements that
      // can act on a form.
      if( ButtonType == Enumerations.ButtonType.Button && !LinksToJavaScript && !ToggleModal )
        Output = "<a href=\"" + BuildUrl() + "\" class=\"btn btn-" + ButtonStyle + "\" " + DataItemString + ">" + Icn + ( HideCaption ? "" : Caption ) + "</a>";
      // The tooltip goes on a wrapping span around the button or anchor.
      if( !string.IsNullOrWhiteSpace( ToolTip ) )
        Output = "<span data-bs-toggle=\"tooltip\" title=\"" + ToolTip + "\">" + Output + "</span>";
      return Output;
    }

    protected virtual void PrebuildButton()
    {
    }

    /// <summary>
    /// Calls ToString on the button, so converting a null button throws.
    /// </summary>
    public static implicit operator string( Button Value ) => Value.ToString();
  }
}
