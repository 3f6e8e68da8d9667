/*
 * Extension methods that turn three boolean flags of a product specialist into Font Awesome icon
 * markup. Each one returns the icon's HTML when its flag is true and an empty string when it is
 * false, so callers can join the results without checking the flags themselves.
 */
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Helpers
{
  public static class ProductSpecialistHelper
  {
    public static string GetIsExternalContractor( this IProductSpecialist ProductSpecialist ) => ProductSpecialist.ExternalContractor ? "<i class=\"fa-solid fa-user-helmet-safety\"></i>" : "";

    public static string GetIsUserIcon( this IProductSpecialist ProductSpecialist ) => ProductSpecialist.User ? "<i class=\"fa-solid fa-user\"></i>" : "";

    public static string GetLeftIcon( this IProductSpecialist ProductSpecialist ) => ProductSpecialist.LeftCompany ? "<i class=\"fa-solid fa-person-walking-dashed-line-arrow-right text-danger\"></i>" : "";
  }
}
