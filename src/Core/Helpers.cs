using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Text.RegularExpressions;

using Core.Database;

namespace Core
{
    public static class Helpers
    {
        /// <summary>Pseudo region 1: the whole universe (all regions together).</summary>
        public const long UniverseRegionID = 1;
        /// <summary>Pseudo region 2: the manual (contract) prices.</summary>
        public const long ContractRegionID = 2;
        private const string UniverseName = "Universe";
        private const string ContractName = "Contract";

        private static readonly Regex m_showInfo = new Regex(@"showinfo:(\d+)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Region name to ID: the universe first, then the regions of the data file by name. The
        /// Contract pseudo region is not listed.
        /// </summary>
        public static Dictionary<string, long> getRegionDictionary()
        {
            Dictionary<string, long> regions = new Dictionary<string, long>();
            regions.Add(UniverseName, UniverseRegionID);
            foreach (EveDatabaseDataSet.mapRegionsRow row in CoreClass.EveDataset.mapRegions.OrderBy(r => r.regionName))
                regions[row.regionName] = row.regionID;
            return regions;
        }

        /// <summary>
        /// The region with this name (pseudo regions included), or null.
        /// </summary>
        public static MapRegions GetRegion(string name)
        {
            if (name == UniverseName) return GetRegion(UniverseRegionID);
            if (name == ContractName) return GetRegion(ContractRegionID);
            EveDatabaseDataSet.mapRegionsRow row = CoreClass.EveDataset.mapRegions.FirstOrDefault(r => r.regionName == name);
            return row == null ? null : new MapRegions(row.regionID, row.regionName);
        }

        /// <summary>
        /// The region with this ID (pseudo regions included), or null.
        /// </summary>
        public static MapRegions GetRegion(long id)
        {
            if (id == UniverseRegionID) return new MapRegions(id, UniverseName);
            if (id == ContractRegionID) return new MapRegions(id, ContractName);
            EveDatabaseDataSet.mapRegionsRow row = CoreClass.EveDataset.mapRegions.FindByregionID(id);
            return row == null ? null : new MapRegions(row.regionID, row.regionName);
        }

        /// <summary>
        /// The body that the address answers, whatever its status: the game's API sends its error
        /// documents with error statuses. Read on a plain blocking connection, as under Mono a web
        /// request now and then never sees the answer that has arrived. Throws WebException when
        /// the server can't be reached or its handshake fails.
        /// </summary>
        public static string DownloadText(string url)
        {
            Uri uri = new Uri(url);
            try
            {
                using (TcpClient client = new TcpClient(uri.Host, uri.Port) { ReceiveTimeout = 100000 })
                {
                    Stream stream = client.GetStream();
                    if (uri.Scheme == Uri.UriSchemeHttps)
                    {
                        SslStream ssl = new SslStream(stream);
                        ssl.AuthenticateAsClient(uri.Host);
                        stream = ssl;
                    }
                    byte[] request = Encoding.ASCII.GetBytes("GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Authority + "\r\n\r\n");
                    stream.Write(request, 0, request.Length);
                    string response = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    int body = response.IndexOf("\r\n\r\n");
                    if (body < 0)
                        throw new WebException("Incomplete answer from " + uri.Authority);
                    return response.Substring(body + 4);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is AuthenticationException)
            {
                throw new WebException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The name of a station, solar system or region, looked up in that order; empty when the
        /// ID is none of them.
        /// </summary>
        public static string GetLocationName(long id)
        {
            EveDatabaseDataSet ds = CoreClass.EveDataset;
            EveDatabaseDataSet.staStationsRow station = ds.staStations.FindBystationID(id);
            if (station != null) return station.stationName;
            EveDatabaseDataSet.mapSolarSystemsRow system = ds.mapSolarSystems.FindBysolarSystemID(id);
            if (system != null) return system.solarSystemName;
            EveDatabaseDataSet.mapRegionsRow region = ds.mapRegions.FindByregionID(id);
            if (region != null) return region.regionName;
            return string.Empty;
        }

        /// <summary>
        /// Wraps the game's info text in an HTML page. The text already holds its markup
        /// (br, a href=showinfo:ID, b, ...); only its line breaks are turned into br tags.
        /// </summary>
        public static string ConvEVEInfoText2HTML(string text)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>");
            sb.Append("<body style=\"font-family: Tahoma, sans-serif; font-size: 8pt; margin: 2px;\">");
            if (text != null)
                sb.Append(text.Replace("\r\n", "\n").Replace("\n", "<br>"));
            sb.Append("</body></html>");
            return sb.ToString();
        }

        /// <summary>
        /// The type ID in a showinfo:ID link (as in "showinfo:587" or "showinfo:587//1000"), or 0
        /// when the text holds no such link.
        /// </summary>
        public static int convertLink2ItemID(string url)
        {
            if (url == null) return 0;
            Match m = m_showInfo.Match(url);
            int id;
            if (m.Success && int.TryParse(m.Groups[1].Value, out id))
                return id;
            return 0;
        }

        /// <summary>
        /// Reads an image into memory, so the file is not kept open. Throws when the file is
        /// missing or is no image.
        /// </summary>
        public static Image ReadImageFromFile(string path)
        {
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }
    }
}
