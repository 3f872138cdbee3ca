/*
 * Exercises the API layer and profiles against a local HTTP server process that ApiServerFixture
 * starts once for the test class and disposes after it. Each test loads the example profile from
 * the stubs folder and calls Update, which pulls the tables over HTTP. It then checks the rows, or
 * it checks the NotificationLog events captured while the server is stopped, a key is wrong or the
 * base URL is switched to https. Tests may call Stop and then Start in the middle of a run, so
 * that the later tests still find a server. Capture hooks the static Notification event only for
 * the length of one action.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

using Core;
using EveAPI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the stand-in API server on the port of the tests' ApiBaseUrl with the shipped data folder, in
    /// a process of its own, so that stopping it closes the port at once.
    /// </summary>
    public class ApiServerFixture : IDisposable
    {
        /// <summary>
        /// The running server process. Start replaces it and Stop kills and disposes it, so calls
        /// must alternate Start, Stop, Start.
        /// </summary>
        private Process m_server;

        public static string StubsFolder
        {
            get
            {
                // Walks up from the test binaries' folder until an ancestor holds
                // stubs/ApiServer/data, so the tests find the shipped data wherever the build
                // output lands.
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "ApiServer", "data")))
                    dir = dir.Parent;
                return Path.Combine(dir.FullName, "stubs");
            }
        }

        public ApiServerFixture()
        {
            Start();
        }

        public void Start()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApiServer.exe");
            string data = Path.Combine(StubsFolder, "ApiServer", "data");
            // Only the port of ApiBaseUrl is passed on, so the program's requests under test reach
            // this server.
            int port = new Uri(ConfigurationManager.AppSettings["ApiBaseUrl"]).Port;
            // The executable and the data folder are quoted because either path may hold spaces.
            // Standard output is redirected so that readiness can be seen.
            m_server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + data + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // It writes a line once it listens, then one for each request.
            ManualResetEvent listening = new ManualResetEvent(false);
            // The first line sets the event. Later request lines only set an already-set event.
            m_server.OutputDataReceived += (sender, e) => listening.Set();
            m_server.BeginOutputReadLine();
            // Waits at most 10 seconds. The result is not checked, so a server that never prints
            // still lets the tests go on.
            listening.WaitOne(10000);
        }

        public void Stop()
        {
            // Kill and then WaitForExit, so the port is free before Start binds it again.
            m_server.Kill();
            m_server.WaitForExit();
            m_server.Dispose();
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public class EveApiTests : IClassFixture<ApiServerFixture>
    {
        private readonly ApiServerFixture m_fixture;

        public EveApiTests(ApiServerFixture fixture)
        {
            m_fixture = fixture;
        }

        /// <summary>
        /// Each test gets its own Profile object read from the shipped file, so rows filled in one
        /// test are not in another's object.
        /// </summary>
        private static Profile LoadExample()
        {
            return Profile.Deserialize(Path.Combine(ApiServerFixture.StubsFolder, "example-profile.xml"));
        }

        /// <summary>
        /// Subscribes to the static event only while action runs, so notifications from other tests
        /// are not gathered. The lock serialises adds in case handlers fire from several threads.
        /// </summary>
        private static List<NotificationLog.NotificationEventArgs> Capture(Action action)
        {
            var seen = new List<NotificationLog.NotificationEventArgs>();
            EventHandler<NotificationLog.NotificationEventArgs> handler = (s, e) => { lock (seen) seen.Add(e); };
            NotificationLog.Notification += handler;
            try { action(); }
            finally { NotificationLog.Notification -= handler; }
            return seen;
        }

        [Fact]
        public void Profile_IsRelocatedIntoTheProfilesFolderAndWrittenBack()
        {
            // A unique name keeps runs apart and lets finally delete both the temp copy and the
            // relocated file.
            string name = "relocate-" + Guid.NewGuid().ToString("N") + ".xml";
            string outside = Path.Combine(Path.GetTempPath(), name);
            File.Copy(Path.Combine(ApiServerFixture.StubsFolder, "example-profile.xml"), outside);
            try
            {
                Profile prof = Profile.Deserialize(outside);
                // Deserializing a file from outside the profiles folder gives it a FilePath with
                // the same name inside getProfilePath().
                Assert.Equal(Path.Combine(CoreClass.Pathing.getProfilePath(), name), prof.FilePath);
                Assert.True(prof.ContainsCharacter(90000001));
                Assert.True(prof.ContainsCorporation(98000001));
                // Ids are looked up per kind, so the corporation's id is not found as a character.
                Assert.False(prof.ContainsCharacter(98000001));

                // Changes one flag, writes the profile and reads it back from FilePath. This shows
                // that Serialize writes to the relocated path and keeps Visible and VCode.
                prof.GetEntity(98000001).Visible = false;
                Profile.Serialize(prof);
                Profile back = Profile.Deserialize(prof.FilePath);

                Assert.Equal("Example", back.Name);
                Assert.Equal(prof.FilePath, back.FilePath);
                Assert.False(back.GetEntity(98000001).Visible);
                Assert.Equal("StandInIndustriesVerificationCode", back.GetEntity(98000001).VCode);
                Assert.Equal(new[] { "Ada Miner", "Stand-in Industries" }, back.EntityList.Select(e => e.Name));
            }
            finally
            {
                File.Delete(outside);
                File.Delete(Path.Combine(CoreClass.Pathing.getProfilePath(), name));
            }
        }

        [Fact]
        public void Update_FillsEveryTableFromTheApi()
        {
            Profile prof = LoadExample();
            bool updated = false;
            // Update raises ProfileUpdatedEvent, and the flag records that it did.
            prof.ProfileUpdatedEvent += (s, e) => updated = true;
            prof.Update();
            BaseEntity ada = prof.GetEntity(90000001), corp = prof.GetEntity(98000001);

            Assert.True(updated);
            Assert.Equal(12345678.90m, ada.API.Wallet.Single(w => w.accountKey == 1000).balance);
            Assert.Equal("Industry", corp.API.Wallet[1].description);
            // A wallet row without a description keeps a null there, which IsdescriptionNull
            // reports.
            Assert.True(ada.API.Wallet[0].IsdescriptionNull());

            // Journal rows carry the account key they were asked for.
            Assert.Equal(new[] { 810000012L, 810000011L }, corp.API.WalletJournal.Where(j => j.accountKey == 1001).Select(j => j.refID));
            Assert.Equal(4, ada.API.WalletJournal.Count(j => j.accountKey == 1000));

            var job = ada.API.CriusIndustry.Single(j => j.jobID == 500000002L);
            Assert.Equal(new DateTime(2026, 12, 5, 10, 0, 0, DateTimeKind.Utc), job.endDate);
            // GetJobStatus derives the status text from the job row alone.
            Assert.Equal("Ready", CriusScienceIndustryClass.GetJobStatus(job));
            Assert.Equal(90000002, corp.API.CriusIndustry.Single(j => j.blueprintTypeID == 11372).installerID);

            // Open orders have no expired value; a closed one has. The region comes from the station.
            var orders = ada.API.Orders;
            Assert.Equal(new[] { 700000001L, 700000002L }, orders.Where(o => o.IsexpiredNull()).Select(o => o.orderID));
            Assert.True(orders.Single(o => o.orderID == 700000003L).expired);
            Assert.Equal(10000043L, orders.Single(o => o.orderID == 700000003L).regionID);
            Assert.Equal(10000032L, corp.API.Orders.Single(o => o.orderID == 700000101L).regionID);

            // Contents of a container are located in it.
            var tritanium = ada.API.Assets.FindByitemID(1000000002L);
            Assert.Equal(1000000001L, tritanium.locationID);
            Assert.Equal(50000, tritanium.quantity);
            // FindItemLocation resolves a locationID that is an item id to that container's type
            // name.
            Assert.Equal("Large Secure Container", Assets.FindItemLocation(ada, tritanium.locationID));
            Assert.Equal(60003760L, ada.API.Assets.FindByitemID(1000000001L).locationID);

            Assert.Equal("Bo Hauler", corp.API.MemberTracking.FindBycharacterID(90000002).name);
            // Member tracking is filled only for the corporation. The character's table stays
            // empty.
            Assert.Equal(0, ada.API.MemberTracking.Rows.Count);
            Assert.Equal("Perimeter - Stand-in Outpost", Profile.GlobalAPI.Outposts.FindBystationID(61000001L).stationName);
        }

        [Fact]
        public void Update_WithAWrongKeyReportsTheApiErrorAndKeepsTheRows()
        {
            Profile prof = LoadExample();
            prof.Update();
            BaseEntity ada = prof.GetEntity(90000001);
            // Only this entity's verification code changes, so only its calls get the API error.
            ada.VCode = "wrong";

            // This is the second Update. The first one filled the tables that must survive.
            var seen = Capture(prof.Update);

            var error = seen.Single(n => n.SenderName == "Ada Miner");
            Assert.Equal(NotificationLog.NotificationLevel.Error, error.Level);
            Assert.Contains("error 203", error.Message);
            // The counts match the first update: a call that returns an error leaves the earlier
            // rows in place.
            Assert.Equal(2, ada.API.Wallet.Rows.Count);
            Assert.Equal(3, ada.API.Orders.Rows.Count);
            // The corporation's own key still works, so it reports nothing.
            Assert.DoesNotContain(seen, n => n.SenderName == "Stand-in Industries");
        }

        [Fact]
        public void Update_WithTheServerStoppedWarnsAndKeepsTheRows()
        {
            Profile prof = LoadExample();
            prof.Update();
            BaseEntity corp = prof.GetEntity(98000001);

            // finally restarts the server even if Capture throws, so the tests that follow in the
            // class still have one.
            m_fixture.Stop();
            List<NotificationLog.NotificationEventArgs> seen;
            try { seen = Capture(prof.Update); }
            finally { m_fixture.Start(); }

            // A lost connection is reported as Warn, unlike the Error of an API error reply. This
            // holds for entity tables and for the global outposts list.
            Assert.Contains(seen, n => n.SenderName == "Stand-in Industries" && n.Level == NotificationLog.NotificationLevel.Warn);
            Assert.Contains(seen, n => n.SenderName == "Outposts" && n.Level == NotificationLog.NotificationLevel.Warn);
            // The rows from the first update stay: 2 members and 5 journal rows.
            Assert.Equal(2, corp.API.MemberTracking.Rows.Count);
            Assert.Equal(5, corp.API.WalletJournal.Rows.Count);
        }

        [Fact]
        public void Update_WithAFailedHandshakeWarnsAndKeepsTheRows()
        {
            Profile prof = LoadExample();
            prof.Update();
            // The settings the program reads: Mono's configuration system keeps the file it loaded.
            object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
            KeyValueConfigurationElement setting = config.AppSettings.Settings["ApiBaseUrl"];
            string url = setting.Value;
            // The tests' server speaks plain http: an https address fails its handshake.
            setting.Value = url.Replace("http:", "https:");
            List<NotificationLog.NotificationEventArgs> seen;
            try { seen = Capture(prof.Update); }
            finally { setting.Value = url; }

            Assert.Contains(seen, n => n.SenderName == "Outposts" && n.Level == NotificationLog.NotificationLevel.Warn);
            // A failed handshake is reported as a Warn for an entity and for the outposts list,
            // and the wallet keeps its 2 rows.
            Assert.Contains(seen, n => n.SenderName == "Ada Miner" && n.Level == NotificationLog.NotificationLevel.Warn);
            Assert.Equal(2, prof.GetEntity(90000001).API.Wallet.Rows.Count);
        }

        [Fact]
        public void FinishedIndustryJobRaisesTheIndustryCompleteNotification()
        {
            // Alerts is initialised, with null, before the update whose finished jobs it is
            // expected to report.
            EveMeep3Main.Alerts.Initialize(null);
            Profile prof = LoadExample();

            var seen = Capture(prof.Update);

            var alert = seen.Single(n => n.SenderName == "Industry Jobs Complete");
            Assert.Equal(NotificationLog.NotificationLevel.Info, alert.Level);
            Assert.StartsWith("The following jobs have finished:", alert.Message);
            // Each finished job appears in the message with the owner's name after a colon.
            Assert.Contains("TE - Damage Control I Blueprint : Ada Miner", alert.Message);
        }
    }
}
