using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.GlobalModels;
using RALVIDOR.Flowster.Common.Utils;
using Xunit;

namespace Common.Tests
{
    // Variable substitution into parameter collections (RALVIDORActivityBase.Overwrite*Attribute)
    // and the global-variable entries of the quick-binding lists.
    public class QuickBindingTests
    {
        [Fact]
        public void NameValuePair_ReplacesVariableAndIndexedElement()
        {
            var pair = new NameValuePair { Name = "[Servers(1)]", Value = "host=[Host];" };
            pair.RuntimeOverwriteValue("Servers", new List<string> { "a", "b" });
            pair.RuntimeOverwriteValue("Host", "srv01");
            Assert.Equal("b", pair.Name);
            Assert.Equal("host=srv01;", pair.Value);
        }

        [Fact]
        public void NameObjectValuePair_WholePlaceholderTakesTheObject()
        {
            var list = new List<int> { 1, 2 };
            var whole = new NameObjectValuePair { Name = "Ids", Value = "[ids]" };
            var text = new NameObjectValuePair { Name = "Text", Value = "n=[Ids]" };
            Assert.True(whole.RuntimeOverwriteValue("Ids", list));
            text.RuntimeOverwriteValue("Ids", 5);
            Assert.Same(list, whole.Value);
            Assert.Equal("n=5", text.Value);
        }

        [Fact]
        public void NamePasswordPair_BindingTakesTheVariableAndPasswordStays()
        {
            var pair = new NamePasswordPair { Name = "pw", Password = "", PasswordBinding = "[Secret]" };
            pair.RuntimeOverwriteValue("Secret", "ENCRYPTED");
            Assert.Equal("ENCRYPTED", pair.PasswordBinding);
            Assert.Equal("", pair.Password);
        }

        [Fact]
        public void GlobalVariables_ListedWithTheirAttributes()
        {
            var gvs = new List<GlobalVariableWithTypeModel>
            {
                new GlobalVariableWithTypeModel
                {
                    Name = "Cfg", Type = GlobalVariableType.Text,
                    Attributes = new List<GlobalVariableAttributeWithTypeModel> { new GlobalVariableAttributeWithTypeModel { Name = "Port", Type = GlobalVariableType.Integer } }
                },
                new GlobalVariableWithTypeModel { Name = "Pwd", Type = GlobalVariableType.Password }
            };

            List<QuickBindingValues> values = GlobalVariableHandling.GetGVsForDropdownList(gvs);

            Assert.Equal(new[] { "Cfg", "Cfg.Port", "Pwd" }, values.ConvertAll(x => x.Name));
            Assert.Equal(QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute, values[1].ValueType);
            Assert.Equal(GlobalVariableType.Integer, values[1].GlobalVariableType);
        }
    }
}
