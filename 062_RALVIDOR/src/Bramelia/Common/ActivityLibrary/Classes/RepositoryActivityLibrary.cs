using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    public class RepositoryActivityLibrary
    {
        private ConcurrentBag<AssemblyModel> _returnCollection;

        private bool getAll;
        [DllImport("kernel32.dll")]
        static extern bool CreateSymbolicLink(string lpSymlinkFileName, string lpTargetFileName, int dwFlags);
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool CreateHardLink(string lpFileName, string lpExistingFileName, IntPtr lpSecurityAttributes);


        public static string[] UncheckedActivityLibraries
        {
            get
            {
                string ull = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "UncheckedActivityLibraries.txt");
                if (!System.IO.File.Exists(ull))
                {
                    if (!Directory.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer")))
                        Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer"));
                    File.Create(ull).Dispose();
                }

                string[] libs = System.IO.File.ReadAllLines(ull);
                return libs;
            }
        }

        public RepositoryActivityLibrary(string currentLocationPath, bool getAll)
        {
            this.getAll = getAll;
            LoadedAssembliesModel = new ConcurrentBag<AssemblyModel>();
            LoadedReferences = new List<string>();

            CurrentLocation = currentLocationPath;

            CreateAssemblyList();
        }

        public ConcurrentBag<AssemblyModel> LoadedAssembliesModel
        {
            get { return _returnCollection; }
            set { _returnCollection = value; }
        }

        public List<string> LoadedReferences { get; set; }

        public AssemblyModel InsertFileName(string fileName, string original)
        {
            string FullName = AssemblyName.GetAssemblyName(fileName).FullName;
            AssemblyModel assembli = new AssemblyModel(FullName, fileName, false);

            assembli.OriginalLocatin = original;
            if (!LoadedAssembliesModel.Any(x => x.Name == assembli.Name))
            {
                InsertAssemblyModel(assembli);
            }
            else
            {
                System.Windows.MessageBox.Show("One or more assemblies where added before.", "Note", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

            return assembli;

        }

        public void InsertAssemblyModel(AssemblyModel am)
        {
            if (!LoadedAssembliesModel.Any(x => x.Name == am.Name))
            {
                LoadedAssembliesModel.Add(am);
            }
            else
            {
                System.Windows.MessageBox.Show("One or more assemblies where added before.", "Note", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        private void CreateAssemblyList()
        {

            try
            {
                if (Directory.Exists(CurrentLocation))
                {
                    string[] libs = UncheckedActivityLibraries;
                    Parallel.ForEach(Directory.GetFiles(Path.Combine(CurrentLocation), "*.dll").Select(x => new FileInfo(x)), node =>
                    {
                        if (getAll)
                        {
                            InsertFileName(node.FullName, node.FullName);
                        }
                        else if (!libs.Contains(node.Name))
                        {
                            InsertFileName(node.FullName, node.FullName);
                        }
                    });
                }
            }
            catch
            {
            }

            GC.Collect();
        }

        public string CurrentLocation { get; set; }
    }

    /// <summary>
    ///Represents an assembly (.dll) stored either in Global Assembly Cache or on Disk. 
    /// </summary>
    public class AssemblyModel
    {
        public Assembly assemblyType;
        private bool _fromGAC;
        private string _name;
        private string _version;
        private string _path;
        private string _fullName;

        public bool FromGAC
        {
            get { return _fromGAC; }
            set { _fromGAC = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public string DisplayPath
        {
            get { if (_fromGAC) return "Global Assembly Cache"; else return _path; }
            set { _path = value; }
        }

        public string FullAssemblyName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }
        public AssemblyModel(string fullName, string path, bool fromGAC)
        {
            _fullName = fullName;
            _path = path;
            _fromGAC = fromGAC;

            string[] parts = _fullName.Split(',');
            _name = parts[0];

            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].Contains("Version"))
                {
                    _version = parts[i].Split('=')[1];
                }
            }

        }

        public string OriginalLocatin { get; set; }
    }
}
