/*
 * Builds a Content-Security-Policy header from a list of policy parts, seeded with a default
 * self-only policy. Every Add or AddRange call rejoins all the parts with semicolons into Value.
 */
using System.Collections.Generic;

namespace MVCApiFilters.Filters
{
    public class SetContentSecurityPolicyFilter : Base.BaseMVCFilter
    {
        private readonly List<string> _exceptions = new List<string>();

        public SetContentSecurityPolicyFilter() : base()
        {
            Name = "Content-Security-Policy";
            Add("default-src 'self'; style-src 'self' 'unsafe-inline'");
        }

        public void Add(string PolicyValue)
        {
            _exceptions.Add(PolicyValue);
            // Value is rebuilt in full each time, so a part added twice appears twice in the
            // header.
            this.Value = string.Join(";", _exceptions);
        }

        public void AddRange(IEnumerable<string> PolicyValues)
        {
            _exceptions.AddRange(PolicyValues);
            this.Value = string.Join(";", _exceptions);
        }
    }
}
