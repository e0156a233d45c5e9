using System;
using System.Collections;

namespace etc.parser
{
	/// <summary>
	/// One parsed segment of an X12 file.
	/// </summary>
	public class viSegment
	{
	}
}
