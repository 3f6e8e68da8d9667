/*
 * Adds selected header filters to the global MVC filter collection, chosen by flags in a
 * FiltersToRegister value. Register calls RegisterFilter once per filter class. RegisterFilter
 * maps the class name to an enum member by dropping "Filter", checks that flag, and adds a new
 * instance when it is set.
 */
using ApiFilters.Enumerations;
using MVCApiFilters.Filters;
using System;
using System.Web.Mvc;

namespace MVCApiFilters
{
    public static class RegisterFilters
    {
        private static readonly Type EnumType = typeof(FiltersToRegister);

        private static bool FlagSet(FiltersToRegister Value, FiltersToRegister Flag)
        {
            // This is true only when every bit of Flag is also set in Value.
            return (Value & Flag) == Flag;
        }

        private static void RegisterFilter<TFilter>(GlobalFilterCollection Filters, FiltersToRegister Value)
            where TFilter : Filters.Base.BaseMVCFilter
        {
            var Type = typeof(TFilter);
            // For example, PreventFramesFilter becomes PreventFrames, which must exist as a
            // FiltersToRegister name or Enum.Parse throws.
            var TypeName = Type.Name.Replace("Filter", "");

            var FilterId = (FiltersToRegister)Enum.Parse(EnumType, TypeName);

            if (FlagSet(Value, FilterId))
                Filters.Add(Activator.CreateInstance(Type));
        }

        public static void Register(FiltersToRegister RegisterThese, GlobalFilterCollection Filters)
        {
            RegisterFilter<ClacksOverheadHeadersFilter>(Filters, RegisterThese);
            RegisterFilter<EnableNoSniffFilter>(Filters, RegisterThese);
            RegisterFilter<EnableXssProtectionFilter>(Filters, RegisterThese);
            RegisterFilter<PreventFramesFilter>(Filters, RegisterThese);
            RegisterFilter<PreventRobotsFilter>(Filters, RegisterThese);
            RegisterFilter<SetCacheControlFilter>(Filters, RegisterThese);
            RegisterFilter<SetContentSecurityPolicyFilter>(Filters, RegisterThese);
            RegisterFilter<SetNoReferrerPolicyFilter>(Filters, RegisterThese);
            RegisterFilter<SetStrictTransportSecurityFilter>(Filters, RegisterThese);
            RegisterFilter<StripSensitiveHeadersFilter>(Filters, RegisterThese);
        }
    }
}
