/*
 * Scans a folder for .dll files as soon as it is constructed, and keeps one AssemblyModel per
 * distinct simple assembly name in an observable collection that a UI can bind to. The constructor
 * sets CurrentLocation and calls CreateAssemlyList, which passes each file to InsertFileName.
 * InsertFileName reads the assembly's full name, builds an AssemblyModel and hands it to
 * InsertAssemblyModel, which adds it only if no model with the same Name is present. Duplicates
 * are reported to the user with a WPF message box and are not added. AssemblyModel derives Name
 * and Version by splitting the full name at commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows;
using System.Runtime.InteropServices;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes {
    /// <summary>
    /// Holds the assemblies found in a folder
    /// </summary>
    public class RepositoryActivityLibrary {
        #region internals
        #region DLL Imports
        /// <summary>
        /// Create a Symbolic link 
        /// </summary>
        /// <param name="lpSymlinkFileName"></param>
        /// <param name="lpTargetFileName"></param>
        /// <param name="dwFlags"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        static extern bool CreateSymbolicLink(string lpSymlinkFileName, string lpTargetFileName, int dwFlags);

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool CreateHardLink(string lpFileName, string lpExistingFileName, IntPtr lpSecurityAttributes);
        #endregion
        /// <summary>
        /// Backing field for LoadedAssembliesModel; it holds the collection that duplicate checks
        /// and additions work against.
        /// </summary>
        ObservableCollection<AssemblyModel> _returnCollection;
        #endregion

        #region Constructor
        /// <summary>
        /// The collections are created before the scan runs, because InsertFileName iterates
        /// LoadedAssembliesModel. CurrentLocation must also be set first, since CreateAssemlyList
        /// reads it. A missing folder makes Directory.GetFiles throw out of the constructor.
        /// </summary>
        public RepositoryActivityLibrary(string currentLocationPath) {
            LoadedAssembliesModel = new ObservableCollection<AssemblyModel>();
            LoadedReferences = new ObservableCollection<string>();
            CurrentLocation = currentLocationPath;
            CreateAssemlyList();
        }
       
        #endregion

        #region properties
        public ObservableCollection<AssemblyModel> LoadedAssembliesModel {
            get { return _returnCollection; }
            set { _returnCollection = value; }
        }
        public ObservableCollection<string> LoadedReferences { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Call From UI pipe back to be saved
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="original"></param>
        public AssemblyModel InsertFileName(string fileName, string original) {
            string _fullName = AssemblyName.GetAssemblyName(fileName).FullName;
            AssemblyModel am = new AssemblyModel(_fullName, fileName, false);
            am.OriginalLocatin = original;
            bool _exist = false;
            // compare all names
            foreach (AssemblyModel _finalAssembly in LoadedAssembliesModel) {
                // Only the simple names are compared, with a culture-sensitive, case-sensitive
                // CompareTo. A second file holding Foo in another version therefore counts as
                // already added.
                if (am.Name.CompareTo(_finalAssembly.Name) == 0) { _exist = true; break; }
            }

            if (_exist == false) {
                InsertAssemblyModel(am);
            } else {
                MessageBox.Show("One or more assemblies where added before.", "Note", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // The new model is returned whether or not it was added, so the return value does not
            // tell the caller which case happened.
            return am;
        }
        /// <summary>
        /// Repeats the duplicate check because callers can pass a model here directly without going
        /// through InsertFileName.
        /// </summary>
        public void InsertAssemblyModel(AssemblyModel am) {
            bool _exist = false;
            // compare all names
            foreach (AssemblyModel _finalAssembly in LoadedAssembliesModel) {
                if (am.Name.CompareTo(_finalAssembly.Name) == 0) { _exist = true; break; }
            }

            if (_exist == false) {
                LoadedAssembliesModel.Add(am);
            } else {
                MessageBox.Show("One or more assemblies where added before.", "Note", MessageBoxButton.OK, MessageBoxImage.Information);
            }            
        }
        
        /// <summary>
        /// allow UI to remove item from repository
        /// </summary>
        /// <param name="assemblyModel"></param>
        public void RemoveAssemblyModel(AssemblyModel assemblyModel) {
            // AssemblyModel does not override Equals, so only the same instance is removed.
            // Passing any other object leaves the collection unchanged.
            LoadedAssembliesModel.Remove(assemblyModel);
        }
        /// <summary>
        /// Create List with all Assemblies in the folder 
        /// </summary>
        void CreateAssemlyList() {
            // Path.Combine with a single argument returns the path unchanged. Only the top level
            // of the folder is searched.
            var _dllFileNames = Directory.GetFiles(Path.Combine(CurrentLocation), "*.dll")
                                          .Select(x => new FileInfo(x));
            foreach (var _dllFileName in _dllFileNames) {

                string _destinationFilename = _dllFileName.FullName;
                // The scanned path is passed both as the load path and as the original location.
                InsertFileName(_destinationFilename, _destinationFilename);                
            }
            // Forces a full garbage collection once every file has been examined.
            System.GC.Collect();
        }

        /// <summary>
        /// The directory that is scanned for assemblies
        /// </summary>
        public string CurrentLocation { get; set; }

        #endregion

    }


    public class AssemblyModel {
        /// <summary>
        /// The constructor does not set this public field, so it stays null unless a caller assigns
        /// it.
        /// </summary>
        public Assembly assemblyType;
        public bool FromGAC { get { return _fromGAC; } set { _fromGAC = value; } }
        bool _fromGAC;

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        public string Version {
            get { return _version; }
            set { _version = value; }
        }
        public string Path {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// For a GAC model this returns a fixed label instead of the path. The setter writes the
        /// same _path field as Path.
        /// </summary>
        public string DisplayPath {
            get { if (_fromGAC) { return "Global Assembly Cache"; } else { return _path; } }
            set { _path = value; }
        }

        public string FullAssemblyName {
            get { return _fullName; }
            set { _fullName = value; }
        }

        string _name;
        string _version;
        string _path;
        string _fullName;
        public AssemblyModel(string fullName, string path, bool fromGAC) {
            _fullName = fullName;
            _path = path;
            _fromGAC = fromGAC;

            string[] parts = _fullName.Split(',');
            _name = parts[0];
            for (int i = 1; i < parts.Length; i++) {
                if (parts[i].Contains("Version")) {
                    _version = parts[i].Split('=')[1];
                }
            }
        }

        /// <summary>
        /// Holds the path the file was inserted from; InsertFileName sets it from its second
        /// argument.
        /// </summary>
        public string OriginalLocatin { get; set; }
        
    }
}
