using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

using Core;
using EveAPI.API;

namespace EveAPI
{
    /// <summary>
    /// A named set of characters and corporations with their API keys, kept as a small XML file
    /// in the profiles folder:
    /// &lt;profile name=".."&gt;&lt;entity kind="Character|Corporation" id="" name="" keyID="" vCode=""
    /// visible="true" dispOrder="0"/&gt;..&lt;/profile&gt;
    /// </summary>
    public class Profile
    {
        private static readonly GlobalDataset m_global = new GlobalDataset();
        private readonly List<BaseEntity> m_entities = new List<BaseEntity>();
        private readonly object m_updateLock = new object();
        private Timer m_timer;
        private volatile bool m_stopped;
        private SynchronizationContext m_context;

        /// <summary>Data that belongs to no entity (outposts), updated with each profile pass.</summary>
        public static GlobalDataset GlobalAPI { get { return m_global; } }

        /// <summary>Raised after each update pass, on the updating thread.</summary>
        public event EventHandler ProfileUpdatedEvent;

        public string Name { get; set; }
        /// <summary>The file's place in the profiles folder, wherever it was read from.</summary>
        public string FilePath { get; private set; }
        public List<BaseEntity> EntityList { get { return m_entities; } }

        public BaseEntity GetEntity(int id)
        {
            return m_entities.Find(e => e.ID == id);
        }

        public bool ContainsCharacter(int id)
        {
            return GetEntity(id) is Character;
        }

        public bool ContainsCorporation(int id)
        {
            return GetEntity(id) is Corporation;
        }

        /// <summary>
        /// Reads a profile file; null when it is missing or can't be read.
        /// </summary>
        public static Profile Deserialize(string path)
        {
            try
            {
                XElement root = XDocument.Load(path).Root;
                if (root.Name != "profile")
                    return null;
                Profile prof = new Profile
                {
                    Name = (string)root.Attribute("name") ?? Path.GetFileNameWithoutExtension(path),
                    FilePath = Path.Combine(CoreClass.Pathing.getProfilePath(), Path.GetFileName(path))
                };
                foreach (XElement e in root.Elements("entity"))
                {
                    BaseEntity entity;
                    switch ((string)e.Attribute("kind"))
                    {
                        case "Character": entity = new Character(); break;
                        case "Corporation": entity = new Corporation(); break;
                        default: return null;
                    }
                    entity.ID = (int)e.Attribute("id");
                    entity.Name = (string)e.Attribute("name");
                    entity.KeyID = (int)e.Attribute("keyID");
                    entity.VCode = (string)e.Attribute("vCode");
                    entity.Visible = (bool?)e.Attribute("visible") ?? true;
                    entity.DispOrder = (int?)e.Attribute("dispOrder") ?? 0;
                    prof.m_entities.Add(entity);
                }
                return prof;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the profile to its FilePath; a failure is reported to NotificationLog.
        /// </summary>
        public static void Serialize(Profile prof)
        {
            XElement root = new XElement("profile", new XAttribute("name", prof.Name ?? ""),
                prof.m_entities.Select(e => new XElement("entity",
                    new XAttribute("kind", e is Corporation ? "Corporation" : "Character"),
                    new XAttribute("id", e.ID),
                    new XAttribute("name", e.Name ?? ""),
                    new XAttribute("keyID", e.KeyID),
                    new XAttribute("vCode", e.VCode ?? ""),
                    new XAttribute("visible", e.Visible),
                    new XAttribute("dispOrder", e.DispOrder))));
            try
            {
                new XDocument(root).Save(prof.FilePath);
            }
            catch (Exception ex)
            {
                NotificationLog.RaiseNotifyEvent(prof, "SaveProfile", NotificationLog.NotificationLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// Updates at once on a pool thread, then every UpdateIntervalSeconds (appSetting); each pass
        /// raises ProfileUpdatedEvent on the thread that called TimerStart.
        /// </summary>
        public void TimerStart()
        {
            TimerStop();
            m_stopped = false;
            m_context = SynchronizationContext.Current;
            int seconds;
            if (!int.TryParse(ConfigurationManager.AppSettings["UpdateIntervalSeconds"], out seconds) || seconds <= 0)
                seconds = 300;
            // The first pass starts once the starting thread is idle again, with its pages in place.
            OnStartingThread(state =>
            {
                if (!m_stopped && m_timer == null)
                    m_timer = new Timer(s => Update(), null, 0, seconds * 1000);
            });
        }

        /// <summary>
        /// Stops the timer; a pass still running then raises no ProfileUpdatedEvent.
        /// </summary>
        public void TimerStop()
        {
            m_stopped = true;
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
        }

        /// <summary>
        /// One pass: the outposts, then every entity. A pass that finds the previous one still
        /// running is skipped.
        /// </summary>
        internal void Update()
        {
            if (!Monitor.TryEnter(m_updateLock))
                return;
            try
            {
                List<XElement> rows = ApiClient.GetRows(this, "Outposts", "eve/ConquerableStationList.xml.aspx", "");
                if (rows != null)
                    ApiClient.Replace(GlobalAPI.Outposts, this, "Outposts", rows);
                foreach (BaseEntity entity in m_entities.ToArray())
                {
                    try
                    {
                        entity.Update();
                    }
                    catch (Exception ex)
                    {
                        NotificationLog.RaiseNotifyEvent(entity, entity.Name, NotificationLog.NotificationLevel.Error, ex.Message);
                    }
                }
            }
            finally
            {
                Monitor.Exit(m_updateLock);
            }
            // The event reaches the thread that started the timer, where the pages live.
            OnStartingThread(state => { if (!m_stopped) ProfileUpdatedEvent?.Invoke(this, EventArgs.Empty); });
        }

        /// <summary>
        /// Runs the action on the thread that called TimerStart, once it is idle; at once when that
        /// thread has no message loop.
        /// </summary>
        private void OnStartingThread(SendOrPostCallback action)
        {
            if (m_context == null)
                action(null);
            else
                m_context.Post(action, null);
        }
    }
}
