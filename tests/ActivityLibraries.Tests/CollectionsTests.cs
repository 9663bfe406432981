using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.Collections.Activities;
using Xunit;

namespace ActivityLibraries.Tests
{
    /// <summary>092, key/value collections.</summary>
    public class CollectionsTests
    {
        [Fact]
        public void AddKeyValuePair_appends_the_pair_to_the_input_list()
        {
            var list = new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("a", 1) };
            var run = Workflow.Run(new AddKeyValuePair<string, int>(), new Dictionary<string, object> { { "inputCollection", list }, { "key", "b" }, { "value", 2 } });

            var output = (List<KeyValuePair<string, int>>)run["Output"];
            Assert.Same(list, output);
            Assert.Equal(new KeyValuePair<string, int>("b", 2), output[1]);
        }

        [Fact]
        public void SortKeyValuePairs_sorts_by_value_descending()
        {
            var list = new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("a", 1), new KeyValuePair<string, int>("b", 3), new KeyValuePair<string, int>("c", 2) };
            var activity = new SortKeyValuePairs<string, int> { sortAfter = "Value" };
            var run = Workflow.Run(activity, new Dictionary<string, object> { { "inputCollection", list }, { "orderByDirection", "Descending" } });

            Assert.Equal(new[] { "b", "c", "a" }, ((List<KeyValuePair<string, int>>)run["Output"]).ConvertAll(x => x.Key));
        }

        [Fact]
        public void GetKeyValuePair_finds_the_pair_by_key()
        {
            var dictionary = new Dictionary<string, int> { { "a", 1 }, { "b", 2 } };
            var run = Workflow.Run(new GetKeyValuePair(), new Dictionary<string, object> { { "inputCollection", dictionary }, { "key", "b" } });

            Assert.Equal("b", run["OutputKey"]);
            Assert.Equal(2, run["OutputValue"]);
        }

        [Fact]
        public void GetKeyValuePairString_takes_the_pair_at_the_index()
        {
            var dictionary = new Dictionary<string, string> { { "a", "x" }, { "b", "y" } };
            var run = Workflow.Run(new GetKeyValuePairString(), new Dictionary<string, object> { { "inputCollection", dictionary }, { "index", 1 } });

            Assert.Equal("b", run["OutputKey"]);
            Assert.Equal("y", run["OutputValue"]);
        }

        [Fact]
        public void GetElementFromCollection_picks_an_element_by_index_name()
        {
            var collection = new Collection<string> { "x", "y", "z" };
            var activity = new getElementFromCollection { FilterIndex = "c", NameIndexes = "a,b,c" };
            var run = Workflow.Run(activity, new Dictionary<string, object> { { "inputCollection", collection } });

            Assert.Equal("z", run["OutputElement"]);
            Assert.Equal("z", run["OutputElementObject"]);
            Assert.Equal(3, run["CollectionCount"]);
            Assert.Equal("x,y,z,", run["OutputCSV"]);
        }

        [Fact]
        public void CollectionOfObjectsFromString_splits_at_the_separator()
        {
            var run = Workflow.Run(new CollectionOfObjectsFromString { SeparatorStringProperty = ";", ObjectStreamProp = "a;b;c" });

            Assert.Equal(new object[] { "a", "b", "c" }, (Collection<object>)run["OutputCollection"]);
            Assert.Equal(3, run["CollectionCount"]);
        }

        [Fact]
        public void GetKeyValuePair_on_elements_without_key_is_an_error_unless_StopOnError_is_No()
        {
            var inputs = new Dictionary<string, object> { { "inputCollection", new List<int> { 1 } }, { "index", 0 } };
            var error = Assert.Throws<Exception>(() => Workflow.Run(new GetKeyValuePair(), inputs));
            Assert.Contains("Please specify a valid input source containing KeyValuePair elements", error.Message);

            var run = Workflow.Run(new GetKeyValuePair { StopOnError = "No" }, inputs);
            Assert.Null(run["OutputKey"]);
            Assert.Contains("Please specify a valid input source", run.AllTracked);
        }

        [Fact]
        public void Disabled_activity_sets_no_output()
        {
            var run = Workflow.Run(new CollectionOfObjectsFromString { Enabled = "No", SeparatorStringProperty = ";", ObjectStreamProp = "a;b" });

            Assert.Empty(run.Outputs);
        }
    }
}
