/*
 * Cache settings whose enum properties default to their first members, MaxAge and NoRevalidate,
 * with MaxAge starting at 604800.
 */
namespace ApiFilters.Models
{
    using ApiFilters.Enumerations;

    public class CacheControlOptions
    {
        public int MaxAge { get; set; } = 604800;

        public CacheControl CacheControl { get; set; }

        public CacheControlReValidateOption ReValidateOption { get; set; }
    }
}
