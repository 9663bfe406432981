namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes
{
    using System;
    using RALVIDOR.Helpers.Cryptography;

    // The connection helpers the activities share (the VMware library's Utils is their model): the
    // Connection output of VMwareConnect carries a logged-in session; a PersistanceConnection
    // (persistable workflows) logs in anew for each activity and is logged out after it.
    public static class Utils
    {
        public static VMwareSVC.Connect PersistanceConnectionCheck(Object vmwareConnection)
        {
            if (vmwareConnection is Connection)
            {
                return ((Connection)vmwareConnection).vSVCConnection;
            }
            else if (vmwareConnection is PersistanceConnection)
            {
                PersistanceConnection pcon = ((PersistanceConnection)vmwareConnection);
                VMwareSVC.Connect sessionObj = new VMwareSVC.Connect(pcon.Address, pcon.Username, Decrypt.TripleDES(pcon.Password, Globals.GetString(Globals.lsb)));
                sessionObj.Login();

                return sessionObj;
            }

            return null;
        }

        public static void CloseConnection(Object vmwareConnection, VMwareSVC.Connect sessionObj)
        {
            try
            {
                if (vmwareConnection is PersistanceConnection)
                {
                    if (sessionObj.client != null)
                    {
                        sessionObj.client.Logout();
                    }
                }
            }
            catch { }
        }
    }
}
