namespace Core
{
    /// <summary>
    /// A region as the price and order screens use it: a region of the data file or one of the
    /// pseudo regions of Helpers.
    /// </summary>
    public class MapRegions
    {
        public MapRegions(long regionID, string regionName)
        {
            RegionID = regionID;
            RegionName = regionName;
        }

        public long RegionID { get; private set; }
        public string RegionName { get; private set; }
    }
}
