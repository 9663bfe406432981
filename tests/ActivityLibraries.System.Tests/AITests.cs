using System;
using RALVIDOR.Flowster.ActivityLibrary.AI.Activities;
using Xunit;

namespace ActivityLibraries.System.Tests
{
    /// <summary>
    /// 100, the AI activities. Their service addresses are fixed in the code (OpenAI, Gemini,
    /// Anthropic), so no test lets them send: only the checks before the request run here.
    /// </summary>
    public class AITests
    {
        [Fact]
        public void A_token_that_does_not_decrypt_stops_each_activity_before_its_request()
        {
            var chatGpt = Assert.ThrowsAny<Exception>(() => Workflow.Run(new ChatGPT { Prompt = "hello", ApiToken = "not a stored token", StopOnError = "Yes" }));
            Assert.Contains("An error has occurred. The error is \"The input is not a valid Base-64 string", chatGpt.Message);

            var gemini = Assert.ThrowsAny<FormatException>(() => Workflow.Run(new Gemini { Prompt = "hello", ApiKey = "not a stored token" }));

            var claude = Workflow.Run(new AnthropicClaude { Prompt = "hello", ApiKey = "not a stored token", StopOnError = "Yes" });
            Assert.Contains("An error has occurred. The error is \"The input is not a valid Base-64 string", claude.AllTracked);
            Assert.Null(claude["Output"]);
        }
    }
}
