/*
 * Signals that summary output reported the server refused the key.
 */
using System;

namespace HgCli
{
	public class KeyRefusedException : Exception
	{
		public KeyRefusedException()
			: base("Server refused our key")
		{
		}
	}
}
