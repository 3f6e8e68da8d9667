// Stand-in for the maker's Data.Access library: the attributes that steer the mapping of rows onto
// records, written from their callers.
using System;

namespace Data.Access.Decorators
{
	/// <summary>The property is never read from or written to storage</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class IgnoreAttribute : Attribute
	{
	}

	/// <summary>The column may be absent; the property then keeps its value</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class OptionalValueAttribute : Attribute
	{
	}

	/// <summary>The property is filled from the first of these columns that the data holds</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AlternativeFieldNameAttribute : Attribute
	{
		public AlternativeFieldNameAttribute(params string[] AlternativeFieldNames)
		{
			this.AlternativeFieldNames = AlternativeFieldNames;
		}

		public string[] AlternativeFieldNames { get; }
	}

	/// <summary>The named properties of the class are not mapped</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class IgnorePropertiesAttribute : Attribute
	{
		public IgnorePropertiesAttribute(params string[] PropertyNames)
		{
			this.PropertyNames = PropertyNames;
		}

		public string[] PropertyNames { get; }
	}

	/// <summary>The properties of the class whose names match the pattern are not mapped</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class IgnorePropertiesRegexAttribute : Attribute
	{
		public IgnorePropertiesRegexAttribute(string Pattern)
		{
			this.Pattern = Pattern;
		}

		public string Pattern { get; }
	}
}
