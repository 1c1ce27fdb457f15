using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;

namespace FT.GenericBL
{
    /// <summary>A signed-in user: comma-separated segment ids, and MCX-SX FIM instruments or null.</summary>
    public class User
    {
        public string ExchangesAllowed { get; set; }
        public List<string> LstMCXSXFIMInstruments { get; set; }
    }

    /// <summary>Settings from web.config.</summary>
    public static class GenericConfigManager
    {
        public static readonly bool EXCEPTION_STACKTRACE_STATUS = Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]);
    }

    /// <summary>Writes exceptions to App_Data/ErrorLog.txt.</summary>
    public static class ErrorLog
    {
        public static void WriteLog(string strPage, string strMethod, bool blnStackTrace, Exception ex)
        {
            File.AppendAllText(HttpRuntime.AppDomainAppPath + "App_Data/ErrorLog.txt",
                DateTime.Now + " " + strPage + " " + strMethod + ": " + (blnStackTrace ? ex.ToString() : ex.Message) + Environment.NewLine);
        }
    }

    /// <summary>Names in the current culture, from the global resource Names.</summary>
    public static class ResourceManager
    {
        public static string GetCultureSpecificNames(string strName)
        {
            return HttpContext.GetGlobalResourceObject("Names", strName) as string ?? strName;
        }
    }
}
