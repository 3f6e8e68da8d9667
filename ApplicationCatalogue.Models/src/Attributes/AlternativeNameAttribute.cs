/*
 * Attribute holding an alternative object name in its settable ObjectName property.
 */
using System;

namespace ApplicationCatalogue.Models.Attributes
{
	public class AlternativeNameAttribute : Attribute
	{
		public string ObjectName { get; set; }
	}
}
