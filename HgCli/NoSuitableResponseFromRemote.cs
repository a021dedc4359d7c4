/*
 * Signals that summary output reported no suitable response from remote hg.
 */
using System;

namespace HgCli
{
	public class NoSuitableResponseFromRemote : Exception
	{
		public NoSuitableResponseFromRemote()
			: base("No suitable response from remote hg")
		{
		}
	}
}
