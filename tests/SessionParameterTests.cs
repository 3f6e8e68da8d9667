/*
 * Checks how BaseDataAccess turns a data item into query parameters, through a small subclass that
 * exposes its protected GetParameters. A display item gets @SessionId from the session, an
 * add/edit item doesn't, and a display item with no session throws.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Display;
using Data.Access.Interfaces;
using NLog;
using System;
using System.Linq;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class SessionParameterTests
	{
		/// <summary>The data access's own parameter building, as every Access class calls it</summary>
		private class ParameterProbe : BaseDataAccess
		{
			public ParameterProbe() : base(Database.Access()) => Logger = LogManager.GetCurrentClassLogger();

			public IParameters Build(IDataItem Item, UserSession UserSession)
			{
				// Session is set before GetParameters runs, because the @SessionId value is taken
				// from it.
				Session = UserSession;
				return GetParameters(Item, true);
			}
		}

		[Fact]
		public void SendsTheSessionForItemsThatRequireIt()
		{
			UserSession session = Guid.NewGuid();
			IParameters parameters = new ParameterProbe().Build(new DisplayApplication { Id = 4, ApplicationName = "a" }, session);
			Assert.Equal(session.SessionId, parameters.Single(P => P.ParameterName == "@SessionId").Value);
			Assert.Equal("a", parameters.Single(P => P.ParameterName == "@ApplicationName").Value);
			Assert.Equal(4, parameters.Single(P => P.ParameterName == "@Id").Value);

			Assert.DoesNotContain(new ParameterProbe().Build(new AddEditApplication(), session), P => P.ParameterName == "@SessionId");
			// A display item with a null session throws ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => new ParameterProbe().Build(new DisplayApplication(), null));
		}
	}
}
