using System;
using System.Security.Policy;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// Object that whose methods are executed in a seperate App Domain, thus provising isolation.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class Isolated<T> : IDisposable
        where T : MarshalByRefObject
    {
        private AppDomain _domain;
        private T _value;

        /// <summary>
        /// Creates a new instance of the Isolated class.
        /// </summary>
        public Isolated()
        {
            // The new domain copies the current setup so T's assembly resolves the same way. The
            // GUID keeps domain names unique.
            _domain = AppDomain.CreateDomain(
                "Isolated:" + Guid.NewGuid(),
                null,
                AppDomain.CurrentDomain.SetupInformation);

            Type type = typeof(T);

            // T must be a MarshalByRefObject, so Value is a proxy and its calls run inside the
            // isolated domain.
            _value = (T)_domain.CreateInstanceAndUnwrap(
                type.Assembly.FullName,
                type.FullName);
        }

        /// <summary>
        /// Gets the wrapped value.
        /// </summary>
        public T Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Disposes the helper class.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing. Value is not cleared and must not be used afterwards,
            // since its domain is unloaded.
            if (_domain != null)
            {
                AppDomain.Unload(_domain);
                _domain = null;
            }
        }
    }
}
