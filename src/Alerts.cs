/*
 * Turns application notifications and industry-job updates into tray balloon tips. Initialize
 * creates one instance, whose constructor subscribes to NotificationLog.Notification and
 * ScienceIndustry.ScienceIndustryUpdatedEvent. The NotifyIcon sits in a static field that the
 * static helpers share. On each industry update, CheckIndustryJobs builds a summary of finished
 * jobs and raises it through NotificationLog as an Info notification. Balloon requests made before
 * Initialize supplies a NotifyIcon are dropped.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Core;
using Core.Database;

using EveAPI;

namespace EveMeep3Main
{
    class Alerts
    {
        /// <summary>
        /// Single instance; Initialize checks it for null so the event subscriptions in the
        /// constructor are made once.
        /// </summary>
        private static Alerts m_alert = null;
        /// <summary>
        /// Balloon timeout in milliseconds, passed to NotifyIcon.ShowBalloonTip.
        /// </summary>
        private static int m_defaultDelay = 2000;

        // Notify Object for Balloon Tips
        static NotifyIcon m_notify;
        
        /// <summary>
        /// Subscribes both handlers but leaves m_notify unset; the overload below assigns it.
        /// </summary>
        public Alerts()
        {
            NotificationLog.Notification +=new EventHandler<NotificationLog.NotificationEventArgs>(NotificationLog_Notification);
            ScienceIndustry.ScienceIndustryUpdatedEvent += new EventHandler(ScienceIndustry_ChangingEvent);
        }

        void ScienceIndustry_ChangingEvent(object sender, EventArgs e)
        {
            // A sender that is not a BaseEntity throws here; a null sender passes the cast and is
            // ignored by CheckIndustryJobs.
            BaseEntity entity = (BaseEntity)sender;
            CheckIndustryJobs(entity);
        }

        public Alerts(NotifyIcon notify)
            : this()
        {
            m_notify = notify;
        }

        /// <summary>
        /// Only the first call takes effect; later calls with another NotifyIcon are ignored.
        /// </summary>
        public static void Initialize(NotifyIcon notify)
        {
            if (m_alert == null)
                m_alert = new Alerts(notify);
        }

        private static void ShowBalloonTip(string tipTitle, string tipText)
        {
            ShowBalloonTip(tipTitle, tipText, ToolTipIcon.None);
        }

        private static void ShowBalloonTip(string tipTitle, string tipText, ToolTipIcon icon)
        {
            if (m_notify != null)
                m_notify.ShowBalloonTip(m_defaultDelay, tipTitle, tipText, icon);
        }

        void NotificationLog_Notification(object sender, NotificationLog.NotificationEventArgs e)
        {
            // With the Error_Nag setting off, Error-level messages are suppressed while Info and
            // Warn still show.
            if ((!Properties.Settings.Default.Error_Nag) && (e.Level == NotificationLog.NotificationLevel.Error))
                return;

            // Relies on enum order: Debug and anything ordered below it never produce a balloon.
            if (e.Level > NotificationLog.NotificationLevel.Debug)
            {
                ToolTipIcon icon;
                switch (e.Level)
                {
                    case NotificationLog.NotificationLevel.Info:
                        icon = ToolTipIcon.Info;
                        break;
                    case NotificationLog.NotificationLevel.Warn:
                        icon = ToolTipIcon.Warning;
                        break;
                    case NotificationLog.NotificationLevel.Error:
                        icon = ToolTipIcon.Error;
                        break;
                    // Any other level above Debug gets the Info icon.
                    default:
                        icon = ToolTipIcon.Info;
                        break;
                }

                // The sender's name becomes the balloon title and the message its body.
                ShowBalloonTip(e.SenderName, e.Message, icon);
            }
        }

        private static void CheckIndustryJobs(BaseEntity entity)
        {
            if (!Properties.Settings.Default.Alert_Industry)
                return;

            if (entity == null || entity.API == null || entity.API.CriusIndustry == null)
                return;

            int total = 0;
            StringBuilder msg = new StringBuilder();
            StringBuilder sb = new StringBuilder();

            msg.AppendLine("The following jobs have finished:");

            // Selects jobs whose endDate has passed in UTC and whose completedCharacterID is still
            // zero; for example, a job ending at 12:00 UTC is included when the check runs at
            // 12:05 UTC.
            var finishedJobs = from ind in entity.API.CriusIndustry
                        where DateTime.Now.ToUniversalTime() > ind.endDate && ind.completedCharacterID == 0
                        select new { ind.blueprintTypeID, ind.installerID, ind.activityID, ind.completedCharacterID };

            foreach (var job in finishedJobs)
            {
                // Invention jobs are left out of the summary.
                if (job.completedCharacterID == 0 && job.activityID != ScienceIndustry.ACTIVITYID_INVENTION)
                {
                    sb = new StringBuilder();

                    switch (job.activityID)
                    {
                        case ScienceIndustry.ACTIVITYID_MANUFACTURE:
                            sb.Append("Production - ");
                            break;
                        case ScienceIndustry.ACTIVITYID_RESEARCH_TIME:
                            sb.Append("TE - ");
                            break;
                        case ScienceIndustry.ACTIVITYID_RESEARCH_MATERIAL:
                            sb.Append("ME - ");
                            break;
                        case ScienceIndustry.ACTIVITYID_COPY:
                            sb.Append("Copy - ");
                            break;
                        case ScienceIndustry.ACTIVITYID_INVENTION:
                            sb.Append("Invention - ");
                            break;
                    }

                    // Uses the blueprint's type name when the dataset has it, otherwise the
                    // numeric type ID.
                    EveDatabaseDataSet.invTypesRow type = CoreClass.EveDataset.invTypes.FindBytypeID(job.blueprintTypeID);
                    if(type != null)
                        sb.Append(type.typeName);
                    else
                        sb.Append(job.blueprintTypeID.ToString());

                    // Uses the entity's own name when it installed the job, otherwise a name
                    // looked up by installer ID.
                    if (entity.ID == job.installerID)
                        sb.Append(" : " + entity.Name);
                    else
                        sb.Append(" : " + UserControls.Timeline.FindNameOfInstaller(job.installerID));

                    // Each job becomes one line, for example "ME - <type name> : <installer>".
                    msg.AppendLine(sb.ToString());
                    total++;
                }
            }

            // The list is rebuilt on every update, and nothing is raised when no job qualifies, so
            // a header with no jobs is never sent.
            if (total > 0)
                NotificationLog.RaiseNotifyEvent(null, "Industry Jobs Complete", NotificationLog.NotificationLevel.Info, msg.ToString());
        }
    }
}
