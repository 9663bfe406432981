// Stand-in for WiX DTF Microsoft.Deployment.WindowsInstaller (managed wrapper of the Windows
// Installer engine, msi.dll; Windows-only, not served). The Windows Installer engine does not
// exist here, so opening an MSI database fails with InstallerException, as DTF does when msi.dll
// cannot open the package; the installer's MSI-patching steps stop there. Only the members the
// installer UI (144) calls.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum DatabaseOpenMode { ReadOnly = 0, Transact = 1, Direct = 2, Create = 3, CreateDirect = 4 }

    [Flags]
    public enum TransformErrors { None = 0 }

    [Flags]
    public enum TransformValidations { None = 0 }

    public class InstallerException : SystemException
    {
        public InstallerException(string message) : base(message) { }
    }

    public class Record : IDisposable
    {
        private readonly object[] fields;

        public Record(params object[] fields)
        {
            this.fields = fields ?? new object[0];
        }

        public int FieldCount => fields.Length;

        public void Dispose() { }
    }

    public class Database : IDisposable
    {
        public Database(string filePath, DatabaseOpenMode mode)
        {
            throw new InstallerException("Windows Installer is not available on this system: cannot open " + filePath);
        }

        public void Execute(string sql, Record record) { }

        public void Execute(string sqlFormat, params object[] args) { }

        public bool GenerateTransform(Database referenceDatabase, string transformFile) => false;

        public void CreateTransformSummaryInfo(Database referenceDatabase, string transformFile, TransformErrors errors, TransformValidations validations) { }

        public void Dispose() { }
    }
}
