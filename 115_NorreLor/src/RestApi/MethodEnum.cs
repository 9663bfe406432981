namespace NorreLor.RestApi
{
    // The HTTP methods Communication.CallAsync tells apart.
    public enum MethodEnum { GET, POST, DELETE, PUT }
}
