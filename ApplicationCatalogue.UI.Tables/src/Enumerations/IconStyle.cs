namespace ApplicationCatalogue.UI.Tables.Enumerations
{
  /// <summary>
  /// The style of the icon to show
  /// </summary>
  public enum IconStyle
  {
    /// <summary>
    /// Regular is the default, being the enum's zero value.
    /// </summary>
    Regular,
    DuoTone,
    Light,
    Thin,
    Solid
  }
}
