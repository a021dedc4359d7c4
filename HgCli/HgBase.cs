/*
 * Runs the hg executable as a child process and parses its text into a version, incoming and
 * outgoing counts, or an exact incoming count. Each query calls Exec, which returns stdout and
 * stderr joined together, and then hands the text to a virtual parser that subclasses can
 * override. The version is cached until SetHgPath changes the executable. Cancel sets a flag that
 * the Exec wait loop checks.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Linq;
using System.Threading.Tasks;

namespace HgCli
{
	public class HgBase : IHg
	{
		private string _path;
		private Version _version;
		private bool _cancel;
		
		public HgBase(string path="hg.exe")
		{
			_path = path;			
		}

		/// <summary>
		/// Runs hg only on the first call after construction or after SetHgPath; later calls return
		/// the cached value.
		/// </summary>
		public virtual Version Version()
		{
            if (_version == null)
            {
                var output = Exec("--version", oneLine: true);
                _version = ParseVersion(output);
            }
			return _version;
		}

        public string SetHgPath(string path)
        {
            _version = null;
            var oldPath = _path;
            _path = path;
            return oldPath;
        }

		/// <summary>
		/// Takes the text after "version" up to a closing parenthesis, so "(version 2.0.1)" gives
		/// 2.0.1. A suffix such as "+10" makes the Version constructor throw.
		/// </summary>
		public virtual Version ParseVersion(string input)
		{
			var m = Regex.Match(input, @"version ([^\)]+)");
			return new Version(m.Groups[1].Value);
		}
		public Summary Summary(string path)
		{
			var output = Exec("summary --remote", path);
			return ParseSummary(output);
		}

        public int GetExactIncomingNumber(string path)
        {
            var output = Exec("incoming", path);
            return ParseIncoming(output);
        }

		public virtual int ParseIncoming(string output)
		{
			// Splitting on both newline characters leaves empty entries between CR and LF, and
			// these never count; output listing two changesets gives 2.
			return output.Split(Environment.NewLine.ToCharArray()).Count(i => i.StartsWith("changeset"));
		}

		public virtual Summary ParseSummary(string input)
		{
			if (input.Contains("remote: Server refused our key"))
				throw new KeyRefusedException();

			if (input.Contains("remote: Host does not exist"))
				throw new HostDoesNotExistException();

			if (input.Contains("abort: no suitable response from remote hg"))
				throw new NoSuitableResponseFromRemote();

			// Summary reports incoming as a lower bound, so "3 or more incoming, 1 outgoing"
			// yields 3 and 1, and a missing phrase yields 0.
			int incoming = MatchRegex(@"(\d+) or more incoming" , input);
			int outgoing = MatchRegex(@"(\d+) outgoing" , input);

			return new Summary(this) { Incoming = incoming, Outgoing = outgoing};			
		}

		public void Cancel()
		{
			_cancel = true;
		}

		private int MatchRegex(string regex, string input)
		{
			var m = Regex.Match(input, regex);
			if(!m.Success)
				return 0;
			return Convert.ToInt32(m.Groups[1].Value);
		}

		private string Exec(string arguments, string path="", bool oneLine=false)
		{
			var p = new Process();
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = true;
			p.StartInfo.RedirectStandardError = true;
			p.StartInfo.CreateNoWindow = true;

			if (path != "")
				p.StartInfo.WorkingDirectory = path;

			p.StartInfo.FileName = _path;
			p.StartInfo.Arguments = arguments;
			p.Start();

			string output = "";
			string error = "";
			// Reads stdout and stderr each on its own task so neither full pipe can stall the child
			// while this thread waits; hg writes a remote's failures to stderr.
			var readOutput = Task.Factory.StartNew(() =>
				output = oneLine ? p.StandardOutput.ReadLine() : p.StandardOutput.ReadToEnd()
			);
			var readError = Task.Factory.StartNew(() => error = p.StandardError.ReadToEnd());

			// Each pass waits up to 900 ms for both reads, then 100 ms for exit, and checks the
			// cancel flag between passes.
			while (!Task.WaitAll(new[] { readOutput, readError }, 900) || !p.WaitForExit(100))
			{
				if (_cancel)
				{
					if (p.HasExited)
						break;
					else
						p.Kill();
					break;
				}
			}
			
			// Closes both pipes and the process handle now rather than at finalization; disposing
			// the process alone leaves the pipes that were read open.
			p.StandardOutput.Dispose();
			p.StandardError.Dispose();
			p.Dispose();
			return output + error;
		}
	}
}
