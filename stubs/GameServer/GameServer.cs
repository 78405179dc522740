// Stands in for the game's server: the tournament list, match start (AI opponents) and award claims,
// as JSON over HTTP in the shapes of the game's request and response classes. Users and uploaded
// contact data live in memory; tournaments, rankings, places left and opponents come from matches.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using fastJSON;

public class GameServer {
  public const int OK = 0, UNKNOWN_USER = 10, MATCH_NOT_OPEN = 11, MATCH_FULL = 12, NO_AWARD = 13;

  public class Match {
    public EntityAwardRank entity;
    public ResponseAIInfo start;
    public int places;
  }

  private readonly HttpListener listener = new HttpListener();
  private readonly List<Match> matches;
  private readonly Dictionary<string, string> users = new Dictionary<string, string>();
  public readonly Dictionary<string, RequestUploadAwardInfo> awardInfos = new Dictionary<string, RequestUploadAwardInfo>();

  private GameServer(string prefix) {
    matches = JSON.ToObject<List<Match>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "matches.json")));
    listener.Prefixes.Add(prefix);
  }

  public static GameServer Start(string prefix) {
    var server = new GameServer(prefix);
    server.listener.Start();
    new Thread(server.Serve) { IsBackground = true }.Start();
    return server;
  }

  public void Stop() {
    listener.Close();
  }

  private void Serve() {
    while (true) {
      HttpListenerContext context;
      try {
        context = listener.GetContext();
      } catch (Exception) {
        return;
      }
      string answer = null;
      try {
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), body);
        context.Response.StatusCode = answer == null ? 404 : 200;
      } catch (Exception) {
        context.Response.StatusCode = 400;
      }
      byte[] bytes = Encoding.UTF8.GetBytes(answer ?? string.Empty);
      context.Response.ContentType = "application/json";
      context.Response.OutputStream.Write(bytes, 0, bytes.Length);
      context.Response.Close();
    }
  }

  private string Answer(string path, string body) {
    switch (path) {
      case "match/list":
        return JSON.ToJSON(List(JSON.ToObject<RequestAwardRank>(body).userId));
      case "match/list_user":
        var user = UpdateUser(JSON.ToObject<RequestAwardRankUpdate>(body).userUpdateReq);
        var both = new ResponseAwardRankUpdate { status = OK, userUpdateRsp = user, matchQueryRsp = List(user.userId) };
        return JSON.ToJSON(both);
      case "match/start":
        return JSON.ToJSON(StartMatch(JSON.ToObject<RequestAIInfo>(body)));
      case "award/upload":
        return JSON.ToJSON(new ResponseQueryBase { status = Upload(JSON.ToObject<RequestUploadAwardInfo>(body)) });
    }
    return null;
  }

  private ResponseUserUpdate UpdateUser(RequestUserUpdate request) {
    string id = request.userId ?? Guid.NewGuid().ToString("N");
    users[id] = request.nickName;
    return new ResponseUserUpdate { status = OK, userId = id };
  }

  // Ids issued before a restart are taken back in, as the server keeps nothing on disk.
  private bool Known(string userId) {
    if (userId != null) {
      users.TryAdd(userId, null);
    }
    return userId != null;
  }

  // A player without an id has no places in the results; a known one is listed under the name given.
  private ResponseAwardRank List(string userId) {
    var list = new List<EntityAwardRank>();
    foreach (var match in matches) {
      var entity = JSON.ToObject<EntityAwardRank>(JSON.ToJSON(match.entity));
      if (!Known(userId)) {
        entity.userRank = null;
      } else if (!string.IsNullOrEmpty(users[userId])) {
        entity.rankList.FindAll(u => u.rank == entity.userRank).ForEach(u => u.nickName = users[userId]);
      }
      list.Add(entity);
    }
    return new ResponseAwardRank { status = OK, matchList = list };
  }

  private Match Find(int? matchId) {
    return matches.Find(m => m.entity.matchId == matchId);
  }

  private ResponseAIInfo StartMatch(RequestAIInfo request) {
    var match = Find(request.matchId);
    if (!Known(request.userId)) {
      return new ResponseAIInfo { status = UNKNOWN_USER };
    }
    if (match == null || match.entity.state != 1) {
      return new ResponseAIInfo { status = MATCH_NOT_OPEN };
    }
    if (match.places <= 0) {
      return new ResponseAIInfo { status = MATCH_FULL };
    }
    match.places--;
    return match.start;
  }

  private int Upload(RequestUploadAwardInfo request) {
    var match = Find(request.matchId);
    if (!Known(request.userId)) {
      return UNKNOWN_USER;
    }
    if (match == null || match.entity.state != 3 || !match.entity.isUserHasAward()) {
      return NO_AWARD;
    }
    lock (awardInfos) {
      awardInfos[request.userId + "/" + request.matchId] = request;
    }
    return OK;
  }
}
