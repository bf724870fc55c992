/*
 * Exception type the socket classes throw, carrying only a message.
 */
using System;


namespace Valrirex.Library.Classes
{
	[Serializable]
	public class SocketException: Exception
	{
		public SocketException(string s)
			: base(s)
		{
		}
	}
}
