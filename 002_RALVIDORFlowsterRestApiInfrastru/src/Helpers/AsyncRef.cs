/*
 * Wraps a value in a mutable reference object, so every holder of the same instance sees writes to
 * Value.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Helpers
{
    public class AsyncRef<T>
    {
        public AsyncRef() { }

        public AsyncRef(T value)
        {
            this.Value = value;
        }

        public T Value { get; set; }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }

        public static implicit operator T(AsyncRef<T> r)
        {
            return r.Value;
        }

        /// <summary>
        /// Each conversion creates a new box, so assigning a plain T to an AsyncRef variable
        /// replaces the shared instance instead of updating it.
        /// </summary>
        public static implicit operator AsyncRef<T>(T value)
        {
            return new AsyncRef<T>(value);
        }
    }
}
