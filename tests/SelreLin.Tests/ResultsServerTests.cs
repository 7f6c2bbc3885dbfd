/*
 * Each test gets its own StandInServer, since xUnit builds a new instance of this class per test
 * and disposes it afterwards. The tests call the static OVRManager and WTOVRManager methods
 * against the server's base URL. They check the returned status codes, the shared connection flag,
 * a downloaded file, and the path and body pairs the server records in Posts.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ResultsServer;
using SelreLin.Communication.OVR.Context;
using SelreLin.Communication.WTOVR;
using SelreLin.Communication.WTOVR.Action;
using SelreLin.Model.AppModel.WT.Result;
using SelreLin.Untiy.JsonExt;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>The OVR and WT calls against the results stand-in, started on a free loopback port for each test.</summary>
    public class ResultsServerTests : IDisposable
    {
        readonly StandInServer server;
        readonly string url;

        public ResultsServerTests()
        {
            // The server is running before any test body runs, so every call in a test can reach
            // it.
            server = StartStandIn(out url);
        }

        /// <summary>Starts the stand-in with the sample data on a free loopback port; url is its base address.</summary>
        internal static StandInServer StartStandIn(out string url)
        {
            // Binding port 0 lets the OS choose a free loopback port. The probe is read and
            // stopped at once so that StandInServer can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new StandInServer(Path.Combine(AppContext.BaseDirectory, "sample-data.json"), port);
            server.Start();
            url = "http://127.0.0.1:" + port;
            return server;
        }

        public void Dispose() => server.Dispose();

        [Fact]
        public void OvrCallsReachTheServerWhichKeepsWhatTheyPost()
        {
            string result = JsonUtils.GetJson(new MatchResultJSON { vmMatchInternalId = "R1-101", matchNumber = "101", matchWinnerColor = "BLUE", bluePoints = 12, redPoints = 7,
                matchWinner = new MatchWinner { name = "LI Wei", wtfId = "CHN-1001", flagAbbreviation = "CHN" } });
            string matchEvent = JsonUtils.GetJson(new EventJson { eventType = "MATCH_FINISHED", matchNumber = "101", bluePoints = 12, redPoints = 7 });
            string config = JsonUtils.GetJson(new MatchInfoJson { matchNumber = "102", phase = "Round of 16", blueAthlete = new MatchAthlete { name = "GARCIA Ana" } });

            Assert.Equal(200, OVRManager.Ping(url, "1"));
            // Ping is expected to answer 200 both with the extra "1" argument and without it.
            Assert.Equal(200, OVRManager.Ping(url));
            OVRManager.PostMatchResult(url, "1", result);
            // PostMatchEvent is expected to give back an empty string, not a response body.
            Assert.Equal("", OVRManager.PostMatchEvent(url, matchEvent));
            OVRManager.PostNewMatchConfig(url, config);

            // PostMatchEvent hangs up without waiting for the answer, so its post may be kept a little later.
            Assert.True(SpinWait.SpinUntil(() => server.Posts.Count == 3, 3000));
            // Contains is used instead of an ordered comparison because the three posts may be
            // recorded in any order.
            Assert.Contains(("/venue-management/1/match-result", result), server.Posts);
            Assert.Contains(("/events-listener/new-match-event", matchEvent), server.Posts);
            Assert.Contains(("/events-listener/new-match-configured", config), server.Posts);
        }

        [Fact]
        public void AServerThatStopsAnsweringIsNoLongerConnected()
        {
            // The context is a process-wide singleton, and Ping and Status update its IsConnectOVR
            // flag as a side effect.
            var context = SelreLin.Untiy.StateExt.MatchRoundRuleDetermineContext.Instance;
            Assert.Equal(200, OVRManager.Ping(url, "1"));
            Assert.True(context.IsConnectOVR);
            // Stopping the server inside the test makes every later call fail to connect; the
            // class's Dispose still runs after the test.
            server.Dispose();

            // With no server answering, Ping returns 0 instead of a status code and clears
            // IsConnectOVR.
            Assert.Equal(0, OVRManager.Ping(url, "1"));
            Assert.False(context.IsConnectOVR);
            // The flag is set back to true so that the next assertion shows Status clears it too,
            // and not just a false left over from Ping.
            context.IsConnectOVR = true;
            Assert.Equal(0, WTOVRManager.Status(url));
            Assert.False(context.IsConnectOVR);
        }

        [Fact]
        public void ADownloadReplacesTheFileOfAnEarlierOne()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string path = Path.Combine(dir, "update.txt");
                Assert.True(OVRManager.HttpDownload(url + "/status", path));
                // A second download to the same path must succeed even though the file already
                // exists.
                Assert.True(OVRManager.HttpDownload(url + "/status", path));
                Assert.True(File.Exists(path));
            }
            finally
            {
                Directory.Delete(dir + "\\temp", true); // HttpDownload names its temp folder with a Windows separator
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public async Task WtCallsReachTheServerWhichKeepsWhatTheyPost()
        {
            var action = new MatchActionJson();
            action.data.type = "match-actions";
            action.data.attributes.action = "ROUND_END";
            action.data.relationships.match.data.id = "wt-m-1";
            var result = new WTMatchResultJson();
            result.data.type = "match-results";
            result.data.attributes.round = 3;
            result.data.attributes.result.decision = "PTF";

            Assert.Equal(200, WTOVRManager.Status(url));
            await WTOVRManager.PostMatchAction(url, "wt-m-1", action.GetJson());
            await WTOVRManager.PostMatchResult(url, "wt-m-1", result.GetJson());

            // Comparing the whole array checks the count and the order: the action is recorded
            // before the result, because each post is awaited before the next starts.
            Assert.Equal(new[] { ("/matches/wt-m-1/actions", action.GetJson()), ("/matches/wt-m-1/results", result.GetJson()) }, server.Posts);
        }
    }
}
