using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace FT.TradingBL
{
    /// <summary>Look-ups over App_Data/MarketData.xml; the blnOption flags are taken as every caller passes them.</summary>
    public static class CommonMethods
    {
        private static readonly DataSet dsMarketData = new DataSet();

        static CommonMethods()
        {
            dsMarketData.ReadXml(HttpRuntime.AppDomainAppPath + "App_Data/MarketData.xml", XmlReadMode.InferTypedSchema);
        }

        /// <summary>The rows of a market data table that match, in a table of its columns.</summary>
        internal static DataTable SelectRows(string strTable, Func<DataRow, bool> match)
        {
            DataTable dt = dsMarketData.Tables[strTable].Clone();
            foreach (DataRow dr in dsMarketData.Tables[strTable].Select().Where(match))
            {
                dt.ImportRow(dr);
            }
            return dt;
        }

        /// <summary>The rows of a market data table in the comma-separated segments.</summary>
        private static DataTable SelectSegments(string strTable, string strSegmentIds)
        {
            return SelectRows(strTable, dr => strSegmentIds.Split(',').Contains(dr["SegmentId"].ToString()));
        }

        /// <summary>The user's exchanges, with columns SegmentId and Exchange.</summary>
        public static DataTable GetExchangeswithNormalSegmentId(string strExchangesAllowed, bool blnOption1, bool blnOption2)
        {
            return SelectSegments("Segment", strExchangesAllowed);
        }

        /// <summary>The segments' instruments, "All" first when asked; MCX-SX FIM (13) offers the user's list if any.</summary>
        public static List<ListItem> GetExchangeInstruments(string strSegmentIds, string strExchangesAllowed, List<string> lstMCXSXFIMInstruments, bool blnAll)
        {
            List<ListItem> lstItems = new List<ListItem>();
            if (blnAll)
            {
                lstItems.Add(new ListItem("All", ""));
            }
            IEnumerable<string> strInstruments = strSegmentIds == "13" && lstMCXSXFIMInstruments != null ? lstMCXSXFIMInstruments
                : SelectSegments("Security", strSegmentIds).Select().Select(dr => dr["Instrument"].ToString()).Distinct();
            lstItems.AddRange(strInstruments.Select(str => new ListItem(str)));
            return lstItems;
        }

        /// <summary>The instruments that the user's exchanges allow for market enquiry, comma-separated.</summary>
        public static string AllowedInstForMktEnq(bool blnOption1, bool blnOption2, bool blnOption3, bool blnOption4, string strExchangesAllowed, List<string> lstMCXSXFIMInstruments, bool blnAll)
        {
            return String.Join(",", GetExchangeInstruments(strExchangesAllowed, strExchangesAllowed, lstMCXSXFIMInstruments, blnAll).Select(li => li.Value));
        }
    }

    /// <summary>The market's reports.</summary>
    public static class Reports
    {
        /// <summary>The most active securities, most active first by Volume or by Value; an empty filter means all.</summary>
        public static DataTable GetMostActiveSecurities(string strSegmentId = "", string strInstrument = "", string strGroup = "", bool blnByValue = false)
        {
            DataView dv = CommonMethods.SelectRows("Security", dr =>
                (strSegmentId == "" || dr["SegmentId"].ToString() == strSegmentId) &&
                (strInstrument == "" || dr["Instrument"].ToString() == strInstrument) &&
                (strGroup == "" || dr["Group"].ToString() == strGroup.ToUpper())).DefaultView;
            dv.Sort = (blnByValue ? "Value" : "Volume") + " DESC";
            return dv.ToTable("MostActiveSecurities", false, "Symbol", "Instrument", "LTP", "Volume", "Value");
        }
    }
}
