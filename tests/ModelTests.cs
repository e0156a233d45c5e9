using System;
using System.IO;
using Xunit;

using etc.validation;

namespace validatorgui.tests
{
	public class ModelTests
	{
		[Fact]
		public void AddIntoTakesOnlyWhatTheParentAccepts()
		{
			viDefinitions defs = new viDefinitions();
			viObjectDef segm = defs.AddInto(defs.Message, new viSegmentDef());
			Assert.Throws<Exception>(() => defs.AddInto(defs.Message, new viElementDef()));
			Assert.NotNull(defs.AddInto(segm, new viElementDef()));
		}
	}
}
