using Core.Database;

namespace Core
{
    public static class InvTypes
    {
        /// <summary>True when the type is a blueprint of the data file.</summary>
        public static bool IsBP(int typeID)
        {
            return CoreClass.EveDataset.invBlueprintTypes.FindByblueprintTypeID(typeID) != null;
        }

        /// <summary>True when the type is a tech 2 blueprint.</summary>
        public static bool IsT2BP(int typeID)
        {
            EveDatabaseDataSet.invBlueprintTypesRow row = CoreClass.EveDataset.invBlueprintTypes.FindByblueprintTypeID(typeID);
            return row != null && row.techLevel == 2;
        }
    }
}
