/*
 * Wraps the ServiceNow REST table endpoints behind synchronous, string-returning calls that sign
 * every request with HTTP Basic credentials and turn failing status codes into exceptions with
 * readable messages. Every network call goes through MakeRequest. The public lookups for schema,
 * choice values and reference data catch its failures and return built-in sample JSON instead,
 * while TestConnection lets the failure reach the caller. Schema building fetches up to three
 * sources, each of which yields null on failure, merges their field entries so the first entry
 * seen for a name wins, and then adds a fixed set of common incident fields. Merged and fallback
 * documents are serialized as an object holding a result array, the same shape the merging code
 * reads from live responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes
{
    /// <summary>
    /// ServiceNow REST API client for incident management
    /// </summary>
    public class ServiceNowClient
    {
        /// <summary>
        /// Created once in the constructor and reused for every request, so the Basic authorization
        /// and Accept headers set there apply to all calls.
        /// </summary>
        private HttpClient _httpClient;
        /// <summary>
        /// Root that every relative endpoint is resolved against; it ends in a slash so a relative
        /// path is appended rather than replacing a path segment.
        /// </summary>
        private Uri _baseAddress;

        /// <summary>
        /// Initialize ServiceNow client with connection details
        /// </summary>
        /// <param name="instance">ServiceNow instance name (without .service-now.com)</param>
        /// <param name="username">ServiceNow username</param>
        /// <param name="password">ServiceNow password</param>
        public ServiceNowClient(string instance, string username, string password)
        {
            _baseAddress = new Uri($"https://{instance}.service-now.com/");
            // The client gets no explicit timeout here, so it keeps the HttpClient default.
            _httpClient = new HttpClient();
            
            // Set Basic Authentication
            var byteArray = Encoding.ASCII.GetBytes($"{username}:{password}");
            // The header value is Base64 of the ASCII bytes of "username:password"; a colon inside
            // the username would shift the split the server makes between the two parts.
            _httpClient.DefaultRequestHeaders.Authorization = 
                new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
            
            // Set JSON content type
            _httpClient.DefaultRequestHeaders.Accept.Add(
                new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Make HTTP request to ServiceNow API
        /// </summary>
        /// <param name="endpoint">API endpoint</param>
        /// <param name="method">HTTP method</param>
        /// <param name="jsonPayload">JSON payload for POST/PUT requests</param>
        /// <returns>Response content</returns>
        public string MakeRequest(string endpoint, HttpMethod method, string jsonPayload = null)
        {
            // Every exception leaving this method is a plain Exception whose message describes the
            // failure; callers in this class either rethrow it with a prefix or swallow it and use
            // fallback data.
            try
            {
                var requestUri = new Uri(_baseAddress, endpoint.StartsWith("/") ? endpoint.Substring(1) : endpoint);
                // A new request message is built per call because the shared client's default
                // headers already carry authentication and Accept, and only the method, URI and
                // body vary.
                var request = new HttpRequestMessage(method, requestUri);
                
                // A null payload sends no body at all, as for GET; an empty string still attaches
                // an empty JSON body.
                if (jsonPayload != null)
                {
                    // The Content-Type is set on the content itself, since the client's default
                    // headers only declare what response type is accepted.
                    request.Content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");
                }

                // The call blocks the calling thread until the whole response has arrived.
                var response = _httpClient.SendAsync(request).Result;
                // The body is read before the status is checked so that the error branches below
                // can include or parse it.
                var responseContent = response.Content.ReadAsStringAsync().Result;

                // Any 2xx status skips the switch and returns the body unchanged, even when it is
                // empty.
                if (!response.IsSuccessStatusCode)
                {
                    // Handle specific HTTP status codes with detailed messages
                    switch (response.StatusCode)
                    {
                        // A 404 is worded by HTTP method alone: any GET, whatever table it
                        // targets, reports a missing incident, while other methods report the full
                        // URI that was requested.
                        case System.Net.HttpStatusCode.NotFound:
                            if (method == HttpMethod.Get)
                                throw new Exception($"Incident not found. The incident ID may be invalid or the incident may have been deleted.");
                            else
                                throw new Exception($"API endpoint not found: {requestUri}");
                        
                        // The 401 message hides the response body, so server-side detail about the
                        // rejected credentials is not passed on.
                        case System.Net.HttpStatusCode.Unauthorized:
                            throw new Exception($"Authentication failed. Please check your ServiceNow credentials.");
                        
                        // A 403 means the credentials were accepted but the operation is not
                        // allowed; this message is later prefixed with "Request failed: " by the
                        // last catch clause, because it contains none of that clause's excluded
                        // phrases.
                        case System.Net.HttpStatusCode.Forbidden:
                            throw new Exception($"Access denied. Your ServiceNow user may not have sufficient permissions for this operation.");
                        
                        // Only 400 responses parse the body for a structured message, because
                        // these usually explain which field or query part was rejected.
                        case System.Net.HttpStatusCode.BadRequest:
                            // Try to extract more details from the response
                            var errorDetails = ExtractErrorDetailsFromResponse(responseContent);
                            // Unless the extracted detail happens to contain one of the phrases
                            // the last catch clause excludes, this message leaves the method as
                            // "Request failed: Bad request: ...".
                            throw new Exception($"Bad request: {errorDetails}");
                        
                        // The 500 message carries no response body, and like the 403 and 400
                        // messages it gets the "Request failed: " prefix on the way out.
                        case System.Net.HttpStatusCode.InternalServerError:
                            throw new Exception($"ServiceNow server error (500). Please try again later or contact your ServiceNow administrator.");
                        
                        // Every other failing status, such as 409 or 503, keeps the raw body in
                        // the message; the text starts with "HTTP request failed", so the last
                        // catch clause lets it through without another prefix.
                        default:
                            throw new Exception($"HTTP request failed with status {response.StatusCode}: {responseContent}");
                    }
                }

                // The raw JSON text is returned without parsing; each caller decides how to read
                // it.
                return responseContent;
            }
            catch (HttpRequestException httpEx)
            {
                // An exception thrown inside a catch clause is not caught by the sibling clauses
                // below, so this rewrapped message leaves the method as it is.
                throw new Exception($"HTTP request failed: {httpEx.Message}. Please check your network connection and ServiceNow instance URL.");
            }
            catch (TaskCanceledException timeoutEx)
            {
                // HttpClient reports its timeout as a TaskCanceledException, which is why this
                // type gets its own timeout message.
                throw new Exception($"Request timeout: {timeoutEx.Message}. The ServiceNow server may be slow or unreachable.");
            }
            catch (Exception ex) when (!ex.Message.Contains("HTTP request failed") && !ex.Message.Contains("Request timeout") && !ex.Message.Contains("not found") && !ex.Message.Contains("Authentication failed"))
            {
                // The when filter lets messages already built above pass unchanged: anything
                // containing "HTTP request failed", "Request timeout", "not found" or
                // "Authentication failed" is rethrown as-is, and every other exception is wrapped
                // once with "Request failed: ".
                throw new Exception($"Request failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Extract detailed error information from ServiceNow HTTP 400 responses
        /// </summary>
        /// <param name="responseContent">Raw HTTP response content</param>
        /// <returns>Formatted error details</returns>
        private string ExtractErrorDetailsFromResponse(string responseContent)
        {
            // Never throws. Anything it cannot read as a structured error comes back as at most
            // the first 200 characters of the body.
            try
            {
                // An empty body cannot be parsed, so a fixed message keeps the caller's "Bad
                // request: ..." text readable.
                if (string.IsNullOrEmpty(responseContent))
                    return "No error details available";
                
                // Try to parse JSON error response from ServiceNow
                dynamic errorResponse = JsonConvert.DeserializeObject(responseContent);
                
                // ServiceNow typically returns errors in format: {"error": {"message": "...", "detail": "..."}}
                if (errorResponse?.error?.message != null)
                {
                    // error.message is preferred over error.detail; when both exist only the
                    // message is returned.
                    return errorResponse.error.message.ToString();
                }
                
                // Reached only when error.message is missing or null, so a response that has only
                // a detail still yields a specific reason.
                if (errorResponse?.error?.detail != null)
                {
                    // ToString on a JSON string token gives its text without quotes; on an object
                    // it gives that object's JSON text.
                    return errorResponse.error.detail.ToString();
                }
                
                // A third layout, with the error nested under result, is checked last.
                if (errorResponse?.result?.error != null)
                {
                    // Non-JSON text, or a JSON array where member access fails, throws before
                    // reaching here and is handled by the catch below instead.
                    return errorResponse.result.error.ToString();
                }
                
                // If no structured error format, return truncated response
                return responseContent.Length > 200 ? responseContent.Substring(0, 200) + "..." : responseContent;
            }
            catch
            {
                // If JSON parsing fails, return truncated raw response
                return responseContent.Length > 200 ? responseContent.Substring(0, 200) + "..." : responseContent;
            }
        }

        /// <summary>
        /// Get comprehensive incident table schema with all standard and critical fields
        /// </summary>
        /// <returns>Complete incident schema JSON</returns>
        public string GetIncidentSchema()
        {
            // The three fetches run one after another. Each helper turns its own failure into
            // null, so a single unreachable source does not stop the others, and the merge decides
            // the final content.
            try
            {
                // Method 1: Try the standard dictionary approach (preferred)
                string dictionarySchema = GetSchemaFromDictionary();
                
                // Method 2: Try getting schema from actual incident records
                string structureSchema = GetSchemaFromActualRecord();
                
                // Method 3: Try alternative dictionary queries
                string alternativeSchema = GetSchemaFromAlternativeSources();
                
                // Combine all approaches to ensure comprehensive field coverage
                return CombineAllSchemaSources(dictionarySchema, structureSchema, alternativeSchema);
            }
            catch (Exception ex)
            {
                // Return comprehensive mock schema if all ServiceNow API calls fail
                return GetComprehensiveMockSchema();
            }
        }

        /// <summary>
        /// Method 1: Get schema from standard ServiceNow dictionary
        /// </summary>
        private string GetSchemaFromDictionary()
        {
            // This query leaves out fields whose internal type is collection, returns at most 200
            // rows and names no table column, so its entries carry no "name" value.
            try
            {                
                // Extended query to get all incident fields including custom ones
                var endpoint = "table/sys_dictionary?sysparm_query=name=incident^active=true^internal_type!=collection&sysparm_fields=element,label,max_length,mandatory,type,choice_table,default_value,read_only&sysparm_limit=200";
                // Any failure, including a 404 or a network error, is turned into null by the
                // catch below rather than passed to GetIncidentSchema.
                var response = MakeRequest(endpoint, HttpMethod.Get);
                // The body is returned unparsed; ProcessSchemaSource parses it later.
                return response;
            }
            catch (Exception)
            {
                // Null tells ProcessSchemaSource to skip this source entirely.
                return null;
            }
        }

        /// <summary>
        /// Method 2: Get schema from actual incident record structure
        /// </summary>
        private string GetSchemaFromActualRecord()
        {
            // Three records are requested but only the first is inspected; its property names
            // serve as the list of fields that actually exist on incident records.
            try
            {
                // Get a sample incident record to understand all available fields
                var endpoint = "table/incident?sysparm_limit=3&sysparm_fields=ALL";
                // Goes through the same error mapping as every other call; an empty table still
                // succeeds and returns an empty result array.
                var response = MakeRequest(endpoint, HttpMethod.Get);
                return response;
            }
            catch (Exception)
            {
                // Null makes the merge skip the record-based pass and rely on the dictionary
                // sources and the essential list.
                return null;
            }
        }
        
        /// <summary>
        /// Method 3: Get schema from alternative ServiceNow sources
        /// </summary>
        private string GetSchemaFromAlternativeSources()
        {
            // Unlike the first dictionary query, this one also includes the task table's fields,
            // requests the "name" column and allows 300 rows; ProcessSchemaSource uses the name to
            // keep only incident fields and selected task fields.
            try
            {
                // More lenient dictionary query covering incident and task tables
                var endpoint = "table/sys_dictionary?sysparm_query=name=incident^ORname=task^active=true&sysparm_fields=element,label,max_length,mandatory,type,choice_table,default_value,read_only,name&sysparm_limit=300";
                // Any failure is collapsed into a null return below.
                var response = MakeRequest(endpoint, HttpMethod.Get);
                return response;
            }
            catch (Exception)
            {
                // Null makes ProcessSchemaSource skip this source.
                return null;
            }
        }
        
        /// <summary>
        /// Combine all schema sources to ensure comprehensive coverage
        /// </summary>
        private string CombineAllSchemaSources(string dictionarySchema, string structureSchema, string alternativeSchema)
        {
            // Order decides precedence. Because fieldNames is consulted before every add, the
            // first source that supplies a field name fixes that field's entry, and later sources
            // can only add names not yet seen.
            try
            {
                // Holds a mix of JSON objects taken straight from responses and anonymous objects
                // built here, which Json.NET serializes side by side into one array.
                var combinedFields = new List<dynamic>();
                // Field names are compared exactly as given, case included, so "State" and "state"
                // would count as two fields.
                var fieldNames = new HashSet<string>();
                
                // Process alternative schema first (most comprehensive)
                ProcessSchemaSource(alternativeSchema, combinedFields, fieldNames, "alternative");
                
                // Process dictionary schema
                ProcessSchemaSource(dictionarySchema, combinedFields, fieldNames, "dictionary");
                
                // Process structure schema (as fallback for missing fields)
                if (!string.IsNullOrEmpty(structureSchema))
                {
                    // The record source is parsed here rather than in ProcessSchemaSource because
                    // it has no element entries and must be read as property names of a record.
                    dynamic structureResult = JsonConvert.DeserializeObject(structureSchema);
                    // An empty result array adds nothing from this source, and the essential list
                    // below still fills in the common fields.
                    if (structureResult?.result != null && structureResult.result.Count > 0)
                    {
                        // Only the first record is sampled, so a field that is present only on the
                        // other records is not found this way.
                        var sampleRecord = structureResult.result[0];
                        // If the first result is not a JSON object this cast throws, and the outer
                        // catch returns the whole mock schema instead of a partial merge.
                        JObject recordObject = (JObject)sampleRecord;
                        
                        // Each property name becomes a candidate field; its value is used only to
                        // guess a type and a length.
                        foreach (var property in recordObject.Properties())
                        {
                            // Property names come straight from the record, so their case is kept
                            // exactly as the server sent it.
                            string fieldName = property.Name;
                            
                            // Skip if we already have this field from dictionary
                            if (!fieldNames.Contains(fieldName) && !IsSystemField(fieldName))
                            {
                                // The entry mimics the dictionary shape with string values only.
                                // For a property named "caller_id" this gives label "Caller Id",
                                // mandatory "true" and choice_table "sys_user", and the type and
                                // length come from whatever value the sample record holds.
                                var structureField = new
                                {
                                    element = fieldName,
                                    label = FormatFieldName(fieldName),
                                    max_length = InferMaxLength(property.Value),
                                    mandatory = IsCriticalField(fieldName) ? "true" : "false",
                                    type = InferFieldType(property.Value),
                                    choice_table = InferChoiceTable(fieldName),
                                    default_value = "",
                                    read_only = "false",
                                    table_name = "incident" // indicate this came from incident table
                                };
                                // Appended after all dictionary entries, so record-derived fields
                                // appear later in the output than dictionary ones.
                                combinedFields.Add(structureField);
                                // Marking the name here stops AddEssentialMissingFields from
                                // adding a second entry for the same field.
                                fieldNames.Add(fieldName);
                            }
                        }
                    }
                }
                
                // Ensure we have the essential missing fields
                AddEssentialMissingFields(combinedFields, fieldNames);
                
                // The merged list is wrapped in a result property so it has the same outer shape
                // as a table API response.
                var combinedResult = new
                {
                    result = combinedFields
                };
                // Indented formatting affects only readability, not the structure callers parse.
                return JsonConvert.SerializeObject(combinedResult, Formatting.Indented);
            }
            catch (Exception)
            {
                // Any failure during the merge replaces the whole result with the mock schema, so
                // partial merges are never returned.
                return GetComprehensiveMockSchema();
            }
        }
        
        /// <summary>
        /// Process schema from a source and add fields to combined collection
        /// </summary>
        private void ProcessSchemaSource(string schemaSource, List<dynamic> combinedFields, HashSet<string> fieldNames, string sourceName)
        {
            // A null or empty source is the normal sign that its fetch failed and is skipped
            // without error.
            if (string.IsNullOrEmpty(schemaSource))
                return;
                
            // Parse or access failures in one source are swallowed, so entries already added from
            // earlier sources remain.
            try
            {
                // Deserializing without a type yields Json.NET objects, so the member accesses
                // below are resolved at run time.
                dynamic schemaResult = JsonConvert.DeserializeObject(schemaSource);
                // A response without a result property contributes nothing.
                if (schemaResult?.result != null)
                {
                    // Each item is a JSON object for one dictionary row; the item itself, not a
                    // copy with fewer properties, is stored in the merged list.
                    foreach (var field in schemaResult.result)
                    {
                        // A row without an element value is skipped by the check below, since it
                        // cannot be keyed by name.
                        string elementName = field.element?.ToString();
                        // Only the alternative query requests the name column; for the dictionary
                        // source this is null, which the next rule ignores.
                        string tableName = field.name?.ToString();
                        
                        // From the alternative source only incident fields and critical task fields are taken
                        bool shouldInclude = sourceName != "alternative" || tableName == "incident" || IsCriticalTaskField(elementName);
                            
                        // Example: an alternative row for "priority" from the task table passes
                        // because IsCriticalTaskField accepts it, while a task row for "urgency"
                        // is dropped here and can still arrive through the dictionary source or
                        // the essential list.
                        if (!string.IsNullOrEmpty(elementName) && !fieldNames.Contains(elementName) && shouldInclude)
                        {
                            // Because the alternative source is processed first and includes task
                            // rows, a critical task field such as "state" may keep its task-table
                            // row even if an incident row for it appears later.
                            combinedFields.Add(field);
                            // Marking the name prevents later rows with the same element, which
                            // are common when both incident and task define a field, from adding a
                            // duplicate.
                            fieldNames.Add(elementName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Silently handle parsing errors to avoid terminating the entire process
                // The schema processing is defensive and should continue even if one source fails
            }
        }
        
        /// <summary>
        /// Add essential missing fields that might not appear in standard dictionary
        /// </summary>
        private void AddEssentialMissingFields(List<dynamic> fields, HashSet<string> existingFieldNames)
        {
            // Nineteen fixed entries in the dictionary shape, each tagged with the table it
            // belongs to; they act only as a safety net and never replace an entry any source
            // already supplied.
            var essentialFields = new[]
            {
                new { element = "short_description", label = "Short Description", max_length = "160", mandatory = "true", type = "string", choice_table = "", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "description", label = "Description", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "urgency", label = "Urgency", max_length = "40", mandatory = "true", type = "choice", choice_table = "sys_choice", default_value = "3", read_only = "false", table_name = "incident" },
                new { element = "impact", label = "Impact", max_length = "40", mandatory = "true", type = "choice", choice_table = "sys_choice", default_value = "3", read_only = "false", table_name = "incident" },
                new { element = "priority", label = "Priority", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false", table_name = "task" },
                new { element = "state", label = "State", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "1", read_only = "false", table_name = "task" },
                new { element = "caller_id", label = "Caller", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "assignment_group", label = "Assignment Group", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user_group", default_value = "", read_only = "false", table_name = "task" },
                new { element = "assigned_to", label = "Assigned To", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user", default_value = "", read_only = "false", table_name = "task" },
                new { element = "category", label = "Category", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "subcategory", label = "Subcategory", max_length = "40", mandatory = "false", type = "string", choice_table = "", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "location", label = "Location", max_length = "32", mandatory = "false", type = "reference", choice_table = "cmn_location", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "cmdb_ci", label = "Configuration Item", max_length = "32", mandatory = "false", type = "reference", choice_table = "cmdb_ci", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "business_service", label = "Business Service", max_length = "32", mandatory = "false", type = "reference", choice_table = "cmdb_ci_service", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "company", label = "Company", max_length = "32", mandatory = "false", type = "reference", choice_table = "core_company", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "contact_type", label = "Contact Type", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false", table_name = "incident" },
                new { element = "work_notes", label = "Work Notes", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false", table_name = "task" },
                new { element = "comments", label = "Additional Comments", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false", table_name = "task" },
                new { element = "opened_by", label = "Opened By", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user", default_value = "", read_only = "false", table_name = "task" }
            };
            
            // Entries are appended in the order listed, after everything the live sources
            // produced.
            foreach (var field in essentialFields)
            {
                // Example: if the dictionary already supplied "urgency", its entry stays, along
                // with its own mandatory flag and default, and the fixed entry here is ignored.
                if (!existingFieldNames.Contains(field.element))
                {
                    // The list is typed dynamic, so these anonymous objects can sit next to parsed
                    // JSON entries.
                    fields.Add(field);
                    // The set is updated too, keeping it in step with the list for any caller that
                    // keeps using both.
                    existingFieldNames.Add(field.element);
                }
            }
        }
        
        /// <summary>
        /// Infer field type from JSON value
        /// </summary>
        private string InferFieldType(JToken value)
        {
            // A missing or null value gives no evidence, so the plainest type, "string", is used.
            if (value == null || value.Type == Newtonsoft.Json.Linq.JTokenType.Null) return "string";
            
            // Maps the JSON token kind to a dictionary-style type name; objects, arrays and any
            // other kinds fall through to "string".
            switch (value.Type)
            {
                case Newtonsoft.Json.Linq.JTokenType.String:
                    // Only length separates text from string: a 600-character value gives "text"
                    // and a 500-character one gives "string".
                    if (value.ToString().Length > 500) return "text"; // Very long strings are text
                    return "string";
                case Newtonsoft.Json.Linq.JTokenType.Integer:
                    // Integer tokens appear only when the record holds a bare JSON number; a
                    // number sent as a quoted string is typed "string".
                    return "integer";
                case Newtonsoft.Json.Linq.JTokenType.Float:
                    // Json.NET reports numbers with a fraction or exponent as Float tokens.
                    return "decimal";
                case Newtonsoft.Json.Linq.JTokenType.Boolean:
                    // Only true and false literals count; the strings "true" and "false" are typed
                    // "string".
                    return "boolean";
                case Newtonsoft.Json.Linq.JTokenType.Date:
                    // With Json.NET's default date handling, date-formatted strings are parsed
                    // into Date tokens, so such values land here.
                    return "glide_date_time";
                default:
                    return "string";
            }
        }
        
        /// <summary>
        /// Infer max length from value
        /// </summary>
        private string InferMaxLength(JToken value)
        {
            // "255" is also what the end of this method returns for non-string values, so a null
            // field gets the same limit as a number.
            if (value == null || value.Type == Newtonsoft.Json.Linq.JTokenType.Null) return "255";
            
            // Only string values are measured; every other token kind falls through to the default
            // below.
            if (value.Type == Newtonsoft.Json.Linq.JTokenType.String)
            {
                // The length is that of the sampled value only, so the bucket reflects one record
                // rather than the column's real limit.
                int length = value.ToString().Length;
                // The limit is rounded up to a fixed bucket: a 12-character value gives "40" and a
                // 41-character value gives "160".
                if (length <= 40) return "40";
                if (length <= 160) return "160";
                // A 200-character value lands in this bucket and gives "255".
                if (length <= 255) return "255";
                // A 600-character value gives "1000" here while InferFieldType calls it "text".
                if (length <= 1000) return "1000";
                // Anything above 1000 characters, such as 1001, gives the largest bucket, "4000".
                return "4000"; // Long text fields
            }
            
            // Numbers, booleans, dates, objects and arrays all get "255".
            return "255"; // Default for numbers and other types
        }
        
        /// <summary>
        /// Infer choice table based on field name patterns
        /// </summary>
        private string InferChoiceTable(string fieldName)
        {
            // Maps well-known field names to the table their values come from or to sys_choice; a
            // new dictionary is built on every call.
            var choiceFields = new Dictionary<string, string>
            {
                {"caller_id", "sys_user"},
                {"assigned_to", "sys_user"}, 
                {"opened_by", "sys_user"},
                {"closed_by", "sys_user"},
                {"assignment_group", "sys_user_group"},
                {"location", "cmn_location"},
                {"company", "core_company"},
                {"cmdb_ci", "cmdb_ci"},
                {"business_service", "cmdb_ci_service"},
                {"urgency", "sys_choice"},
                {"impact", "sys_choice"},
                {"priority", "sys_choice"},
                {"state", "sys_choice"},
                {"category", "sys_choice"},
                {"contact_type", "sys_choice"}
            };
            
            // Lookup is by the lower-cased name, so "Caller_ID" gives "sys_user", and any name not
            // listed gives an empty string.
            return choiceFields.ContainsKey(fieldName.ToLower()) ? choiceFields[fieldName.ToLower()] : "";
        }
        
        /// <summary>
        /// Determine if a field is critical for incident processing
        /// </summary>
        private bool IsCriticalField(string fieldName)
        {
            // Null or empty names are never critical, which also keeps the lower-casing below from
            // failing.
            if (string.IsNullOrEmpty(fieldName)) return false;
            
            // These six names are the only ones that record-derived entries mark as mandatory.
            var criticalFields = new[]
            {
                "short_description", "urgency", "impact", "caller_id", 
                "opened_by", "state"
            };
            
            // Matching ignores case: "Short_Description" counts as critical.
            return criticalFields.Contains(fieldName.ToLower());
        }
        
        /// <summary>
        /// Determine if a field is a system field that should be skipped
        /// </summary>
        private bool IsSystemField(string fieldName)
        {
            // Record properties named here are not turned into fields in the record-based pass;
            // the dictionary sources do not consult this list.
            var systemFields = new[]
            {
                "sys_id", "sys_created_by", "sys_created_on", "sys_updated_by", 
                "sys_updated_on", "sys_mod_count", "sys_tags", "sys_class_name",
                "sys_domain", "sys_domain_path", "made_sla", "reassignment_count",
                "resolved_at", "closed_at", "time_worked", "calendar_stc", "business_stc",
                "resolve_time", "correlation_id", "correlation_display", "child_incidents",
                "parent_incident", "incident_state", "hold_reason", "problem_id", "rfc",
                "vendor", "approval", "approval_history", "approval_set", "knowledge",
                "order", "delivery_plan", "delivery_task", "escalation", "notify",
                "watch_list", "upon_reject", "upon_approval", "follow_up", "sla_due",
                "number", "opened_at"
            };
            
            // Example: "opened_at" is dropped here in the record-based pass, yet the alternative
            // dictionary pass keeps it through IsCriticalTaskField when its row comes from the
            // task table.
            return systemFields.Contains(fieldName.ToLower());
        }
        
        /// <summary>
        /// Format field element name to readable label
        /// </summary>
        private string FormatFieldName(string fieldName)
        {
            // Returns null or empty input unchanged.
            if (string.IsNullOrEmpty(fieldName)) return fieldName;
            
            // Split by underscore and capitalize each word
            return string.Join(" ", fieldName.Split('_')
                .Select(word => char.ToUpper(word[0]) + word.Substring(1).ToLower()));
        }

        /// <summary>
        /// Get comprehensive mock incident schema when ServiceNow API fails
        /// </summary>
        private string GetComprehensiveMockSchema()
        {
            // Thirty-five entries, every value a string, including lengths and flags, to match the
            // dictionary rows. Unlike the essential list they carry no table_name, and prefixed
            // custom-style fields are included alongside the standard ones.
            var mockSchema = new
            {
                result = new[]
                {
                    // Core incident fields
                    new { element = "short_description", label = "Short Description", max_length = "160", mandatory = "true", type = "string", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "urgency", label = "Urgency", max_length = "40", mandatory = "true", type = "choice", choice_table = "sys_choice", default_value = "3", read_only = "false" },
                    new { element = "impact", label = "Impact", max_length = "40", mandatory = "true", type = "choice", choice_table = "sys_choice", default_value = "3", read_only = "false" },
                    new { element = "description", label = "Description", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false" },
                    
                    // Standard task fields
                    new { element = "work_notes", label = "Work Notes", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "comments", label = "Additional Comments", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "user_input", label = "User Input", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "priority", label = "Priority", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    new { element = "state", label = "State", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "1", read_only = "false" },
                    
                    // People and organization fields
                    new { element = "caller_id", label = "Caller", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user", default_value = "", read_only = "false" },
                    new { element = "assignment_group", label = "Assignment Group", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user_group", default_value = "", read_only = "false" },
                    new { element = "assigned_to", label = "Assigned To", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user", default_value = "", read_only = "false" },
                    new { element = "opened_by", label = "Opened By", max_length = "32", mandatory = "false", type = "reference", choice_table = "sys_user", default_value = "", read_only = "false" },
                    
                    // Business fields
                    new { element = "category", label = "Category", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    new { element = "subcategory", label = "Subcategory", max_length = "40", mandatory = "false", type = "string", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "contact_type", label = "Contact Type", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    new { element = "location", label = "Location", max_length = "32", mandatory = "false", type = "reference", choice_table = "cmn_location", default_value = "", read_only = "false" },
                    new { element = "company", label = "Company", max_length = "32", mandatory = "false", type = "reference", choice_table = "core_company", default_value = "", read_only = "false" },
                    new { element = "cmdb_ci", label = "Configuration Item", max_length = "32", mandatory = "false", type = "reference", choice_table = "cmdb_ci", default_value = "", read_only = "false" },
                    new { element = "business_service", label = "Business Service", max_length = "32", mandatory = "false", type = "reference", choice_table = "cmdb_ci_service", default_value = "", read_only = "false" },
                    
                    // Resolution fields
                    new { element = "close_code", label = "Close Code", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    new { element = "resolution_code", label = "Resolution Code", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    new { element = "close_notes", label = "Close Notes", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false" },
                    
                    // Workflow fields
                    new { element = "watch_list", label = "Watch List", max_length = "4000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "escalation", label = "Escalation", max_length = "40", mandatory = "false", type = "integer", choice_table = "", default_value = "0", read_only = "false" },
                    new { element = "notify", label = "Notify", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    
                    // Extended business fields (common in enterprise)
                    new { element = "u_business_justification", label = "Business Justification", max_length = "1000", mandatory = "false", type = "text", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "u_expected_resolution", label = "Expected Resolution Date", max_length = "40", mandatory = "false", type = "glide_date_time", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "u_affected_users", label = "Number of Affected Users", max_length = "40", mandatory = "false", type = "integer", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "u_severity", label = "Severity", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    new { element = "u_department", label = "Department", max_length = "100", mandatory = "false", type = "string", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "u_cost_center", label = "Cost Center", max_length = "100", mandatory = "false", type = "string", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "u_error_code", label = "Error Code", max_length = "100", mandatory = "false", type = "string", choice_table = "", default_value = "", read_only = "false" },
                    new { element = "u_system_environment", label = "System Environment", max_length = "40", mandatory = "false", type = "choice", choice_table = "sys_choice", default_value = "", read_only = "false" },
                    new { element = "u_application", label = "Application", max_length = "100", mandatory = "false", type = "string", choice_table = "", default_value = "", read_only = "false" }
                }
            };

            // Used by both schema entry points and both merge methods, so every fallback path
            // returns identical JSON.
            return JsonConvert.SerializeObject(mockSchema, Formatting.Indented);
        }

        /// <summary>
        /// Get choice list values for choice fields
        /// </summary>
        /// <param name="table">Table name</param>
        /// <param name="field">Field name</param>
        /// <returns>Choice values JSON</returns>
        public string GetChoiceValues(string table, string field)
        {
            // The API's JSON is returned when the request succeeds; only on an exception does the
            // fallback below run.
            try
            {
                // Try actual ServiceNow API call
                var endpoint = $"table/sys_choice?sysparm_query=name={table}^element={field}&sysparm_fields=label,value&sysparm_limit=50";
                var response = MakeRequest(endpoint, HttpMethod.Get);
                // A successful query with no matching choices returns an empty result array from
                // the server rather than the fallback below.
                return response; // Return full ServiceNow response with result array
            }
            catch (Exception)
            {
                // Return enhanced mock data with common incident field choices
                object mockChoices = null;
                // The fallback ignores the table argument and chooses only by field name, without
                // regard to case.
                switch (field.ToLower())
                {
                    // Urgency and impact share one three-level list, with "1" the highest.
                    case "urgency":
                    case "impact":
                        // Fallback choices use the same label and value pairs the live query
                        // requests, wrapped in a result array.
                        mockChoices = new 
                        {
                            result = new[]
                            {
                                new { label = "1 - High", value = "1" },
                                new { label = "2 - Medium", value = "2" },
                                new { label = "3 - Low", value = "3" }
                            }
                        };
                        break;
                    // Priority uses five levels, from "1 - Critical" to "5 - Planning".
                    case "priority":
                        mockChoices = new 
                        {
                            result = new[]
                            {
                                new { label = "1 - Critical", value = "1" },
                                new { label = "2 - High", value = "2" },
                                new { label = "3 - Moderate", value = "3" },
                                new { label = "4 - Low", value = "4" },
                                new { label = "5 - Planning", value = "5" }
                            }
                        };
                        break;
                    // The state values are not consecutive: 4 and 5 are not offered, and Resolved
                    // and Closed map to "6" and "7".
                    case "state":
                        mockChoices = new 
                        {
                            result = new[]
                            {
                                new { label = "New", value = "1" },
                                new { label = "In Progress", value = "2" },
                                new { label = "On Hold", value = "3" },
                                new { label = "Resolved", value = "6" },
                                new { label = "Closed", value = "7" }
                            }
                        };
                        break;
                    // Category values are lower-case words, unlike the numeric codes of the fields
                    // above.
                    case "category":
                        mockChoices = new 
                        {
                            result = new[]
                            {
                                new { label = "Inquiry / Help", value = "inquiry" },
                                new { label = "Software", value = "software" },
                                new { label = "Hardware", value = "hardware" },
                                new { label = "Network", value = "network" },
                                new { label = "Database", value = "database" },
                                new { label = "Email", value = "email" },
                                new { label = "Security", value = "security" }
                            }
                        };
                        break;
                    // Contact type values are lower-case and hyphenated, such as "walk-in".
                    case "contact_type":
                        mockChoices = new 
                        {
                            result = new[]
                            {
                                new { label = "Phone", value = "phone" },
                                new { label = "Email", value = "email" },
                                new { label = "Walk-in", value = "walk-in" },
                                new { label = "Self-service", value = "self-service" }
                            }
                        };
                        break;
                    // Any other field gets an empty result array, so callers see no choices rather
                    // than an error.
                    default:
                        mockChoices = new { result = new object[0] };
                        break;
                }
                
                // The fallback is serialized in the same result-array shape as a live sys_choice
                // response.
                return JsonConvert.SerializeObject(mockChoices, Formatting.Indented);
            }
        }

        /// <summary>
        /// Test ServiceNow connection
        /// </summary>
        public void TestConnection()
        {
            // Success is signalled only by returning without an exception.
            try
            {
                // Simple API call to test connection
                MakeRequest("table/sys_user?sysparm_limit=1", HttpMethod.Get);
            }
            catch (Exception ex)
            {
                // Unlike the lookup methods, this one passes the failure on, prefixing
                // MakeRequest's message so the caller can tell it came from the connection test.
                throw new Exception($"Connection test failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Get reference data for lookup fields (caller_id, assignment_group, etc.)
        /// </summary>
        /// <param name="tableName">Table name to query (sys_user, sys_user_group, etc.)</param>
        /// <param name="displayField">Field to use for display value (usually name)</param>
        /// <param name="valueField">Field to use for value (usually sys_id)</param>
        /// <param name="activeOnly">Whether to return only active records</param>
        /// <param name="limit">Maximum number of records to return</param>
        /// <returns>JSON array of reference data with display and value pairs</returns>
        public string GetReferenceData(string tableName, string displayField = "name", string valueField = "sys_id", bool activeOnly = true, int limit = 100)
        {
            // Failures never reach the caller; any exception from the request swaps in sample data
            // for the table.
            try
            {
                // Construct query
                string activeFilter = activeOnly ? $"active=true" : "";
                // With the defaults and tableName "sys_user" the endpoint becomes
                // table/sys_user?sysparm_query=active=true&sysparm_fields=name,sys_id&sysparm_limit=100&sysparm_display_value=true.
                string queryParams = $"sysparm_query={activeFilter}&sysparm_fields={displayField},{valueField}&sysparm_limit={limit}&sysparm_display_value=true";
                
                // The table name goes into the path unchanged, so it must be a valid table name
                // as-is.
                var endpoint = $"table/{tableName}?{queryParams}";
                var response = MakeRequest(endpoint, HttpMethod.Get);
                // The live response is returned unparsed, so its field names are whatever
                // displayField and valueField requested.
                return response; // Return full ServiceNow response with result array
            }
            catch (Exception)
            {
                // Return mock data based on common table types
                return GetMockReferenceData(tableName, displayField, valueField);
            }
        }
        
        /// <summary>
        /// Get mock reference data for testing when ServiceNow API is not available
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="displayField">Display field name</param>
        /// <param name="valueField">Value field name</param>
        /// <returns>Mock reference data JSON</returns>
        private string GetMockReferenceData(string tableName, string displayField, string valueField)
        {
            // Each known table yields five fixed records with a sys_id, a name and one extra
            // column that differs by table.
            object mockData = null;
            
            // Matching ignores case, so "SYS_USER" gets the same records as "sys_user".
            switch (tableName.ToLower())
            {
                // Sample user records, which also carry an email column.
                case "sys_user":
                    mockData = new 
                    {
                        result = new[] 
                        {
                            new { sys_id = "12345", name = "John Doe", email = "john.doe@company.com" },
                            new { sys_id = "12346", name = "Jane Smith", email = "jane.smith@company.com" },
                            new { sys_id = "12347", name = "Bob Johnson", email = "bob.johnson@company.com" },
                            new { sys_id = "12348", name = "Alice Wilson", email = "alice.wilson@company.com" },
                            new { sys_id = "12349", name = "Mike Brown", email = "mike.brown@company.com" }
                        }
                    };
                    break;
                    
                // Sample group records, which carry a description column.
                case "sys_user_group":
                    mockData = new 
                    {
                        result = new[] 
                        {
                            new { sys_id = "22345", name = "IT Support", description = "IT Support Team" },
                            new { sys_id = "22346", name = "Network Team", description = "Network Administration" },
                            new { sys_id = "22347", name = "Security Team", description = "Information Security" },
                            new { sys_id = "22348", name = "Desktop Support", description = "End User Support" },
                            new { sys_id = "22349", name = "Database Team", description = "Database Administration" }
                        }
                    };
                    break;
                    
                // Sample location records, which carry a city column.
                case "cmn_location":
                    mockData = new 
                    {
                        result = new[] 
                        {
                            new { sys_id = "32345", name = "New York Office", city = "New York" },
                            new { sys_id = "32346", name = "London Office", city = "London" },
                            new { sys_id = "32347", name = "Tokyo Office", city = "Tokyo" },
                            new { sys_id = "32348", name = "Berlin Office", city = "Berlin" },
                            new { sys_id = "32349", name = "Remote Work", city = "Various" }
                        }
                    };
                    break;
                    
                // Sample company records, which carry only sys_id and name.
                case "core_company":
                    mockData = new 
                    {
                        result = new[] 
                        {
                            new { sys_id = "42345", name = "ACME Corporation" },
                            new { sys_id = "42346", name = "Global Tech Inc." },
                            new { sys_id = "42347", name = "Innovation Labs" },
                            new { sys_id = "42348", name = "Enterprise Solutions" },
                            new { sys_id = "42349", name = "Digital Dynamics" }
                        }
                    };
                    break;
                    
                // Sample configuration item records, which carry an operational_status column.
                case "cmdb_ci":
                    mockData = new 
                    {
                        result = new[] 
                        {
                            new { sys_id = "52345", name = "WEB-SERVER-01", operational_status = "Operational" },
                            new { sys_id = "52346", name = "DB-SERVER-01", operational_status = "Operational" },
                            new { sys_id = "52347", name = "APP-SERVER-01", operational_status = "Operational" },
                            new { sys_id = "52348", name = "MAIL-SERVER-01", operational_status = "Operational" },
                            new { sys_id = "52349", name = "FIREWALL-01", operational_status = "Operational" }
                        }
                    };
                    break;
                    
                // Sample service records, which carry a criticality column.
                case "cmdb_ci_service":
                    mockData = new 
                    {
                        result = new[] 
                        {
                            new { sys_id = "62345", name = "Email Service", criticality = "High" },
                            new { sys_id = "62346", name = "Web Portal", criticality = "High" },
                            new { sys_id = "62347", name = "File Sharing", criticality = "Medium" },
                            new { sys_id = "62348", name = "Print Services", criticality = "Low" },
                            new { sys_id = "62349", name = "VPN Access", criticality = "Medium" }
                        }
                    };
                    break;
                    
                // Any other table gets an empty result array, so callers see no rows rather than
                // an error.
                default:
                    mockData = new { result = new object[0] };
                    break;
            }
            
            // Serialized in the same result-array shape as a live table response.
            return JsonConvert.SerializeObject(mockData, Formatting.Indented);
        }

        /// <summary>
        /// Alternative method: Get incident schema through different ServiceNow table structures
        /// This method tries an alternative approach to get incident fields
        /// </summary>
        /// <returns>Complete incident schema JSON</returns>
        public string GetIncidentSchemaAlternative()
        {
            // Fetches three sources in turn, each helper returning null when its request fails,
            // and then builds the schema from the extended dictionary rows plus the essential
            // fields.
            try
            {
                // Method 1: Get table structure from sys_db_object
                string tableInfo = GetTableInfoFromSysDbObject();
                
                // Method 2: Get field information from sys_glide_object
                string glideInfo = GetFieldInfoFromGlideObject();
                
                // Method 3: Alternative dictionary query without internal_type filter
                string extendedDictInfo = GetExtendedDictionaryInfo();
                
                // Combine results
                return CombineAlternativeSources(tableInfo, glideInfo, extendedDictInfo);
            }
            catch (Exception ex)
            {
                // Return comprehensive mock schema on any error
                return GetComprehensiveMockSchema();
            }
        }
        
        /// <summary>
        /// Get table information from sys_db_object table
        /// </summary>
        private string GetTableInfoFromSysDbObject()
        {
            // Any failure is returned as null instead of being thrown.
            try
            {
                // Asks for the table definition row of incident, including its super_class column.
                var endpoint = "table/sys_db_object?sysparm_query=name=incident&sysparm_fields=name,label,super_class,access";
                var response = MakeRequest(endpoint, HttpMethod.Get);
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Get field information from sys_glide_object table
        /// </summary>
        private string GetFieldInfoFromGlideObject()
        {
            try
            {
                // Requests the name and attributes columns for rows whose name is incident.
                var endpoint = "table/sys_glide_object?sysparm_query=name=incident&sysparm_fields=name,attributes";
                var response = MakeRequest(endpoint, HttpMethod.Get);
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Get extended dictionary information without internal_type filter
        /// </summary>
        private string GetExtendedDictionaryInfo()
        {
            try
            {
                // Uses the same query as GetSchemaFromAlternativeSources: incident and task rows,
                // with their table name, at most 300 rows.
                var endpoint = "table/sys_dictionary?sysparm_query=name=incident^ORname=task^active=true&sysparm_fields=element,label,max_length,mandatory,type,choice_table,default_value,read_only,name&sysparm_limit=300";
                var response = MakeRequest(endpoint, HttpMethod.Get);
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Combine alternative schema sources to ensure comprehensive field coverage
        /// </summary>
        private string CombineAlternativeSources(string tableInfo, string glideInfo, string extendedDictInfo)
        {
            // Keeps incident rows and critical task rows from the extended dictionary, first
            // occurrence winning, and then fills gaps from the essential list.
            try
            {
                // Holds parsed JSON rows followed by anonymous essential entries, serialized side
                // by side.
                var combinedFields = new List<dynamic>();
                // Tracks names already added, so a field defined on both incident and task keeps
                // whichever row the response lists first.
                var fieldNames = new HashSet<string>();
                
                // Process extended dictionary first (most detailed)
                if (!string.IsNullOrEmpty(extendedDictInfo))
                {
                    // Parsed without a type so the member access below resolves at run time.
                    dynamic dictResult = JsonConvert.DeserializeObject(extendedDictInfo);
                    // A response without a result property adds nothing and leaves only the
                    // essential fields.
                    if (dictResult?.result != null)
                    {
                        // Each row is one dictionary entry from either the incident or the task
                        // table.
                        foreach (var field in dictResult.result)
                        {
                            // Rows without an element value are skipped by the check below.
                            string elementName = field.element?.ToString();
                            // Holds the table each row belongs to and decides whether a
                            // non-critical row is kept.
                            string tableName = field.name?.ToString();
                            // The same rule ProcessSchemaSource applies to its alternative source:
                            // incident rows always pass, and task rows pass only when
                            // IsCriticalTaskField accepts the element, so task-only "urgency" rows
                            // are dropped.
                            if (!string.IsNullOrEmpty(elementName) && !fieldNames.Contains(elementName) && (tableName == "incident" || IsCriticalTaskField(elementName)))
                            {
                                // The parsed row is stored as it is, with its name column kept.
                                combinedFields.Add(field);
                                fieldNames.Add(elementName);
                            }
                        }
                    }
                }
                
                // Add critical task/incident fields that might be missing
                AddEssentialMissingFields(combinedFields, fieldNames);
                
                // Wrapped in a result property so the output has the same shape as
                // GetIncidentSchema's.
                var combinedResult = new
                {
                    result = combinedFields
                };
                // Serialized indented like every other schema result in this class.
                return JsonConvert.SerializeObject(combinedResult, Formatting.Indented);
            }
            catch (Exception)
            {
                // Any failure while parsing or merging returns the full mock schema instead of a
                // partial list.
                return GetComprehensiveMockSchema();
            }
        }
        
        /// <summary>
        /// Determine if a field is critical for task/incident processing
        /// </summary>
        private bool IsCriticalTaskField(string fieldName)
        {
            // Sixteen names that are accepted from the task table even though they are not
            // incident rows; several of them, such as opened_at and follow_up, are also listed by
            // IsSystemField.
            var criticalFields = new[]
            {
                "short_description", "description", "state", "priority", 
                "assigned_to", "assignment_group", "work_notes", "comments", "opened_by", "opened_at",
                "closed_by", "closed_at", "due_date", "follow_up", "escalation", "notify"
            };
            
            // Null-safe: a null name becomes null, which matches no entry, so the method returns
            // false instead of throwing.
            return criticalFields.Contains(fieldName?.ToLower());
        }
    }
}
