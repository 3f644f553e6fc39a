/*
 * Lists four HTTP request methods with fixed values 0 through 3.
 */
namespace Alrerel.Utils.Helper
{
    public enum HttpVerb
    {
        GET = 0,
        POST = 1,
        PUT = 2,
        DELETE = 3,
    }
}
