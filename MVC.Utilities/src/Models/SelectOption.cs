/*
 * One select option: integer value, caption text and a preselected flag.
 */
namespace MVC.Utilities.Models
{
	public class SelectOption
	{
		public bool Default { get; set; }
		public string Caption { get; set; } = default!;
		public int Value { get; set; }
	}
}
