/*
 * Checks the Core helpers against the program's loaded Eve data: region and location lookups,
 * showinfo link parsing, conversion of descriptions to HTML, blueprint tests and the static
 * notification log. The notification tests share one process-wide log with other code, so each
 * uses a fresh Guid as its sender name and looks only at its own entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Core;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void GetRegion_ResolvesThePseudoRegionsBothWaysAndNoUnknownRegion()
        {
            // Region IDs 1 and 2 are the pseudo-regions that the price rows use; the lookup works
            // both by ID and by name, and an unknown ID or name gives null rather than throwing.
            Assert.Equal("Universe", Helpers.GetRegion(1L).RegionName);
            Assert.Equal("Contract", Helpers.GetRegion(2L).RegionName);
            Assert.Equal(1L, Helpers.GetRegion("Universe").RegionID);
            Assert.Equal(2L, Helpers.GetRegion("Contract").RegionID);
            Assert.Null(Helpers.GetRegion(99999999L));
            Assert.Null(Helpers.GetRegion("Nowhere"));
        }

        [Fact]
        public void RegionDictionary_ListsUniverseAndRealRegionsButNotContract()
        {
            Dictionary<string, long> regions = Helpers.getRegionDictionary();

            Assert.Equal(1L, regions["Universe"]);
            Assert.Equal(10000030L, regions["Heimatar"]);
            // The count of 5 ties this test to the region data loaded for tests: Universe plus
            // four other entries, with Contract left out.
            Assert.Equal(5, regions.Count);
            Assert.DoesNotContain("Contract", regions.Keys);
        }

        [Fact]
        public void GetLocationName_NamesStationsSystemsAndRegions()
        {
            Assert.Equal("Jita IV - Moon 4 - Caldari Navy Assembly Plant", Helpers.GetLocationName(60003760));
            Assert.Equal("Perimeter", Helpers.GetLocationName(30000144));
            Assert.Equal("Sinq Laison", Helpers.GetLocationName(10000032));
            // An ID that matches no station, system or region gives an empty string, not null.
            Assert.Equal(string.Empty, Helpers.GetLocationName(12345));
        }

        [Fact]
        public void ConvertLink2ItemID_ReadsTheTypeIdOfShowInfoLinks()
        {
            Assert.Equal(587, Helpers.convertLink2ItemID("showinfo:587"));
            // Only the number right after showinfo: counts, so in 3465//1000123 the part after the
            // slashes is ignored; a link without showinfo, or with nothing after it, gives 0.
            Assert.Equal(3465, Helpers.convertLink2ItemID("about:blank#showinfo:3465//1000123"));
            Assert.Equal(0, Helpers.convertLink2ItemID("http://example.org/page"));
            Assert.Equal(0, Helpers.convertLink2ItemID("showinfo:"));
        }

        [Fact]
        public void InfoText_KeepsTheLinkOfTheDataFileAndTurnsLineBreaksIntoBr()
        {
            // Uses the description of type 691 in the test data, which holds a showinfo link to
            // 587 (Rifter); the appended \n checks the line-break conversion.
            string desc = CoreClass.EveDataset.invTypes.FindBytypeID(691).description;
            string html = Helpers.ConvEVEInfoText2HTML(desc + "\nlast line");

            Assert.Contains("<a href=showinfo:587>Rifter</a>", html);
            Assert.Contains("<br>last line", html);
            Assert.StartsWith("<html>", html);
        }

        [Fact]
        public void Blueprints_AreToldApartByTechLevel()
        {
            // 691 is a blueprint that is not Tech 2, 11372 is a Tech 2 blueprint, and 587 is not a
            // blueprint at all.
            Assert.True(InvTypes.IsBP(691));
            Assert.False(InvTypes.IsT2BP(691));
            Assert.True(InvTypes.IsT2BP(11372));
            Assert.False(InvTypes.IsBP(587));
        }

        [Fact]
        public void Notifications_KeepEveryEntryInOrderAndReachSubscribers()
        {
            string name = Guid.NewGuid().ToString();
            object seenSender = null;
            int countInHandler = -1;
            EventHandler<NotificationLog.NotificationEventArgs> handler = (s, e) =>
            {
                if (e.SenderName != name) return;
                seenSender = s;
                // A page that replays the log from its handler already finds the new entry.
                countInHandler = NotificationLog.Notifications.Count(n => n.SenderName == name);
            };
            NotificationLog.Notification += handler;
            try
            {
                NotificationLog.RaiseNotifyEvent(this, name, NotificationLog.NotificationLevel.Info, "first");
                NotificationLog.RaiseNotifyEvent(this, name, NotificationLog.NotificationLevel.Error, "second");
            }
            finally
            {
                NotificationLog.Notification -= handler;
            }

            List<NotificationLog.NotificationEventArgs> mine = NotificationLog.Notifications.Where(n => n.SenderName == name).ToList();
            Assert.Equal(new[] { "first", "second" }, mine.Select(n => n.Message));
            Assert.Equal(NotificationLog.NotificationLevel.Error, mine[1].Level);
            Assert.Same(this, seenSender);
            Assert.Equal(2, countInHandler);
        }

        [Fact]
        public void Notifications_RaisedFromSeveralThreadsAreAllKept()
        {
            string name = Guid.NewGuid().ToString();
            // All 200 notifications raised in parallel must be kept; sorting the parsed numbers
            // makes the check independent of the order in which they arrive.
            Parallel.For(0, 200, i =>
                NotificationLog.RaiseNotifyEvent(null, name, NotificationLog.NotificationLevel.Debug, i.ToString()));

            List<int> logged = NotificationLog.Notifications.Where(n => n.SenderName == name)
                .Select(n => int.Parse(n.Message)).OrderBy(i => i).ToList();
            Assert.Equal(Enumerable.Range(0, 200), logged);
        }
    }
}
