using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>One row of the workflow comparison grid: a property of a timestamp, its text value and whether the two sides differ.</summary>
    public class CompareWorkflow
    {
        public string Field { get; set; }
        public string Value { get; set; }
        public bool Changed { get; set; }
    }

    /// <summary>An item of a check list (permissions' categories): the item and whether it is ticked.</summary>
    public class CheckedListItem<T> : INotifyPropertyChanged
    {
        private bool isChecked;
        private T item;

        public CheckedListItem() { }

        public CheckedListItem(T item, bool isChecked = false)
        {
            this.item = item;
            this.isChecked = isChecked;
        }

        public T Item
        {
            get { return item; }
            set { item = value; OnPropertyChanged("Item"); }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>A third-party component listed in the About dialog: its folder name, home page and licence text.</summary>
    public class CreditMember
    {
        public string Name { get; set; }
        public string HomePage { get; set; }
        public string LicenseContent { get; set; }
    }

    /// <summary>
    /// Saved expand/select state of a tree node (a group, or a workflow category with its display
    /// names and their versions), written to and read from XML between sessions.
    /// </summary>
    public class ObjectExpandedState
    {
        public int ID { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public List<WorkflowDisplayNameContainer> Category_DN_List { get; set; } = new List<WorkflowDisplayNameContainer>();
    }

    /// <summary>Saved state of a display-name node and its version nodes.</summary>
    public class WorkflowDisplayNameContainer
    {
        public int ID { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public List<WorkflowVersionContainer> DN_VS_List { get; set; } = new List<WorkflowVersionContainer>();
    }

    /// <summary>Saved state of a version node.</summary>
    public class WorkflowVersionContainer
    {
        public int ID { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
    }

    /// <summary>The radio buttons of the parameter editor's Active Directory options.</summary>
    public class RadioButtonExtension : RadioButton
    {
    }
}

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>The Administrator's local settings.json (ProgramData): the accent colour chosen on this machine.</summary>
    public class Item
    {
        public string accentColor { get; set; }
    }
}

namespace RALVIDOR.Flowster.Administrator.Classes
{
    using System;

    /// <summary>Sequence helpers the Administrator uses.</summary>
    public static class EnumerableExtensions
    {
        /// <summary>Splits a sequence into consecutive lists of at most size items (the last may be shorter).</summary>
        public static IEnumerable<List<T>> Chunk<T>(this IEnumerable<T> source, int size)
        {
            if (size < 1) throw new ArgumentOutOfRangeException("size");
            var chunk = new List<T>(size);
            foreach (T item in source)
            {
                chunk.Add(item);
                if (chunk.Count == size)
                {
                    yield return chunk;
                    chunk = new List<T>(size);
                }
            }
            if (chunk.Count > 0) yield return chunk;
        }
    }
}

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// Runtime type an execution agent is bound with (the master row's Type): 1 a Windows agent,
    /// 3 a Linux agent, as the web portal binds agents too.
    /// </summary>
    public enum AgentType
    {
        Agent = 1,
        AgentUnix = 3
    }
}
