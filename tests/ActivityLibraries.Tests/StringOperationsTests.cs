using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities;
using Xunit;
using Encrypt = RALVIDOR.Helpers.Cryptography.Encrypt;
using Decrypt = RALVIDOR.Helpers.Cryptography.Decrypt;

namespace ActivityLibraries.Tests
{
    /// <summary>095, string operations.</summary>
    public class StringOperationsTests
    {
        [Fact]
        public void StringConcatenate_joins_the_configured_strings_trimmed_without_empty_ones()
        {
            var run = Workflow.Run(new StringConcatenate { ConcatenationConfig = " a |b| ||SEPARATOR||-" });

            Assert.Equal("a-b", run["Output"]);
            Assert.Equal(2, run["StringsProcessed"]);
        }

        [Fact]
        public void StringConcatenateSimple_joins_the_list_with_the_separator()
        {
            var run = Workflow.Run(new StringConcatenateSimple { StringList = "a|b|c", Separator = ", " });

            Assert.Equal("a, b, c", run["Output"]);
            Assert.Equal(3, run["StringsProcessed"]);
        }

        [Fact]
        public void Single_string_operations_give_their_results()
        {
            Assert.Equal(-1, Workflow.Run(new StringCompare { String1 = "abc", String2 = "abd" })["Output"]);
            Assert.Equal("a+b+c", Workflow.Run(new StringReplace { Source = "a-b-c", OldText = "-", NewText = "+" })["Output"]);
            Assert.Equal("adef", Workflow.Run(new StringRemove { Source = "abcdef", StartPosition = 1, Count = 2 })["Output"]);
            Assert.Equal(2, Workflow.Run(new StringSearch { Source = "abcdef", TextToFind = "cd" })["Output"]);
            Assert.Equal(true, Workflow.Run(new StringStartsWith { OriginalString = "abc", StartText = "ab" })["Output"]);
            Assert.Equal(4, Workflow.Run(new StringLength { InputString = "abcd" })["Output"]);
            Assert.Equal("cde", Workflow.Run(new Substring { input = "abcdef", startingPosition = "2", length = "3" })["Output"]);
            Assert.Equal("Ab", Workflow.Run(new StringModifier { Input = " Ab ", Operation = "Trim" })["Output"]);
            Assert.Equal(false, Workflow.Run(new StringIsNormalized { String = "e\u0301" })["Output"]);
            Assert.Equal("value", Workflow.Run(new extractString { input = "key=value", sign = "=", beforeAfter = "After" })["Output"]);
            Assert.Equal("123", Workflow.Run(new ApplyRegex { Pattern = @"\d+", Source = "ab123cd" })["Output"]);
        }

        [Fact]
        public void CSVParserActivity_reads_header_and_rows_with_qualified_fields()
        {
            string path = WriteCsv("name;age\n\"Smith; J\";42\nDoe;7\n");
            var run = Workflow.Run(new CSVParserActivity { Path = path, Delimiter = ";", Qualifier = "\"" });

            var grid = (Collection<Collection<string>>)run["OutputCollection"];
            Assert.Equal(new[] { "name", "age" }, grid[0]);
            Assert.Equal(new[] { "Smith; J", "42" }, grid[1]);
            Assert.Equal(2, ((DataTable)run["Output"]).Rows.Count);
        }

        [Fact]
        public void CSVParserActivitySearch_keeps_the_rows_whose_column_has_the_value()
        {
            string path = WriteCsv("name;age\nDoe;7\nRoe;8\nDoe;9\n");
            var run = Workflow.Run(new CSVParserActivitySearch { Path = path, Delimiter = ";", Qualifier = "\"", Column = "name", Value = "Doe", UniqueValue = "No" });

            var table = (DataTable)run["Output"];
            Assert.Equal(new[] { "7", "9" }, table.Rows.Cast<DataRow>().Select(x => (string)x["age"]));
        }

        [Fact]
        public void CreateHash_gives_the_sha256_of_the_values()
        {
            var run = Workflow.Run(new CreateHash(), new Dictionary<string, object> { { "Values", new Collection<string> { "abc" } } });

            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", run["OutputHash"]);
        }

        [Fact]
        public void CreateRandomString_draws_from_the_chosen_pool()
        {
            var output = (string)Workflow.Run(new CreateRandomString { Length = 16, Complexity = "Digits" })["OutputString"];

            Assert.Equal(16, output.Length);
            Assert.True(output.All(char.IsDigit), output);
        }

        [Fact]
        public void GeneratePassword_gives_a_password_of_the_chosen_kinds_and_its_encrypted_copy()
        {
            var run = Workflow.Run(new GeneratePassword { PasswordLength = 12, UpperCase = "True", Digits = "True" });

            var password = (string)run["Output"];
            Assert.Equal(12, password.Length);
            Assert.True(password.All(c => char.IsDigit(c) || (c >= 'A' && c <= 'Z')), password);
            Assert.Equal(password, Decrypt.TripleDES((string)run["EncryptedPassword"], Key()));
        }

        [Fact]
        public void DecryptString_decrypts_with_the_stored_password()
        {
            var run = Workflow.Run(new DecryptString { content = EncryptWithPassword("the text", "pw"), password = Encrypt.TripleDES("pw", Key()) });

            Assert.Equal("the text", run["Output"]);
        }

        [Fact]
        public void DecryptString_with_a_wrong_password_reports_it()
        {
            var activity = new DecryptString { content = EncryptWithPassword("the text", "pw"), password = Encrypt.TripleDES("other", Key()) };

            var error = Assert.Throws<Exception>(() => Workflow.Run(activity));
            Assert.StartsWith("An error has occurred. Please check the password", error.Message);
        }

        [Fact]
        public void StopOnError_decides_whether_an_error_stops_the_workflow()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new StringLength { InputString = (string)null }));
            Assert.StartsWith("An error has occurred.", error.Message);

            var run = Workflow.Run(new StringLength { InputString = (string)null, StopOnError = "No" });
            Assert.Equal(0, run["Output"]);
            Assert.Contains("An error has occurred.", run.AllTracked);

            error = Assert.Throws<Exception>(() => Workflow.Run(new StringConcatenate { ConcatenationConfig = "a||SEPARATOR||-||SEPARATOR||+" }));
            Assert.Contains("Invalid concatenation configuration format", error.Message);
            Assert.Equal("", Workflow.Run(new StringConcatenate { ConcatenationConfig = "a||SEPARATOR||-||SEPARATOR||+", StopOnError = "No" })["Output"]);
        }

        [Fact]
        public void GeneratePassword_checks_length_and_criteria()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new GeneratePassword { PasswordLength = 8 }));
            Assert.Contains("No criteria selected", error.Message);

            var run = Workflow.Run(new GeneratePassword { PasswordLength = 0, Digits = "True", StopOnError = "No" });
            Assert.Null(run["Output"]);
            Assert.Contains("Please set a number greater than zero", run.AllTracked);
        }

        [Fact]
        public void Disabled_activity_sets_no_output()
        {
            Assert.Empty(Workflow.Run(new StringLength { Enabled = "No", InputString = "abc" }).Outputs);
            Assert.Empty(Workflow.Run(new GeneratePassword { Enabled = "No", PasswordLength = 8, Digits = "True" }).Outputs);
        }

        private static string WriteCsv(string text)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllText(path, text);
            return path;
        }

        // The key the activities' Globals hold (the placeholder key).
        private static SecureString Key()
        {
            var key = new SecureString();
            foreach (char c in "LSB_KEY_PLACEHOLDER")
            {
                key.AppendChar(c);
            }
            return key;
        }

        // The form DecryptString reads: Base64 of salt + AES-256-CBC cipher text, key and IV from PBKDF2.
        private static string EncryptWithPassword(string text, string password)
        {
            byte[] salt = new byte[16];
            new Random(1).NextBytes(salt);
            using (var derive = new Rfc2898DeriveBytes(password, salt, 10000))
            using (var aes = Aes.Create())
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(salt.Concat(cipher).ToArray());
            }
        }
    }
}
