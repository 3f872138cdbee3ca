/*
 * Builds a list of installed components and writes it to an XML file. The list holds plugin
 * assemblies and their required files, libraries loaded from the entry assembly's folder, the
 * database and the help file, each with a version and an MD5 hash. GetComponents gathers these
 * parts in a fixed order. GetComponentsList caches that result in componentsList, and
 * SaveComponentFile refreshes the cache before serializing it. SaveComponentVersions2File must set
 * m_updateFile from the update path before SaveComponentFile runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace EveMeep3Main
{
    internal static class  UpdateServices
    {
         #region Static Fields
        /// <summary>
        /// Holds only a file name, which SaveComponentVersions2File joins to the update folder.
        /// </summary>
        static string m_fileName = "Components.xml";
        static string m_updateFile = "";
        static string m_appPath = "";
        static Dictionary<string, Component> m_components = new Dictionary<string, Component>();
        static List<string> m_updateURLs = new List<string>(new string[] { @"http://master.dl.sourceforge.net/project/evemeep/Latest_Version/LatestVersion3.xml" });
        static string m_HelpFileName = "Evemeep_Help.chm";
        #endregion


        /// <summary>
        /// Sets the target path and then saves; the path or null that SaveComponentFile returns is
        /// thrown away here.
        /// </summary>
        public static  void SaveComponentVersions2File()
        {
            Core.Paths p = new Core.Paths();
            m_updateFile = Path.Combine(p.getUpdatePath(), m_fileName);

            SaveComponentFile();
        }

        /// <summary>
        /// Answers every assembly resolve request with the executing assembly, whatever name was
        /// asked for.
        /// </summary>
        static Assembly LoadAssembly(object sender, ResolveEventArgs args)
        {
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Filled on the first GetComponentsList call; SaveComponentFile replaces it with a fresh
        /// scan, so later callers see the list exactly as it was saved.
        /// </summary>
        static List<Component> componentsList = null;
        public static List<Component> GetComponentsList()
        {
            if (componentsList == null)
                componentsList = GetComponents();

            return componentsList;
        }
        
        /// <summary>
        /// Always rescans instead of using the cache, and opens the file with append set to false
        /// so any earlier file is overwritten; returns the path written.
        /// </summary>
        public static string SaveComponentFile()
        {
            ResolveEventHandler handler = new ResolveEventHandler(LoadAssembly);

            componentsList = GetComponents();

            // m_updateFile must already be set, as SaveComponentVersions2File does, or the write
            // fails and null is returned.
            string filePath = m_updateFile;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<Component>));
                using (TextWriter writer = new StreamWriter(filePath, false))
                {
                    serializer.Serialize(writer, componentsList);
                    writer.Flush();
                    writer.Close();
                }

            }
            catch(Exception)
            {
                return null;
            }

            return filePath;
        }
      
        
       
        /// <summary>
        /// Plugins and their required files come first, then libraries, then the database and help
        /// file when found. Duplicates are not removed, so a file that is both loaded and required
        /// by a plugin appears twice.
        /// </summary>
        public static List<Component> GetComponents()
        {
            List<Component> components = new List<Component>();

            components.AddRange(GetPlugins());
            components.AddRange(GetLibs());

            Component db = GetDB();
            if (db != null)
                components.Add(db);

            Component help = GetHelp();
            if (help != null)
                components.Add(help);
            return components;
        }
        /// <summary>
        /// For "C:\\app\\Foo.dll", true gives "Foo.dll" and false gives "Foo".
        /// </summary>
        public static string GetFileName(string filePath, bool extension)
        {
            if (extension)
                return Path.GetFileName(filePath);
            else
                return Path.GetFileNameWithoutExtension(filePath);
        }

        static List<Component> GetPlugins()
        {
           
            List<Component> plugins = new List<Component>();
            // Each plugin adds one Plugin entry plus one Component entry per required file. A
            // malformed plugin version string makes new Version throw, and nothing here or in
            // GetComponents catches it.
            foreach (EveMeep3Main.Types.AvailablePlugin plugin in Common.Plugins.AvailablePlugins)
            {
                plugins.Add(new Component()
                {
                    Name = plugin.Instance.Name,
                    FileName = GetFileName(plugin.AssemblyPath, true),
                    ComponentType = Component.Type.Plugin,
                    CurrentVersion = new Version(plugin.Instance.Version),
                    FilePath = plugin.AssemblyPath,
                    CurrentMD5 = Component.GetMD5HashFromFile(plugin.AssemblyPath)
                });


                if (plugin.Instance.RequiredFiles != null)
                {
                    //Include required files, dll files and more


                    for (int i = 0; i < plugin.Instance.RequiredFiles.Length; i++)
                    {
                        string rf = plugin.Instance.RequiredFiles[i];
                        // Required file paths are read and hashed as given, so a relative path
                        // resolves against the process's current directory.
                        plugins.Add(new Component()
                        {
                            Name = GetFileName(rf, false),
                            FileName = GetFileName(rf, true),
                            ComponentType = Component.Type.Component,
                            // A file without a version, such as a data file, keeps 0.0.0.0.
                            CurrentVersionString = FileVersionInfo.GetVersionInfo(rf).FileVersion,
                            FilePath = rf,
                            CurrentMD5 = Component.GetMD5HashFromFile(rf)
                        });                        
                    }
                }

            }
            return plugins;

        }

        static List<Component> GetLibs()
        {
            List<Component> libs = new List<Component>(); // libraries
            Assembly[] loadedasm = AppDomain.CurrentDomain.GetAssemblies();
            string dll_path = Directory.GetParent(Assembly.GetEntryAssembly().Location).FullName;

            for (int i = 0; i < loadedasm.Length; i++)
            {
                if (String.IsNullOrEmpty(loadedasm[i].Location))
                    continue; // dynamically generated assembly

                string dir_name = Path.GetDirectoryName(loadedasm[i].Location);
                // Keeps only assemblies whose folder string equals the entry assembly's folder,
                // plus System.Data.SQLite wherever it was loaded from; framework assemblies are
                // skipped this way.
                if (dll_path != dir_name && "System.Data.SQLite" != loadedasm[i].GetName().Name)
                    continue;

                Component c = new Component()
                {
                    Name = loadedasm[i].GetName().Name,
                    FileName = GetFileName(loadedasm[i].Location, true),
                    ComponentType = Component.Type.Component,
                    FilePath = loadedasm[i].Location,
                    CurrentVersion = loadedasm[i].GetName().Version,
                    CurrentMD5 = Component.GetMD5HashFromFile(loadedasm[i].Location)
                };
                // The launcher executable gets a fixed name instead of its assembly name; this
                // match ignores case and accepts a substring.
                if (c.FileName.ToLower().Contains("evemeep3.exe"))
                {
                    c.Name = "EveMeepLauncher";
                }

                // Drops Visual Studio hosting-process files; unlike the check above, this match is
                // case-sensitive.
                if(!c.FileName.Contains("vshost"))
                    libs.Add(c);
            }


            return libs;

        }


        /// <summary>
        /// Returns null when no database version is known or when any step throws, such as hashing
        /// a missing file; the caller then leaves the database out.
        /// </summary>
        static Component GetDB()
        {
            try
            {
                Version v = Core.CoreClass.DBVersion;
                if (v == null)
                    return null;

                return new Component()
                {
                    CurrentVersion = v,
                    ComponentType = Component.Type.Database,
                    FilePath = Core.CoreClass.DBFileLocation,
                    FileName = Core.CoreClass.DBFileName,
                    Name = Path.GetFileNameWithoutExtension(Core.CoreClass.DBFileLocation),
                    CurrentMD5 = Component.GetMD5HashFromFile(Core.CoreClass.DBFileLocation)
                };
            }
            catch
            {
            }

            return null;
        }

        static Component GetHelp()
        {
            try
            {
                string filePath = Path.Combine(Core.CoreClass.Pathing.getHelpPath(),m_HelpFileName);
                FileInfo helpFile = new FileInfo(filePath);

                if (!helpFile.Exists)
                    return null;

                // The marker is compared byte by byte with char codes, so it is found only where
                // the file stores it as single-byte text.
                const string versionMarker = "Evemeep_help_version";

                try
                {
                    using (BinaryReader r = new BinaryReader(helpFile.OpenRead()))
                    {
                        byte[] b;

                        do
                        {
                            // Reads the file in chunks of up to 5000 bytes.
                            b = r.ReadBytes(5000);
                            // The bound keeps b[i + j] inside the chunk; positions near the end
                            // are covered again after the rewind below.
                            for (int i = 0; i < b.Length - versionMarker.Length; i++)
                            {
                                // is this the region we're looking for?
                                bool match = true;
                                int j;
                                for (j = 0; (match && j < versionMarker.Length); j++)
                                {
                                    if (b[i + j] != versionMarker[j]) match = false;
                                }

                                // After a full match, j equals the marker length, so i + j points
                                // at the first byte after the marker.
                                if (match)
                                {
                                    // read till h
                                    int n = 0;
                                    while (b[i + j + n] != 'h') n++;

                                    // The copy skips the byte right after the marker and takes n -
                                    // 2 bytes, dropping the last byte before 'h'. For example, the
                                    // bytes "=1.2.3;" followed by 'h' give n = 7, and the copy
                                    // yields "1.2.3".
                                    char[] chars = new char[n];

                                    Array.Copy(b, i + j + 1, chars, 0, n - 2);

                                    // convert byte array to string
                                    string versionText = new string(chars);

                                    // If the text is not a valid version, new Version throws, and
                                    // the inner catch reports it and returns null.
                                    var component = new Component()
                                    {
                                        CurrentVersion = new Version(versionText),
                                        ComponentType = Component.Type.Other,
                                        FilePath = filePath,
                                        FileName = m_HelpFileName,
                                        Name = Path.GetFileNameWithoutExtension(m_HelpFileName),
                                        CurrentMD5 = Component.GetMD5HashFromFile(filePath)
                                    };

                                    return component;
                                }
                            }
                            // Steps back by the marker length so that a marker split across two
                            // chunks is seen whole in the next read. The loop ends once a read
                            // returns no more bytes than the marker is long, which happens at the
                            // end of the file.
                            r.BaseStream.Position -= versionMarker.Length;
                        } while (b.Length > versionMarker.Length);
                    }
                }
                catch (Exception e)
                {
                   // Any failure while reading or parsing is shown to the user and the help entry
                   // is dropped. The outer catch silently covers failures before the file is
                   // opened, such as the path lookup.
                   MessageBox.Show("reading helpfile exception: " + e.Message);
                    return null;
                }

            }
            catch
            {
            }

            return null;
        }

    }
}
