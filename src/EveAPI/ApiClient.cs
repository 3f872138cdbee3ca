using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

using Core;
using EveAPI.API;

namespace EveAPI
{
    /// <summary>
    /// Downloads the game API's XML documents and copies their rows into the typed tables.
    /// </summary>
    internal static class ApiClient
    {
        public static string BaseUrl
        {
            get
            {
                string url = ConfigurationManager.AppSettings["ApiBaseUrl"] ?? "";
                return url.EndsWith("/") ? url : url + "/";
            }
        }

        /// <summary>
        /// The rows of the document's result rowset, or null when the download fails or the API
        /// answers an error document; the failure is reported to NotificationLog (Warn for the
        /// transport, Error for the API).
        /// </summary>
        public static List<XElement> GetRows(object sender, string senderName, string path, string query)
        {
            string name = Path.GetFileNameWithoutExtension(path.Replace(".aspx", ""));
            string text;
            try
            {
                text = Helpers.DownloadText(BaseUrl + path + (query.Length > 0 ? "?" + query : ""));
            }
            catch (WebException ex)
            {
                Notify(sender, senderName, NotificationLog.NotificationLevel.Warn, name + ": " + ex.Message);
                return null;
            }

            try
            {
                XElement root = XDocument.Parse(text).Root;
                XElement error = root.Element("error");
                if (error != null)
                {
                    Notify(sender, senderName, NotificationLog.NotificationLevel.Error,
                        string.Format("{0}: error {1} {2}", name, (string)error.Attribute("code"), error.Value));
                    return null;
                }
                return root.Element("result").Element("rowset").Elements("row").ToList();
            }
            catch (Exception ex)
            {
                Notify(sender, senderName, NotificationLog.NotificationLevel.Warn, name + ": unreadable answer, " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Replaces the table's rows (those that match <paramref name="replaced"/>, else all) with
        /// rows made from the elements: each column from the attribute of the same name, then
        /// <paramref name="derive"/>. A row that can't be read leaves the table as it was.
        /// </summary>
        public static bool Replace<TRow>(ApiTable<TRow> table, object sender, string senderName, IEnumerable<XElement> elements,
            Action<DataRow, XElement> derive = null, Func<TRow, bool> replaced = null) where TRow : DataRow
        {
            List<TRow> rows = new List<TRow>();
            try
            {
                foreach (XElement e in elements)
                {
                    TRow row = (TRow)table.NewRow();
                    foreach (DataColumn col in table.Columns)
                    {
                        XAttribute attr = e.Attribute(col.ColumnName);
                        if (attr != null)
                            row[col] = ToValue(attr.Value, col.DataType);
                    }
                    derive?.Invoke(row, e);
                    rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                Notify(sender, senderName, NotificationLog.NotificationLevel.Warn, table.TableName + ": unreadable row, " + ex.Message);
                return false;
            }

            // Old rows are deleted rather than removed, so a row the table refuses (a duplicate key)
            // brings them back.
            lock (table)
            {
                try
                {
                    foreach (TRow old in table.Where(replaced ?? (r => true)).ToList())
                        old.Delete();
                    foreach (TRow row in rows)
                        table.Rows.Add(row);
                    table.AcceptChanges();
                }
                catch (Exception ex)
                {
                    table.RejectChanges();
                    Notify(sender, senderName, NotificationLog.NotificationLevel.Warn, table.TableName + ": " + ex.Message);
                    return false;
                }
            }
            return true;
        }

        private static object ToValue(string text, Type type)
        {
            if (type == typeof(DateTime))
                return DateTime.SpecifyKind(DateTime.ParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc);
            if (type == typeof(bool))
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static void Notify(object sender, string senderName, NotificationLog.NotificationLevel level, string message)
        {
            NotificationLog.RaiseNotifyEvent(sender, senderName, level, message);
        }
    }
}
