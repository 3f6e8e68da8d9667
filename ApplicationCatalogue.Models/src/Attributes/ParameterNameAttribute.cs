/*
 * Extends the alternative field name attribute with a ParameterName. The single-name constructor
 * uses that name for both and sets UseAlternativeFieldName; the multi-name constructor leaves it
 * false.
 */
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Attributes
{
	public class ParameterNameAttribute : AlternativeFieldNameAttribute
	{
		public ParameterNameAttribute(string FieldName) : base(FieldName)
		{
			ParameterName = FieldName;
			UseAlternativeFieldName = true;
		}
		public ParameterNameAttribute(string ParameterName, string[] FieldNames) : base(FieldNames)
		{
			this.ParameterName = ParameterName;
		}

		public string ParameterName { get; }
		public bool UseAlternativeFieldName { get; }
	}
}
