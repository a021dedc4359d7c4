/*
 * Registers, checks and removes a per-user Windows login entry that launches the running assembly,
 * stored as a named value under the current user's Run registry key.
 */
using System;
using Microsoft.Win32;
using System.Reflection;

namespace hgAssist.Services
{
    class AutoStart
    {
        private const string AUTORUN_LOCATION = @"Software\Microsoft\Windows\CurrentVersion\Run";
     
        public static void enable()
        {
            // CreateSubKey opens the Run key, or creates it if it is absent, so enabling works
            // even on a profile that lacks the key.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(AUTORUN_LOCATION);
            using (rk)
                rk.SetValue("HgAssist", GetApplicationLocation());
        }
     
        private static string GetApplicationLocation()
        {
    	    // Quoting keeps a path with spaces as one command-line argument, and IsEnabled
    	    // compares against this exact quoted form.
    	    return String.Format("\"{0}\"", Assembly.GetExecutingAssembly().Location);
        }
     
        public static bool IsEnabled
        {
            get
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(AUTORUN_LOCATION);
                if (rk == null)
                    return false;
                
                string value = (string)rk.GetValue("HgAssist");
                rk.Close();
                if (value == null)
                    return false;
                // A stored value that points to another copy or an older location of the program
                // counts as disabled.
                return value == GetApplicationLocation();
            }
        }
     
        public static bool disable()
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(AUTORUN_LOCATION);
            if (rk == null)
                return false;
            using (rk)
                rk.DeleteValue("HgAssist", false);
            return true;
        }
    }
}
