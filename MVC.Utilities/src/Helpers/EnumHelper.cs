/*
 * Reads EnumValueDisplayAttribute from enum members through reflection to get a display name and
 * style, and turns a whole enum type into SelectOption entries sorted by caption for the select
 * builders.
 */
using MVC.Utilities.Attributes;
using MVC.Utilities.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;

namespace MVC.Utilities.Helpers
{
    public static class EnumHelper
    {

        public static TAttribute? GetAttribute<TAttribute>(this Enum Value) where TAttribute : Attribute
        {
            try
            {
                // A value with no named member, such as an undefined number, makes GetMember
                // return nothing so First throws; the rethrow keeps the value's text as the
                // message.
                var Member = Value.GetType().GetMember(Value.ToString()).First();
                return Member.GetCustomAttribute<TAttribute>();
            }
            catch (Exception ex)
            {
                throw new Exception(Value.ToString(), ex);
            }
        }

        public static string GetDisplayString(this Enum Value)
        {
            EnumValueDisplayAttribute? AttributeValue = GetAttribute<EnumValueDisplayAttribute>(Value);
            var NameValue = Value.ToString();
            // Falls back to the member name when the attribute is absent or its Name is blank.
            if (string.IsNullOrWhiteSpace(AttributeValue?.Name) == false)
                NameValue = AttributeValue.Name;
            return NameValue;
        }

        public static string GetDisplayStyle(this Enum Value)
        {
            EnumValueDisplayAttribute? AttributeValue = GetAttribute<EnumValueDisplayAttribute>(Value);
            return AttributeValue == null ? "" : AttributeValue.StyleName;
        }

        internal static IEnumerable<SelectOption> GetEnumerationDefinitions<T>() where T : Enum
        {
            // Convert.ToInt32 throws an OverflowException for members of a wider underlying type
            // whose value lies outside the int range.
            return typeof(T).GetEnumValues().Cast<T>()
                .Select(V => new SelectOption
                {
                    Caption = V.GetDisplayString(),
                    Default = false,
                    Value = Convert.ToInt32(V)
                }).ChainableSort((L, R) => string.Compare(L.Caption, R.Caption, StringComparison.OrdinalIgnoreCase));
        }
    }
}
