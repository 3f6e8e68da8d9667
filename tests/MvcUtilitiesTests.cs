/*
 * Checks the exact markup produced by MVC.Utilities extension methods: checkbox, date and time
 * inputs, select lists built from an enum or a list, enum display names and styles read from
 * EnumValueDisplay, and scripts and styles that a page collects for the layout's head. Expected
 * strings are compared whole, so attribute order and spacing are part of what is tested.
 */
using MVC.Utilities.Attributes;
using MVC.Utilities.Helpers;
using MVC.Utilities.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class MvcUtilitiesTests
	{
		/// <summary>
		/// Red has both a name and a style, Blue has no attribute, and Amber has only a name
		/// containing "&amp;", to test encoding.
		/// </summary>
		public enum Colour
		{
			[EnumValueDisplay(Name = "Bright red", StyleName = "fa-red")]
			Red = 1,
			Blue = 2,
			[EnumValueDisplay(Name = "Amber & gold")]
			Amber = 3
		}

		/// <summary>
		/// The value contains a double quote, so data attributes must show it encoded as &amp;quot;
		/// under the name data-row.
		/// </summary>
		private static readonly Dictionary<string, string> Data = new Dictionary<string, string> { { "row", "a\"b" } };

		[Fact]
		public void RendersCheckboxDateDateTimeAndTimeMarkup()
		{
			// The id comes before the name in the arguments, but the markup writes name first.
			Assert.Equal("<input type=\"checkbox\" name=\"Active\" id=\"cbActive\" value=\"true\" class=\"mr-1\" checked data-row=\"a&quot;b\" />",
				true.GetAsCheckBox("cbActive", "Active", Data, true).ToString());
			Assert.Equal("<input type=\"checkbox\" name=\"Active\" id=\"cb\" value=\"true\" />", false.GetAsCheckBox("cb", "Active").ToString());
			// A true display value renders as a checked-square icon.
			Assert.Equal("<i class=\"fa-regular fa-square-check\"></i>", true.GetDisplayValue().ToString());

			DateTime? date = new DateTime(2024, 3, 5, 14, 30, 0);
			// The date is written as yyyy-MM-dd with the time dropped, and the class defaults to
			// form-control; passing "" leaves out the class, and a null date leaves out value.
			Assert.Equal("<input type=\"date\" name=\"End\" id=\"dEnd\" class=\"form-control\" value=\"2024-03-05\" data-row=\"a&quot;b\" />",
				date.GetAsDateEdit("dEnd", "End", DataItems: Data).ToString());
			Assert.Equal("<input type=\"date\" name=\"End\" id=\"dEnd\" />", ((DateTime?)null).GetAsDateEdit("dEnd", "End", "").ToString());
			// datetime-local writes the date and the time to the minute, separated by a space.
			Assert.Equal("<input type=\"datetime-local\" name=\"At\" id=\"dAt\" value=\"2024-03-05 14:30\" />", date.GetAsDateTimeEdit("dAt", "At").ToString());
			// The time tag carries yyyy-MM-dd in datetime and dd/MM/yyyy as visible text; a null
			// date renders as "".
			Assert.Equal("<time id=\"t\" datetime=\"2024-03-05\" data-row=\"a&quot;b\">05/03/2024</time>", date.GetAsTimeTag("t", Data).ToString());
			Assert.Equal("", ((DateTime?)null).GetAsTimeTag().ToString());
		}

		[Fact]
		public void RendersSelectsFromAnEnumerationAndAList()
		{
			HtmlHelper html = MvcHost.NewHtmlHelper(new MvcHost.Page { ViewData = new ViewDataDictionary() });
			// Options are sorted by display caption, not by value; every value passed as a default
			// is marked selected, and (Colour)9, which is not a member, is ignored. Line endings
			// are normalised so the expected text matches on any platform.
			Assert.Equal("<select  id=\"ddlColour\" name=\"Colour\" class=\"form-select\" required data-allow-clear=\"true\" multiple data-placeholder=\"Pick\">\r\n" +
			             "<option value=\"3\">Amber &amp; gold</option><option value=\"2\" selected>Blue</option><option value=\"1\" selected>Bright red</option>\r\n</select>\r\n",
				html.SelectFromEnumeration("Colour", true, true, true, "Pick", "form-select", Colour.Blue, Colour.Red, (Colour)9).ToString().Replace(Environment.NewLine, "\r\n"));
			// With no defaults no option is selected, and with the flags false the placeholder
			// text is left out even though it is given.
			Assert.Contains("<option value=\"1\">Bright red</option>", html.SelectFromEnumeration<Colour>("Colour", false, false, false, "Pick", "").ToString());
			Assert.DoesNotContain("placeholder", html.SelectFromEnumeration<Colour>("Colour", false, false, false, "Pick", "").ToString());

			string list = html.SelectFromList("Id", false, false, false, "", "", new[] { "x", "<y>" },
				S => new SelectOption { Caption = S, Value = S.Length, Default = S == "x" }).ToString();
			Assert.Contains("<option value=\"1\" selected>x</option><option value=\"3\">&lt;y&gt;</option>", list);
		}

		[Fact]
		public void GivesEnumDisplayNamesAndStyles()
		{
			Assert.Equal("Bright red", Colour.Red.GetDisplayString());
			Assert.Equal("Blue", Colour.Blue.GetDisplayString());
			Assert.Equal("fa-red", Colour.Red.GetDisplayStyle());
			// No attribute gives "" for the style, while an attribute without StyleName gives
			// null; an undefined value throws a plain Exception whose message is the number.
			Assert.Equal("", Colour.Blue.GetDisplayStyle());
			Assert.Null(Colour.Amber.GetDisplayStyle());
			Exception error = Assert.Throws<Exception>(() => ((Colour)9).GetDisplayString());
			Assert.Equal("9", error.Message);
		}

		[Fact]
		public void ScriptsAndStylesAddedByAViewReachTheLayoutsHead()
		{
			MvcHost.Page page = new MvcHost.Page { ViewData = new ViewDataDictionary() };
			HtmlHelper html = MvcHost.NewHtmlHelper(page);
			// Before the page adds anything, the head output is empty.
			Assert.Equal("", html.AddAdditionalScriptsToHeader().ToString());
			// Scripts and styles added to the page come out in the order added, through a helper
			// made over that same page; this is how a view's additions reach the layout.
			page.AddAdditionalScript("/a.js");
			page.AddAdditionalScripts("/b.js", "/c.js");
			page.AddAdditionalStyles("/a.css");
			page.AddAdditionalStyles("/b.css");
			Assert.Equal("<script type=\"text/javascript\" src=\"/a.js\"></script><script type=\"text/javascript\" src=\"/b.js\"></script>" +
			             "<script type=\"text/javascript\" src=\"/c.js\"></script>", html.AddAdditionalScriptsToHeader().ToString());
			Assert.Equal("<link rel=\"stylesheet\" href=\"/a.css\" /><link rel=\"stylesheet\" href=\"/b.css\" />", html.AddAdditionalStylesToHeader().ToString());
		}
	}
}
