/*
 * Tracks one downloadable file: its installed version and MD5, read from and written to XML, and
 * the latest version and MD5 taken from a remote version list. Outdated compares the two and sets
 * Status text. Update hands the work to a nested worker that runs on a background thread,
 * downloads to a temp file, checks the hash, copies the file under the working directory and then
 * writes the new version and MD5 back. The component can be shown as a ListViewItem, whose check
 * box backs Checked, and a static TextWriter set by Update receives error lines from every
 * component's worker.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;

namespace EveMeep3Main
{
    [Serializable]
    [XmlRoot(ElementName = "component")]
    public class Component
    {
        private static Color statusColorOutdated = Color.Red;
        private static Color statusColorOk = Color.LightGreen;
        /// <summary>
        /// Shared by all instances; each call to Update replaces it, and workers write to it only
        /// when it is not null.
        /// </summary>
        static TextWriter logWriter = null;

        [XmlElement(ElementName = "ComponentType")]
        public Type ComponentType;

        [XmlElement(ElementName = "Name", DataType = "string")]
        public String Name;

        [XmlElement(ElementName = "FileName", DataType="string")]
        public String FileName;

        [XmlElement(ElementName = "FilePath", DataType = "string")]
        public String FilePath;

        [XmlIgnore]
        public String ElementPath;

        [XmlIgnore]
        private string m_currentVersionString = "0.0.0.0";
        [XmlElement(ElementName = "CurrentVersion", DataType = "string")]
        public String CurrentVersionString
        {
            get
            {
                return m_currentVersionString;
            }
            set
            {
                try
                {
                    Version v = new Version(value);
                    m_currentVersionString = value;
                }
                catch { }
            }
        }


        //dont save or load there no meaning.
        [XmlIgnore]
        public Version CurrentVersion
        {
            // Builds a fresh Version on each read, so changing the returned object does not change
            // the component.
            get
            {
                return new Version(CurrentVersionString);
            }
            set
            {
                if (value != null)
                    CurrentVersionString = value.ToString(4);
                else
                    CurrentVersionString = "0.0.0.0";
            }
        }

        [XmlElement(ElementName = "DownloadURI", DataType = "string")]
        public String DownloadURI;

        [XmlElement(ElementName = "CurrentMD5", DataType="string")]
        public String CurrentMD5;

        [XmlElement(ElementName = "Enabled", DataType="boolean")]
        public Boolean Enabled = true;

        [XmlIgnore]
        public String LatestMD5;

        [XmlIgnore]
        public Version LatestVersion;


        /// <summary>
        /// Backed by the list item's check box, so it reads false until the explicit ListViewItem
        /// conversion has set Lvi.
        /// </summary>
        [XmlIgnore]
        public Boolean Checked
        {
            get
            {
                if (Lvi != null)
                    return Lvi.Checked;
                return false;
            }
            set
            {
                if (Lvi != null)
                {
                    if (Lvi.ListView != null)
                    {
                        // The worker sets this from a thread-pool thread, so the change is
                        // marshalled to the list view's thread with Invoke before returning.
                        if (Lvi.ListView.InvokeRequired)
                        {
                            Action a = delegate
                            {
                                Lvi.Checked = value;
                            };
                            Lvi.ListView.Invoke(a);
                            return;
                        }
                    }
                    Lvi.Checked = value;
                }
            }
        }

        [XmlIgnore]
        public bool mDebug = false;

        /// <summary>
        /// Reading this property also sets Status.
        /// </summary>
        [XmlIgnore]
        public Boolean Outdated
        {
            get
            {
                Boolean result = false;
                // Both hashes must be known to compare them; if either is missing the component
                // counts as outdated and Status stays as it was.
                if (!String.IsNullOrEmpty(CurrentMD5) && !String.IsNullOrEmpty(LatestMD5))
                {
                    if (CurrentMD5 != LatestMD5)
                    {
                        Status = "MD5 Checksum incorrect";

                        result = true;
                    }
                    else
                    {
                        Status = "";
                        result = false;
                    }
                }
                else
                {
                    result = true;
                }
                if (LatestVersion != null && CurrentVersion != null )
                {
                    if ( mDebug ) MessageBox.Show("version1 " + this.Name);
                    if (CurrentVersion.CompareTo(LatestVersion) < 0)
                    {
                        Status = "Update Available";

                        result = true;
                    }
                    else if (CurrentVersion.CompareTo(LatestVersion) == 0)
                    {
                        // On equal versions the status is cleared only when the hashes already
                        // matched; a hash mismatch stays outdated.
                        if (result == false)
                        {
                            if ( mDebug ) MessageBox.Show("version1a " + this.Name);
                            Status = "";
                            result = false;
                        }
                    }
                }
                else if (CurrentVersion == null && LatestVersion != null)
                {
                    if ( mDebug ) MessageBox.Show("no current version" + this.Name);
                    Status = "New Download";
                    result = true;
                }
                else
                {
                    if ( mDebug ) MessageBox.Show("no check done " + this.Name);
                }
                return result;
            }

            set
            {
                if (value)
                {
                    Status = "New Download";

                    CurrentMD5 = null;
                    CurrentVersion = null;
                }
            }
        }

        public Component()
        {
            // Each component owns a single worker for its lifetime.
            dl_w = new DownloadWorker(this);
        }
        [XmlIgnore]
        public Boolean Downloading
        {
            get
            {
                if (dl_w != null)
                    if (dl_w.Active)
                        return true;
                return false;
            }
        }


        /// <summary>
        /// Starts a background download unless the worker is already active; a disabled component
        /// is marked Completed without downloading.
        /// </summary>
        public void Update(TextWriter tw)
        {
            logWriter = tw;
            if (dl_w != null)
            {
                if (!dl_w.Active)
                {
                    if (Enabled)
                    {
                        Status = "Downloading";
                        dl_w.DoUpdate();
                    }
                    else
                        Status = "Completed";
                }
            }
        }
        /// <summary>
        /// Copies from to to, creating the target folder and deleting an existing target first; the
        /// source file is left for the caller to delete. The returned text collects every step that
        /// threw, plus "creating " when a folder was made, so an empty string means the folder
        /// existed and nothing threw. A missing source returns without copying.
        /// </summary>
        public static String MoveFile(String from, String to)
        {
            String result = "";
            try
            {
                String dir = Path.GetDirectoryName(to);
                if (!Directory.Exists(dir))
                {
                    try
                    {
                        result += "creating ";
                        Directory.CreateDirectory(dir);
                    }
                    catch (Exception de)
                    {
                        result += ("Directory creation exception:>" + dir + "<\r\n" + de.InnerException + "\r\n" + de.Message + "\r\n");
                    }
                }
                if (File.Exists(from))
                {
                    try
                    {
                        if (File.Exists(to))
                            File.Delete(to);
                    }
                    catch (Exception mfe)
                    {
                        result += ("Move/Del file exception:>" + mfe.InnerException + "\r\n" + mfe.Message + "<\r\n");
                    }
                    try
                    {
                        File.Copy(from, to, true);
                    }
                    catch (Exception mce)
                    {
                        result += ("Copy file exception:>" + mce.InnerException + "\r\n" + mce.Message + "<\r\n");
                    }
                }

            }
            catch (Exception e)
            {
                result += ("Move file exception:>" + e.InnerException + "\r\n" + e.Message + "<");
            }
            return result;
        }
        public static String GetMD5HashFromFile(String filePath)
        {
            try
            {
                // FileShare.ReadWrite lets the hash be read while another process has the file
                // open.
                using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] retVal = md5.ComputeHash(file);
                    file.Close();
                    StringBuilder sb = new StringBuilder();
                    // Each byte becomes two lowercase hex digits, giving a 32-character string
                    // that is compared with the MD5 values from the version list.
                    foreach (byte b in retVal)
                        sb.Append(b.ToString("x2").ToLower());
                    return sb.ToString();
                }
            }
            catch
            {
                // Any failure, such as a missing file, yields an empty string.
                return "";
            }
        }
        /// <summary>
        /// Only an active download is cancelled; clearing Active makes the worker skip installing
        /// and stops DownloadResult from overwriting the "Canceled" status.
        /// </summary>
        public void CancelUpdate()
        {
            if (dl_w != null)
            {
                if (dl_w.Active)
                {
                    dl_w.CancelUpdate();
                    Status = "Canceled";
                }
            }
        }
        /// <summary>
        /// Runs downloads for its owning component; Active marks a run in progress and is read both
        /// by the component and by the run itself to detect cancellation.
        /// </summary>
        private class DownloadWorker
        {
            public Component Comp;
            public Version DownloadedVersion;
            public string DownloadedMD5 = string.Empty;
            public string Status = string.Empty;
            public Boolean Active = false;
            public DownloadWorker(Component c)
            {
                Comp = c;
            }
            public void DoUpdate()
            {
                // BeginInvoke on the delegate runs Update on a thread-pool thread, so DoUpdate
                // returns at once.
                MethodInvoker ParInv = new MethodInvoker(this.Update);
                ParInv.BeginInvoke(null, null);
            }
            public void CancelUpdate()
            {
                if (Active)
                {
                    Active = false;
                }
            }
            void Update()
            {
                if (Comp == null || Comp.DownloadURI == string.Empty || Comp.FilePath == string.Empty) return;

                Status = "Downloading";
                Active = true;
                Comp.Status = Status;

                // The target path must resolve inside the working directory before anything is
                // downloaded.
                if (!IsInsideBaseFolder(Comp.FilePath))
                {
                    Status = "invalid file path - Unable to install file";
                    if (logWriter != null)
                        logWriter.WriteLine(DateTime.Now.ToString() + " " + Status + "\r\n >" + Comp.DownloadURI + "< >" + Comp.FilePath + "<");
                    DownloadResult(false);
                    return;
                }

                Debug.Write("Downloading " + Comp.Name);
                // Downloads go to a fresh temp file, so a failed or mismatched download does not
                // overwrite the installed one.
                string tempfile = Path.GetTempFileName();

                String derror = Component.DownloadFile(Comp.DownloadURI, tempfile);
                if (derror == "")
                {
                    Debug.Write(" : OK\r\n");
                    FileVersionInfo fi = FileVersionInfo.GetVersionInfo(tempfile);
                    if (fi != null)
                    {
                        // Falls back to the version from the list when the file has no version
                        // resource or its text does not parse.
                        if (fi.FileVersion == null || !Version.TryParse(fi.FileVersion, out DownloadedVersion))
                            DownloadedVersion = Comp.LatestVersion;
                        DownloadedMD5 = GetMD5HashFromFile(tempfile);
                        // Only a file whose hash matches the listed MD5 is installed; otherwise
                        // the run fails with "Wrong MD5" and the temp file is deleted below.
                        if (DownloadedMD5 == Comp.LatestMD5)
                        {
                            // A cancelled update installs nothing.
                            if (!Active)
                            {
                                File.Delete(tempfile);
                                return;
                            }
                            Status = MoveFile(tempfile, Comp.FilePath);
                            if (Status != "")
                                if (logWriter != null)
                                    logWriter.WriteLine(DateTime.Now.ToString() + " " + Status + "\r\n >" + tempfile + "< >" + Comp.FilePath + "<");
                            File.Delete(tempfile);
                            // MoveFile only reports its errors, so the installed file is checked.
                            bool installed = GetMD5HashFromFile(Comp.FilePath) == DownloadedMD5;
                            Status = installed ? "Completed" : "copy error - Unable to install file";
                            DownloadResult(installed);
                            return;
                        }
                        else
                            Status = "Wrong MD5";
                    }
                    else
                    {
                        Status = "no file loaded - Unable to download file";
                        if ( logWriter != null )
                            logWriter.WriteLine(DateTime.Now.ToString() + " " + Status + "\r\n >" + Comp.DownloadURI + "< >" + Comp.FilePath + "<");
                    }
                }
                else
                {
                    Status = "loading error - Unable to download file";
                    if ( logWriter != null )
                    {
                        logWriter.WriteLine(DateTime.Now.ToString() + " " + Status + "\r\n >" + Comp.DownloadURI + "< >" + Comp.FilePath + "<");
                        logWriter.WriteLine(" reason: " + derror);
                    }
                }
                // Every failure path after the download ends here: the temp file is removed and
                // DownloadResult reports failure.
                File.Delete(tempfile);
                DownloadResult(false);
                return;
            }
            /// <summary>
            /// Resolves both paths to absolute form and tests the prefix ignoring case. The
            /// trailing separator keeps a sibling such as C:\AppData from matching base C:\App;
            /// with base C:\App\, "plugins\a.dll" gives C:\App\plugins\a.dll and passes, while
            /// "..\a.dll" gives C:\a.dll and fails. Relative paths resolve against the current
            /// directory.
            /// </summary>
            private static bool IsInsideBaseFolder(string path)
            {
                try
                {
                    string baseDir = Path.GetFullPath(Directory.GetCurrentDirectory());
                    if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        baseDir += Path.DirectorySeparatorChar;
                    string full = Path.GetFullPath(path);
                    return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
                }
                catch
                {
                    // Paths that cannot be resolved are treated as outside.
                    return false;
                }
            }
            /// <summary>
            /// Does nothing after a cancel, so a cancelled run leaves the component's version, hash
            /// and status alone. On success the component's check box is cleared and the downloaded
            /// hash and version become current; in both other cases Active is cleared and the
            /// worker's status is copied to the component.
            /// </summary>
            void DownloadResult(Boolean success)
            {
                if (!Active) return;
                if (!success)
                {
                    Debug.Write(" : Failed\r\n");
                }
                else
                {
                    Comp.Checked = false;
                    Comp.CurrentMD5 = DownloadedMD5;
                    Comp.CurrentVersion = DownloadedVersion;
                }
                Active = false;
                Comp.Status = Status;
            }
        }
        /// <summary>
        /// XmlEnum names store each value as its number, e.g. Plugin is written as "3".
        /// </summary>
        public enum Type
        {
            [XmlEnum(Name = "1")]Component = 1,
            [XmlEnum(Name = "2")]Database = 2,
            [XmlEnum(Name = "3")]Plugin = 3,
            [XmlEnum(Name = "4")]Other = 4,
            [XmlEnum(Name = "5")]New = 5
        }
        /// <summary>
        /// Overwrites the file at path; any error is swallowed, so the caller gets no sign of
        /// failure.
        /// </summary>
        public static void Serialize(Component c, String path)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(Component));
                using (StreamWriter writer = new StreamWriter(path, false))
                {
                    s.Serialize(writer, c);
                    writer.Flush();
                    writer.Close();
                }
            }
            catch { }
        }
        /// <summary>
        /// Reads a component from an XML node whose root element is "component"; on failure it
        /// writes the error to debug output and returns null.
        /// </summary>
        public static Component Deserialize(XmlNode xele)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(Component));
                Component result = s.Deserialize(new XmlNodeReader(xele)) as Component;
                return result;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                Debug.WriteLine(e.StackTrace);
                Debug.WriteLine((e.InnerException == null) ? "" : e.InnerException.Message);
            }
            return null;
        }
        //Update status from the remote latest version.xml file
        public void DeserializeLatestVersionFileXML(XmlNode xnode)
        {
            try
            {
                // Nodes under a "plugins" parent become plugins, all others components.
                ComponentType = Type.Component;
                if (xnode.ParentNode.Name == "plugins")
                    ComponentType = Type.Plugin;

                // Path and Version are required: a missing one throws, the catch swallows it and
                // fields assigned before that point keep their new values. FileName is the last
                // segment of Path, e.g. "plugins\a.dll" gives "a.dll".
                FileName = Path.GetFileName(xnode.Attributes["Path"].InnerText);
                FilePath = xnode.Attributes["Path"].InnerText;

                if (xnode.Attributes["Name"] != null)
                {
                    Name = xnode.Attributes["Name"].InnerText;
                }
                string version = xnode.Attributes["Version"].InnerText;
                LatestVersion = new Version(version);
                // MD5 and URL default to empty when absent; an empty LatestMD5 makes Outdated
                // report true.
                LatestMD5 = "";
                if (xnode.Attributes["MD5"] != null)
                {
                    LatestMD5 = xnode.Attributes["MD5"].InnerText;
                }
                DownloadURI = "";
                if (xnode.Attributes["URL"] != null)
                    DownloadURI = xnode.Attributes["URL"].InnerText;
            }
            catch
            {
            }
        }
        public static void HitMe(Component c)
        {
            MessageBox.Show(c.Name + " details");
        }

        /// <summary>
        /// Set by the explicit conversion below; Checked reads and writes its check box.
        /// </summary>
        [XmlIgnore]
        public ListViewItem Lvi;

        /// <summary>
        /// Builds a new list row for the component and keeps it in Lvi, replacing any earlier row.
        /// The first column is left empty, followed by name, installed version and latest version
        /// (empty if unknown); Tag points back to the component.
        /// </summary>
        public static explicit operator ListViewItem(Component c)
        {
            c.Lvi = new ListViewItem();
            c.Lvi.Name = "";
            c.Lvi.Text = "";
            // Plugins get state image 0.
            if (c.ComponentType == Type.Plugin)
                c.Lvi.StateImageIndex = 0;
            c.Lvi.SubItems.Add(c.Name);
            c.Lvi.SubItems.Add(c.CurrentVersion.ToString());
            if (c.LatestVersion != null)
                c.Lvi.SubItems.Add(c.LatestVersion.ToString());
            else
                c.Lvi.SubItems.Add("");
            c.Lvi.Tag = c;
            return c.Lvi;
        }

        [XmlIgnore]
        public String Status = "";

        [XmlIgnore]
        private DownloadWorker dl_w;

        /// <summary>
        /// Returns "" on success, else error text. When the first attempt throws, it retries once
        /// through the system default proxy for this URI with the default credentials; if the proxy
        /// lookup fails the retry uses the client unchanged. Only an error from the retry is
        /// returned, prefixed with the first attempt's error.
        /// </summary>
        private static String DownloadFile(String uri, String filepath)
        {
            string result = "";
            string firstError = "";
            try
            {
                using (WebClient client = new WebClient())
                try
                {
                    client.DownloadFile(uri, filepath);
                }
                catch (Exception nde)
                {
                    firstError = nde.Message + "\r\n" + nde.InnerException + "\r\n" + nde.StackTrace;

                    WebProxy proxy = null;
                    try
                    {
                        Uri te = new Uri(uri);
                        IWebProxy p = WebRequest.DefaultWebProxy;
                        Uri tUri = p.GetProxy(te);
                        proxy = new WebProxy(tUri);
                        proxy.UseDefaultCredentials = true;
                    }
                    catch (Exception)
                    {
                    }
                    if (proxy != null)
                        client.Proxy = proxy;

                    client.DownloadFile(uri, filepath);
                }
            }
            catch (Exception iee)
            {
                result = firstError + "\r\n" + iee.Message + "\r\n" + iee.InnerException + "\r\n" + iee.StackTrace;
            }
            return result;
        }
    }       
}
