// Starts the game server stand-in on its own: dotnet run --project stubs/GameServer [-- http://127.0.0.1:PORT/]
using System;
using System.Threading;

public partial class GameServer {
  public static void Main(string[] args) {
    Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8090/");
    Console.WriteLine("GameServer listening");
    Thread.Sleep(Timeout.Infinite);
  }
}
