/*
 * Holds one standing entry: a name, its numeric standing value and a group.
 */
namespace EveMeep3Main
{
    public struct standingItem
    {
        public string name;
        public double standing;
        public string group;
    }
}
