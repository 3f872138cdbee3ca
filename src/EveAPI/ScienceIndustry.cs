using System;

using Core;
using EveAPI.API;

namespace EveAPI
{
    public static class ScienceIndustry
    {
        public const int ACTIVITYID_MANUFACTURE = 1;
        public const int ACTIVITYID_RESEARCH_TIME = 3;
        public const int ACTIVITYID_RESEARCH_MATERIAL = 4;
        public const int ACTIVITYID_COPY = 5;
        public const int ACTIVITYID_INVENTION = 8;

        /// <summary>
        /// Raised after an entity's industry jobs are loaded; the sender is the entity.
        /// </summary>
        public static event EventHandler ScienceIndustryUpdatedEvent;

        internal static void RaiseScienceIndustryUpdatedEvent(BaseEntity entity)
        {
            ScienceIndustryUpdatedEvent?.Invoke(entity, EventArgs.Empty);
        }
    }

    public static class CriusScienceIndustryClass
    {
        /// <summary>
        /// The job's state from its dates (UTC) and whether a character has delivered it.
        /// </summary>
        public static string GetJobStatus(EntityDataset.CriusIndustryRow job)
        {
            DateTime now = DateTime.UtcNow;
            if (job.completedCharacterID != 0)
                return "Delivered";
            if (now < job.startDate)
                return "Pending";
            if (now < job.endDate)
                return "In Progress";
            return "Ready";
        }
    }

    public static class Assets
    {
        /// <summary>
        /// The type name of the owner's item at that location (a container), else the name of the
        /// station, solar system or region.
        /// </summary>
        public static string FindItemLocation(BaseEntity owner, long locationID)
        {
            EntityDataset.AssetsRow container = owner.API.Assets.FindByitemID(locationID);
            if (container == null)
                return Helpers.GetLocationName(locationID);
            var type = CoreClass.EveDataset.invTypes.FindBytypeID(container.typeID);
            return type != null ? type.typeName : container.typeID.ToString();
        }
    }
}
