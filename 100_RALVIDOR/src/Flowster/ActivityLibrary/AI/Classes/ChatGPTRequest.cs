using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.AI.Classes
{
    /// <summary>The body of a chat-completions request: the model and the messages (serialized as they are named).</summary>
    public class ChatGPTSimple
    {
        public string model { get; set; }
        public List<ChatGPTMessage> messages { get; set; }
    }

    /// <summary>One chat message: who speaks (system, user, assistant) and what is said.</summary>
    public class ChatGPTMessage
    {
        public string role { get; set; }
        public string content { get; set; }
    }

    /// <summary>The response_format of a chat-completions request ("text" or "json_object").</summary>
    public class ChatGPTResponseType
    {
        public string type { get; set; }
    }
}
