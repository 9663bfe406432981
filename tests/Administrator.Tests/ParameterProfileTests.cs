using System;
using System.Collections.Generic;
using System.Reflection;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Xunit;

namespace Administrator.Tests
{
    /// <summary>
    /// A parameter profile as the parameter dialog saves it (ServiceInterface.Serialize, then
    /// ApplyDTO) and as the load-profile dialog reads it back (ServiceInterface.Deserialize into a
    /// dictionary with a "Parameters" entry).
    /// </summary>
    public class ParameterProfileTests
    {
        // ServiceInterface, the pages' way to the services, is internal to the Administrator.
        private static readonly Type ServiceInterface = typeof(DTOConversionExtension).Assembly.GetType("RALVIDOR.Flowster.Administrator.Classes.ServiceInterface", true);

        private static object Call(string method, params object[] arguments)
        {
            return ServiceInterface.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
        }

        [Fact]
        public void SavedProfileLoadsBackWithItsParametersAndDataSources()
        {
            var parameter = new WorkflowParameter_DTO
            {
                Name = "Host",
                ControlTypeID = CustomControlType.ComboBox,
                DataSourceType = DataSourceType.SSH,
                IsOptional = true,
                DataSource = new List<object> { new WF_Parameter_SSH_DTO { Host = "127.0.0.1", Script = "ls /" } }
            };
            var data = new Dictionary<string, object>
            {
                { "Parameters", new List<WorkflowParameter_DTO> { parameter } },
                { "CustomGUI", "<div id=\"region_combobox_Host\"></div>" },
                { "TriggerOnEmpty", true }
            };

            string saved = ((string)Call("Serialize", data)).ApplyDTO();
            var loaded = Call("Deserialize", saved, typeof(Dictionary<string, object>)) as Dictionary<string, object>;

            Assert.NotNull(loaded);
            var parameters = (List<WorkflowParameter_DTO>)loaded["Parameters"];
            var loadedParameter = Assert.Single(parameters);
            Assert.Equal("Host", loadedParameter.Name);
            Assert.Equal(CustomControlType.ComboBox, loadedParameter.ControlTypeID);
            Assert.True(loadedParameter.IsOptional);
            var ssh = Assert.IsType<WF_Parameter_SSH_DTO>(Assert.Single(loadedParameter.DataSource));
            Assert.Equal("ls /", ssh.Script);
            Assert.Equal("<div id=\"region_combobox_Host\"></div>", loaded["CustomGUI"]);
            Assert.Equal(true, loaded["TriggerOnEmpty"]);
        }
    }
}
