/*
 * Lists the values a rendered button writes, lower-cased, into its HTML type attribute.
 */
namespace ApplicationCatalogue.UI.Tables.Enumerations
{
  public enum ButtonType
  {
    Button,
    Submit,
    Reset
  }
}
