/*
 * Enumerations for cache-control directives, revalidation choices and a set of filter options; the
 * [Flags] enum lets several filters be chosen in one value by bitwise OR.
 */
namespace ApiFilters.Enumerations
{
    using System;

    public enum CacheControl
    {
        MaxAge,
        SMaxAge,
        NoCache,
        NoStore,
        Private,
        Public,
    }

    public enum CacheControlReValidateOption
    {
        NoRevalidate,
        MustRevalidate,
        ProxyRevalidate,
    }

    /// <summary>
    /// Each member is a distinct power of two, so combined values keep every choice; for example
    /// ClacksOverheadHeaders | ErrorHandler gives 1 | 8 = 9.
    /// </summary>
    [Flags]
    public enum FiltersToRegister
    {
        ClacksOverheadHeaders = 1,
        EnableNoSniff = 2,
        EnableXssProtection = 4,
        ErrorHandler = 8,
        LogRequest = 16, // 0x10
        LogResponse = 32, // 0x20
        PreventFrames = 64, // 0x40
        [Obsolete("Use page meta tag instead")]
        PreventRobots = 128, // 0x80
        SetCacheControl = 256, // 0x100
        SetContentSecurityPolicy = 512, // 0x200
        SetFormatterToJsonOnly = 1024, // 0x400
        SetNoReferrerPolicy = 2048, // 0x800
        SetStrictTransportSecurity = 4096, // 0x1000
        StripSensitiveHeaders = 8192, // 0x2000
    }
}
