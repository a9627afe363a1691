// Stand-in for the peer-to-peer match service: each message for the opponent waits here, in order,
// for the host, which plays the opponent; the opponent's messages come in as SendMessage(method, param)
// on the "PvP" object.
using System.Collections.Generic;

public static class MatchService
{
    public static readonly Queue<KeyValuePair<string, string>> sent = new Queue<KeyValuePair<string, string>>();

    // Set by a request to find an opponent; the host answers as the matchmaker.
    public static bool searching;

    public static void findMatch(int minPlayers, int maxPlayers)
    {
        searching = true;
    }

    public static void send(string method, string param)
    {
        sent.Enqueue(new KeyValuePair<string, string>(method, param));
    }
}
