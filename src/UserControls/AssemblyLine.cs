/*
 * Tracks one production line's job ids along with each job's start time and duration, and decides
 * whether a new job's time window fits among the ones already there. AddJob accepts a job only
 * after VerifyJob checks its activity and uniqueness and CheckTime finds no overlap. It then
 * records the job's timing and raises the change event on the owning row's Owner. GetEarliestTime
 * scans the stored timings for the first free gap of a given length. Clean drops jobs that no
 * entity's industry table still lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using EveAPI;

namespace EveMeep3Main.UserControls
{
  /// <summary>
  /// Represents a production line that can be populated by one or more
  /// jobs whose production times do not overlap
  /// </summary>
    public class AssemblyLine
    {
        public long AssemblyID
        {
            get { return m_assemblyID; }
            set { m_assemblyID = value; }
        }
        private long m_assemblyID;
        public long ActivityID
        {
            get { return m_activityID; }
            set { m_activityID = value; }
        }
        public double TimeMod { get { return m_timemod; } set { m_timemod = value; } }
        public double MatMod { get { return m_matmod; } set { m_matmod = value; } }
        private double m_timemod = 1, m_matmod = 1;
        private long m_activityID = 0;
        
        TimelineRow m_owner;
        List<long> m_jobs;
        public List<long> Jobs { get { return m_jobs; } }
        /// <summary>
        /// Start time and duration per job id, filled together in AddJob; CheckTime and
        /// GetEarliestTime index both by each id in Jobs.
        /// </summary>
        Dictionary<long, DateTime> m_startTimes;
        Dictionary<long, TimeSpan> m_durations;
        public int Count { get { return m_jobs.Count; } }
        public AssemblyLine(long assemblyID, long activityID, TimelineRow Owner)
        {
            m_assemblyID = assemblyID;
            m_owner = Owner;
            ActivityID = activityID;
            m_jobs = new List<long>();
            m_startTimes = new Dictionary<long, DateTime>();
            m_durations = new Dictionary<long, TimeSpan>();
        }
        /// <summary>
        /// Rejects a job of a different activity or one already on the line, so a job id is added
        /// at most once.
        /// </summary>
        private bool VerifyJob(API.EntityDataset.IndustryRow job)
        {
            if (job.activityID != ActivityID) return false;
            if (m_jobs.Contains(job.jobID)) return false;
            return true;
        }
        private void SetInitialData(API.EntityDataset.IndustryRow job)
        {
            this.TimeMod = job.timeMultiplier;
            this.MatMod = job.materialMultiplier;
        }
        public bool CheckTime(API.EntityDataset.IndustryRow job)
        {
            // A job already on the line counts as fitting, so re-checking it does not clash with
            // its own stored window.
            if(Jobs.Contains(job.jobID)) return true;
            return CheckTime(job.beginProductionTime, job.endProductionTime);
        }
        public bool CheckTime(DateTime beginProductionTime, DateTime endProductionTime)
        {
            if (m_jobs.Count == 0) return true;
            foreach (long jobid in Jobs)
            {
                // Only jobs in the owner's filtered set are compared; other jobs on the line never
                // block a window here.
                if (!m_owner.Owner.FilteredJobs.Contains(jobid)) continue;
                DateTime st = m_startTimes[jobid];
                TimeSpan dur = m_durations[jobid];
                if (st < beginProductionTime)
                {
                    if ((st + dur) < beginProductionTime) continue;
                    // A job ending exactly at the new begin time falls through both tests and does
                    // not count as overlapping. For example, a job at 08:00 lasting 2h passes a
                    // new window that begins at 10:00.
                    if ((st + dur) > beginProductionTime) return false;
                }
                else
                {
                    // A job starting at the same time overlaps as well.
                    if (st < endProductionTime) return false;
                    // A job starting exactly at the new end time also falls through and passes.
                    if (st > endProductionTime) continue;
                }
            }
            return true;
        }
        /// <summary>
        /// Walks the jobs in order of their start times and moves the candidate start past each job
        /// that covers it.
        /// For example, with now at 10:00 and a job from 11:00 lasting 2h, a 30m job returns 10:00
        /// because 10:30 is before 11:00. A 90m job moves the start to 13:00.
        /// </summary>
        public DateTime GetEarliestTime(TimeSpan jobLength)
        {
            // The candidate start is the current time in UTC, so stored start times are compared
            // as UTC.
            DateTime eTime = DateTime.Now.ToUniversalTime();
            foreach (long jobid in Jobs.OrderBy(j => m_startTimes[j]))
            {
                DateTime st = m_startTimes[jobid];
                TimeSpan dur = m_durations[jobid];
                if (st <= eTime)
                {
                    // A job that finished before the candidate is skipped; a running job pushes
                    // the candidate to its end.
                    if ((st + dur) < eTime) continue;
                    eTime = st + dur;
                }
                else
                {
                    // The gap must be strictly longer than jobLength. With the candidate at 10:00
                    // and a job at 11:00, a 60m job ends at 11:00, which is not before 11:00, so
                    // the candidate moves to that job's end.
                    if ((eTime + jobLength) < st) return eTime;
                    eTime = st + dur;
                }
            }
            return eTime;
        }
        public bool AddJob(API.EntityDataset.IndustryRow job)
        {
            if (!VerifyJob(job)) return false;
            // VerifyJob runs first so that a duplicate returns false here rather than passing
            // CheckTime's already-contained shortcut.
            if (!CheckTime(job)) return false;
            // The time and material modifiers are taken from the first job added to an empty
            // line.
            if (Count == 0) SetInitialData(job);
            m_jobs.Add(job.jobID);
            m_startTimes[job.jobID] = job.beginProductionTime;
            m_durations[job.jobID] = job.endProductionTime - job.beginProductionTime;
            m_owner.Owner.RaiseOnRowChanged(null, new EventArgs());
            return true;
        }
        public bool RemoveJob(API.EntityDataset.IndustryRow job)
        {
            return RemoveJob(job.jobID);
        }
        public bool RemoveJob(long jobID)
        {
            bool result = false;
            if (Jobs.Contains(jobID)) result = Jobs.Remove(jobID);
            // The change event is raised even when the id was not on the line.
            m_owner.Owner.RaiseOnRowChanged(null, new EventArgs());
            return result;
        }
        public void Clean()
        {
            // Works on a copy of the ids so that RemoveJob can change m_jobs afterwards.
            long[] jobids = new long[m_jobs.Count];
            m_jobs.CopyTo(jobids);
            List<long> toRemove = new List<long>();
            for (int i = 0; i < jobids.Length; i++)
            {
                // A job is removed only when no entity's industry table holds its id.
                int missing = 0;
                foreach (BaseEntity be in Common.Profile.EntityList)
                {
                    if (be.API.Industry.Select("jobID = " + jobids[i].ToString()).Length == 0)
                        missing++;
                }
                // With an empty entity list, missing and the count are both zero, so every job is
                // removed.
                if (missing == Common.Profile.EntityList.Count)
                    toRemove.Add(jobids[i]);
            }
            foreach (long jobid in toRemove)
            {
                RemoveJob(jobid);
            }
        }
    }
}
