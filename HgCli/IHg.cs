/*
 * Declares the hg queries a Repository calls, keyed by repository path.
 */
using System;

namespace HgCli
{
	public interface IHg
	{
		Version Version();
		Summary Summary(string path);
        int GetExactIncomingNumber(string path);
		void Cancel();
        string SetHgPath(string path);
	}
}
