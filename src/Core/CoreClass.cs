using System;
using System.IO;
using System.Xml;

using Core.Database;

namespace Core
{
    /// <summary>
    /// Program-wide state: the folders and the static game data.
    /// </summary>
    public static class CoreClass
    {
        // Set together by LoadDatabase; two threads that both find no data set load it twice,
        // which is harmless.
        private static volatile EveDatabaseDataSet m_dataset = null;
        private static volatile Version m_dbVersion = null;

        public static Paths Pathing { get; } = new Paths();

        public static string DBFileName { get { return "EveDatabase.xml"; } }

        /// <summary>
        /// Full path of the data file. It ships with the program in its Data folder.
        /// </summary>
        public static string DBFileLocation
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", DBFileName); }
        }

        /// <summary>
        /// The static data, loaded on first use when LoadDatabase has not run yet (tests rely on it).
        /// </summary>
        public static EveDatabaseDataSet EveDataset
        {
            get
            {
                if (m_dataset == null)
                    LoadDatabase();
                return m_dataset;
            }
        }

        /// <summary>
        /// The version attribute of the data file's root element; null when the file is missing or
        /// has none.
        /// </summary>
        public static Version DBVersion
        {
            get
            {
                if (m_dataset == null)
                    LoadDatabase();
                return m_dbVersion;
            }
        }

        /// <summary>
        /// Reads the data file. A missing or broken file leaves an empty data set and is reported
        /// as an error notification.
        /// </summary>
        public static void LoadDatabase()
        {
            EveDatabaseDataSet ds = new EveDatabaseDataSet();
            Version version = null;
            string error = null;
            try
            {
                string file = DBFileLocation;
                ds.ReadXml(file, System.Data.XmlReadMode.IgnoreSchema);
                ds.AcceptChanges();
                using (XmlReader reader = XmlReader.Create(file))
                {
                    reader.MoveToContent();
                    Version.TryParse(reader.GetAttribute("version") ?? "", out version);
                }
            }
            catch (Exception ex)
            {
                ds = new EveDatabaseDataSet();
                error = ex.Message;
            }
            // The version is set first, so a reader that sees the new data set also sees its
            // version.
            m_dbVersion = version;
            m_dataset = ds;
            if (error != null)
                NotificationLog.RaiseNotifyEvent(null, "LoadDatabase", NotificationLog.NotificationLevel.Error, error);
        }
    }
}
