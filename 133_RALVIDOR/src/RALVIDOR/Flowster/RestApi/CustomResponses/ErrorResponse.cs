namespace RALVIDOR.Flowster.RestApi.CustomResponses
{
    /// <summary>
    /// Body of an error answer: the error the caller is told.
    /// </summary>
    public class ErrorResponse<T>
    {
        public ErrorResponse(T error)
        {
            Error = error;
        }

        public T Error { get; set; }
    }
}
