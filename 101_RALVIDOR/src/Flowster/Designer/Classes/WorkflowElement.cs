/*
 * Wraps a file-system path as a node of a tree. Child nodes are appended through AddElement and
 * read back through WorkflowElements. ToString gives the root name when one was supplied,
 * otherwise NodeText. NodeText reads the path's attributes from disk on each call.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class WorkflowElement
    {
        private string _fullPath;
        private bool _isDirectoryOrFile;
        private List<WorkflowElement> _workflowElements = new List<WorkflowElement>();
        /// <summary>
        /// An empty value tells ToString to fall back to NodeText.
        /// </summary>
        private string _rootName = string.Empty;

        public WorkflowElement(string fullName)
        {
            this._fullPath = fullName;
        }

        public WorkflowElement(string fullName, string rootName)
        {
            this._fullPath = fullName;
            this._rootName = rootName;
        }

        public bool IsDirectoryOrFile
        {
            get
            {
                // Returns true only for an existing directory; an existing file or a missing path
                // gives false.
                if (Directory.Exists(_fullPath) || File.Exists(_fullPath))
                {
                    if ((File.GetAttributes(_fullPath) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public List<WorkflowElement> WorkflowElements
        {
            get
            {
                return this._workflowElements;
            }
        }

        public string NodeText
        {
            get
            {
                // File.GetAttributes throws when the path does not exist, so the path must exist
                // before this is read.
                if ((File.GetAttributes(_fullPath) & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // The flag is set but never cleared, so after a directory path has been read
                    // once, later reads keep taking the DirectoryInfo branch.
                    _isDirectoryOrFile = true;
                }


                if (_isDirectoryOrFile)
                {
                    var dirInfo = new DirectoryInfo(this._fullPath);

                    // Gives the last path segment, e.g. "C:\flows\order" yields "order".
                    return dirInfo.Name;
                }

                var fileInfo = new FileInfo(this._fullPath);
                return fileInfo.Name;

            }
        }

        public string ElementItem
        {
            get
            {
                return this._fullPath;
            }
            set
            {
                // Replaces only the path; the children and the cached directory flag stay as they
                // are.
                this._fullPath = value;
            }
        }

        public override string ToString()
        {
            if (this._rootName != string.Empty)
            {
                return this._rootName;
            }

            return this.NodeText;
        }

        public void AddElement(WorkflowElement element)
        {
            // Appends without any null or duplicate check.
            this._workflowElements.Add(element);
        }
    }
}
