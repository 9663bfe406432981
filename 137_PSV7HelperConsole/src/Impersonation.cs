/*
 * Declares an Impersonation class whose only constructor does nothing.
 */
using System.Security.Principal;

namespace PSV7HelperConsole
{
    public class Impersonation
    {

        public Impersonation()
        {

        }


    }
}
