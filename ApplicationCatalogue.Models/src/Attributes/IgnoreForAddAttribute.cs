using System;

namespace ApplicationCatalogue.Models.Attributes
{
	/// <summary>
	/// Used if a property exists for an update action, but should be ignored in an add.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class IgnoreForAddAttribute : Attribute
	{
	}
}
