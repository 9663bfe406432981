/*
 * Backs a WPF dialog that edits a Terraform configuration. It copies the fields of a
 * TerraformConfig into text boxes and a template combo box, and writes them back into the same
 * object when OK is pressed. Generate builds HCL off the UI thread, either from a chat-completion
 * HTTP call configured in the common settings or, when that yields nothing, from built-in provider
 * templates with keyword-driven additions. Separately, it walks the workflow's parent activities
 * and root properties to fill the activity base's CurrentItems and DropdownValues. The Quick
 * Binding popup then offers those entries for insertion into the HCL text box.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Activities.Presentation.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes;
using System.Threading.Tasks;
using System.Activities;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform.ParameterEditors
{
    public partial class TerraformHclEditorDialog : Window
    {
        /// <summary>
        /// Holds the same instance the caller passed in, or a new one if it passed null. SaveConfig
        /// mutates it in place, so after a true DialogResult the caller reads the edited values
        /// from here or from its own reference.
        /// </summary>
        public RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes.TerraformConfig Config { get; set; }
        /// <summary>
        /// Design-time model item of the edited activity. It may be null, in which case no workflow
        /// variables or arguments are collected and the popup receives null.
        /// </summary>
        private ModelItem _activityModelItem;
        /// <summary>
        /// Either the activity object itself, when the model item's current value derives from
        /// RALVIDORActivityBase, or a FallbackRALVIDORActivityBase created in
        /// InitializeQuickBinding. Its CurrentItems and DropdownValues feed the Quick Binding
        /// popup.
        /// </summary>
        private RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase _ralvidorBase;

        /// <summary>
        /// Order matters: controls must exist before LoadConfig fills them, and Config must be
        /// assigned before LoadConfig reads it. Quick binding setup runs last because it touches no
        /// controls and only prepares data for later button clicks.
        /// </summary>
        public TerraformHclEditorDialog(RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes.TerraformConfig config, ModelItem activityModelItem = null)
        {
            _activityModelItem = activityModelItem;
            
            // Try to get the RALVIDORActivityBase from the activityModelItem
            _ralvidorBase = activityModelItem?.GetCurrentValue() as RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase;
            
            // Named controls are null until InitializeComponent runs, so LoadConfig must come
            // after it. _ralvidorBase is read from the model item beforehand, without touching any
            // control.
            InitializeComponent();
            // A null argument yields a fresh config, so LoadConfig and SaveConfig can dereference
            // Config without checks; the caller then only sees edits through the Config property.
            Config = config ?? new RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes.TerraformConfig();
            LoadConfig();
            // Runs after LoadConfig; any exception it raises is absorbed inside it, so a failure
            // here never stops the dialog from opening.
            InitializeQuickBinding();
        }

        /// <summary>
        /// Rebuilds the Quick Binding data from scratch on each dialog open. It clears
        /// CurrentItems, refills it from the parent activity chain and root properties, then copies
        /// the values into DropdownValues sorted by kind and name. When _ralvidorBase is the real
        /// activity, these writes change that activity object's collections.
        /// </summary>
        private void InitializeQuickBinding()
        {
            try
            {
                // Create fallback if _ralvidorBase is not available
                if (_ralvidorBase == null)
                {
                    _ralvidorBase = new FallbackRALVIDORActivityBase();
                }

                // Clear existing items
                _ralvidorBase.CurrentItems?.Clear();
                
                // The earlier Clear uses a null-conditional call, so a null dictionary passes
                // through it and is created here before collection adds to it.
                if (_ralvidorBase.CurrentItems == null)
                {
                    _ralvidorBase.CurrentItems = new System.Collections.Concurrent.ConcurrentDictionary<string, RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();
                }

                // Collect workflow variables and arguments from activity tree using ModelItem
                if (_activityModelItem != null)
                {
                    // Keys are the name plus "Variable" or "Argument", so a variable and an
                    // argument both named x coexist as "xVariable" and "xArgument". A repeated
                    // variable name keeps only the first one found.
                    CollectWorkflowVariablesAndArguments(_activityModelItem, _ralvidorBase);
                }

                // Create DropdownValues from CurrentItems
                if (_ralvidorBase.DropdownValues == null)
                {
                    _ralvidorBase.DropdownValues = new System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();
                }
                // Cleared rather than appended so that reopening the dialog does not duplicate
                // entries left from an earlier run.
                _ralvidorBase.DropdownValues.Clear();

                if (_ralvidorBase.CurrentItems != null && _ralvidorBase.CurrentItems.Any())
                {
                    // Sorts by the enum's underlying order first, then by name. For example,
                    // entries b (Argument), a (Variable) and c (Variable) come out grouped by
                    // kind, with each group alphabetical.
                    _ralvidorBase.DropdownValues.AddRange(
                        _ralvidorBase.CurrentItems.Values
                            .OrderBy(v => v.ValueType)
                            .ThenBy(v => v.Name));
                }

                // If no variables found, add some sample ones for testing
                if (_ralvidorBase.DropdownValues.Count == 0)
                {
                    _ralvidorBase.DropdownValues.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues 
                    { 
                        Name = "TestVariable1", 
                        ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Variable 
                    });
                    _ralvidorBase.DropdownValues.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues 
                    { 
                        Name = "TestArgument1", 
                        ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Argument 
                    });
                }
            }
            catch (Exception)
            {
                // If anything fails, create minimal safe state
                if (_ralvidorBase == null)
                {
                    _ralvidorBase = new FallbackRALVIDORActivityBase();
                }
                
                // In the exception path the list is replaced only when it is missing or empty, so
                // entries already copied before the failure are kept.
                if (_ralvidorBase.DropdownValues == null || _ralvidorBase.DropdownValues.Count == 0)
                {
                    _ralvidorBase.DropdownValues = new System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>
                    {
                        new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues 
                        { 
                            Name = "SampleVariable", 
                            ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Variable 
                        },
                        new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues 
                        { 
                            Name = "SampleArgument", 
                            ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Argument 
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Pushes Config into the controls. Every combo box item must be a ComboBoxItem with
        /// non-null Content, or the Cast and ToString throw. If no item text equals
        /// SelectedTemplate exactly, the selection defined in XAML stays.
        /// </summary>
        private void LoadConfig()
        {
            // Set selected template first
            var selectedComboBoxItem = cmbTemplate.Items.Cast<ComboBoxItem>()
                .FirstOrDefault(item => item.Content.ToString() == Config.SelectedTemplate);
            if (selectedComboBoxItem != null)
            {
                // Setting SelectedItem raises cmbTemplate_SelectionChanged, which overwrites
                // txtAiContext with the template default. That is why the AI context is written
                // only after this.
                cmbTemplate.SelectedItem = selectedComboBoxItem;
            }
            
            // Load AI context for the selected template if not already set
            if (string.IsNullOrEmpty(Config.AiContext))
            {
                // An empty or null stored context is replaced with the default text for the stored
                // template name; an unknown name gets the generic sentence.
                txtAiContext.Text = GetAiContextForTemplate(Config.SelectedTemplate);
            }
            else
            {
                txtAiContext.Text = Config.AiContext;
            }
            
            txtRequirements.Text = Config.Requirements;
            txtHclContent.Text = Config.HclContent;
            
            if (Config.Variables?.Any() == true)
            {
                // Writes one key=value per line. SaveConfig splits on newlines, so the text
                // round-trips, except that a value containing ';' is split into separate lines on
                // save.
                txtVariables.Text = string.Join("\n", 
                    Config.Variables.Select(kv => $"{kv.Key}={kv.Value}"));
            }
        }

        /// <summary>
        /// Copies the controls back into Config. Only btnOK_Click calls it, so Cancel leaves the
        /// caller's object untouched.
        /// </summary>
        private void SaveConfig()
        {
            Config.AiContext = txtAiContext.Text;
            Config.Requirements = txtRequirements.Text;
            Config.HclContent = txtHclContent.Text;
            // With no selected item, the template is saved as "AWS", the same default Generate and
            // the selection handler use.
            Config.SelectedTemplate = (cmbTemplate.SelectedItem as ComboBoxItem)?.Content?.ToString() ?? "AWS";
            // A new dictionary replaces the old one, so keys removed from the text box disappear
            // from Config, and lines without '=' are dropped.
            Config.Variables = new Dictionary<string, string>();
            // Semicolons, CR and LF all separate entries, and empty pieces are removed. For
            // example, "a=1;b=2\r\nc=3" gives three entries.
            foreach (var line in txtVariables.Text.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Contains('='))
                {
                    var parts = line.Split('=');
                    if (parts.Length >= 2)
                    {
                        // Only the first '=' separates key from value, and later ones are
                        // rejoined. For example, " tag = x=y " becomes key "tag" and value "x=y".
                        // A repeated key keeps the last value, and "=v" yields an empty key.
                        Config.Variables[parts[0].Trim()] = string.Join("=", parts.Skip(1)).Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Async void event handler, so every exception must be caught here; the try does so and
        /// reports it in the status text and a message box. The button stays disabled from the
        /// first line until finally, which prevents overlapping generations.
        /// </summary>
        private async void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Show loading indicator
                btnGenerate.IsEnabled = false;
                btnGenerate.Content = "Generating...";
                
                // Show progress indicators
                progressBar.Visibility = Visibility.Visible;
                txtStatus.Visibility = Visibility.Visible;
                txtStatus.Text = "Initializing AI generation...";
                
                // Read on the UI thread before Task.Run, because the background work must not
                // touch WPF controls.
                var selectedTemplate = (cmbTemplate.SelectedItem as ComboBoxItem)?.Content?.ToString() ?? "AWS";
                // Empty requirements, or text still containing the "Describe your infrastructure"
                // phrase, skip generation and just load the plain template for the chosen
                // provider.
                var requirements = txtRequirements.Text;
                
                // Check if requirements are provided
                if (!string.IsNullOrEmpty(requirements) && !requirements.Contains("Describe your infrastructure"))
                {
                    // Call AI generation and template customization
                    txtStatus.Text = "Calling AI service...";
                    
                    // Run AI generation on background thread to prevent UI blocking
                    var result = await System.Threading.Tasks.Task.Run(() => GenerateHclFromTemplate(selectedTemplate, requirements));
                    
                    // The await resumes on the UI thread through WPF's synchronization context,
                    // which is what allows the text boxes to be set directly here.
                    if (!string.IsNullOrEmpty(result))
                    {
                        txtHclContent.Text = result;
                        // The message depends only on whether the returned text contains lowercase
                        // "terraform"; the check is case-sensitive and does not record which path
                        // produced the text.
                        txtStatus.Text = result.Contains("terraform") ?
                            "AI generation completed!" : "Template customization completed!";
                    }
                    else
                    {
                        // Fallback to template
                        txtHclContent.Text = GetTemplate(selectedTemplate);
                        txtStatus.Text = "AI unavailable, using template.";
                    }
                }
                else
                {
                    // Load template only
                    txtStatus.Text = "Loading template...";
                    // Loaded synchronously on the UI thread, because GetTemplate only returns
                    // constant strings.
                    var template = GetTemplate(selectedTemplate);
                    txtHclContent.Text = template;
                    // The completion text stays visible during the two-second delay that follows;
                    // finally then hides it and re-enables the button.
                    txtStatus.Text = "Template loaded successfully!";
                }
                
                // Show completion for 2 seconds
                await System.Threading.Tasks.Task.Delay(2000);
            }
            catch (Exception ex)
            {
                // The status line is hidden again in finally, so the message box is what the user
                // actually sees.
                txtStatus.Text = "Error: " + ex.Message;
                MessageBox.Show($"Error generating HCL: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Restore UI state
                btnGenerate.IsEnabled = true;
                // Runs on success, failure and after the delay alike, so the button label and the
                // hidden progress indicators are always restored.
                btnGenerate.Content = "Generate HCL";
                progressBar.Visibility = Visibility.Collapsed;
                txtStatus.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns fixed HCL for each template name. The names must match the combo box item text
        /// exactly; any other name, including null, gets a one-line comment instead.
        /// </summary>
        private string GetTemplate(string templateType)
        {
            switch (templateType)
            {
                case "AWS":
                    return @"terraform {
  required_providers {
    aws = {
      source  = ""hashicorp/aws""
      version = ""~> 5.0""
    }
  }
}

provider ""aws"" {
  region = var.aws_region
}

variable ""aws_region"" {
  description = ""AWS region""
  type        = string
  default     = ""us-west-2""
}

resource ""aws_instance"" ""example"" {
  ami           = ""ami-0c02fb55956c7d316""
  instance_type = ""t3.micro""

  tags = {
    Name = ""ExampleInstance""
  }
}";
                case "Azure":
                    return @"terraform {
  required_providers {
    azurerm = {
      source  = ""hashicorp/azurerm""
      version = ""~> 3.0""
    }
  }
}

provider ""azurerm"" {
  features {}
}

resource ""azurerm_resource_group"" ""example"" {
  name     = ""example-resources""
  location = ""West Europe""
}

resource ""azurerm_virtual_network"" ""example"" {
  name                = ""example-network""
  address_space       = [""10.0.0.0/16""]
  location            = azurerm_resource_group.example.location
  resource_group_name = azurerm_resource_group.example.name
}";
                case "Google Cloud":
                    return @"terraform {
  required_providers {
    google = {
      source  = ""hashicorp/google""
      version = ""~> 4.0""
    }
  }
}

provider ""google"" {
  project = var.project_id
  region  = var.region
}

variable ""project_id"" {
  description = ""GCP Project ID""
  type        = string
}

variable ""region"" {
  description = ""GCP region""
  type        = string
  default     = ""us-central1""
}

resource ""google_compute_instance"" ""example"" {
  name         = ""example-instance""
  machine_type = ""e2-micro""
  zone         = ""${var.region}-a""

  boot_disk {
    initialize_params {
      image = ""debian-cloud/debian-11""
    }
  }

  network_interface {
    network = ""default""
  }
}";
                case "VMware vSphere":
                    return @"terraform {
  required_providers {
    vsphere = {
      source  = ""hashicorp/vsphere""
      version = ""~> 2.0""
    }
  }
}

provider ""vsphere"" {
  user           = var.vsphere_user
  password       = var.vsphere_password
  vsphere_server = var.vsphere_server
}

variable ""vsphere_user"" {
  description = ""vSphere username""
  type        = string
}

variable ""vsphere_password"" {
  description = ""vSphere password""
  type        = string
  sensitive   = true
}

variable ""vsphere_server"" {
  description = ""vSphere server""
  type        = string
}

data ""vsphere_datacenter"" ""dc"" {
  name = ""Datacenter""
}

data ""vsphere_datastore"" ""datastore"" {
  name          = ""datastore1""
  datacenter_id = data.vsphere_datacenter.dc.id
}

data ""vsphere_compute_cluster"" ""cluster"" {
  name          = ""cluster1""
  datacenter_id = data.vsphere_datacenter.dc.id
}

data ""vsphere_network"" ""network"" {
  name          = ""VM Network""
  datacenter_id = data.vsphere_datacenter.dc.id
}";
                case "Kubernetes":
                    return @"terraform {
  required_providers {
    kubernetes = {
      source  = ""hashicorp/kubernetes""
      version = ""~> 2.0""
    }
  }
}

provider ""kubernetes"" {
  config_path = ""~/.kube/config""
}

resource ""kubernetes_namespace"" ""example"" {
  metadata {
    name = ""example-namespace""
  }
}

resource ""kubernetes_deployment"" ""example"" {
  metadata {
    name      = ""example-deployment""
    namespace = kubernetes_namespace.example.metadata[0].name
  }

  spec {
    replicas = 2

    selector {
      match_labels = {
        app = ""example""
      }
    }

    template {
      metadata {
        labels = {
          app = ""example""
        }
      }

      spec {
        container {
          image = ""nginx:1.21""
          name  = ""nginx""

          port {
            container_port = 80
          }
        }
      }
    }
  }
}";
                default:
                    // Also reached for a null name, since switch on a null string falls to
                    // default.
                    return "# Enter your Terraform configuration here";
            }
        }

        /// <summary>
        /// Runs on a worker thread via Task.Run and reads only its parameters and settings, never
        /// controls. It returns AI text when the service returns anything non-empty; otherwise it
        /// returns the provider's base template with keyword-based additions.
        /// </summary>
        private string GenerateHclFromTemplate(string templateType, string requirements)
        {
            // Declared outside the try so the catch can fall through to the template path with no
            // early return.
            string result = null;
            try
            {
                // Create comprehensive AI prompt for HCL-only generation
                string aiPrompt = $@"Generate only a complete Terraform HCL configuration for {templateType} based on these requirements:

{requirements}

IMPORTANT: Return ONLY the HCL code with inline comments. No explanations, no markdown formatting, no additional text before or after the code. Start directly with 'terraform {{' or 'provider' or 'resource'.";
                
                // Call AI service with comprehensive prompt
                result = CallAIService(aiPrompt);
                
                // Return AI result if successful
                if (!string.IsNullOrEmpty(result))
                {
                    // AI output is returned as received, with no check that it is valid HCL or
                    // free of markdown.
                    return result;
                }
            }
            catch
            {
                // Fall through to template customization as fallback
            }

            // Template customization as fallback
            string baseTemplate = GetTemplate(templateType);
            // Lowercased once here because every Customize method tests for lowercase keywords.
            // Requirements must be non-null, which the caller guarantees with its IsNullOrEmpty
            // check.
            var lowerRequirements = requirements.ToLower();
            switch (templateType)
            {
                case "AWS":
                    return CustomizeAwsTemplate(baseTemplate, lowerRequirements);
                case "Azure":
                    return CustomizeAzureTemplate(baseTemplate, lowerRequirements);
                case "Google Cloud":
                    return CustomizeGcpTemplate(baseTemplate, lowerRequirements);
                case "Kubernetes":
                    return CustomizeKubernetesTemplate(baseTemplate, lowerRequirements);
                default:
                    // VMware vSphere and unknown names have no customizer, so they get the base
                    // template unchanged.
                    return baseTemplate;
            }
        }

        /// <summary>
        /// Sends the prompt as a single user message to a chat-completions endpoint and returns the
        /// first choice's message text. It returns null when settings are missing, the config
        /// cannot be decrypted or parsed, the API key is empty, or any request or parsing step
        /// throws.
        /// </summary>
        private string CallAIService(string prompt)
        {
            try
            {
                // Get AI configuration from common settings
                string aiConfigJson = "";
                
                // Settings come from the shared common settings; a null settings object leaves the
                // JSON null, which takes the no-configuration return below.
                var commonSettings = Settings.GetCommonSettings();
                aiConfigJson = commonSettings?.AIConfiguration;

                // Parse AI configuration
                string apiKey = string.Empty;
                // Defaults for endpoint and model, kept when the config JSON lacks a "baseUrl" or
                // "model" key.
                string baseUrl = "https://api.openai.com/v1/chat/completions";
                string model = "gpt-4o-mini";
                
                if (!string.IsNullOrWhiteSpace(aiConfigJson))
                {
                    try
                    {
                        // The stored configuration passes through DecryptTokenInJson before
                        // parsing; a failure in either step is caught just below and ends the call
                        // with null.
                        var aiConfig = JObject.Parse(EncryptionHelper.DecryptTokenInJson(aiConfigJson));
                        apiKey = aiConfig["apiKey"]?.ToString();
                        baseUrl = aiConfig["baseUrl"]?.ToString() ?? baseUrl;
                        model = aiConfig["model"]?.ToString() ?? model;
                    }
                    catch (Exception) 
                    { 
                        // AI config parsing failed
                        return null; 
                    }
                }
                else
                {
                    // No AI configuration found
                    return null;
                }

                // An absent or empty "apiKey" makes the call return null before any network
                // traffic, so the caller falls back to templates.
                if (string.IsNullOrEmpty(apiKey))
                {
                    return null;
                }

                // Serialized from an anonymous object, so the JSON keys are exactly these property
                // names. The prompt is escaped by the serializer, so quotes and newlines in
                // requirements need no extra handling.
                var requestBody = JsonConvert.SerializeObject(new
                {
                    model = model,
                    messages = new[]
                    {
                        new { role = "user", content = prompt }
                    },
                    max_tokens = 2000,
                    temperature = 0.3
                });

                // HttpWebRequest is synchronous here, which blocks the worker thread until the
                // service replies or times out.
                var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(baseUrl);
                request.Method = "POST";
                request.ContentType = "application/json";
                // The key is sent as a Bearer token in the Authorization header.
                request.Headers.Add("Authorization", "Bearer " + apiKey);

                var protocols = System.Net.ServicePointManager.SecurityProtocol;
                if (protocols != System.Net.SecurityProtocolType.SystemDefault)
                {
                    // ServicePointManager is process-wide, so this changes the protocols for every
                    // later web request in the process. When the setting is not SystemDefault, it
                    // adds TLS 1.2 and removes SSL 3, TLS 1.0 and TLS 1.1.
                    System.Net.ServicePointManager.SecurityProtocol = (protocols | System.Net.SecurityProtocolType.Tls12) &
                                                                      ~(System.Net.SecurityProtocolType.Ssl3 |
                                                                        System.Net.SecurityProtocolType.Tls |
                                                                        System.Net.SecurityProtocolType.Tls11);
                }

                // Disposing the writer flushes the body and closes the request stream, which must
                // happen before GetResponse is called.
                using (var requestStream = request.GetRequestStream())
                using (var writer = new StreamWriter(requestStream))
                {
                    writer.Write(requestBody);
                }

                // Non-success HTTP status codes make GetResponse throw a WebException, which ends
                // in the outer catch and a null result.
                using (var response = (System.Net.HttpWebResponse)request.GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var responseText = reader.ReadToEnd();
                    var responseJson = JObject.Parse(responseText);
                    // Expects the chat-completions shape choices[0].message.content; a missing
                    // element or empty array throws and also yields null.
                    var content = responseJson["choices"][0]["message"]["content"].ToString();
                    return content;
                }
            }
            catch (Exception) 
            { 
                // Swallowing every failure here is what lets GenerateHclFromTemplate treat null as
                // "use templates".
                return null; 
            }
        }

        /// <summary>
        /// Appends blocks by lowercase substring match. For example, "need an alb and rds" matches
        /// "rds" and then "alb", so the database block is appended before the load balancer block,
        /// each preceded by a blank CRLF line.
        /// </summary>
        private string CustomizeAwsTemplate(string template, string requirements)
        {
            if (requirements.Contains("database") || requirements.Contains("rds"))
            {
                template += "\r\n\r\nresource \"aws_db_instance\" \"database\" {\r\n  identifier = \"mydb\"\r\n  engine = \"mysql\"\r\n  instance_class = \"db.t3.micro\"\r\n  allocated_storage = 20\r\n  db_name = \"mydb\"\r\n  username = \"admin\"\r\n  password = \"changeme123!\"\r\n  skip_final_snapshot = true\r\n}";
            }
            if (requirements.Contains("load balancer") || requirements.Contains("alb"))
            {
                template += "\r\n\r\nresource \"aws_lb\" \"main\" {\r\n  name = \"main-lb\"\r\n  internal = false\r\n  load_balancer_type = \"application\"\r\n  subnets = [aws_subnet.main.id]\r\n}";
            }
            return template;
        }

        /// <summary>
        /// One keyword group only: "database" or "sql" anywhere in the text, even inside a longer
        /// word, appends the SQL server block.
        /// </summary>
        private string CustomizeAzureTemplate(string template, string requirements)
        {
            if (requirements.Contains("database") || requirements.Contains("sql"))
            {
                template += "\r\n\r\nresource \"azurerm_mssql_server\" \"example\" {\r\n  name = \"example-sqlserver\"\r\n  resource_group_name = azurerm_resource_group.example.name\r\n  location = azurerm_resource_group.example.location\r\n  version = \"12.0\"\r\n  administrator_login = \"sqladmin\"\r\n  administrator_login_password = \"P@ssw0rd123!\"\r\n}";
            }
            return template;
        }

        /// <summary>
        /// Same matching as the Azure case; a match appends a Cloud SQL instance that uses
        /// var.region from the base template.
        /// </summary>
        private string CustomizeGcpTemplate(string template, string requirements)
        {
            if (requirements.Contains("database") || requirements.Contains("sql"))
            {
                template += "\r\n\r\nresource \"google_sql_database_instance\" \"main\" {\r\n  name = \"main-instance\"\r\n  database_version = \"MYSQL_8_0\"\r\n  region = var.region\r\n  \r\n  settings {\r\n    tier = \"db-f1-micro\"\r\n  }\r\n}";
            }
            return template;
        }

        /// <summary>
        /// "ingress" or "load balancer" appends an ingress block that takes its namespace from the
        /// base template's kubernetes_namespace.example.
        /// </summary>
        private string CustomizeKubernetesTemplate(string template, string requirements)
        {
            if (requirements.Contains("ingress") || requirements.Contains("load balancer"))
            {
                template += "\r\n\r\nresource \"kubernetes_ingress_v1\" \"example\" {\r\n  metadata {\r\n    name = \"example-ingress\"\r\n    namespace = kubernetes_namespace.example.metadata[0].name\r\n  }\r\n  \r\n  spec {\r\n    rule {\r\n      http {\r\n        path {\r\n          path = \"/\"\r\n          backend {\r\n            service {\r\n              name = kubernetes_service.example.metadata[0].name\r\n              port {\r\n                number = 80\r\n              }\r\n            }\r\n          }\r\n        }\r\n      }\r\n    }\r\n  }\r\n}";
            }
            return template;
        }

        /// <summary>
        /// Saves before setting DialogResult. Setting DialogResult on a dialog shown with
        /// ShowDialog already closes it; on a window shown any other way, WPF throws instead.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            SaveConfig();
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Config is not written, so the caller's object keeps its original values.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Each template change replaces whatever the user typed in the AI context box with that
        /// template's default text.
        /// </summary>
        private void cmbTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while InitializeComponent is still assigning named
            // controls, when txtAiContext is not yet set.
            if (txtAiContext != null) // Ensure UI is loaded
            {
                var selectedTemplate = (cmbTemplate.SelectedItem as ComboBoxItem)?.Content?.ToString() ?? "AWS";
                txtAiContext.Text = GetAiContextForTemplate(selectedTemplate);
            }
        }

        /// <summary>
        /// Supplies the default context sentence per template, shown by LoadConfig and the
        /// selection handler; names outside the switch get a generic sentence.
        /// </summary>
        private string GetAiContextForTemplate(string templateType)
        {
            switch (templateType)
            {
                case "AWS":
                    return "Generate Terraform configuration for AWS cloud infrastructure including EC2 instances, VPCs, security groups, S3 buckets, RDS databases, and other AWS services.";
                case "Azure":
                    return "Generate Terraform configuration for Microsoft Azure cloud infrastructure including virtual machines, resource groups, virtual networks, storage accounts, and other Azure services.";
                case "Google Cloud":
                    return "Generate Terraform configuration for Google Cloud Platform infrastructure including compute instances, VPC networks, cloud storage, databases, and other GCP services.";
                case "VMware vSphere":
                    return "Generate Terraform configuration for VMware vSphere virtualization infrastructure including virtual machines, datastores, networks, and vCenter resources.";
                case "Kubernetes":
                    return "Generate Terraform configuration for Kubernetes resources including deployments, services, namespaces, config maps, secrets, and ingress controllers.";
                default:
                    return "Generate Terraform configuration for cloud infrastructure.";
            }
        }

        /// <summary>
        /// The button's Tag picks the target text box. Only "HclContent" is mapped, so any other
        /// tag, or a missing one, does nothing.
        /// </summary>
        private void QuickBinding_Click(object sender, RoutedEventArgs e)
        {
            // Get the tag from the button to determine which textbox
            string tag = (sender as Button)?.Tag?.ToString();
            if (string.IsNullOrEmpty(tag)) return;

            // Map tag to textbox
            TextBox targetTextBox = null;
            if (tag == "HclContent")
            {
                targetTextBox = txtHclContent;
            }
            
            // Uses the popup when there are entries to choose from, and falls back to inserting
            // the bare Using placeholder otherwise or if the popup throws.
            if (targetTextBox != null)
            {
                try
                {
                    // Check if we have any variables available
                    if (_ralvidorBase != null && _ralvidorBase.DropdownValues != null && _ralvidorBase.DropdownValues.Any())
                    {
                        // Show the full Quick Binding dialog
                        ShowQuickBindingDialog(targetTextBox);
                    }
                    else
                    {
                        // Fallback to basic syntax if no variables are available
                        InsertBasicUsingSyntax(targetTextBox);
                    }
                }
                catch (Exception ex)
                {
                    // The warning is shown first, then the placeholder is inserted so the click
                    // still has an effect.
                    MessageBox.Show($"Error with Quick Binding: {ex.Message}", "Error", 
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    
                    // Fallback to basic syntax on error
                    InsertBasicUsingSyntax(targetTextBox);
                }
            }
        }

        /// <summary>
        /// Passes the shared DropdownValues list and the target text box to the popup. Owner keeps
        /// the popup above this dialog, and ShowDialog blocks until it closes.
        /// </summary>
        private void ShowQuickBindingDialog(TextBox targetTextBox)
        {
            var quickBindingWindow = new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.QuickBindingPopup(_ralvidorBase.DropdownValues, targetTextBox, _activityModelItem);
            
            // Set the owner to the current dialog
            quickBindingWindow.Owner = this;
            
            // Show as modal dialog
            quickBindingWindow.ShowDialog();
        }

        /// <summary>
        /// Inserts the literal placeholder at the caret and leaves the caret just before its
        /// closing brace.
        /// </summary>
        private void InsertBasicUsingSyntax(TextBox targetTextBox)
        {
            string usingResult = "${Using:}";
            
            if (!string.IsNullOrEmpty(usingResult) && targetTextBox != null)
            {
                // The caret is read before Text is replaced, because assigning Text resets the
                // caret position.
                int caretPos = targetTextBox.CaretIndex;
                // Example: with the caret at 5, the nine-character placeholder occupies positions
                // 5 to 13, and the caret moves to 5 + 9 - 1 = 13, just before the '}'.
                targetTextBox.Text = targetTextBox.Text.Insert(caretPos, usingResult);
                
                // Position cursor inside the {} brackets for editing
                targetTextBox.CaretIndex = caretPos + usingResult.Length - 1;
                // Focus returns to the text box so the user can type the binding name straight
                // away.
                targetTextBox.Focus();
            }
        }

        /// <summary>
        /// Collects workflow variables and parameters from the workflow tree using ModelItem (design-time approach)
        /// </summary>
        private List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues> GetWorkflowVariables()
        {
            // Builds a design-time list from the root ModelItem: items of its Variables collection
            // become Variable entries, and items of any property named Properties become Argument
            // entries, each with a non-null Name.
            var variables = new List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();
            try
            {
                if (_activityModelItem != null)
                {
                    ModelItem root = _activityModelItem;
                    // Climbs to the topmost ModelItem, because variables and arguments are read
                    // only from the workflow root.
                    while (root.Parent != null)
                        root = root.Parent;
                    // Entries whose Name value is null are skipped.
                    var vars = root.Properties["Variables"];
                    if (vars != null && vars.Collection != null)
                    {
                        foreach (ModelItem v in vars.Collection)
                        {
                            var nameProperty = v.Properties["Name"];
                            if (nameProperty != null && nameProperty.ComputedValue != null)
                            {
                                variables.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues
                                {
                                    Name = nameProperty.ComputedValue.ToString(),
                                    ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Variable,
                                    Icon = "??"
                                });
                            }
                        }
                    }
                    // Scans all root properties for the one named "Properties"; a root without it
                    // yields no arguments.
                    foreach (ModelProperty prop in root.Properties)
                    {
                        if (prop.Name == "Properties" && prop.Collection != null)
                        {
                            foreach (ModelItem arg in prop.Collection)
                            {
                                var nameProperty = arg.Properties["Name"];
                                if (nameProperty != null && nameProperty.ComputedValue != null)
                                {
                                    variables.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues
                                    {
                                        Name = nameProperty.ComputedValue.ToString(),
                                        ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Argument,
                                        Icon = "??"
                                    });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Handle any errors gracefully and continue with empty list
            }

            // The catch keeps whatever was added before a failure, so a partial list is still
            // returned sorted by kind and then name.
            return variables.OrderBy(v => v.ValueType).ThenBy(v => v.Name).ToList();
        }

        /// <summary>
        /// Collects workflow variables and arguments from the activity's parent chain (legacy runtime approach)
        /// </summary>
        private void CollectWorkflowVariablesAndArguments(ModelItem activityModelItem, RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorBase)
        {
            // Works on runtime objects through reflection: first the activity's parent chain for
            // variables, then the root item's Properties collection for arguments. Every failure
            // is swallowed, so CurrentItems may be partly filled.
            try
            {
                // Get the activity from the ModelItem
                var activity = activityModelItem.GetCurrentValue() as System.Activities.Activity;
                // If the model item does not hold an Activity, both the parent walk and the root
                // property scan are skipped.
                if (activity == null)
                    return;

                // Use reflection to access the non-public Parent property of the Activity
                var activityType = activity.GetType();
                // Looks for a non-public instance property named Parent on the activity's runtime
                // type; if none is found, variable collection is skipped but the root scan below
                // still runs.
                var parentProperty = activityType.GetProperty("Parent", BindingFlags.NonPublic | BindingFlags.Instance);
                
                if (parentProperty != null)
                {
                    // A null parent is accepted here, because CollectVariablesFromParent returns
                    // at once on null.
                    var currentActivity = parentProperty.GetValue(activity, null);
                    
                    // Walk up the parent chain to collect variables from Sequence activities
                    CollectVariablesFromParent(currentActivity, ralvidorBase);
                }
                
                // Also scan all activities in the current workflow properties
                var currentItem = activityModelItem;
                // Climbs the ModelItem tree rather than the activity chain, so the scan reaches
                // the workflow root even when the reflected Parent is absent.
                while (currentItem.Parent != null)
                    currentItem = currentItem.Parent;
                var currentItemValue = currentItem.GetCurrentValue();
                if (currentItemValue != null)
                {
                    // Use reflection to get the Properties collection
                    var propertiesProperty = currentItemValue.GetType().GetProperty("Properties", BindingFlags.Public | BindingFlags.Instance);
                    // Only a public instance Properties property is used, and only when its value
                    // is enumerable.
                    if (propertiesProperty != null)
                    {
                        var properties = propertiesProperty.GetValue(currentItemValue) as System.Collections.IEnumerable;
                        if (properties != null)
                        {
                            foreach (var property in properties)
                            {
                                var nameProperty = property.GetType().GetProperty("Name");
                                var name = nameProperty?.GetValue(property) as string;
                                
                                if (!string.IsNullOrEmpty(name))
                                {
                                    var arg = new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues
                                    {
                                        Name = name,
                                        Value = property,
                                        ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Argument,
                                        Icon = "??"
                                    };
                                    
                                    // TryAdd ignores a second argument with the same name, so the
                                    // first one enumerated is kept.
                                    ralvidorBase.CurrentItems.TryAdd(name + "Argument", arg);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Handle any reflection errors gracefully and continue with empty collection
            }
        }

        /// <summary>
        /// Collects variables from parent activities recursively
        /// </summary>
        private void CollectVariablesFromParent(object parent, RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorBase)
        {
            // Null ends the recursion at the top of the chain.
            if (parent == null) return;

            try
            {
                // Use reflection to access RuntimeVariables property
                var parentType = parent.GetType();
                // RuntimeVariables is looked up with public and non-public binding, so either
                // visibility on the parent's type is found.
                var runtimeVariablesProperty = parentType.GetProperty("RuntimeVariables", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                
                if (runtimeVariablesProperty != null)
                {
                    var variables = runtimeVariablesProperty.GetValue(parent, null) as System.Collections.IEnumerable;
                    if (variables != null)
                    {
                        foreach (var variable in variables)
                        {
                            var nameProperty = variable.GetType().GetProperty("Name");
                            var name = nameProperty?.GetValue(variable) as string;
                            
                            if (!string.IsNullOrEmpty(name))
                            {
                                var newVariable = new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues
                                {
                                    Name = name,
                                    Value = variable,
                                    ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Variable,
                                    Icon = "??"
                                };
                                
                                // Because the walk starts at the nearest parent, TryAdd keeps the
                                // innermost variable when an outer scope declares the same name.
                                ralvidorBase.CurrentItems.TryAdd(name + "Variable", newVariable);
                            }
                        }
                    }
                }

                // Continue up the parent chain using reflection
                var parentProperty = parentType.GetProperty("Parent", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (parentProperty != null)
                {
                    var nextParent = parentProperty.GetValue(parent, null);
                    // Recursion depth equals the length of the parent chain. An exception at one
                    // level is caught in that call, which stops the walk above it while keeping
                    // entries from lower levels.
                    CollectVariablesFromParent(nextParent, ralvidorBase);
                }
            }
            catch (Exception)
            {
                // Handle any reflection errors gracefully
            }
        }

        // Fallback used when the activity is not an RALVIDORActivityBase
        private class FallbackRALVIDORActivityBase : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
        {
            /// <summary>
            /// Entries added to this instance exist only while the dialog is open and are attached
            /// to no workflow activity.
            /// </summary>
            public FallbackRALVIDORActivityBase()
            {
                // Both collections start empty rather than null, so InitializeQuickBinding can
                // clear and fill them without creating them first.
                CurrentItems = new System.Collections.Concurrent.ConcurrentDictionary<string, RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();
                DropdownValues = new System.Collections.Generic.List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();
            }
        }
    }
}
