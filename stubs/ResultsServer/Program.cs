// Starts the stand-in for the results servers (OVR, WT results API) and the sign-in service
// (see StandInServer.cs) on 127.0.0.1:
//   dotnet run --project stubs/ResultsServer -- --port 5180 --data stubs/ResultsServer/sample-data.json
using ResultsServer;

int port = 5180;
string dataFile = Path.Combine(AppContext.BaseDirectory, "sample-data.json");
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--data") dataFile = args[i + 1];
}

using var server = new StandInServer(dataFile, port);
server.Start();
Console.WriteLine("Results stand-in on http://127.0.0.1:" + port + "/ serving " + Path.GetFullPath(dataFile) + " (Ctrl+C stops it)");
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
