/*
 * Holds one row of a Timeline: the industry jobs that share a solar system and blueprint location,
 * keyed by job ID. The first job added through AddJob sets the row's identity, and later jobs are
 * accepted only if they match it. Start times and durations are kept beside the job rows so the
 * owner can count and draw jobs over a time range. Every add or remove raises the owner's
 * row-changed event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EveMeep3Main.UserControls;
using EveAPI;
using Core;
using System.Windows.Forms;

namespace EveMeep3Main.UserControls
{
    public class TimelineRow
    {
        public Timeline Owner;
        private long m_locationID = 0;
        private long m_systemID = 0;
        private int m_typeID = 0;
        private string m_name = string.Empty;

        
        
        /// <summary>
        /// Created by the first AddJob, so it stays null until then; m_startTimes and m_durations
        /// hold the same job ID keys.
        /// </summary>
        private Dictionary<long, EveAPI.API.EntityDataset.CriusIndustryRow> m_jobs;
        private Dictionary<long, DateTime> m_startTimes;
        private Dictionary<long, TimeSpan> m_durations;
        /// <summary>
        /// List of jobs by JobID
        /// </summary>
        public Dictionary<long, EveAPI.API.EntityDataset.CriusIndustryRow> Jobs
        {
            get { return m_jobs; }
        }
        public long SolarSystemID
        {
            get { return m_systemID; }
            set { m_systemID = value; }
        }
        
        public long LocationID
        {
            get { return m_locationID; }
            set { m_locationID = value; }
        }
        
        public int TypeID
        {
            get { return m_typeID; }
            set { m_typeID = value; }
        }









        /// <summary>
        /// Gives 1 if any job of this row is in the owner's filtered set and 0 otherwise, since the
        /// loop stops at the first match. Any exception gives 0, including the loop over a
        /// still-null m_jobs.
        /// </summary>
        public int Count()
        {try
            {


                int counter = 0;
                foreach (var item in m_jobs)
                {
                    if (Owner.FilteredJobs.Contains(item.Key))
                    {
                        counter++;
                        break;
                        
                    }
                    
                }
                return counter;
            }
            catch { return 0; }
            
        }
        /// <summary>
        /// Counts jobs that overlap [start, end). A job starting inside the range counts; one
        /// starting earlier counts if it is still running after start. For example, with a range of
        /// 10:00 to 12:00, a 9:00 job lasting two hours ends at 11:00 and counts, but a job
        /// starting at 12:00 does not. Any exception turns the whole result into 0.
        /// </summary>
        public int Count(DateTime start, DateTime end)
        {try
            {
            int counter = 0;
            foreach (KeyValuePair<long, DateTime> item in m_startTimes)
            {

                //Eðer iþin baþlama süresi aralýk içindeyse sayýya ekle
                if (item.Value >= start)
                {
                    if (item.Value < end)
                    {
                        counter++;
                        continue;
                    }
                    continue;
                }

                //iþin baþlama süresi aralýk içinde deðilse iþin bitiþ süresi aralýk içinde mi ona bak
                if (item.Value + m_durations[item.Key] > start)
                {
                    counter++;
                    continue;
                }
            }

            return counter;
            }catch{ return 0;}
        }

        public string Name
        {
            get
            {
                // The name is built once and cached. If nothing was appended, the ID text is
                // returned without caching, so it is rebuilt on the next read.
                if (m_name == string.Empty)
                {
                    StringBuilder sb = new StringBuilder();
                    if (SolarSystemID > 0) sb.Append(Helpers.GetLocationName(SolarSystemID));
                    if (LocationID > 0)
                    {
                        string text = Helpers.GetLocationName(LocationID);
                        if (!string.IsNullOrEmpty(text))
                            sb.Append(", " + Helpers.GetLocationName(LocationID));
                        else
                        {
                            // When the location has no name, the type name from TypeID is used,
                            // and if that is missing too, the raw location ID.
                            Core.Database.EveDatabaseDataSet.invTypesRow type = CoreClass.EveDataset.invTypes.FindBytypeID(m_typeID);
                            if (type != null)
                                sb.Append(", " + type.typeName);
                            else
                                sb.Append(", " + LocationID.ToString());
                        }
                    }
                    if (sb.Length > 0)
                        m_name = sb.ToString();
                    else
                        return LocationID.ToString();
                }
                return m_name;
            }
            set
            {
                // A set value is kept only for rows with no positive location or solar system,
                // because those rows have no built name.
                if (LocationID <= 0 && SolarSystemID <= 0)
                    m_name = value;
            }
        }

        public TimelineRow(Timeline owner)
        {
            Owner = owner;
            m_startTimes = new Dictionary<long, DateTime>();
            m_durations = new Dictionary<long, TimeSpan>();
        }

        /// <summary>
        /// Copies the row identity from the first job; TypeID is taken from outputLocationID.
        /// </summary>
        private void SetInitialData(EveAPI.API.EntityDataset.CriusIndustryRow job)
        {
            SolarSystemID = job.solarSystemID;
            LocationID = job.blueprintLocationID;
            TypeID = (int)job.outputLocationID;
        }
        private bool VerifyJob(EveAPI.API.EntityDataset.CriusIndustryRow job)
        {
            // Rows without both IDs set accept no further jobs.
            if (LocationID == 0 || SolarSystemID == 0)
                return false;
            if (job.blueprintLocationID != LocationID || job.solarSystemID != SolarSystemID)
                return false;
            return true;
        }
        public bool GetJobTimes(long jobID, out DateTime startTime, out TimeSpan duration)
        {
            // Succeeds only if both the start and the duration are stored; otherwise the outputs
            // are default values and the result is false.
            if (m_startTimes.ContainsKey(jobID) && m_durations.ContainsKey(jobID))
            {
                startTime = m_startTimes[jobID];
                duration = m_durations[jobID];
                return true;
            }
            startTime = new DateTime();
            duration = new TimeSpan();
            return false;
        }
        public bool AddJob(EveAPI.API.EntityDataset.CriusIndustryRow job)
        {
            if(m_jobs == null)
            {
                m_jobs = new Dictionary<long, EveAPI.API.EntityDataset.CriusIndustryRow>();
                SetInitialData(job);
            }
            else if (!VerifyJob(job))
                return false;

            // A job ID already present is overwritten, which updates its times. The duration is
            // endDate minus startDate.
            m_jobs[job.jobID] = job;
            m_startTimes[job.jobID] = job.startDate;
            m_durations[job.jobID] = job.endDate - job.startDate;
            Owner.Refresh();
            Owner.RaiseOnRowChanged(null, new EventArgs());
            return true;
        }

        public bool RemoveJob(EveAPI.API.EntityDataset.CriusIndustryRow job)
        {return RemoveJob(job.jobID);
        }
        /// <summary>
        /// Removing an ID that is absent leaves the dictionaries as they are, yet the method still
        /// returns true and raises the event.
        /// </summary>
        public bool RemoveJob(long jobID)
        {
            m_jobs.Remove(jobID);
            m_startTimes.Remove(jobID);
            m_durations.Remove(jobID);
            Owner.RaiseOnRowChanged(null, new EventArgs());
            return true;
        }

        public void Clean()
        {
        }
    }
}
