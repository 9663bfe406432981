using System.Collections.Generic;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Helpers;
using Xunit;

namespace Common.Tests
{
    public class SerializationTests
    {
        // Workflow parameters and a bookmark result go to byte[] and come back, as the agent and
        // the activities read them (an object-typed value is converted to the type expected).
        [Fact]
        public void ParametersAndResult_RoundTrip()
        {
            var parameters = new Dictionary<string, object> { { "Count", 3 }, { "Name", "vm01" } };
            var result = Serialization.DeserializeObject<Dictionary<string, object>>(Serialization.SerializeObject(parameters, true), true, false, false);
            var pair = Serialization.DeserializeObject<NameValuePair>(Serialization.SerializeObject(new NameValuePair { Name = "Host", Value = "srv" }, false), true, false, false);

            Assert.Equal(3, System.Convert.ChangeType(result["Count"], typeof(int)));
            Assert.Equal("vm01", result["Name"]);
            Assert.Equal("srv", pair.Value);
        }

        [Fact]
        public void Xml_ThrowsOnlyWhenAsked()
        {
            byte[] xml = Encoding.UTF8.GetBytes("<Profile><Name>x</Name></Profile>");
            Assert.Null(Serialization.DeserializeObject<Dictionary<string, object>>(xml));
            Assert.ThrowsAny<Newtonsoft.Json.JsonException>(() => Serialization.DeserializeObject<Dictionary<string, object>>(xml, false, true, true));
        }
    }
}
