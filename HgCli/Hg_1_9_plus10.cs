/*
 * Maps the version text "1.9+10", which the Version constructor cannot parse, to 1.9.10, and
 * leaves other version strings to the base parser.
 */
using System;
using System.Text.RegularExpressions;

namespace HgCli {
    public class Hg_1_9_plus10 : HgBase {
        public Hg_1_9_plus10(string path = "hg.exe")
            : base(path) {
        }

        public override Version ParseVersion(string input) {
            var m = Regex.Match(input, @"version 1.9\+10");
            if (m.Success) {
                return new Version(1, 9, 10);
            }
            return base.ParseVersion(input);
        }
    }
}
