/*
 * Builds the HTML page used to edit a workflow's parameter layout from HTML templates embedded as
 * resources in the executing assembly, and writes it to a fixed file. BuildParametersGUI makes a
 * fresh page: the begin template, one control snippet per parameter, then the end template.
 * RebuildContentGUI regenerates the page from an edited layout fragment: it parses the fragment as
 * XML, flattens dragged rows, wraps each region-bearing block in header and footer templates, and
 * swaps each placeholder region div for the snippet of the parameter's current control type.
 * Template placeholders such as {0}, {1}, {drag} and {trash} are filled by plain string
 * replacement, the captions through LMC.Word translations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class CustomGUIHelper
    {
        //Path to Custom GUI file
        public static string CustomGUIPath
        {
            get
            {
                // Resolves to index.html in an EditCustomGUI folder under the machine-wide
                // application data directory. Both build methods overwrite this file.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Flowster Solutions", @"Flowster Studio", @"Administrator", @"EditCustomGUI", @"index.html");
            }
        }

        //Rebuild Content GUI After switch dependency parameter
        public static string RebuildContentGUI(string content, List<AdministrationService.WorkflowParameter_DTO> wf_parameters)
        {
            // Wrapping the fragment in a root element lets content with several top-level nodes
            // load as one XML document. LoadXml throws if the result is not well-formed.
            content = @"<root>" + content + @"</root>";
            var mainNode = new XmlDocument();
            mainNode.LoadXml(content);
            var resultGui = "";
            // Only top-level nodes whose inner XML contains an id starting with "region_" reach
            // the result, each between the header and footer parameter templates. Any other
            // top-level node is dropped.
            foreach (XmlNode node in mainNode.FirstChild.ChildNodes)
            {
                if (node != null)
                {
                    //After Clone - echange dragged items order - begin
                    foreach (XmlNode rowItem in node.SelectNodes(".//*[@class = 'row clearfix']"))
                    {
                        // Rows directly under root are left alone. For a nested row, every
                        // descendant carrying an id is cloned in document order, the row is
                        // emptied (RemoveAll also drops its attributes), and the clones are
                        // appended as its direct children.
                        if (rowItem.ParentNode != null && rowItem.ParentNode.Name != @"root")
                        {
                            var recordNodeList = rowItem.SelectNodes(".//*[@id]");
                            var nodes = new List<XmlNode>();
                            foreach (XmlNode rowR in recordNodeList)
                            {
                                nodes.Add(rowR.Clone());
                            }
                            rowItem.RemoveAll();
                            foreach (XmlNode cloneNode in nodes)
                            {
                                rowItem.AppendChild(cloneNode);
                            }
                        }
                    }
                    //After Clone - echange dragged items order - end
                    var systemsLocSubset = node.InnerXml;
                    if (systemsLocSubset.Contains(@"id=""region_"))
                    {
                        resultGui += GetHeaderParameterValue();
                        resultGui += systemsLocSubset;
                        resultGui += GetFooterParameterValue();
                    }
                }
            }
            resultGui = resultGui.Replace(@"<root>", "").Replace("</root>", "");
            // For each parameter, both the paired-tag and the self-closing form of its empty
            // placeholder div, e.g. id region_textbox_city, are replaced with the drag box for its
            // control type. Then {0} and {1} across the whole text become the name and the remove
            // button.
            foreach (AdministrationService.WorkflowParameter_DTO param in wf_parameters)
            {
                var str1 = "<div id=\"region_" + param.ControlTypeID.ToString().ToLower() + "_" + param.Name + "\"></div>";
                var str2 = "<div id=\"region_" + param.ControlTypeID.ToString().ToLower() + "_" + param.Name + "\" />";
                var ctrlType = GetParameterContent(param.ControlTypeID.ToString().ToLower()).Replace(@"{drag}", LMC.Word["drag", LMC.TranslateTypes.UpperFirstLetters]);
                resultGui = resultGui.Replace(str1, ctrlType).Replace(str2, ctrlType).Replace(@"{0}", param.Name).
                    Replace(@"{1}", CustomGUIHelper.AddRemoveButton(!param.IsOptional));
            }

            // The file receives the translated begin template, the rebuilt body and the end
            // template with {trash} translated; the caller gets only the body.
            File.WriteAllText(CustomGUIPath, BeginTemplate() + resultGui + EndTemplate().Replace(@"{trash}", LMC.Word["row_trash", LMC.TranslateTypes.UpperFirstLetters]));
            return resultGui;
        }

        public static string GetFooterDownloadLayout()
        {
            // A resource name that matches nothing makes GetManifestResourceStream return null and
            // the StreamReader constructor throw. This holds for every loader in this class.
            return new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.FooterLayout.html")).ReadToEnd();
        }

        //Get Parameter Full Layout
        public static string GetParameterFull(string name)
        {
            //Read Original Values
            string getResource = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Parameters." + name + ".html")).ReadToEnd();
            return getResource;

        }
        //Begin Template - Before Parameter 
        public static string BeginTemplate()
        {
            string getResource = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.BeginTemplate.html")).ReadToEnd();
            return TranslateBeginTemplate(getResource);
        }

        //Translate Begin Template
        private static string TranslateBeginTemplate(string content)
        {
            // The {layout_description} placeholder is filled from the "layout_info" key. Every
            // other placeholder uses the key of the same name.
            var result = content.Replace("{edit_parameters}", LMC.Word["edit_parameters", LMC.TranslateTypes.UpperFirstLetters])
                .Replace("{apply_configuration}", LMC.Word["apply_configuration", LMC.TranslateTypes.UpperFirstLetters])
                .Replace("{save_and_close}", LMC.Word["save_and_close", LMC.TranslateTypes.UpperFirstLetters])
                .Replace("{layout}", LMC.Word["layout", LMC.TranslateTypes.UpperFirstLetters])
                .Replace("{info}", LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters])
                .Replace("{layout_description}", LMC.Word["layout_info", LMC.TranslateTypes.UpperFirstLetters])
                .Replace("{drag}", LMC.Word["drag", LMC.TranslateTypes.UpperFirstLetters]);
            return result;
        }

        //Add Header for Each Parameter Type - Begin {Header}
        public static string GetHeaderParameterValue()
        {
            return new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.HeaderParameter.html")).ReadToEnd();
        }
        //Add Footer for Each Parameter Type - Begin {Footer}
        public static string GetFooterParameterValue()
        {
            return new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.FooterParameter.html")).ReadToEnd();
        }
        //EndTemplate - After All Parameters.
        public static string EndTemplate()
        {
            return new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.EndTemplate.html")).ReadToEnd();
        }

        //BuilsParametersGUI - Input: WfBobjects - Return true if Success
        public static bool BuildParametersGUI(List<AdministrationService.WorkflowParameter_DTO> wf_parameters)
        {
            // Any failure, such as a missing template or a failed file write, is caught and
            // reported only as false.
            try
            {
                string content = "";
                content += BeginTemplate();
                foreach (AdministrationService.WorkflowParameter_DTO param in wf_parameters)
                {
                    // AddPortalControl falls back to the textbox template when no template exists
                    // for the lowercased control type name.
                    string item = AddPortalControl(param.ControlTypeID.ToString().ToLower(), param.Name, param.IsOptional).Replace(@"{drag}", LMC.Word["drag", LMC.TranslateTypes.UpperFirstLetters]);
                    content += item;
                }
                content += EndTemplate().Replace(@"{trash}", LMC.Word["row_trash", LMC.TranslateTypes.UpperFirstLetters]);
                File.WriteAllText(CustomGUIPath, content);
                return true;
            }
            catch
            {
                return false;
            }
        }

        //-----------------HELPER METHODS------------------------------------------------
        //Get Parameter Content By Name
        public static string GetParameterContent(string name)
        {
            //Read Original Values
            string getResource = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Parameters." + name + ".html")).ReadToEnd();
            //Clean Up
            var mainNode = new XmlDocument();
            mainNode.LoadXml(getResource);
            // Keeps only the first element whose class is exactly 'box box-element ui-draggable',
            // trimmed, and leaves {0} and {1} for the caller. If the template has no such element,
            // the OuterXml access throws.
            return mainNode.SelectSingleNode("//*[@class = 'box box-element ui-draggable']").OuterXml.Trim();
        }
        //RebuildContentByParameterType - This Rename division to selected component type
        public static string RebuildContentByParameterType(string content, string argName, AdministrationService.CustomControlType prevControl, AdministrationService.CustomControlType newControl)
        {
            // Plain text replacement, e.g. region_textbox_city becomes region_combobox_city. Every
            // occurrence of the substring changes, wherever it appears.
            return content.Replace("region_" + prevControl.ToString().ToLower() + "_" + argName, "region_" + newControl.ToString().ToLower() + "_" + argName);
        }
        //RemoveDummyNode
        public static string RemoveDummyNode(string content, List<AdministrationService.WorkflowParameter_DTO> wf_parameters)
        {
            // Needs well-formed XML with an element whose class is exactly 'container', and a
            // download-layout element that is its direct child. Otherwise a null root or
            // RemoveChild throws.
            var mainNode = new XmlDocument();
            mainNode.LoadXml(content);
            XmlNode root = mainNode.SelectSingleNode("//*[@class='container']");
            XmlNode node2Remove = root.SelectSingleNode(@"//*[@id='download-layout']");
            root.RemoveChild(node2Remove);
            foreach (AdministrationService.WorkflowParameter_DTO param in wf_parameters)
            {
                var getName = "//*[@id = 'region_" + param.ControlTypeID.ToString().ToLower() + "_" + param.Name + "']";
                var getParameterType = mainNode.SelectSingleNode(getName);
                // Empties the first child of each parameter's region, so the returned layout keeps
                // the region positions without their rendered controls.
                if (getParameterType != null && getParameterType.FirstChild != null)
                    getParameterType.FirstChild.RemoveAll();
            }
            // Returns the container's inner XML after removing empty form elements and every exact
            // copy of the DummyNode2 template text.
            string getGroup = root.InnerXml.Replace("<form></form>", "");
            return getGroup.Replace(GetDummyNode2(), "");
        }

        public static string GetDummyNode2()
        {
            return new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.DummyNode2.html")).ReadToEnd();
        }

        /// <summary>
        /// When notAdd is true, the result is the empty string. Callers pass !isOptional, so only
        /// optional parameters get the remove button markup.
        /// </summary>
        public static string AddRemoveButton(bool notAdd = false)
        {
            if (!notAdd)
            {
                string result = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Remove.html")).ReadToEnd();
                return result;
            }
            return "";
        }
        //AddTextbox
        public static string AddTextbox(string name, bool isOptional = false)
        {
            // AddTextbox, AddCombobox and AddGrid fill the same two placeholders as
            // AddPortalControl, but each uses one fixed template and has no fallback.
            string result = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Parameters.textbox.html")).ReadToEnd();
            return result.Replace("{0}", name).Replace(@"{1}", CustomGUIHelper.AddRemoveButton(!isOptional));
        }
        //AddPortalControl
        public static string AddPortalControl(string controlName, string name, bool isOptional = false)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var result = "";
            try
            {
                // When no template matches controlName, the StreamReader constructor throws on the
                // null stream, and the catch loads the textbox template instead.
                result = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Parameters." + controlName + ".html")).ReadToEnd();
            }
            catch
            {
                result = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Parameters.textbox.html")).ReadToEnd();
            }
            return result.Replace("{0}", name).Replace(@"{1}", CustomGUIHelper.AddRemoveButton(!isOptional));
        }
        //AddCombobox
        public static string AddCombobox(string name, bool isOptional = false)
        {
            string result = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Parameters.combobox.html")).ReadToEnd();
            return result.Replace("{0}", name).Replace(@"{1}", CustomGUIHelper.AddRemoveButton(!isOptional));
        }

        //AddGrid
        public static string AddGrid(string name, bool isOptional = false)
        {
            string result = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RALVIDOR.Flowster.Administrator.Resources.CustomGUI.Parameters.grid.html")).ReadToEnd();
            return result.Replace("{0}", name).Replace(@"{1}", CustomGUIHelper.AddRemoveButton(!isOptional));
        }
    }
}
