using Microsoft.AspNetCore.Http;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// Represents the navbar style class.
    /// </summary>
    public class NavbarStyle
    {
        /// <summary>
        /// The session
        /// </summary>
        private ISession _session;

        /// <summary>
        /// The menu items
        /// </summary>
        private readonly string[] _menuItems = new string[] {
                "AdminHome",
                "Reporting",
                "Settings"
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="NavbarStyle"/> class.
        /// </summary>
        /// <param name="session">The session.</param>
        public NavbarStyle(ISession session)
        {
            _session = session;
        }

        /// <summary>
        /// Clears the navbar.
        /// </summary>
        public void ClearNavbar()
        {
            // The entries are set to an empty string rather than removed. Only the first three
            // menu keys are cleared, so a key added to _menuItems must also be cleared here.
            _session.SetString(_menuItems[0], "");
            _session.SetString(_menuItems[1], "");
            _session.SetString(_menuItems[2], "");
        }

    }
}
