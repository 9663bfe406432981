using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Bitwarden.Classes;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>036, Bitwarden activities against a local Vault Management API.</summary>
    public class BitwardenTests
    {
        private const string Item = "{\"id\":\"i-1\",\"name\":\"db\",\"type\":1,\"login\":{\"username\":\"sa\"}}";

        private static Tuple<int, string> Answer(Received r)
        {
            if (r.Path == "/unlock")
                return RestService.Reply(200, "{\"success\":true,\"data\":{\"title\":\"Your vault is now unlocked!\",\"raw\":\"session\"}}");
            if (r.Path == "/list/object/items")
                return RestService.Reply(200, "{\"success\":true,\"data\":{\"object\":\"list\",\"data\":[" + Item + "]}}");
            return RestService.Reply(200, "{\"success\":true,\"data\":" + Item + "}");
        }

        private static Dictionary<string, object> Inputs(RestService bw, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "ServerUrl", bw.Url }, { "Email", "a@b.c" } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        private static string Config(BitwardenConfiguration config)
        {
            return RestService.Secret(JsonConvert.SerializeObject(config));
        }

        [Fact]
        public void GetBitwardenItem_unlocks_the_vault_and_searches_the_items()
        {
            using (var bw = new RestService(Answer))
            {
                var run = Workflow.Run(new GetBitwardenItem { Password = RestService.Secret("master") }, Inputs(bw, "SearchTerm", "db"));

                Assert.Equal("Success", run["Status"]);
                Assert.Equal(1, run["ItemCount"]);
                Assert.Equal("sa", (string)JArray.Parse((string)run["ItemJson"])[0]["login"]["username"]);
                Assert.Equal("{\"password\":\"master\"}", bw.Requests[0].Body);
                Assert.Equal("GET /list/object/items ?search=db", bw.Last.Method + " " + bw.Last.Path + " " + bw.Last.Query);
            }
        }

        [Fact]
        public void CreateBitwardenItem_posts_the_login_item_and_attaches_the_file()
        {
            using (var bw = new RestService(Answer))
            {
                var config = new BitwardenConfiguration
                {
                    ItemType = 1, Name = "db", Username = "sa", LoginPassword = "pw", Uris = new List<string> { "https://db" },
                    Attachments = new List<BitwardenAttachmentConfig> { new BitwardenAttachmentConfig { FileName = "a.txt", FileData = Convert.ToBase64String(Encoding.UTF8.GetBytes("file text")) } },
                };
                var run = Workflow.Run(new CreateBitwardenItem { Password = RestService.Secret("master"), Config = Config(config) }, Inputs(bw));

                Assert.Equal("i-1", run["ItemId"]);
                JObject sent = JObject.Parse(bw.Requests[1].Body);
                Assert.Equal("POST /object/item", bw.Requests[1].Method + " " + bw.Requests[1].Path);
                Assert.Equal(1, (int)sent["type"]);
                Assert.Equal("pw", (string)sent["login"]["password"]);
                Assert.Equal("https://db", (string)sent["login"]["uris"][0]["uri"]);
                Assert.Equal("POST /attachment ?itemid=i-1", bw.Last.Method + " " + bw.Last.Path + " " + bw.Last.Query);
                Assert.Contains("file text", bw.Last.Body);
            }
        }

        [Fact]
        public void UpdateBitwardenItem_puts_the_card_item()
        {
            using (var bw = new RestService(Answer))
            {
                var config = new BitwardenConfiguration { ItemType = 3, Name = "visa", CardNumber = "4111", CardCode = "123" };
                var run = Workflow.Run(new UpdateBitwardenItem { Password = RestService.Secret("master"), Config = Config(config) }, Inputs(bw, "ItemId", "i-1"));

                Assert.Equal("Success", run["Status"]);
                Assert.Equal("PUT /object/item/i-1", bw.Last.Method + " " + bw.Last.Path);
                Assert.Equal("4111", (string)JObject.Parse(bw.Last.Body)["card"]["number"]);
            }
        }

        [Fact]
        public void A_refused_unlock_or_no_password_ends_in_Status_Error_and_Enabled_No_does_nothing()
        {
            using (var bw = new RestService(r => RestService.Reply(400, "{\"success\":false,\"message\":\"Invalid master password.\"}")))
            {
                var run = Workflow.Run(new GetBitwardenItem { Password = RestService.Secret("wrong") }, Inputs(bw, "ItemId", "i-1"));
                Assert.Equal("Error", run["Status"]);
                Assert.Contains("Invalid master password.", (string)run["ItemJson"]);

                run = Workflow.Run(new GetBitwardenItem(), Inputs(bw, "ItemId", "i-1"));
                Assert.Equal("Error", run["Status"]);
                Assert.Single(bw.Requests);

                Assert.Empty(Workflow.Run(new GetBitwardenItem { Enabled = "No", Email = "a@b.c" }).Outputs);
                Assert.Single(bw.Requests);
            }
        }
    }
}
