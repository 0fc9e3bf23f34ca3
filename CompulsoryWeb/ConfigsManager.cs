/*
 * Reads settings from the appSettings section on every access, with no caching. LoginPage,
 * HomePage and OldSystemPathName give null when their key is absent.
 */
using System;
using System.Configuration;
using System.Linq;

namespace CompulsoryWeb
{
    public static class ConfigsManager
    {
        public static string LoginPage
        {
            get { return ConfigurationManager.AppSettings["LoginPage"]; }
        }

        public static string HomePage
        {
            get { return ConfigurationManager.AppSettings["HomePage"]; }
        }

        public static string OldSystemPathName
        {
            get { return ConfigurationManager.AppSettings["OldSystemPathName"]; }
        }

        public static string[] AllowAuthCodes
        {
            get
            {
                // A missing key gives an empty array. RemoveEmptyEntries runs before the trim, so
                // "a, ,b" gives "a", "" and "b": the blank entry survives as an empty string.
                return (ConfigurationManager.AppSettings["AllowAuthCodes"] ?? string.Empty)
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(i => i.Trim()).ToArray();
            }
        }
    }
}
