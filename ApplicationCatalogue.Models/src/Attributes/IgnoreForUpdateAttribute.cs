using System;

namespace ApplicationCatalogue.Models.Attributes
{
	/// <summary>
	/// Used if a property exists for an add action, but should be ignored in an update.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class IgnoreForUpdateAttribute : Attribute
	{
	}
}
