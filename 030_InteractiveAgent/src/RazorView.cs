using RazorEngine;
using RazorEngine.Templating;
using System.IO;
using System.Text;

namespace InteractiveAgent
{
	public class RazorView
	{
		ExecuteContext context = new ExecuteContext();

		public string TemplateName { get; set; }

		public string Template { get; set; }

		public object Model { get; set; }

		public RazorView()
		{

		}

		public RazorView(string templateName)
		{
			TemplateName = templateName;
		}
		public RazorView(string templateName, object model) : this(templateName)
		{
			Model = model;
		}

		public string Run()
		{
			StringBuilder resultString = new StringBuilder();
			StringWriter stringWriter = new StringWriter(resultString);
			if (!string.IsNullOrEmpty(TemplateName))
			{
				Engine.Razor.RunCompile(TemplateName, stringWriter, Model.GetType(), Model);
				return resultString.ToString();
			}
			else if (!string.IsNullOrEmpty(Template))
			{
				Engine.Razor.AddTemplate("CacheTemplate", Template);
				Engine.Razor.Compile("CacheTemplate", Model.GetType());
				var result = Engine.Razor.Run("CacheTemplate", modelType: Model.GetType(), model: Model);
				return result;
			}
			return null;

		}
	}
}
