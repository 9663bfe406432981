using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// A list that shows one page of its items at a time: the collection holds the items of
    /// CurrentPage (0-based), PageSize items per page; LabelText is the page caption the list's
    /// pager binds to.
    /// </summary>
    public class PaginatedObservableCollection<T> : ObservableCollection<T>
    {
        private readonly List<T> allItems;
        private int pageSize = 10;
        private int currentPage;
        private string labelText;

        public PaginatedObservableCollection(IEnumerable<T> items)
        {
            allItems = items == null ? new List<T>() : items.ToList();
            ShowPage();
        }

        public int PageSize
        {
            get { return pageSize; }
            set
            {
                if (value < 1 || value == pageSize) return;
                pageSize = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PageSize"));
                ShowPage();
            }
        }

        public int CurrentPage
        {
            get { return currentPage; }
            set
            {
                int last = Math.Max(0, (allItems.Count - 1) / pageSize);
                int page = Math.Max(0, Math.Min(value, last));
                if (page == currentPage) return;
                currentPage = page;
                OnPropertyChanged(new PropertyChangedEventArgs("CurrentPage"));
                ShowPage();
            }
        }

        public string LabelText
        {
            get { return labelText; }
            set
            {
                labelText = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LabelText"));
            }
        }

        private void ShowPage()
        {
            ClearItems();
            foreach (T item in allItems.Skip(currentPage * pageSize).Take(pageSize))
            {
                Add(item);
            }
        }
    }
}
