/*
 * Signals that summary output reported the remote host does not exist.
 */
using System;

namespace HgCli
{
	public class HostDoesNotExistException : Exception
	{
		public HostDoesNotExistException()
			: base("Host does not exist")
		{
		}
	}
}
