// Stand-in for the game server: how an answer is marked and how it refuses a request.
using System;
using common;

namespace GameServer
{
    /// <summary>
    /// Marks a GameSession method as the answer to the requests named. The method takes the
    /// request's message (the type it is read as), sends what the client waits for (Send) and
    /// returns; the RC follows. One method a request id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AnswersAttribute : Attribute
    {
        public readonly RequestId[] requests;

        public AnswersAttribute(params RequestId[] requests)
        {
            this.requests = requests;
        }
    }

    /// <summary>
    /// Marks a GameSession method, taking nothing, that the login calls before it sends the
    /// player's data: it sends what it makes from the tables and the realm's players, or sets the
    /// player's [Kept] fields, which are sent after it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AtLoginAttribute : Attribute
    {
    }

    /// <summary>
    /// Thrown by an answer that refuses its request: the request gets the RE, after an ERROR with
    /// the message where an error id is given.
    /// </summary>
    public class Refusal : Exception
    {
        public readonly ErrorId? errorId;

        public Refusal(ErrorId? errorId, string message) : base(message)
        {
            this.errorId = errorId;
        }
    }

    /// <summary>
    /// Marks a PlayerState field as the message the client gets for a response id: it is sent
    /// at the login, after the city's own messages, and as the kept answer of a request paired
    /// with that response.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class KeptAttribute : Attribute
    {
        public readonly ResponseId responseId;

        public KeptAttribute(ResponseId responseId)
        {
            this.responseId = responseId;
        }
    }
}
