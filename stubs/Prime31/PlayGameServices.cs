// Stand-in for Prime31's Google Play Games plug-in: sign-in, leaderboard and real-time
// multiplayer. Google's services are not rebuilt. Sign-in signs in a local player with no
// credentials; the leaderboard keeps the best score per board in a file (setting GPG_SCORES);
// real-time rooms are a relay between player processes on this machine through a room folder
// (setting GPG_ROOM). Every event reaches the game on its main thread, at the start of a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public enum GPGLeaderboardTimeScope { AllTime }

public enum GPGRoomUpdateStatus { Ok }

public class GPGRoom { }

public class GPGMultiplayerParticipant
{
    public string participantId;
}

/// <summary>Queues events for the game's main thread and runs them when a frame starts.</summary>
internal static class GPGEvents
{
    private static readonly Queue<Action> queue = new Queue<Action>();
    private static bool hooked;

    /// <summary>Starts pumping at each frame's start, once.</summary>
    public static void Hook()
    {
        if (hooked) return;
        hooked = true;
        Engine.FrameStarted += Pump;
    }

    public static void Later(Action a)
    {
        Hook();
        queue.Enqueue(a);
    }

    private static void Pump()
    {
        GPGMultiplayer.Poll();
        while (queue.Count > 0) queue.Dequeue()();
    }
}

public static class GPGManager
{
    public static event Action<string> authenticationSucceededEvent;
    public static event Action<string, string> submitScoreFailedEvent;
    public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;

    internal static void authenticated(string playerId) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId); }
    internal static void scoreSubmitted(string board, Dictionary<string, object> report) { if (submitScoreSucceededEvent != null) submitScoreSucceededEvent(board, report); }
}

public static class PlayGameServices
{
    private static bool signedIn;

    private static string ScoresFile { get { return Settings.Get("GPG_SCORES", "leaderboard.json"); } }

    public static void enableDebugLog(bool shouldEnable) { }

    public static bool isSignedIn() { return signedIn; }

    /// <summary>Signs in the local player; the success event follows at the next frame.</summary>
    public static void authenticate()
    {
        GPGEvents.Later(() => { signedIn = true; GPGManager.authenticated("local"); });
    }

    private static Dictionary<string, long> Scores()
    {
        return File.Exists(ScoresFile) ? JsonSerializer.Deserialize<Dictionary<string, long>>(File.ReadAllText(ScoresFile)) : new Dictionary<string, long>();
    }

    /// <summary>Keeps the best score of the board and reports it.</summary>
    public static void submitScore(string leaderboardId, long score)
    {
        Dictionary<string, long> scores = Scores();
        long best;
        scores.TryGetValue(leaderboardId, out best);
        scores[leaderboardId] = Math.Max(best, score);
        File.WriteAllText(ScoresFile, JsonSerializer.Serialize(scores));
        var report = new Dictionary<string, object> { { "score", score }, { "best", scores[leaderboardId] } };
        GPGEvents.Later(() => GPGManager.scoreSubmitted(leaderboardId, report));
    }

    /// <summary>Shows the stored score of the board on stdout.</summary>
    public static void showLeaderboard(string leaderboardId)
    {
        long best;
        Scores().TryGetValue(leaderboardId, out best);
        Console.WriteLine("leaderboard " + leaderboardId + ": " + best);
    }

    /// <summary>The game subscribes to no loaded-scores event, so there is nothing to deliver.</summary>
    public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow) { }
}

public static class GPGMultiplayerManager
{
    public static event Action<GPGRoom, GPGRoomUpdateStatus> onRoomConnectedEvent;
    public static event Action<string> onPeerLeftEvent;
    public static event Action<string, byte[]> onRealTimeMessageReceivedEvent;
    public static event Action onLeftRoomEvent;
    public static event Action<string> onPeerConnectedEvent;

    internal static void roomConnected(GPGRoom room) { if (onRoomConnectedEvent != null) onRoomConnectedEvent(room, GPGRoomUpdateStatus.Ok); }
    internal static void peerLeft(string id) { if (onPeerLeftEvent != null) onPeerLeftEvent(id); }
    internal static void messageReceived(string sender, byte[] bytes) { if (onRealTimeMessageReceivedEvent != null) onRealTimeMessageReceivedEvent(sender, bytes); }
    internal static void leftRoom() { if (onLeftRoomEvent != null) onLeftRoomEvent(); }
}

/// <summary>
/// A room is a folder: members/NNN for each joiner (holding the number of opponents it asked for),
/// left/ID once a member leaves, and inbox/ID/ for the messages sent to a member. A room forms of
/// its first joiners once as many opponents as asked for are in it.
/// </summary>
public static class GPGMultiplayer
{
    private static string me;
    private static int opponents;
    private static List<string> participants;
    private static readonly HashSet<string> gone = new HashSet<string>();
    private static long sent;

    private static string Room { get { return Settings.Get("GPG_ROOM", Path.Combine(Path.GetTempPath(), "gpg-room")); } }

    private static string IdOf(int n) { return "player" + (char)('A' + n % 26); }

    public static void startQuickMatch(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitmask, int variant) { join(minAutoMatchPlayers); }

    public static void createRoomProgrammatically(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitmask, int variant) { join(minAutoMatchPlayers); }

    /// <summary>Accepts the invitation of the room's first member, for the room size it asked for.</summary>
    public static void showInvitationInbox() { join(0); }

    public static void showPlayerSelector(int minPlayersToPick, int maxPlayersToPick, int variant) { join(minPlayersToPick); }

    private static void join(int wanted)
    {
        if (me != null) return;
        string members = Path.Combine(Room, "members");
        if (Directory.Exists(members) && Directory.GetFiles(members).All(f => File.Exists(Path.Combine(Room, "left", IdOf(int.Parse(Path.GetFileName(f)))))))
            Directory.Delete(Room, true);
        Directory.CreateDirectory(members);
        Directory.CreateDirectory(Path.Combine(Room, "left"));
        for (int n = 0; me == null; n++)
        {
            try
            {
                using (FileStream f = new FileStream(Path.Combine(members, n.ToString("D3")), FileMode.CreateNew))
                using (StreamWriter w = new StreamWriter(f)) w.Write(wanted);
                me = IdOf(n);
            }
            catch (IOException) { }
        }
        Directory.CreateDirectory(Path.Combine(Room, "inbox", me));
        opponents = wanted;
        participants = null;
        gone.Clear();
        GPGEvents.Hook();
    }

    /// <summary>Runs at each frame's start: forms the room, then delivers messages and departures.</summary>
    internal static void Poll()
    {
        if (me == null) return;
        if (participants == null)
        {
            string[] files = Directory.GetFiles(Path.Combine(Room, "members")).OrderBy(f => f).ToArray();
            if (files.Length == 0) return;
            int wanted = opponents > 0 ? opponents : int.Parse(File.ReadAllText(files[0]));
            if (files.Length < wanted + 1) return;
            List<string> ids = files.Take(wanted + 1).Select(f => IdOf(int.Parse(Path.GetFileName(f)))).ToList();
            if (!ids.Contains(me)) return;
            participants = ids;
            GPGEvents.Later(() => GPGMultiplayerManager.roomConnected(new GPGRoom()));
            return;
        }
        string inbox = Path.Combine(Room, "inbox", me);
        foreach (string file in Directory.GetFiles(inbox, "*.msg").OrderBy(f => f))
        {
            byte[] bytes = File.ReadAllBytes(file);
            File.Delete(file);
            string sender = Path.GetFileNameWithoutExtension(file).Split('-')[2];
            GPGEvents.Later(() => GPGMultiplayerManager.messageReceived(sender, bytes));
        }
        foreach (string id in participants)
            if (id != me && !gone.Contains(id) && File.Exists(Path.Combine(Room, "left", id)))
            {
                gone.Add(id);
                GPGEvents.Later(() => GPGMultiplayerManager.peerLeft(id));
            }
    }

    /// <summary>The other participants of the room, the same set in every process.</summary>
    public static List<GPGMultiplayerParticipant> getParticipants()
    {
        return (participants ?? new List<string>()).Where(id => id != me)
            .Select(id => new GPGMultiplayerParticipant { participantId = id }).ToList();
    }

    public static string getCurrentPlayerParticipantId() { return me; }

    public static void sendReliableRealtimeMessage(string participantId, byte[] message)
    {
        if (me == null || gone.Contains(participantId)) return;
        string dir = Path.Combine(Room, "inbox", participantId);
        Directory.CreateDirectory(dir);
        string name = DateTime.UtcNow.Ticks.ToString("D20") + "-" + (sent++).ToString("D8") + "-" + me;
        File.WriteAllBytes(Path.Combine(dir, name + ".tmp"), message);
        File.Move(Path.Combine(dir, name + ".tmp"), Path.Combine(dir, name + ".msg"));
    }

    public static void sendReliableRealtimeMessageToAll(byte[] message)
    {
        foreach (GPGMultiplayerParticipant p in getParticipants()) sendReliableRealtimeMessage(p.participantId, message);
    }

    /// <summary>Leaves the room: the others hear of it as a peer leaving, this one as the room left.</summary>
    public static void leaveRoom()
    {
        if (me == null) return;
        File.WriteAllText(Path.Combine(Room, "left", me), string.Empty);
        me = null;
        participants = null;
        GPGEvents.Later(GPGMultiplayerManager.leftRoom);
    }
}
