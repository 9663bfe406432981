using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Service for http clients.
    /// </summary>
    public interface IHttpClientService
    {
        /// <summary>
        /// Gets the specified route of the Rest Api.
        /// </summary>
        /// <typeparam name="T">The result type.</typeparam>
        /// <param name="route">The request route.</param>
        /// <param name="body">The optional body.</param>
        /// <param name="deserializeDerivedTypes">DeserializeDerivedTypes behaviour of client.</param>
        /// <returns>The result.</returns>
        Task<T> GetAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false);

        /// <summary>
        /// Puts the specified object to the Rest Api.
        /// </summary>
        /// <typeparam name="T">The result type.</typeparam>
        /// <param name="route">The request route.</param>
        /// <param name="body">The optional body.</param>
        /// <param name="deserializeDerivedTypes">DeserializeDerivedTypes behaviour of client.</param>
        /// <returns>The result.</returns>
        Task<T> PutAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false);

        /// <summary>
        /// Posts the specified object to the Rest Api.
        /// </summary>
        /// <typeparam name="T">The result type.</typeparam>
        /// <param name="route">The request route.</param>
        /// <param name="body">The optional body.</param>
        /// <param name="deserializeDerivedTypes">DeserializeDerivedTypes behaviour of client.</param>
        /// <returns>The result.</returns>
        Task<T> PostAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false);

        /// <summary>
        /// Deletes the specified route of the Rest Api.
        /// </summary>
        /// <typeparam name="T">The result type.</typeparam>
        /// <param name="route">The request route.</param>
        /// <param name="body">The optional body.</param>
        /// <param name="deserializeDerivedTypes">DeserializeDerivedTypes behaviour of client.</param>
        /// <returns>The result.</returns>
        Task<T> DeleteAsync<T>(string route, object body = null, bool deserializeDerivedTypes = false);

        /// <summary>
        /// Unlike the four request methods, this call is synchronous and returns nothing. A caller
        /// cannot tell from the result whether the header was applied.
        /// </summary>
        void SetHeaders(string key, string value);
    }
}
